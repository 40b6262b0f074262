/*
 * Handles the prescription list grid of the main form: a scanned or typed medicine code is placed
 * into a prescription row, edits to the dispensed code and units are checked, and function keys
 * open search and substitution windows. A scan goes from LoadMedicineToList to LoadSustitution.
 * That writes the row of the TPrescripciones table in DSReceta, then hands the code to
 * LaunchCellValueChanged, while the cell-changed handler fills the dispensed-medicine columns,
 * flags substitutions and commits the row. Focus goes back to txtBoxLectorCarga after most
 * operations so the barcode reader can keep typing. LastTickGrid, RepeticionesGrid and
 * LecturaLectorGrid are shared between the editor-shown and editor-keydown handlers to tell
 * scanner input from manual typing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Data;
using System.Security;
using eRGenComponents;
using eRGenForms.Busquedas;
using eRGenForms.Clases;
using valsaVia;
using eRGenFunctions;

namespace eRGenForms.Plantillas
{
    /// <summary>
    /// Define Frame. Frm_Principal
    /// </summary>
    public partial class Frm_Principal : Form
    {
#region Control del Lector y Tec10
        /// <summary>
        ///	<para>Gestiona la Carga de una Línea a la Lista.</para>
        /// <para>Esta rutina no devuelve ningún argumento.</para>
        /// </summary>
        private void LoadMedicineToList(string CodigoMedicamento)
        {
            // An empty or null code returns silently, with no log entry, no message and no counter
            // refresh.
            if (string.IsNullOrEmpty(CodigoMedicamento))
            {
                return;
            }

            // Logged before any check, so every attempt is recorded, including those rejected
            // below.
            EventRegister(RegisterType.Suceso, null, null, null, "Se va a Cargar el Medicamento de Código '" + CodigoMedicamento + "' a la Lista de Prescripciones.", null, null);

            //Si no hay prescripciones en lista le mandamos el mensaje de error
            if (this.gViewPrescPendientes.IsEmpty)
            {
                // A code can only be attached to an existing prescription row, so an empty grid
                // cancels the load and the user is told to load the prescription list first.
                EventRegister(RegisterType.ErrorGeneral,
                                   null, null, "LoadMedicineToList",
                                   "Cancelada la Carga del Medicamento a la Lista porque NO hay Prescripciones en la Lista.",
                                   new string[] { "Código:" + CodigoMedicamento }, null);

                CMessageFunctions.ShowAlertMessage("NO hay Prescripciones en la Lista." +
                                                   "\n\nNo es posible cargar un Medicamento en la Lista si no Carga Antes la Lista de Prescripciones.",
                                                   GlobalProperties.STR_MESSAGEBOX_PRETITLE + "NO hay Prescripciones en la Lista");

                // Focus and select-all let the next scan replace the rejected code instead of
                // being appended to it.
                this.txtBoxLectorCarga.Focus();
                this.txtBoxLectorCarga.SelectAll();

                return;
            }

            //Como en esta aplicación NO trabajamos con creación de medicamentos, solo tiene que haber códigos válidos.
            if (!(CValidaciones.IsValidMedicineCode(CodigoMedicamento) ))
            {
                // Since codes are never created here, anything IsValidMedicineCode rejects is
                // refused before the table is touched.
                EventRegister(RegisterType.ErrorGeneral,
                                   null, null, "LoadMedicineToList",
                                   "Cancelada la Carga del Medicamento a la Lista porque NO es un Código Nacional Válido.",
                                   new string[] { "Código:" + CodigoMedicamento }, null);

                CMessageFunctions.ShowErrorMessage("Código de Medicamento NO Válido." +
                                                   "\n\nEl Código de Medicamento '" + CodigoMedicamento + "' NO es un Código Nacional Válido",
                                                   GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Código NO Válido");

                // Same focus handling as above, so the invalid code is overwritten by the next
                // read.
                this.txtBoxLectorCarga.Focus();
                this.txtBoxLectorCarga.SelectAll();

                return;
            }
            
            //Controlamos antes si existe una Prescripción con ese producto
            try
            {
                // The DataTable filter is built by concatenation, so single quotes are doubled to
                // keep the expression well formed; a code A'B is searched as 'A''B'.
                System.Data.DataRow[] RowsMatch = this.DSReceta.Tables["TPrescripciones"].Select("CodigoPrescrito = '" + CodigoMedicamento.Replace("'", "''") + "'");
                // Any row already prescribing this exact code is served first, before a
                // substitution is considered.
                bool ExistsPrescriptionInList = RowsMatch.Length > 0;

                if (ExistsPrescriptionInList)
                {
                    //Buscamos si entre las prescripciones con ese Medicamento, alguna está pendiente o parcialmente pendiente para cargarla antes.
                    bool isLoadedSustitution = false;
                    // Walks the matching rows in table order and stops at the first that still
                    // needs units. With prescribed 2 and dispensed 1 the row is pending and gets
                    // the unit. With prescribed 1 and dispensed 1 it is skipped.
                    for (int i = 0; i < RowsMatch.Length; i++)
                    {
                        // A blank cell counts as 0, so a row with no prescribed units is never
                        // pending. Non-numeric text makes Convert.ToInt32 throw, which the outer
                        // catch logs.
                        int intUnidadesPrescritas = (string.IsNullOrEmpty(RowsMatch[i]["UnidadesPrescrito"].ToString())) ? 0 : System.Convert.ToInt32(RowsMatch[i]["UnidadesPrescrito"].ToString());
                        int intUnidadesDispensadas = (string.IsNullOrEmpty(RowsMatch[i]["UnidadesDispensado"].ToString())) ? 0 : System.Convert.ToInt32(RowsMatch[i]["UnidadesDispensado"].ToString());

                        if (intUnidadesDispensadas < intUnidadesPrescritas)
                        {
                            string strIdPrescripcion = RowsMatch[i]["IdPrescripcion"].ToString();

                            // LoadSustitution adds one dispensed unit to that row and clears the
                            // reader box, so one scan equals one unit.
                            this.LoadSustitution(strIdPrescripcion, CodigoMedicamento);

                            isLoadedSustitution = true;

                            EventRegister(RegisterType.Suceso,
                                               null, null, null, "Cargado Medicamento a la Lista de Prescripciones.",
                                               new string[] { "Medicamento:" + CodigoMedicamento }, null);

                            // Break keeps a single scan from adding units to more than one
                            // prescription.
                            break;
                        }
                    }

                    // When every row with this code is already fully dispensed, control falls
                    // through to the substitution path, where the same code may be assigned to a
                    // different prescription.
                    if (isLoadedSustitution)
                    {
                        // This return is inside the try, so the finally still refreshes the
                        // prescription counter.
                        return;
                    }
                }

                //Controlamos que quedan prescripciones de las que sustituir
                if (this.DSReceta.Tables["TPrescripciones"].Select(SQL_DISPENSACIONES_NO_PREPARADAS).Length <= 0)
                {
                    // Reached when the filter in SQL_DISPENSACIONES_NO_PREPARADAS matches no row
                    // of the table. The load is refused because every prescription already has a
                    // product assigned.
                    CMessageFunctions.ShowAlertMessage("Todas las Prescripciones están ya Asignadas." +
                                                       "\n\nNo se puede Cargar el Medicamento '" + CodigoMedicamento + "' en la Lista" +
                                                       "\nporque no queda ninguna Prescripción que no tenga ya un Producto Asignado.",
                                                       GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Prescripciones Ya Asignadas");

                    EventRegister(RegisterType.ErrorGeneral,
                                       null, null, null,
                                       "Cancelada la Carga del Medicamento a la Lista de Prescripciones. No quedan Prescripciones Libres.",
                                       new string[] { "Medicamento:" + CodigoMedicamento }, null);

                    // Focus handling matches the other rejections; this return also runs the
                    // finally and its counter refresh.
                    this.txtBoxLectorCarga.Focus();
                    this.txtBoxLectorCarga.SelectAll();

                    return;
                }


                //Si quedan prescripciones de las que sustituir llamamos a la ventana de selección de prescripciones con el medicamento
                try
                {
                    //Abrimos la ventana pasándole el código de producto introducido, comprobamos el resultado y devolvemos el resultado
                    valsaVia.CMedicineBasicInfo Medicine = new valsaVia.CMedicineBasicInfo(Configuracion.Parametros.CadenaConexionBD, CodigoMedicamento);
                    //Abrimos el formulario de selección de Sustitución. Le pasamos el array de prescripciones
                    System.Data.DataRow[] RowsToSustituir = this.DSReceta.Tables["TPrescripciones"].Select(SQL_PRESCRICIONES_SUSTITUIBLES);

                    // The dialog receives the medicine built from the code and the rows selected
                    // with SQL_PRESCRICIONES_SUSTITUIBLES, both by reference. The user's choice is
                    // read back from Medicine after the dialog closes.
                    eRGenForms.Utilidades.Frm_Sustitucion Sustituir = new eRGenForms.Utilidades.Frm_Sustitucion(ref Medicine, ref RowsToSustituir);

                    // ShowDialog blocks until the substitution window is closed, so the Tag check
                    // below sees the final choice.
                    Sustituir.ShowDialog();

                    //Si se ha seleccionado una prescripción, cargamos en ella el medicamento
                    if (Medicine != null && !string.IsNullOrEmpty(Medicine.Tag))
                    {
                        // Tag is used as the IdPrescripcion of the row that receives the code, so
                        // LoadSustitution looks it up by that identifier.
                        this.LoadSustitution(Medicine.Tag, CodigoMedicamento);
                    }
                    else
                    {
                        // With no prescription chosen, the reader box is only emptied; no row
                        // changes and no message is shown.
                        this.txtBoxLectorCarga.Text = "";
                    }
                }
                catch (Exception ex)
                {
                    // Failures opening or using the substitution window are only logged; the user
                    // sees no message here.
                    EventRegister(RegisterType.ErrorInesperado,
                                       null, null, "LoadMedicineToList",
                                       "Error al Llamar al Formulario de Sustitución.",
                                       new string[] { "Medicamento:" + CodigoMedicamento },
                                       ex);
                }
            }
            catch (Exception ex)
            {
                // Any other failure in the lookups or conversions is logged, and the box is
                // focused with its text selected for a new read.
                EventRegister(RegisterType.ErrorInesperado,
                                   null, null, "LoadMedicineToList",
                                   "Error al Tratar de Cargar el Medicamento en la Lista de Prescripciones.",
                                   new string[] { "Medicamento:" + CodigoMedicamento },
                                   ex);

                this.txtBoxLectorCarga.Focus();
                this.txtBoxLectorCarga.SelectAll();
            }
            finally
            {
                // Runs on every exit from the try, including the returns above. The early returns
                // before the try, for empty, no rows and invalid code, skip this refresh.
                this.ActualizarContadorPrescripciones();
            }
        }
        /// <summary>
        ///	<para>Gestiona la Carga de un Medicamento Como Sustitución de una Prescripción.</para>
        /// <para>Esta rutina no devuelve ningún argumento.</para>
        /// </summary>
        private void LoadSustitution(string IdPrescripcion, string CodigoMedicamento)
        {
            try
            {
                // A null identifier is turned into an empty string so Replace cannot fail. The
                // quote doubling works as in LoadMedicineToList.
                System.Data.DataRow[] RowsMatch = this.DSReceta.Tables["TPrescripciones"].Select("IdPrescripcion = '" + (IdPrescripcion ?? "").Replace("'", "''") + "'");

                // When the table has no row with this identifier, the path below logs the failure,
                // shows an error with the identifier and returns.
                if (RowsMatch == null)
                {
                    // The log entry records both the identifier and the code so the failed
                    // assignment can be traced.
                    EventRegister(RegisterType.ErrorGeneral,
                                  null, null, "LoadSustitution",
                                  "No se encontró la Prescripción que debe Recibir la Sustitución.",
                                  new string[] { "IDPrescripción:" + IdPrescripcion, "Código del Medicamento:" + CodigoMedicamento }, null);

                    CMessageFunctions.ShowErrorMessage("No se pudo Cargar el Medicamento '" + CodigoMedicamento + "' en la Lista." +
                                                       "\n\nNo se encontró en la Lista, la Prescripción con Identificador '" + IdPrescripcion + "'",
                                                       GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Medicamento NO Cargado");

                    // This return is inside the try, so the finally still clears the reader box.
                    this.txtBoxLectorCarga.Focus();

                    return;
                }

                // Only the first matching row is used. If no row matched, indexing [0] throws and
                // the catch below logs the error.
                int intUnidadesDispensadas = (string.IsNullOrEmpty(RowsMatch[0]["UnidadesDispensado"].ToString())) ? 0 : System.Convert.ToInt32(RowsMatch[0]["UnidadesDispensado"].ToString());
                // Each call adds exactly one unit: blank becomes 1, and "2" becomes 3.
                intUnidadesDispensadas++;
                // The count is written back as text, matching how it is read with ToString and
                // Convert elsewhere in this form.
                RowsMatch[0]["UnidadesDispensado"] = intUnidadesDispensadas.ToString();
                // The code is stored in the row before the grid is notified, so the cell-changed
                // handling sees it already in place.
                RowsMatch[0]["CodigoDispensado"] = CodigoMedicamento;
                // IndexOf gives the position in the table, and GetRowHandle turns it into the grid
                // handle. These can differ when the grid is sorted or filtered, so the handle, not
                // the index, is passed on.
                int intIndexRow = this.gViewPrescPendientes.GetRowHandle(this.DSReceta.Tables["TPrescripciones"].Rows.IndexOf(RowsMatch[0]));
                // Hands the handle, column name and code to LaunchCellValueChanged. The selection
                // call below must use the same handle so the grid focuses the row that was
                // changed.
                this.LaunchCellValueChanged(intIndexRow, "gColCodigoDispensado", CodigoMedicamento);
                
                //El código de dispensación tiene que terminar por pasarse en el evento que tiene este grid, ya que la información extra se trata en el evento de celda cambiada.
                eRGenForms.Clases.XtraGridUtils.SelectRowByHandle(this.gViewPrescPendientes, intIndexRow, "gColCodigoDispensado", false);

                // Equal codes mean the prescribed medicine itself was dispensed. Any other code is
                // logged as a substitution of that prescription.
                if (RowsMatch[0]["CodigoDispensado"].ToString() == RowsMatch[0]["CodigoPrescrito"].ToString())
                {
                    EventRegister(RegisterType.Suceso,
                                  null, null, null, "Cargado Medicamento '" + CodigoMedicamento + "' en la Prescripción '" + IdPrescripcion + "'", null, null);
                }
                else
                {
                    EventRegister(RegisterType.Suceso,
                                  null, null, null, "Cargado Medicamento '" + CodigoMedicamento + "' como Sustitución en la Prescripción '" + IdPrescripcion + "'", null, null);
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors are only logged; the finally still empties the box, so a
                // failed scan leaves no text behind.
                EventRegister(RegisterType.ErrorInesperado,
                                   null, null, "LoadSustitution",
                                   "Error al Tratar de Cargar un Medicamento como Sustitución de una Prescripción.",
                                   new string[] { "Medicamento:" + CodigoMedicamento, "ID. Prescripción:" + IdPrescripcion },
                                   ex);
            }
            finally
            {
                //Como siempre, dejamos la caja de texto limpia y con el foco para seguir cargando medicamentos del lector.
                this.txtBoxLectorCarga.Text = "";
                // Focus returns to the reader box whatever happened above, so the next barcode
                // lands there.
                this.txtBoxLectorCarga.Focus();
            }
        }
        /// <summary>
        ///	<para>Cuando cambiamos de fila (con click, o cursores) se actualizan los datos de medicación y prescripción.</para>
        /// <para>Esta rutina no devuelve ningún argumento.</para>
        /// </summary>
        private void gViewPrescPendientes_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // With no selected row there is nothing to show, and the row marks are left untouched.
            if (this.gViewPrescPendientes.SelectedRowsCount <= 0)
            {
                return;
            }
            // Declared outside the try so the finally can pass it to CargarMarcasDeFila even when
            // reading the row failed and it is still null.
            DataRow PrescriptionRow = null;

            try
            {
                // Information is taken from the focused row, not from the set of selected rows.
                PrescriptionRow = this.gViewPrescPendientes.GetDataRow(this.gViewPrescPendientes.FocusedRowHandle);
                //actualizamos la información de la receta de la farmacia (solo lo prescrito, es lo que viene del médico)
                //***************************************************************************************************************
                bool blEsPrincipioActivo = (!string.IsNullOrEmpty(PrescriptionRow["EsPrincipioActivo"].ToString())) ? (bool)PrescriptionRow["EsPrincipioActivo"] : false;
                // An empty value, such as DBNull, counts as false. Any other value is cast to
                // bool, and a non-boolean value throws and is logged by the catch.
                bool blEsFormulaMagistral = (!string.IsNullOrEmpty(PrescriptionRow["EsFormulaMagistral"].ToString())) ? (bool)PrescriptionRow["EsFormulaMagistral"] : false;
                // Chooses which medicine to show. Without a dispensed code, the prescribed
                // medicine is shown, unless the prescription is an active ingredient or a
                // magistral formula, in which case the panel is cleared. With a dispensed code,
                // its data is shown instead.
                if (string.IsNullOrEmpty(PrescriptionRow["CodigoDispensado"].ToString()))
              {
                    if (!(blEsPrincipioActivo) && !(blEsFormulaMagistral))
                    {
                        //información solo se carga si hay un medicamento dispensado a mostrar (original del medico)
                        this.LoadInfoMedicineSelected(PrescriptionRow["CodigoPrescrito"].ToString(),
                                                      PrescriptionRow["CaducidadPrescrito"].ToString(),
                                                      PrescriptionRow["PVPPrescrito"].ToString(),
                                                      PrescriptionRow["StockPrescrito"].ToString());
                    }
                    else
                    {
                        //Si es principio activo o fórmula magistral no se muestra información de medicamento
                        this.CleanInfoMedicine();
                    }
                }
                else
                {
                    // The dispensed columns (code, expiry, price, stock) take precedence over the
                    // prescribed ones once a product has been assigned.
                    this.LoadInfoMedicineSelected(PrescriptionRow["CodigoDispensado"].ToString(),
                                                  PrescriptionRow["CaducidadDispensado"].ToString(),
                                                  PrescriptionRow["PVPDispensado"].ToString(),
                                                  PrescriptionRow["StockDispensado"].ToString());
                }

                //Para mostrar la información de la Prescripción seleccionada
                LoadInfoPrescripcion(ref PrescriptionRow);

            }
            catch (Exception ex)
            {
                // Errors are logged only; the row marks are still refreshed in the finally.
                EventRegister(RegisterType.ErrorInesperado,
                                   null, null, "gViewPrescPendientes_SelectionChanged",
                                   "Error al Tratar la Prescripción Seleccionada en el Grid.",
                                   null,
                                   ex);
            }
            finally
            {
                // Row marks are recalculated on every selection change, after both the success and
                // the error path.
                CargarMarcasDeFila( ref PrescriptionRow );
                PrescriptionRow = null;
            }
        }

        /// <summary>
        /// Runs while the ready checkbox column is being edited. The new value, cast to bool,
        /// chooses between marking the row by its handle as ready or not ready for dispensing.
        /// </summary>
        private void gViewPrescPendientes_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Other columns are ignored here; their checks happen once the value has changed.
            if (e.Column == this.gColIsRowReady)
            {
                // The cast assumes the checkbox always supplies a bool; there is no catch in this
                // handler.
                if ((bool)e.Value)
                {
                    SetRowReadyForDispensacion(e.RowHandle);
                }
                else
                {
                    SetRowUnReadyForDispensacion(e.RowHandle);
                }
            }
        }

        /// <summary>
        /// Checks and completes a row after a cell has changed, and runs for both manual edits and
        /// codes pushed through LaunchCellValueChanged.
        /// </summary>
        private void gViewPrescPendientes_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Declared before the try so the finally can refresh marks and accept changes on the
            // same row.
            DataRow PrescriptionRow = null;
            try
            {

                // For the code column, blank and invalid codes clear the dispensed data, and a
                // valid code loads its data from the database. The substitution flag is then set
                // only when the code is non-blank, valid and different from the prescribed code;
                // otherwise it is removed.
                PrescriptionRow = this.gViewPrescPendientes.GetDataRow(e.RowHandle);

                //Añadido la Validación en la introducción manual. Al ser manual el evento saltaba antes del KeyPress
                //Por ello se ha añadido un evento en el cambio de medicamento con el código de Nacional a null
                if (e.Column.Name == "gColCodigoDispensado")
                {
                    //Si el código se pasó a blanco es que se deseaba limpiar toda la información de prescripción dispensada con medicamento sustitución
                    if (string.IsNullOrEmpty(e.Value.ToString()))
                    {
                        // Clearing the code cell is the way to undo a dispensed or substituted
                        // medicine on this row.
                        LimpiarInfoMedicamentoADispensar( ref PrescriptionRow);
                    }
                    else if (!CValidaciones.IsValidMedicineCode(e.Value.ToString()))
                    {
                        
                        // An invalid typed code is reported, logged and then wiped from the row,
                        // so no invalid dispensed code stays in the table.
                        CMessageFunctions.ShowAlertMessage("Código de Medicamento NO Válido."+
                                                           "\n\nEl Código de Medicamento '"+e.Value.ToString()+"' no es un Código Nacional Válido.",
                                                           GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Código NO Válido");
                        
                        EventRegister(RegisterType.ErrorGeneral,
                                           null, null, "gViewPrescPendientes_CellValueChanged",
                                           "El Código de Medicamento '" + e.Value.ToString() + "' Introducido NO es Válido.", null, null);

                        //Le dejamos en blanco
                        LimpiarInfoMedicamentoADispensar(ref PrescriptionRow);
                    }
                    else
                    {
                        //Cargamos la información del medicamento
                        valsaVia.CMedicineBasicInfo Medicine = new valsaVia.CMedicineBasicInfo(Configuracion.Parametros.CadenaConexionBD);
                        try
                        {
                            // LoadEF looks the code up in the database. The five fields below copy
                            // its description, generic group, stock, expiry and price into the
                            // dispensed columns.
                            Medicine.LoadEF(e.Value.ToString());
                            PrescriptionRow["DescripcionDispensado"] = Medicine.Descripcion;
                            PrescriptionRow["IdGrupoGenDispensado"] = Medicine.Grupo_Generico;
                            PrescriptionRow["StockDispensado"] = Medicine.Stock;
                            PrescriptionRow["CaducidadDispensado"] = Medicine.Fecha_Caducidad;
                            PrescriptionRow["PVPDispensado"] = Medicine.PVP;

                            // Units are filled only when blank or "0". Typing a code on a row with
                            // 0 dispensed sets the full prescribed amount. A row already holding a
                            // count, such as the 1 written by LoadSustitution, keeps it.
                            if (string.IsNullOrEmpty(PrescriptionRow["UnidadesDispensado"].ToString()) ||
                                PrescriptionRow["UnidadesDispensado"].ToString() == "0")
                            {
                                PrescriptionRow["UnidadesDispensado"] = PrescriptionRow["UnidadesPrescrito"];
                            }
                        }
                        catch (Exception ex)
                        {

                            // A failed database lookup is logged only; any fields assigned before
                            // the failure stay in the row.
                            EventRegister(RegisterType.ErrorInesperado,
                                               null, null, "gViewPrescPendientes_CellValueChanged",
                                               "Error al Recuperar la Información de la B.D. del Medicamento.",
                                               new string[] { "Código de Medicamento:" + e.Value.ToString() },
                                               ex);
                        }
                        finally
                        {
                          // The substitution check that follows runs even when the lookup failed,
                          // because it depends only on the code.
                          Medicine = null;
                        }
                    }

                    //Gestionamos las Sustituciones.
                    if (!string.IsNullOrEmpty(e.Value.ToString()) &&
                        CValidaciones.IsValidMedicineCode(e.Value.ToString()) &&
                        e.Value.ToString() != PrescriptionRow["CodigoPrescrito"].ToString())
                    {
                        //Si el medicamento cargado es diferente al que estaba en la prescripción, debemos marcarlo como Sustitución
                        InsertarSustitucion(ref PrescriptionRow);
                    }
                    else
                    {
                        //Si el código está en blanco o es el prescrito, quitamos la marca de la línea de Sustitución
                        QuitarSustitucion( ref PrescriptionRow );
                    }
                }
                else if (e.Column.Name == "gColUnidadesDispensado")
                {
                    // The units column is checked on its own; the code columns are not touched
                    // here.
                    try
                    {
                        // With 3 prescribed: "abc" is reset to 3, "-1" becomes 0 if
                        // IsNumericString accepts a sign, "5" is warned about and capped to 3, and
                        // "2" is kept.
                        string strValidString = e.Value.ToString();
                        // This check comes first so the Convert.ToInt32 calls below only see text
                        // that passed it.
                        bool validaEntero = eRGenFunctions.CValidaciones.IsNumericString(strValidString);
                        if (!validaEntero)
                        {
                            eRGenFunctions.CMessageFunctions.ShowErrorMessage("Cantidad NO Válida." +
                                                                              "\n\nLa Cantidad Introducida '" + strValidString + "' no es una Unidad de Cantidad Válida.",
                                                                              GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Cantidad NO Válida");
                            // Non-numeric input falls back to the prescribed amount, not to zero.
                            PrescriptionRow["UnidadesDispensado"] = PrescriptionRow["UnidadesPrescrito"];
                        }
                        else if (System.Convert.ToInt32(strValidString) < 0)
                        {
                              // A negative count is stored as zero without any message.
                              PrescriptionRow["UnidadesDispensado"] = "0";
                        }
                        else if (System.Convert.ToInt32(strValidString) > System.Convert.ToInt32(PrescriptionRow["UnidadesPrescrito"].ToString()))
                        {
                            // Compares with the prescribed amount. A blank prescribed cell makes
                            // the conversion throw, which the catch below logs.
                            eRGenFunctions.CMessageFunctions.ShowAlertMessage("Cantidad Dispensada mayor que la Prescrita." +
                                                                              "\n\nLa Cantidad Introducida a Dispensar supera la Cantidad Prescrita.",
                                                                              GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Cantidad mayor que la Prescrita");
                            // More than prescribed is capped to the prescribed amount after the
                            // warning.
                            PrescriptionRow["UnidadesDispensado"] = PrescriptionRow["UnidadesPrescrito"];
                        }
                    }
                    catch (Exception ex)
                    {
                        // Conversion failures are logged with the typed value, and the row keeps
                        // whatever was last written.
                        EventRegister(RegisterType.ErrorInesperado,
                                           null, null, "gViewPrescPendientes_CellValueChanged",
                                           "Error al tratar de validar el valor numérico introducido en la Celda de Unidades a Dispensar.",
                                           new string[] { "Valor Introducido:" + e.Value.ToString() },
                                           ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors in either column branch are logged with the row handle, column
                // and value; the finally still runs.
                EventRegister(RegisterType.ErrorInesperado,
                                   null, null, "gViewPrescPendientes_CellValueChanged",
                                   "Error Inesperado al Tratar de realizar Comprobaciones al Valor cambiado de una Fila del Grid.",
                                   new string[] { "Fila:" + e.RowHandle.ToString(), "Columna:" + e.Column.Name, "Valor de la Celda:" + e.Value.ToString() },
                                   ex);
            }
            finally
            {
                // Marks are recomputed after every change, whichever column changed.
                CargarMarcasDeFila( ref PrescriptionRow );

                // AcceptChanges sets the row state back to Unchanged and makes the current values
                // the original ones. Edits made here therefore no longer show up as pending
                // changes in the DataSet.
                PrescriptionRow.AcceptChanges();

                //Para forzar el mostrado de la información de Medicinas en la receta
                this.LaunchSelectionChanged();
                //Actualizamos el contador de prescripciones
                this.ActualizarContadorPrescripciones();
            }
        }
        /// <summary>
        ///	<para>Gestiona el Control de las Teclas Pulsadas</para>
        /// <para>Esta rutina no devuelve ningún argumento.</para>
        /// </summary>
        private void gridControlPendientes_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Every shortcut needs a selected row, since each one reads or edits the focused row.
            if (this.gViewPrescPendientes.SelectedRowsCount <= 0)
            {
                return;
            }

            // F2 moves focus to the dispensed-code column and opens its editor when the grid
            // allows it.
            if (e.KeyCode == Keys.F2) //Editar Medicamento a Dispensar
            {
                this.gViewPrescPendientes.FocusedColumn = this.gColCodigoDispensado;
                if (this.gViewPrescPendientes.CanShowEditor)
                {
                    this.gViewPrescPendientes.ShowEditor();
                    return;
                }
            }
            else if (e.KeyCode == Keys.F5) //Llama a la Ventana de Búsqueda de Productos
            {
                // The focused row decides which page the article search opens on.
                DataRow PresRow = this.gViewPrescPendientes.GetDataRow(this.gViewPrescPendientes.FocusedRowHandle);
                SearchFrm_Articulo SearchArticulos = null;
                try
                {
                    //No nos permite pasar opciones sin especificarle página, aunque la string sea vacía.
                    if (!string.IsNullOrEmpty(PresRow["EsPrincipioActivo"].ToString()) && (bool)PresRow["EsPrincipioActivo"])
                    {
                        // Active-ingredient prescriptions open the search on the active-ingredient
                        // page.
                        SearchArticulos = new SearchFrm_Articulo(Configuracion.Parametros.CadenaConexionBD,
                                                                 Configuracion.Parametros.PreciosMaximos,
                                                                 SearchFrm_Articulo.ActivePage.Principios);
                    }
                    else if ( !string.IsNullOrEmpty(PresRow["IdGrupoGenPrescrito"].ToString()) )
                    {
                        // Prescriptions with a generic group open the search on the sets page,
                        // filtered by that group.
                        SearchArticulos = new SearchFrm_Articulo(Configuracion.Parametros.CadenaConexionBD,
                                                                 Configuracion.Parametros.PreciosMaximos,
                                                                 SearchFrm_Articulo.ActivePage.Conjuntos,
                                                                 PresRow["IdGrupoGenPrescrito"].ToString());
                    }
                    else
                    {
                        // Without an active ingredient or group, the search opens with its default
                        // page.
                        SearchArticulos = new SearchFrm_Articulo(Configuracion.Parametros.CadenaConexionBD,
                                                                 Configuracion.Parametros.PreciosMaximos);
                    }
                    
                    // Modal; the selection is read only after the window closes.
                    SearchArticulos.ShowDialog();
                    // On confirmation the row is cleared first, then the code is set and sent
                    // through the cell-changed path. The search result's description, group,
                    // stock, expiry and price are then written directly over the row.
                    if (!SearchArticulos.OperacionCancelada)
                    {
                        LimpiarInfoMedicamentoADispensar( ref PresRow );

                        PresRow["CodigoDispensado"] = SearchArticulos.MedicamentoSeleccionado.Codigo;
                        // This call runs between setting the code and copying the other fields, so
                        // values taken from the search window are the last ones written.
                        this.LaunchCellValueChanged(this.gViewPrescPendientes.FocusedRowHandle, "gColCodigoDispensado", SearchArticulos.MedicamentoSeleccionado.Codigo);
                        PresRow["DescripcionDispensado"] = SearchArticulos.MedicamentoSeleccionado.Descripcion;
                        PresRow["IdGrupoGenDispensado"] = SearchArticulos.MedicamentoSeleccionado.Grupo_Generico;
                        PresRow["StockDispensado"] = SearchArticulos.MedicamentoSeleccionado.Stock;
                        PresRow["CaducidadDispensado"] = SearchArticulos.MedicamentoSeleccionado.Fecha_Caducidad;
                        PresRow["PVPDispensado"] = SearchArticulos.MedicamentoSeleccionado.PVP;

                        //Para forzar el mostrado de la información de Medicinas en la receta
                        LaunchSelectionChanged();
                    }
                }
                catch (Exception ex)
                {
                    //mostramos el error al abrir la ventana de búsqueda de artículos
                    CMessageFunctions.ShowErrorMessage("Error al Tratar de Mostrar la Ventana de Búsqueda de Artículos."+
                                                       "\n\nOcurrió el Siguiente Error: \n"+
                                                       ex.Message,
                                                       "Error");
                }
                finally
                {
                    // The finally moves to the next row in the code column even after a cancel or
                    // an error, ready for the next product.
                    SearchArticulos = null;

                    //Pasamos a la siguiente fila en la columna del código a dispensar.
                    eRGenForms.Clases.XtraGridUtils.SelectNextRow(this.gViewPrescPendientes , this.gColCodigoDispensado.Name, true);
                }
            }
            else if (e.KeyCode == Keys.F6) //Selecciona la Siguiente Fila
            {
                // F6 keeps the current column and moves one row down.
                eRGenForms.Clases.XtraGridUtils.SelectNextRow(this.gViewPrescPendientes, this.gViewPrescPendientes.FocusedColumn.Name, true);
            }
            else if (e.KeyCode == Keys.F7) //Selecciona la Fila Anterior
            {
                // F7 keeps the current column and moves one row up.
                eRGenForms.Clases.XtraGridUtils.SelectPreviewRow(this.gViewPrescPendientes, this.gViewPrescPendientes.FocusedColumn.Name, true);
            }
            else if (e.Control && e.KeyCode == Keys.G) //Llamar a la Ventana de Sustitución Por Grupo Genérico
            {
                // Ctrl+G needs a generic group on the focused prescription; without one the user
                // is warned and nothing changes.
                DataRow PresRow = this.gViewPrescPendientes.GetDataRow(this.gViewPrescPendientes.FocusedRowHandle);


                if (!string.IsNullOrEmpty(PresRow["IdGrupoGenPrescrito"].ToString()))
                {
                    // Passed by reference to the generic-set window, which stores the chosen
                    // medicine in it; the code is read from Codigo afterwards.
                    valsaVia.CMedicineBasicInfo Medicine = new valsaVia.CMedicineBasicInfo(Configuracion.Parametros.CadenaConexionBD);
                    try
                    {
                        //Abrimos la ventana pasándole el código de Grupo y lo pasamos como parámetro, el formulario saca la información
                        eRGenForms.Busquedas.SearchFrm_Generico SearchGenericos = new eRGenForms.Busquedas.SearchFrm_Generico(ref Medicine, 
                                                                                                                               PresRow["IdGrupoGenPrescrito"].ToString(),
                                                                                                                               Configuracion.Parametros.CadenaConexionBD,
                                                                                                                               Configuracion.Parametros.OrdenConjuntosGenericos);
                        // Errors showing the window get both a message and a log entry, and the
                        // window is still disposed.
                        try
                        {
                            SearchGenericos.ShowDialog();
                        }
                        catch (Exception ex)
                        {
                            eRGenFunctions.CMessageFunctions.ShowErrorMessage("Error al Tratar de Mostrar la Ventana de Conjuntos Genéricos."+
                                                                              "\n\nError Ocurrido: "+ex.Message,
                                                                              GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Mostrar Ventana");
                            EventRegister(RegisterType.ErrorInesperado,
                                               null, null, "gridControlPendientes_KeyDown",
                                               "Error al tratar de Llamar a la Ventana de Intercambio por Conjunto Genérico.",
                                               new string[] { "Identificador del Conjunto:" + PresRow["IdGrupoGenPrescrito"].ToString() },
                                               ex);
                        }
                        finally
                        {
                            // Disposed in the finally so the window is released whether or not
                            // ShowDialog failed.
                            SearchGenericos.Dispose();
                            SearchGenericos = null;
                        }

                        // An empty Codigo means nothing was chosen, and the row stays as it was.
                        if (Medicine != null && !string.IsNullOrEmpty(Medicine.Codigo))
                        {
                            // Only the code is written here. Unlike the F5 path, no description,
                            // stock or price is copied directly from the window.
                            LimpiarInfoMedicamentoADispensar( ref PresRow );
                            PresRow["CodigoDispensado"] = Medicine.Codigo;
                            this.LaunchCellValueChanged(this.gViewPrescPendientes.FocusedRowHandle, "gColCodigoDispensado", Medicine.Codigo);
                            
                            //Para forzar el mostrado de la información de Medicinas en la receta
                            LaunchSelectionChanged();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors outside the dialog call are logged with the prescribed code and
                        // group.
                        EventRegister(RegisterType.ErrorInesperado,
                                           null, null, null,
                                           "Error al Tratar de Gestionar la Sustitución del Medicamento Por Grupo Genérico.",
                                           new string[] { "Código Medicamento:" + PresRow["CodigoPrescrito"].ToString(), 
                                                          "Grupo Genérico:" + PresRow["IdGrupoGenPrescrito"].ToString() },
                                           ex);
                    }
                    finally
                    {
                        // The finally returns focus to the reader box whatever the outcome.
                        Medicine = null;
                        //Como siempre, devolvemos el foco a la caja de texto de lectura, para funcionar con los lectores.
                        this.txtBoxLectorCarga.Focus();
                    }
                }
                else
                {
                    // This alert and return only run when the prescription has no generic group.
                    CMessageFunctions.ShowAlertMessage("El Medicamento Seleccionado no Pertenece a un Grupo Genérico.",
                                                       GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No Pertenece a Grupo Genérico");
                    return;
                }
            }
            else if (e.Control && e.KeyCode == Keys.Delete) //Borra Información de Medicamento Dispensado
            {
                try
                {
                    // Ctrl+Delete wipes the dispensed data of the focused row and then refreshes
                    // the counter.
                    DataRow PresRow = this.gViewPrescPendientes.GetDataRow(this.gViewPrescPendientes.FocusedRowHandle);
                    LimpiarInfoMedicamentoADispensar( ref PresRow );
                    //Actualizamos el contador de prescripciones
                    this.ActualizarContadorPrescripciones();
                }
                catch (Exception ex)
                {
                    // The logged key combination identifies which shortcut failed.
                    EventRegister(RegisterType.ErrorInesperado,
                                       null, null, "gridControlPendientes_KeyDown",
                                       "Error al Tratar de Gestionar la Combinación de Teclas Pulsadas.",
                                       new string[] { "Teclas Puladas:CTRL + Supr"},
                                       ex);
                }
            }
            else if (e.Control && e.KeyCode == Keys.Insert) //Marca Fila Como Lista
            {
                try
                {
                    // Ctrl+Insert marks the focused row as ready. It uses the DataRow version of
                    // the call, while the checkbox handler passes a row handle.
                    DataRow PresRow = this.gViewPrescPendientes.GetDataRow(this.gViewPrescPendientes.FocusedRowHandle);
                    SetRowReadyForDispensacion( ref PresRow );
                }
                catch (Exception ex)
                {
                    // Errors are only logged, with the keys pressed.
                    EventRegister(RegisterType.ErrorInesperado,
                                       null, null, "gridControlPendientes_KeyDown",
                                       "Error al Tratar de Gestionar la Combinación de Teclas Pulsadas.",
                                       new string[] { "Teclas Puladas:CTRL + Ins" },
                                       ex);
                }
            }
        }
        /// <summary>
        ///	<para>Gestiona los Eventos que se producen cuando se muestra un Editor. En este caso, selecciona el texto introducido.</para>
        /// <para>Esta rutina no devuelve ningún argumento.</para>
        /// </summary>
        private void gViewPrescPendientes_ShownEditor(object sender, EventArgs e)
        {
            // For the dispensed-code column, the editor is coloured and scanner detection is
            // reset. Selecting the typed text is deferred by 100 ms to SelectTextInEditor through
            // TimerGridDelay, for every column.
            try
            {
                //Usamos este evento para pintar el control cuando se edita, y en un foco, usamos otro evento
                if (this.gViewPrescPendientes.FocusedColumn.Name == "gColCodigoDispensado")
                {
                    (this.gViewPrescPendientes.ActiveEditor).BackColor = GlobalProperties.LECTOR_FOCUSED_COLOR;

                    // Starting the tick count, flag and repetition count here makes every editing
                    // session begin as manual typing.
                    this.LastTickGrid = System.Environment.TickCount;
                    this.LecturaLectorGrid = false;
                    this.RepeticionesGrid = 0;
                }

                // Stopping the timer first restarts the 100 ms wait if the editor is shown again
                // before the previous tick.
                TimerGridDelay.Stop();
                TimerGridDelay.Interval = 100;
                TimerGridDelay.Tick += new EventHandler(SelectTextInEditor);
                TimerGridDelay.Start();
            }                
            catch (Exception ex)
            {
                // Errors are logged only; the editor stays open.
                EventRegister(RegisterType.ErrorInesperado,
                                   null, null, "gViewPrescPendientes_ShownEditor",
                                   "Error Inesperado en la Gestión del Evento que se Produce al Mostrar el Editor.",
                                   null,
                                   ex);
            }
        }
        /// <summary>
        ///	<para>Control de las Teclas Pulsadas en los Editores de la Lista de Prescripciones.</para>
        /// <para>Esta rutina no devuelve ningún argumento.</para>
        /// </summary>
        private void gridControlPendientes_EditorKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Kept outside the try so the catch can log which column was being edited.
            string ColName = "";

            try
            {
                ColName = this.gViewPrescPendientes.FocusedColumn.Name;

                // These keys are the same shortcuts handled by gridControlPendientes_KeyDown.
                // While an editor is open they are forwarded there with the same arguments.
                if (e.KeyCode == Keys.F2 || //Editar Medicamento a Dispensar
                    e.KeyCode == Keys.F5 || //Llama a la Ventana de Búsqueda de Productos
                    e.KeyCode == Keys.F6 || //Selecciona la Siguiente Fila
                    e.KeyCode == Keys.F7 || //Selecciona la Fila Anterior
                    (e.Control && e.KeyCode == Keys.G) || //Llamar a la Ventana de Sustitución Por Grupo Genérico
                    (e.Control && e.KeyCode == Keys.Delete) || //Borra Información de Medicamento Dispensado
                    (e.Control && e.KeyCode == Keys.Insert)) //Marca Fila Como Lista
                {
                    // Only the dispensed-code editor needs special handling before forwarding.
                    if (ColName == "gColCodigoDispensado")
                    {
                        //necesitamos atrapar estos eventos antes de que el editor se cierre (sino F5 no funciona), y no queremos que se propague al control
                        //lo que hacemos es cerrarnos nosotros antes
                        if (e.KeyCode == Keys.F5 ||
                            (e.Control && e.KeyCode == Keys.G)) //Llamar a la Ventana de Sustitución Por Grupo Genérico
                        {
                            // For F5 or Ctrl+G with edited text, the cell-changed handler is
                            // detached and the editor text is reset to the stored cell value
                            // before closing. The handler is then reattached, so half-typed code
                            // is dropped without running validation. Detaching must come before
                            // CloseEditor and reattaching after it.
                            if (gViewPrescPendientes.IsEditing && gViewPrescPendientes.ActiveEditor.IsModified)
                            {
                                this.gViewPrescPendientes.CellValueChanged -= new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gViewPrescPendientes_CellValueChanged);
                                gViewPrescPendientes.ActiveEditor.Text = this.gViewPrescPendientes.FocusedValue.ToString();
                                gViewPrescPendientes.CloseEditor();
                                this.gViewPrescPendientes.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gViewPrescPendientes_CellValueChanged);
                            }
                        }
                    }

                    // All listed shortcuts reach the grid handler from here, whether or not the
                    // editor was closed above.
                    gridControlPendientes_KeyDown(sender, e);
                }
                else if (e.KeyCode == Keys.Return) //Enter - Control de la Lectura de Códigos de Prod.
                {
                    // Enter in the code column processes the typed code. In other columns it moves
                    // to the next row in the same column.
                    if (ColName == "gColCodigoDispensado")
                    {
                        // In scanner mode the Enter key is always swallowed, and the code is
                        // processed only when at least 13 characters have arrived. Shorter input
                        // stays in the editor.
                        if (LecturaLectorGrid)
                        {
                            e.SuppressKeyPress = true;
                            if (gViewPrescPendientes.IsEditing && gViewPrescPendientes.ActiveEditor.Text.Length >= 13)
                            {
                                this.TratarCodigoMedicamentoGrid();
                            }
                        }
                        else if (gViewPrescPendientes.IsEditing)
                        {
                            // Manually typed codes are processed on Enter whatever their length,
                            // as long as an editor is open.
                            TratarCodigoMedicamentoGrid();
                        }
                    }
                    else
                    {
                        eRGenForms.Clases.XtraGridUtils.SelectNextRow(this.gViewPrescPendientes, this.gViewPrescPendientes.FocusedColumn.Name, true);
                    }
                }
                else
                {
                    // The code and units columns accept only arrows (37–40), digits (48–57),
                    // numpad digits (96–105), Backspace (8), Delete (46) and Tab (9). A letter
                    // such as A (65) or a minus key is suppressed.
                    if ((ColName == "gColCodigoDispensado") || (ColName == "gColUnidadesDispensado"))
                    {
                        if ((e.KeyValue < 37 || e.KeyValue > 40) && //cursores y demás
                            (e.KeyValue < 48 || e.KeyValue > 57) && //números
                            (e.KeyValue < 96 || e.KeyValue > 105) && //numpad
                            e.KeyValue != 8 && // retroceso
                            e.KeyValue != 46 && // Supr
                            e.KeyValue != 9) // Tab
                        {
                            // The return skips the speed tracking, so rejected keys do not count
                            // as scanner keystrokes.
                            e.SuppressKeyPress = true;
                            return;
                        }
                    }

                    // Keystroke timing is tracked only for the dispensed-code column.
                    if (this.gViewPrescPendientes.FocusedColumn.Name == "gColCodigoDispensado")
                    {
                        //Estudiamos las velocidades de repetición para asegurarnos de que estamos escaneando por encima de la velocidad humana.
                        long ActualTick = System.Environment.TickCount;
                        // Milliseconds since the previous accepted key, or since the editor was
                        // shown for the first key.
                        long DeltaTick = ActualTick - this.LastTickGrid;

                        // Each key faster than LECTOR_SCANNER_DELAY adds one. Scanner mode
                        // switches on at the 11th consecutive fast key, when the count passes 10.
                        if (DeltaTick < GlobalProperties.LECTOR_SCANNER_DELAY)
                        {
                            this.RepeticionesGrid += 1;
                            this.LecturaLectorGrid = this.RepeticionesGrid > 10;
                        }
                        else
                        {
                            // A slow key resets the count but leaves LecturaLectorGrid as it was;
                            // only showing the editor again turns scanner mode off.
                            this.RepeticionesGrid = 0;
                        }

                        // Stored after every tracked key, so each gap is measured from the key
                        // just before it.
                        this.LastTickGrid = System.Environment.TickCount;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the column and key value; the key is not suppressed by
                // this path.
                EventRegister(RegisterType.ErrorInesperado,
                                   null, null, "gridControlPendientes_EditorKeyDown",
                                   "Error al Gestionar la Tecla Pulsada en el Editor de Prescripciones Pendientes.",
                                   new string[] { "Columna:" + ColName, "Tecla Pulsada:" + e.KeyValue.ToString() },
                                   ex);
            }
        }
#endregion
    }
}
