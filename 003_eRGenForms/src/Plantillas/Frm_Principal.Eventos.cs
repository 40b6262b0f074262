/*
 * Event handlers for the main form of the prescription dispensing program. The menu items reuse
 * the button handlers. GestionarMenuVisible shows one group of items in the MenuPrincipal dropdown
 * by inserting it at the top and removing the other two groups. GestionarOpcionesMenu enables
 * items according to the selected tab, the configured printer and the ready state of rows in
 * dTPrescripciones. The two dispense handlers share one sequence: check prerequisites, collect
 * prepared rows, confirm with the user, call DispensarPrescripciones, log through EventRegister,
 * then reset the grid selection and focus. Scanner text boxes turn a typed or read code into a
 * national code before loading it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using Minetra.eRGenCommons;
using eRGenFunctions;
using valsaVia;
using eRGenComponents;
using eRGenForms.Clases;


namespace eRGenForms.Plantillas
{
    /// <summary>
    /// Clase que Muestra la Principal del Programa de Generación de Recetas Genéricas
    /// </summary>
    public partial class Frm_Principal : Form
    {
        #region Métodos de Eventos

        #region Menú Principal


        /// <summary>
        /// Evento Click de Copiar Todo el Texto del Registro
        /// </summary>
        private void MItemCopiarTodoTexto_Click(object sender, EventArgs e)
        {
            // The menu item reuses the register button's handler, so the menu and the button copy
            // the text in the same way; the menu's own event args are not needed and
            // EventArgs.Empty is passed instead.
            sBtnRegCopyAll_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Evento Click de Guardar el Texto del Registro
        /// </summary>
        private void MItemGuardarRegistro_Click(object sender, EventArgs e)
        {
            // The menu item delegates to the register save button's handler, so both entry points
            // save the text the same way.
            sBtnRegGuardar_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Evento Click de Cerrar la Aplicación
        /// </summary>
        private void MItemClose_Click(object sender, EventArgs e)
        {
            // Ends in Form.Close exactly as sBtnClose_Click does, so both close paths raise the
            // same form closing events.
            Close();
        }

        #endregion


        #region Métodos de Gestión de Visibilidad de Menú de ToolStrip

        /// <summary>
        /// Gestiona la Visibilidad de las Opciones de Menú
        /// </summary>
        /// <param name="menuVisible">Objeto que Indica qué Menús se Mostrarán en el ToolStrip</param>
        private void GestionarMenuVisible(MenuVisible menuVisible)
        {
            // All three flags start false, so at most one group is shown and the other two are
            // always removed; a value matching none of the cases hides all three groups.
            bool MostrarMPrescripciones = false;
            bool MostrarMDispensaciones = false;
            bool MostrarMRegistro = false;

            // For example, MenuVisible.Dispensaciones sets only MostrarMDispensaciones, so the
            // prescription and register items are removed and the dispensation items are inserted
            // at the top.
            if (menuVisible == Frm_Principal.MenuVisible.Prescripciones) {
                MostrarMPrescripciones = true;
            }
            else if (menuVisible == Frm_Principal.MenuVisible.Dispensaciones) {
                MostrarMDispensaciones = true;
            }
            else if (menuVisible == Frm_Principal.MenuVisible.Registro) {
                MostrarMRegistro = true;
            }

            // Each Show method is called whatever the flag, because hiding is done by removing
            // items from the dropdown, not by toggling visibility.
            ShowMenuPrescripciones(MostrarMPrescripciones);
            ShowMenuDispensaciones(MostrarMDispensaciones);
            ShowMenuRegistro(MostrarMRegistro);
        }

        /// <summary>
        /// Muestra u Oculta las Opciones del Menú de Prescripciones
        /// </summary>
        /// <param name="MostrarMenu">Mostrar el Menú en el Programa</param>
        private void ShowMenuPrescripciones(bool MostrarMenu)
        {
            try {
                if (!MostrarMenu) {
                    // Hiding detaches the items from the dropdown instead of setting Visible; the
                    // item objects stay in their fields so the else branch can insert them again
                    // later.
                    MenuPrincipal.DropDownItems.Remove(MItemTextPrescripcion);
                    MenuPrincipal.DropDownItems.Remove(MItemSeparator01);
                    MenuPrincipal.DropDownItems.Remove(MItemImprimirPresc);
                    MenuPrincipal.DropDownItems.Remove(MItemPendientes);
                    MenuPrincipal.DropDownItems.Remove(MItemDispensarTodas);
                    MenuPrincipal.DropDownItems.Remove(MItemDispensarSelecc);
                }
                else {
                    // Each item is inserted at index 0, so the calls run in reverse of the
                    // displayed order. The dropdown ends up as MItemTextPrescripcion,
                    // MItemSeparator01, MItemImprimirPresc, MItemPendientes, MItemDispensarTodas,
                    // MItemDispensarSelecc, followed by whatever was already in it.
                    MenuPrincipal.DropDownItems.Insert(0, MItemDispensarSelecc);
                    MenuPrincipal.DropDownItems.Insert(0, MItemDispensarTodas);
                    MenuPrincipal.DropDownItems.Insert(0, MItemPendientes);
                    MenuPrincipal.DropDownItems.Insert(0, MItemImprimirPresc);
                    MenuPrincipal.DropDownItems.Insert(0, MItemSeparator01);
                    MenuPrincipal.DropDownItems.Insert(0, MItemTextPrescripcion);
                }
            }
            catch (System.Exception ex) {
                // The requested flag is recorded as extra info. An exception stops the sequence
                // part way, so some items of the group may already have been moved when the error
                // is logged.
                string[] VarInfoExtra = new string[1] { "Mostrar Menú:" + MostrarMenu.ToString() };
                EventRegister(RegisterType.ErrorInesperado, null, null, "ShowMenuPrescripciones", "Error al Gestionar la Visibilidad del Menú de Prescripciones.", VarInfoExtra, ex);
                VarInfoExtra = null;
            }
        }

        /// <summary>
        /// Muestra u Oculta las Opciones del Menú de Dispensaciones
        /// </summary>
        /// <param name="MostrarMenu">Mostrar el Menú en el Programa</param>
        private void ShowMenuDispensaciones(bool MostrarMenu)
        {
            try {
                if (!MostrarMenu) {
                    // The same five items that the else branch inserts are removed, so showing and
                    // hiding stay symmetric.
                    MenuPrincipal.DropDownItems.Remove(MItemTextDispensacion);
                    MenuPrincipal.DropDownItems.Remove(MItemSeparator03);
                    MenuPrincipal.DropDownItems.Remove(MItemImprimirDisp);
                    MenuPrincipal.DropDownItems.Remove(MItemAnularTodas);
                    MenuPrincipal.DropDownItems.Remove(MItemAnularSelecc);
                }
                else {
                    // Reverse insertion at index 0 gives the displayed order
                    // MItemTextDispensacion, MItemSeparator03, MItemImprimirDisp,
                    // MItemAnularTodas, MItemAnularSelecc.
                    MenuPrincipal.DropDownItems.Insert(0, MItemAnularSelecc);
                    MenuPrincipal.DropDownItems.Insert(0, MItemAnularTodas);
                    MenuPrincipal.DropDownItems.Insert(0, MItemImprimirDisp);
                    MenuPrincipal.DropDownItems.Insert(0, MItemSeparator03);
                    MenuPrincipal.DropDownItems.Insert(0, MItemTextDispensacion);
                }
            }
            catch (System.Exception ex) {
                string[] VarInfoExtra = new string[1] { "Mostrar Menú:" + MostrarMenu.ToString() };
                // On failure only the flag is logged. The dropdown may be left with part of this
                // group inserted or removed.
                EventRegister(RegisterType.ErrorInesperado, null, null, "ShowMenuDispensaciones", "Error al Gestionar la Visibilidad del Menú de Dispensaciones.", VarInfoExtra, ex);
                VarInfoExtra = null;
            }
        }

        /// <summary>
        /// Muestra u Oculta las Opciones del Menú del Registro de Acciones
        /// </summary>
        /// <param name="MostrarMenu">Mostrar el Menú en el Programa</param>
        private void ShowMenuRegistro(bool MostrarMenu)
        {
            try {
                if (!MostrarMenu) {
                    // The register group has eight items, more than the other two groups; any item
                    // added to the group must appear in both branches.
                    MenuPrincipal.DropDownItems.Remove(MItemTextRegistro);
                    MenuPrincipal.DropDownItems.Remove(MItemSeparator04);
                    MenuPrincipal.DropDownItems.Remove(MItemHabilitarDetalle);
                    MenuPrincipal.DropDownItems.Remove(MItemEvitarCierre);
                    MenuPrincipal.DropDownItems.Remove(MItemLimpiarRegistro);
                    MenuPrincipal.DropDownItems.Remove(MItemCopiarTextoSelecc);
                    MenuPrincipal.DropDownItems.Remove(MItemCopiarTodoTexto);
                    MenuPrincipal.DropDownItems.Remove(MItemGuardarRegistro);
                }
                else {
                    // Reverse insertion gives the displayed order MItemTextRegistro,
                    // MItemSeparator04, MItemHabilitarDetalle, MItemEvitarCierre,
                    // MItemLimpiarRegistro, MItemCopiarTextoSelecc, MItemCopiarTodoTexto,
                    // MItemGuardarRegistro.
                    MenuPrincipal.DropDownItems.Insert(0, MItemGuardarRegistro);
                    MenuPrincipal.DropDownItems.Insert(0, MItemCopiarTodoTexto);
                    MenuPrincipal.DropDownItems.Insert(0, MItemCopiarTextoSelecc);
                    MenuPrincipal.DropDownItems.Insert(0, MItemLimpiarRegistro);
                    MenuPrincipal.DropDownItems.Insert(0, MItemEvitarCierre);
                    MenuPrincipal.DropDownItems.Insert(0, MItemHabilitarDetalle);
                    MenuPrincipal.DropDownItems.Insert(0, MItemSeparator04);
                    MenuPrincipal.DropDownItems.Insert(0, MItemTextRegistro);
                }
            }
            catch (System.Exception ex) {
                string[] VarInfoExtra = new string[1] { "Mostrar Menú:" + MostrarMenu.ToString() };
                // The same logging pattern as the other two groups, identified by its method name
                // and message.
                EventRegister(RegisterType.ErrorInesperado, null, null, "ShowMenuRegistro", "Error al Gestionar la Visibilidad del Menú del Registro de Acciones.", VarInfoExtra, ex);
                VarInfoExtra = null;
            }
        }

        /// <summary>
        /// Gestiona el Estado de las Opciones de Menú Según sea necesario
        /// </summary>
        private void GestionarOpcionesMenu()
        {
            // Only the items of the selected tab are updated; items of the other tabs keep
            // whatever enabled state they last had.
            try {
                // Menú de Impresoras
                MItemImpresora.Enabled = MItemImpresora.HasDropDownItems;

                // Menú de Prescripciones, Dispensaciones

                if (xTabControl.SelectedTabPage.Name == "xTPagePendientes") {
                    // Printing needs at least one installed printer and the printer named in the
                    // configuration to exist; only then is the row count checked. For example, a
                    // configured printer with an empty grid still leaves printing disabled.
                    MItemImprimirPresc.Enabled = CPrinterUtils.SystemHaveInstalledPrinters() && CPrinterUtils.PrinterExists(Configuracion.Parametros.Impresora);
                    if (MItemImprimirPresc.Enabled == true) {
                        MItemImprimirPresc.Enabled = gViewPrescPendientes.RowCount > 0;
                    }
                    // The four print sub-options mirror the parent item, so they can never be
                    // enabled while MItemImprimirPresc is disabled.
                    MItemImprimirNOPreparadas.Enabled = MItemImprimirPresc.Enabled;
                    MItemImprimirPreparadas.Enabled = MItemImprimirPresc.Enabled;
                    MItemImprimirTodas.Enabled = MItemImprimirPresc.Enabled;
                    MItemImprimirSelecc.Enabled = MItemImprimirPresc.Enabled;

                    // Both checks run filter expressions on the IsRowReady column of the pending
                    // table; each flag is true when at least one row matches.
                    bool HayPreparar = (dTPrescripciones.Select("IsRowReady = True").Length > 0);
                    bool HayDesPreparar = (dTPrescripciones.Select("IsRowReady = False").Length > 0);

                    // Preparar is enabled when any row is not ready, while DesPreparar and Cotejo
                    // are enabled when any row is ready. With three ready rows, Preparar is off
                    // and the other two are on; an empty table turns all three off.
                    MItemPreparar.Enabled = HayDesPreparar;
                    MItemDesPreparar.Enabled = HayPreparar;
                    MItemCotejo.Enabled = HayPreparar;
                }
                // The check is a separate if, not an else, but tab names are distinct, so at most
                // one branch applies per call.
                if (xTabControl.SelectedTabPage.Name == "xTPageDispensadas") {
                    // The same printer rule as for pending prescriptions, but the row count comes
                    // from the dispensed grid view.
                    MItemImprimirDisp.Enabled = CPrinterUtils.SystemHaveInstalledPrinters() && CPrinterUtils.PrinterExists(Configuracion.Parametros.Impresora);
                    if (MItemImprimirDisp.Enabled == true) {
                        MItemImprimirDisp.Enabled = gViewPrescDispensadas.RowCount > 0;
                    }
                    // The dispensed print sub-options follow the parent item's state.
                    MItemDImprimirSelecc.Enabled = MItemImprimirDisp.Enabled;
                    MItemDImprimirTodas.Enabled = MItemImprimirDisp.Enabled;
                }

                // Menú de Registro
                if (xTabControl.SelectedTabPage.Name == "xTPageRegistro") {
                    // The check marks are copied from the stored configuration each time this
                    // runs, so they show the configuration values as of this call.
                    MItemHabilitarDetalle.Checked = Configuracion.Parametros.RegistroDetallado;
                    MItemEvitarCierre.Checked = Configuracion.Parametros.EvitarCierre;
                } 
            }
            catch (System.Exception ex) {
                // Any exception, including one raised while reading the selected tab, is only
                // logged; the items already updated keep their new state.
                EventRegister(Frm_Principal.RegisterType.ErrorInesperado, null, null, "GestionarOpcionesMenu", "Error al Gestionar las Opciones del Menú", null, ex);
            }         
        }

        #endregion


        #region Métodos de Eventos de Prescripciones y Medicamentos

        /// <summary>
        /// Evento Click de Reiniciar la Pestaña de Prescripciones Pendientes
        /// </summary>
        private void sBtnLimpiarRP_Click(object sender, EventArgs e)
        {
            // The reset clears the data first, then the panels that show it, then the scanner
            // inputs, and finally moves focus, so no panel is left showing a deleted row.
            try {
                // Borrar las Prescripciones de Tabla de Prescripciones
                string VarNombreTabla = "TPrescripciones";
                // Clearing the table removes every row of DSReceta's TPrescripciones, which also
                // empties the pending grid bound to it.
                this.DSReceta.Tables[VarNombreTabla].Clear();

                // The counter is refreshed after the clear, so it shows zero rows.
                ActualizarContadorPrescripciones();

                // Limpiar la Información de Medicamento
                CleanInfoMedicine();

                // Limpiar la Información de Prescripción
                LimpiarInformacionPrescripcion();

                // Borrar el Listado de Carga de Códigos
                listBoxPCodigos.Items.Clear();
                // The scanner box is emptied along with the list of loaded codes, so the next load
                // starts from nothing.
                txtBoxLectorCarga.Text = "";

                // Posicionar el Ratón para Cargar una nueva Lista de Prescripciones
                SetFocusInPrescripciones();

                // The success entry is written only if every previous step ran without throwing.
                EventRegister(RegisterType.Suceso, null, null, null, "Limpiada y Reiniciada la Pestaña de Prescripciones Pendientes.", null, null);
            }
            catch (System.Exception ex) {
                EventRegister(RegisterType.ErrorInesperado, null, null, "sBtnLimpiarRP_Click", "Error al Intentar Reiniciar la Pestaña de Prescripciones Pendientes.", null, ex);
            }
        }

        /// <summary>
        /// Evento de Añadir un Nuevo Medicamento a la Lista mediante la Pistola Lectora
        /// </summary>
        private void txtBoxLector01_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is handled here only when the control is not in the middle of a scanner read;
            // during a read the key is not suppressed.
            if (e.KeyCode == Keys.Enter) {
                if (txtBoxLector01.IsReadingFromScanner == false) {
                    if (!string.IsNullOrEmpty(txtBoxLector01.Text)) {
                        // Null args are passed because sBtnAdd_Click ignores them. Empty text adds
                        // nothing, but the Enter is still suppressed below.
                        sBtnAdd_Click(sender, null);
                    }
                    // SuppressKeyPress stops the Enter from reaching the text box's default
                    // handling.
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// Evento Click de Cargar un Medicamento en la Lista "A Cargar"
        /// </summary>
        private void sBtnAdd_Click(object sender, EventArgs e)
        {
            // The button only delegates, so the Enter key and the button load a code through the
            // same path.
            LoadGroupCodePresc();
        }

        /// <summary>
        /// Evento Click de Refrescar los Medicamentos "A Cargar"
        /// </summary>
        private void sBtnRefresh_Click(object sender, EventArgs e)
        {
            // The work is done by RefreshLoadedGroupCodes; the handler adds nothing of its own.
            RefreshLoadedGroupCodes();
        }

        /// <summary>
        /// Evento Click de Eliminar un Medicamento de la Lista "A Cargar"
        /// </summary>
        private void sBtnDelete_Click(object sender, EventArgs e)
        {
            // Delegates removal of the selected code to UnLoadGroupCodePresc.
            UnLoadGroupCodePresc();
        }

        /// <summary>
        /// Evento Click de Dispensar la Lista Completa de Prescripciones
        /// </summary>
        private void sBtnDispensarTodas_Click(object sender, EventArgs e)
        {
            // Comprobar si los Prerrequisitos son necesarios
            if (!PreRequisitosCompletos(true)) {
                // No se completan los prerrequisitos necesarios
                return;
            }

            // Leer Datos de las Prescripciones
            try {
                // The total comes from the grid view's visible row count, while the prepared rows
                // come from the underlying table below, so a filtered view can give a total
                // smaller than the table.
                int NumPrescripcionesTotales = gViewPrescPendientes.RowCount;

                // The SQL_PRESCRIPCIONES_PREPARADAS filter selects the rows that will be sent;
                // only these rows reach DispensarPrescripciones.
                DataRow[] DRPreparadas = this.DSReceta.Tables["TPrescripciones"].Select(SQL_PRESCRIPCIONES_PREPARADAS);
                int NumPrescripcionesPreparadas = DRPreparadas.Length;

                // The intent is logged with both counts before any check, so cancelled attempts
                // still leave a trace.
                string[] VarInfoExtra = new string[2] { "Prescripciones Totales:" + NumPrescripcionesTotales.ToString(),
                                                        "Prescripciones Preparadas para ser Dispensadas:" + NumPrescripcionesPreparadas.ToString() };
                EventRegister(RegisterType.Suceso, null, null, null, "Se va a tratar de Dispensar Todas las Prescripciones del Paciente que estén preparadas para ser Dispensadas.", VarInfoExtra, null);
                VarInfoExtra = null;

                // Si no hay ninguna Prescripción Preparada para ser Dispensada, Salimos
                if (NumPrescripcionesPreparadas <= 0) {
                    // With zero prepared rows the user is alerted, a general error is logged and
                    // the method returns before any dispensing or selection reset.
                    CMessageFunctions.ShowAlertMessage("No hay Ninguna Prescripción de la Lista que esté Preparada para ser Dispensada." +
                                                       "\n\nPor Favor, Revise los Datos de las Distintas Prescripciones y Corrija esta Situación.",
                                                       GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones Preparadas");
                    EventRegister(RegisterType.ErrorGeneral, null, null, null, "Cancelada la Dispensación. No hay Prescripciones Preparadas para ser Dispensadas.", null, null);
                    return;
                }

                // Si hay Prescripciones que no han sido Preparadas, se avisa al Usuario
                if (NumPrescripcionesPreparadas < NumPrescripcionesTotales) {
                    // When only some rows are prepared, the user must confirm. For example, with 5
                    // total and 3 prepared the dialog reads "De las 5 ... 3 están Preparadas";
                    // answering no logs the cancellation and returns.
                    if (!CMessageFunctions.ShowAskingMessage("En la Lista existen Prescripciones que no están Preparadas para su Dispensación." +
                                                             "\n\nDe las " + NumPrescripcionesTotales.ToString() + " Prescripciones Totales, "
                                                             + NumPrescripcionesPreparadas.ToString() + " están Preparadas para ser Dispensadas." +
                                                             "\n¿Desea Continuar con la Dispensación de las que Sí lo están?",
                                                             GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Existen Prescripciones No Preparadas")) {
                        EventRegister(RegisterType.ErrorGeneral, null, null, null, "Dispensación Cancelada por el Usuario. Habían Prescripciones que no estaban Preparadas para ser Dispensadas.", null, null);
                        return;
                    }
                }

                // These counters and the error string are passed by ref and filled in by
                // DispensarPrescripciones.
                int NumImpresasCorrectamente = 0;
                int NumErroresDispensacion = 0;
                string ErrorGeneral = "";

                // A true result means the run as a whole succeeded; individual rejections are
                // still counted in NumErroresDispensacion and reported through
                // GestionarMensajeDispensacion.
                bool DispensacionCorrecta = DispensarPrescripciones(DRPreparadas, ref NumImpresasCorrectamente, ref NumErroresDispensacion, ref ErrorGeneral);

                if (DispensacionCorrecta) {
                    VarInfoExtra = new string[4] { "Prescripciones Totales:" + NumPrescripcionesTotales.ToString(),
                                                    "Prescripciones Preparadas para ser Dispensadas:" + NumPrescripcionesPreparadas.ToString(),
                                                    "Prescripciones Dispensadas con éxito:" + NumImpresasCorrectamente.ToString(),
                                                    "Prescripciones Rechazadas por el Servicio:" + NumErroresDispensacion.ToString() };
                    EventRegister(RegisterType.Suceso, null, null, null, "Dispensación Realizada con éxito.", VarInfoExtra, null);
                    VarInfoExtra = null;

                    // Mostrar un Mensaje
                    GestionarMensajeDispensacion(NumImpresasCorrectamente, NumErroresDispensacion);
                }
                else {
                    // The error code is turned into text by DescripcionErrorEReceta for the log,
                    // while GestionarError receives the raw code.
                    string[] VarInfoExtra2 = new string[1] { "Error en Dispensación:" + DescripcionErrorEReceta(ErrorGeneral) };
                    EventRegister(RegisterType.ErrorGeneral, null, null, "sBtnDispensarTodas_Click", "Dispensación NO Realizada.", VarInfoExtra2, null);
                    VarInfoExtra2 = null;

                    // Gestionar Error
                    GestionarError(ErrorGeneral);
                }

                // Deseleccionar de gViewPrescPendientes
                if (this.gViewPrescPendientes.SelectedRowsCount > 0) {
                    // The selection is cleared after either outcome, so a later "dispense
                    // selected" cannot reuse it.
                    this.gViewPrescPendientes.ClearSelection();
                }

                // Mover el Puntero de gViewPrescPendientes al Primer Registro
                if (this.dTPrescripciones.Rows.Count > 0) {
                    // If rows remain, the first row is focused on the gColCodigoDispensado column,
                    // and LaunchSelectionChanged is then called so the detail panels show that
                    // row.
                    XtraGridUtils.SelectRowByHandle(this.gViewPrescPendientes, this.gViewPrescPendientes.GetRowHandle(0), "gColCodigoDispensado", false);
                    // Mostrar los Datos del Medicamento
                    LaunchSelectionChanged();
                }

                // Posicionar el Ratón para Cargar una nueva Lista de Prescripciones
                SetFocusInPrescripciones();
            }
            catch (System.Exception ex) {
                // An unexpected exception shows the message to the user and is logged; the
                // selection reset and focus steps after it are skipped.
                CMessageFunctions.ShowErrorMessage("Ocurrió un Error al Tratar de Dispensar las Prescripciones." +
                                                   "\n\nError Ocurrido:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en Dispensación");
                EventRegister(RegisterType.ErrorInesperado, null, null, "sBtnDispensarTodas_Click", "Error Inesperado al tratar de Dispensar Toda la Lista de Prescripciones.", null, ex);
            }        
        }

        /// <summary>
        /// Evento Click de Dispensar la Lista Seleccionada de Prescripciones
        /// </summary>
        private void sBtnDispSeleccion_Click(object sender, EventArgs e)
        {
            // Comprobar si los Prerrequisitos son necesarios
            if (!PreRequisitosCompletos(true)) {
                // No se completan los prerrequisitos necesarios
                return;
            }

            // Leer Datos de las Prescripciones
            try {
                // With no rows selected, the user is told and the method returns without logging,
                // unlike the other cancellations.
                if (this.gViewPrescPendientes.SelectedRowsCount <= 0) {
                    CMessageFunctions.ShowInfoMessage("No hay Prescripciones Seleccionadas en la Lista." +
                                                       "\n\nSi desea utilizar esta Opción, Por favor, Seleccione Primero las Prescripciones deseadas.",
                                                       GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones Seleccionadas");
                    return;
                }

                int NumPrescripcionesTotales = gViewPrescPendientes.RowCount;
                // The selected count, not the total, is what the prepared count is compared
                // against below.
                int NumPrescripcionesSelecc = this.gViewPrescPendientes.SelectedRowsCount;

                // PrescripcionesSeleccionadasPreparadas returns only the prepared rows among the
                // selection; these are the only rows sent to be dispensed.
                DataRow[] DRPreparadas = PrescripcionesSeleccionadasPreparadas();
                int NumPrescripcionesPreparadas = DRPreparadas.Length;

                string[] VarInfoExtra = new string[3] { "Prescripciones Totales:" + NumPrescripcionesTotales.ToString(),
                                                    "Prescripciones Seleccionadas:" + NumPrescripcionesSelecc.ToString(),
                                                    "Prescripciones Preparadas para ser Dispensadas:" + NumPrescripcionesPreparadas.ToString() };
                // Logs all three counts before any further check.
                EventRegister(RegisterType.Suceso, null, null, null, "Se va a tratar de Dispensar Todas las Prescripciones Seleccionadas del Paciente que estén preparadas para ser Dispensadas.", VarInfoExtra, null);
                VarInfoExtra = null;

                // Si no hay ninguna Prescripción Preparada para ser Dispensada, Salimos
                if (NumPrescripcionesPreparadas <= 0) {
                    // If none of the selected rows is prepared, the user is alerted and nothing is
                    // sent.
                    CMessageFunctions.ShowAlertMessage("No hay Ninguna Prescripción entre las Seleccionadas que esté Preparada para ser Dispensada." +
                                                       "\n\nPor Favor, Revise los Datos de las Distintas Prescripciones y Corrija esta Situación.",
                                                       GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones Preparadas");
                    EventRegister(RegisterType.ErrorGeneral, null, null, null, "Cancelada la Dispensación. No hay Prescripciones Seleccionadas Preparadas para ser Dispensadas.", null, null);
                    return;
                }

                // Si hay Prescripciones que no han sido Preparadas, se avisa al Usuario
                if (NumPrescripcionesPreparadas < NumPrescripcionesSelecc) {
                    // For example, with 4 rows selected and 2 prepared, the user is asked whether
                    // to dispense those 2; answering no logs and returns.
                    if (!CMessageFunctions.ShowAskingMessage("Entre las Prescripciones Seleccionadas existen Prescripciones que no están Preparadas para su Dispensación." +
                                                             "\n\nDe las " + NumPrescripcionesSelecc.ToString() + " Prescripciones Seleccionadas, "
                                                             + NumPrescripcionesPreparadas.ToString() + " están Preparadas para ser Dispensadas." +
                                                             "\n¿Desea Continuar con la Dispensación de las que Sí lo están?",
                                                             GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Existen Prescripciones No Preparadas")) {
                        EventRegister(RegisterType.ErrorGeneral, null, null, null, "Dispensación Cancelada por el Usuario. Habían Prescripciones Seleccionadas que no estaban Preparadas para ser Dispensadas.", null, null);
                        return;
                    }
                }

                int NumImpresasCorrectamente = 0;
                int NumErroresDispensacion = 0;
                string ErrorGeneral = "";

                // The same call as when dispensing all rows, so counting and error handling work
                // identically for a selection.
                bool DispensacionCorrecta = DispensarPrescripciones(DRPreparadas, ref NumImpresasCorrectamente, ref NumErroresDispensacion, ref ErrorGeneral);

                if (DispensacionCorrecta) {
                    VarInfoExtra = new string[4] { "Prescripciones Seleccionadas:" + NumPrescripcionesSelecc.ToString(),
                                                    "Prescripciones Preparadas para ser Dispensadas:" + NumPrescripcionesPreparadas.ToString(),
                                                    "Prescripciones Dispensadas con éxito:" + NumImpresasCorrectamente.ToString(),
                                                    "Prescripciones Rechazadas por el Servicio:" + NumErroresDispensacion.ToString() };
                    // Unlike the all-rows handler, this success entry passes its method name to
                    // EventRegister.
                    EventRegister(RegisterType.Suceso, null, null, "sBtnDispSeleccion_Click", "Dispensación Realizada con éxito.", VarInfoExtra, null);
                    VarInfoExtra = null;

                    // Mostrar un Mensaje
                    GestionarMensajeDispensacion(NumImpresasCorrectamente, NumErroresDispensacion);
                }
                else {
                    // The error code is described for the log, and the raw code goes to
                    // GestionarError.
                    string[] VarInfoExtra2 = new string[1] { "Error en Dispensación:" + DescripcionErrorEReceta(ErrorGeneral) };
                    EventRegister(RegisterType.ErrorGeneral, null, null, "sBtnDispSeleccion_Click", "Dispensación NO Realizada.", VarInfoExtra2, null);
                    VarInfoExtra2 = null;

                    // Gestionar Error
                    GestionarError(ErrorGeneral);
                }

                // Deseleccionar de gViewPrescPendientes
                if (this.gViewPrescPendientes.SelectedRowsCount > 0) {
                    // The selection is cleared even after success, so the dispensed rows are no
                    // longer selected.
                    this.gViewPrescPendientes.ClearSelection();
                }

                // Mover el Puntero de gViewPrescPendientes al Primer Registro
                if (this.dTPrescripciones.Rows.Count > 0) {
                    // Focuses the first remaining row and refreshes the detail panels, as after
                    // dispensing all rows.
                    XtraGridUtils.SelectRowByHandle(this.gViewPrescPendientes, this.gViewPrescPendientes.GetRowHandle(0), "gColCodigoDispensado", false);
                    // Mostrar los Datos del Medicamento
                    LaunchSelectionChanged();
                }

                // Posicionar el Ratón para Cargar una nueva Lista de Prescripciones
                SetFocusInPrescripciones();
            }
            catch (System.Exception ex) {
                // The same user message and logging as the all-rows handler, with its own method
                // name and text.
                CMessageFunctions.ShowErrorMessage("Ocurrió un Error al Tratar de Dispensar las Prescripciones." +
                                                   "\n\nError Ocurrido:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en Dispensación");
                EventRegister(RegisterType.ErrorInesperado, null, null, "sBtnDispSeleccion_Click", "Error Inesperado al tratar de Dispensar las Prescripciones Seleccionadas de la Lista.", null, ex);
            }
        }

        /// <summary>
        /// Evento Click para Imprimir Todas las Prescripciones de la Lista
        /// </summary>
        private void sBtnPrinter_Click(object sender, EventArgs e)
        {
            // The intent is logged before printing, then ImprimirPrescripciones runs in Todas
            // mode, printing every prescription in the list.
            EventRegister(RegisterType.Suceso, null, null, null, "Se van a Imprimir Todas las Prescripciones de la Lista.", null, null);
            ImprimirPrescripciones(ModoImpresionExt.Todas);          
        }

        /// <summary>
        /// Evento Click de Mostrar los Detalles del Medicamento Seleccionado
        /// </summary>
        private void sBtnDetail_Click(object sender, EventArgs e)
        {
            CMessageFunctions.ShowInfoMessage("No está Implementado todavía.", "Información");
        }

        /// <summary>
        /// Evento Click de Mostrar el Diálogo del Detalle del Paciente Seleccionado
        /// </summary>
        private void tSBtnDetallePaciente_Click(object sender, EventArgs e)
        {
            CMessageFunctions.ShowInfoMessage("No está Implementado todavía.", "Información");
        }

        /// <summary>
        /// Evento Clic del Botón de Mostrar/Ocultar Propiedades
        /// </summary>
        private void sBtnShowHideProperties_Click(object sender, EventArgs e)
        {
            // The Tag holds the state as a string: "0" means the properties panel is expanded and
            // "1" means it is collapsed. Collapsing moves the panel's top down by 156 and shrinks
            // its height by 156, so its bottom edge stays put, and the grid grows by the same 156
            // pixels.
            if (sBtnShowHideProperties.Tag.ToString() == "0") {
                sBtnShowHideProperties.Tag = "1";
                // The image and tooltip describe the next click's action; after collapsing, the
                // button offers to show the properties.
                sBtnShowHideProperties.Image = eRGenForms.Properties.Resources.ShowProperties;
                sBtnShowHideProperties.ToolTip = "Mostrar Propiedades de la Prescripción Seleccionada.";
                PanelPropiedades.Height = PanelPropiedades.Height - 156;
                PanelPropiedades.Top = PanelPropiedades.Top + 156;
                PanelGrid.Height = PanelGrid.Height + 156;
            }
            else {
                // Reverses exactly the three offsets of the collapse branch; changing 156 in one
                // branch but not the other would shift the layout on each toggle.
                sBtnShowHideProperties.Tag = "0";
                sBtnShowHideProperties.Image = eRGenForms.Properties.Resources.HideProperties;
                sBtnShowHideProperties.ToolTip = "Ocultar Propiedades de la Prescripción Seleccionada.";
                PanelPropiedades.Height = PanelPropiedades.Height + 156;
                PanelPropiedades.Top = PanelPropiedades.Top - 156;
                PanelGrid.Height = PanelGrid.Height - 156;
            }
        }

        /// <summary>
        /// Evento Click del XTabControl de Pacientes
        /// </summary>
        private void xTabControlInfoExt_Click(object sender, EventArgs e)
        {
            // Clicking the information tab control while the panel is collapsed ("1") expands it
            // again by reusing the toggle handler.
            if (sBtnShowHideProperties.Tag.ToString() == "1") {
                sBtnShowHideProperties_Click(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Evento Clic de Cerrar el Programa
        /// </summary>
        private void sBtnClose_Click(object sender, EventArgs e)
        {
            // Closes the form through the same call as the menu's close item.
            Close();
        }

        #endregion


        #region Eventos de Lectura desde TextBoxLector

        /// <summary>
        /// Evento de KeyDown para txtBoxLectorCarga (CN)
        /// </summary>
        private void txtBoxLectorCarga_KeyDown(object sender, KeyEventArgs e)
        {
            // Same Enter handling as txtBoxLector01: the key is handled only outside a scanner
            // read, and non-empty text is processed as if it had been scanned.
            if (e.KeyCode == Keys.Enter) {
                if (txtBoxLectorCarga.IsReadingFromScanner == false) {
                    if (!string.IsNullOrEmpty(txtBoxLectorCarga.Text)) {
                        txtBoxLectorCarga_OnReadedFromScanner(sender, null);
                    }
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// Evento que Cargar los Datos del Código Nacional automáticamente al leer un Código desde Pistola Lectora (CN)
        /// </summary>
        private void txtBoxLectorCarga_OnReadedFromScanner(object sender, EventArgs e)
        {
            // The raw text is read once; VarCodNacional stays empty unless the text is non-empty.
            string VarCadSinonimo = txtBoxLectorCarga.Text;
            string VarCodNacional = "";

            // Leer Código de Barras de la Pistola Lectora
            if (!string.IsNullOrEmpty(VarCadSinonimo)) {
                // Intentar Relacionar el Código del Sinónimo o Código de Barras con un Medicamento
                VarCadSinonimo = CBDFarmatic.GetCodeFromSinonimo(VarCadSinonimo, Configuracion.Parametros.CadenaConexionBD);

                // Sacar el Código Nacional de la lect. pistola
                if (VarCadSinonimo.Length >= 13) {
                    // The text is first replaced by the code that GetCodeFromSinonimo resolves it
                    // to. If the result has 13 or more characters, the national code is the 6
                    // characters starting at index 6: for "ABCDEFGHIJKLM" that gives "GHIJKL".
                    // Shorter results are used whole.
                    VarCodNacional = VarCadSinonimo.Substring(6, 6);
                }
                else {
                    VarCodNacional = VarCadSinonimo;
                }

                // An invalid code is shown to the user as the resolved string, not the typed text.
                // It is logged, and the box is turned to the error color, cleared and refocused
                // before returning.
                if (!CValidaciones.IsValidMedicineCode(VarCodNacional)) {
                    CMessageFunctions.ShowErrorMessage("Código de Medicamento NO Válido." +
                                                       "\n\nEl Código de Medicamento '"
                                                       + VarCadSinonimo + "' NO es un Código Nacional Válido", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Código NO Válido");
                    string[] VarInfoExtra = new string[1] { "Código:" + VarCadSinonimo };
                    EventRegister(RegisterType.ErrorGeneral, null, null, "txtBoxLectorCarga_OnReadedFromScanner", "Leido un Código de Medicamento NO Válido desde el TextBox de Carga.", VarInfoExtra, null);
                    VarInfoExtra = null;

                    txtBoxLectorCarga.BackColor = GlobalProperties.LECTOR_READING_ERROR_COLOR;
                    txtBoxLectorCarga.Text = "";
                    txtBoxLectorCarga.Focus();
                    return;
                }
                else {
                    // A valid read restores the focused color only when the box was showing the
                    // error color, so any other color is left unchanged.
                    if (txtBoxLectorCarga.BackColor == GlobalProperties.LECTOR_READING_ERROR_COLOR) {
                        txtBoxLectorCarga.BackColor = GlobalProperties.LECTOR_FOCUSED_COLOR;
                    }
                }

                // Only a validated national code reaches LoadMedicineToList; the text box is not
                // cleared on this path.
                LoadMedicineToList(VarCodNacional);
            }
        }

        #endregion

        #endregion

    }
}
