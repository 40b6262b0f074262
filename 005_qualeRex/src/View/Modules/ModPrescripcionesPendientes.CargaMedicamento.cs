/*
 * Matches a scanned or typed medicine code against the pending prescription credits returned by
 * the prescription service, and assigns the medicine to one of them. LoadMedicineToList checks the
 * input and builds filtered candidate lists: dispensable exact matches, red or yellow matches, and
 * matches in the same lower-price generic group. It merges the dispensable lists, orders them with
 * one date comparison, and loads a single unique candidate at once. Otherwise it hands the
 * candidates to cargarSustitucion, which fills a DataTable and shows Frm_Sustitucion modally.
 * Every exit from its try block runs evaluarPrecioProductoDispensado and refreshes the grid, the
 * counter and the selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eRGenComponents;
using eRGenFunctions;
using eRGenForms.Clases;
using eRGenForms;
using valsaVia;
using qualeRex.Model;
using qualeRex.Classes;
using NCM = qualeRex.Beans.Ncd.API_NCD_ComunV3;
using NCC = qualeRex.Beans.Ncd.API_NCD_ComunV3;
using eRGenForms.Utilidades;

namespace qualeRex.View.Modules
{
    public partial class ModPrescripcionesPendientes : BasePanel
    {
        /// <summary>
        /// An empty medicine code returns silently. The three guards before the try block return
        /// without reaching the finally block, so the grid is not refreshed in those cases.
        /// </summary>
        private void LoadMedicineToList(string codigoMedicamento, string codigoSinonimo)
        {
            if (string.IsNullOrEmpty(codigoMedicamento)) return;

            // The synonym is turned into an empty string because the price-group lambdas call
            // codigoSinonimo.Equals, which would throw on null.
            if (codigoSinonimo == null)
                codigoSinonimo = string.Empty;

            CUtilReceta.EventRegister(Context, RegisterType.Suceso, "ModPrescripcionesPendientes", "LoadMedicineToList", string.IsNullOrEmpty(codigoSinonimo) ? "Se va a cargar el medicamento de código '" + codigoMedicamento + "' en la lista de Prescripciones." : "Se va a cargar el medicamento de código '"+ codigoSinonimo + "', que es sinónimo de '" + codigoMedicamento + "' en la lista de Prescripciones.");

            // Focusing the reader textbox and selecting its text lets the next scan overwrite the
            // rejected code.
            if (gViewPrescPendientes.IsEmpty)
            {
                string[] competData = new string[1];
                competData[0] = "Código de medicamento:" + codigoMedicamento;

                CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, "ModPrescripcionesPendientes", "LoadMedicineToList", "Cancelada la carga del medicamento en la lista porque No hay Prescripciones en dicha lista.", competData, null);
                competData = null;

                CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, "ModPrescripcionesPendientes", "LoadMedicineToList", "No es posible cargar un medicamento en la lista si no carga antes la lista de Prescripciones.", null);

                CMessageFunctions.ShowAlertMessage("No hay Prescripciones en la lista.\n\nNo es posible cargar un medicamento en la lista si no carga antes la lista de Prescripciones.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones en la lista", this);
                txtBoxLectorCarga.Focus();
                txtBoxLectorCarga.SelectAll();
                return;
            }

            // A code that fails this check is rejected before any service or database work is
            // done.
            if (!CValidaciones.IsValidMedicineCode(codigoMedicamento))
            {
                string[] competData = new string[1];
                competData[0] = "Código de medicamento:" + codigoMedicamento;

                CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, "ModPrescripcionesPendientes", "LoadMedicineToList", "Cancelada la carga del medicamento a la lista porque el código de medicamento dado NO es un código nacional válido.", competData, null);
                competData = null;
                CMessageFunctions.ShowErrorMessage("Código de medicamento NO válido.\n\n" +
                                                   "El código de medicamento '" + codigoMedicamento + "' NO es un código nacional válido.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Código NO válido", this);
                txtBoxLectorCarga.Focus();
                txtBoxLectorCarga.SelectAll();
                return;
            }

            // ldata starts as every credit. It is later replaced by the candidate set that reaches
            // the dialog, or set to null when one candidate is loaded directly.
            List<CreditoPrescripcion> ldata = Context.Service.PrescripcionService.GetPrescripciones();
            List<CreditoPrescripcion> lBuenfit = null;
            List<CreditoPrescripcion> lRojofit = null;
            List<CreditoPrescripcion> lBuenPrecioMenor = null;

            CreditoPrescripcion[] arrBuenDispPrecioMenor = null;
            try
            {
                CreditoPrescripcion arrayElementSelected = null;
                bool elementSelected = false;
                bool isASustitution = false;

                int iCount;

                // The same comparison sorts both the merged dispensable array and the substitution
                // list, so both paths present candidates in the same order.
                Comparison<CreditoPrescripcion> comparisonByDate = new Comparison<CreditoPrescripcion>(Predicates.comparisonNextDate);
                
                // Extended info is looked up by the scanned code, not the synonym. A return from
                // here is inside the try block, so the finally refresh still runs.
                CMedicineExtendedInfo InformacionMedicamento = new CMedicineExtendedInfo(Context.Configuracion.Parametros.CadenaConexionBD, codigoMedicamento);
                if (!InformacionMedicamento.ExisteEnBda)
                {
                    CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, "ModPrescripcionesPendientes", "LoadMedicineToList", "El medicamento debe estar dado de alta para dispensarlo.\n" +
                                                                                                                         "Por favor registrelo antes de dispensarlo.");

                    CMessageFunctions.ShowAlertMessage("El medicamento no está registrado en la Base de Datos.\n" +
                                                       "El medicamento debe estar dado de alta para dispensarlo.\n" +
                                                       "Por favor registrelo antes de dispensarlo.",
                                     "Alerta Medicamento no encontrado",
                                     this);
                    return;

                }

                // Brand prescriptions, meaning not active ingredient, qualify if the scanned code
                // or its synonym equals the prescribed code or a non-empty dispensed code. They
                // must also have units still pending and be marked green with credit not
                // exhausted, in either the V1 or the V2 prescription object.
                lBuenfit = ldata.FindAll(P => !P.MedicamentoPRESCRITO.PrincipioActivo &&
                                            (P.CodigoPrescrito == codigoMedicamento || P.CodigoPrescrito == codigoSinonimo ||
                                            (!string.IsNullOrEmpty(P.CodigoDispensado) && (codigoSinonimo == P.CodigoDispensado || codigoMedicamento == P.CodigoDispensado))) &&
                                             P.UnidadesDispensado < P.UnidadesPrescrito &&
                                             ((P.PrescripcionObj != null && !P.PrescripcionObj.marcas.creditoAgotado && NCC.tipoClaseDispensabilidad.VERDE.Equals(P.PrescripcionObj.marcas.dispensabilidad.tipo))
                                              ||
                                              (P.PrescripcionObjV2 != null && !P.PrescripcionObjV2.marcas.creditoAgotado && NCM.tipoClaseDispensabilidad.VERDE.Equals(P.PrescripcionObjV2.marcas.dispensabilidad.tipo))));

                // Same code and pending-unit test as lBuenfit, but marked red or yellow or with
                // credit exhausted. This list is used only to decide whether to ask before
                // offering a substitution.
                lRojofit = ldata.FindAll(P => !P.MedicamentoPRESCRITO.PrincipioActivo &&
                                             (P.CodigoPrescrito == codigoMedicamento || P.CodigoPrescrito == codigoSinonimo ||
                                             (!string.IsNullOrEmpty(P.CodigoDispensado) && (codigoSinonimo == P.CodigoDispensado || codigoMedicamento == P.CodigoDispensado))) &&
                                              P.UnidadesDispensado < P.UnidadesPrescrito &&
                                              (
                                               (P.PrescripcionObj != null && (NCC.tipoClaseDispensabilidad.ROJO.Equals(P.PrescripcionObj.marcas.dispensabilidad.tipo) ||
                                                                              NCC.tipoClaseDispensabilidad.AMARILLO.Equals(P.PrescripcionObj.marcas.dispensabilidad.tipo) || P.PrescripcionObj.marcas.creditoAgotado))
                                               ||
                                               (P.PrescripcionObjV2 != null && (NCM.tipoClaseDispensabilidad.ROJO.Equals(P.PrescripcionObjV2.marcas.dispensabilidad.tipo) ||
                                                                                NCM.tipoClaseDispensabilidad.AMARILLO.Equals(P.PrescripcionObjV2.marcas.dispensabilidad.tipo) || P.PrescripcionObjV2.marcas.creditoAgotado))
                                              ));
                

                CMedicineGrupoGenerico GrupoPA;

                // The generic-group search runs only when the scanned medicine belongs to a
                // lower-price generic group. Otherwise lBuenPrecioMenor stays null.
                if (InformacionMedicamento.TieneGrupoPrecioMenor)
                {
                    // One GrupoPA instance is reused inside the lambda. The && order makes
                    // LoadFromPrincipio reload it for each prescription before IdGrupoGen is
                    // compared, so the comparison always reads that prescription's group.
                    GrupoPA = new CMedicineGrupoGenerico(Context.Configuracion.Parametros.CadenaConexionBD);

                   
                    // Active-ingredient prescriptions qualify when their group, looked up from the
                    // prescribed code with leading zeros removed, equals the scanned medicine's
                    // group. For example, "0012345" is looked up as "12345". The dispensed code
                    // must also be empty or match the scanned code or its synonym.
                    lBuenPrecioMenor = ldata.FindAll(P => P.MedicamentoPRESCRITO.PrincipioActivo &&
                                                          GrupoPA.LoadFromPrincipio(P.CodigoPrescrito.TrimStart(new char[] {'0'}), ServicioSaludReceta.INSALUD) &&
                                                          GrupoPA.IdGrupoGen.Equals(InformacionMedicamento.GrupoGenericoPrecioMenor.IdGrupoGen) &&
                                                          P.UnidadesDispensado < P.UnidadesPrescrito &&
                                                          (string.IsNullOrEmpty(P.CodigoDispensado) ||
                                                          codigoSinonimo.Equals(P.CodigoDispensado) || codigoMedicamento.Equals(P.CodigoDispensado)) &&
                                                          ((P.PrescripcionObj != null && !P.PrescripcionObj.marcas.creditoAgotado && NCC.tipoClaseDispensabilidad.VERDE.Equals(P.PrescripcionObj.marcas.dispensabilidad.tipo))
                                                           ||
                                                           (P.PrescripcionObjV2 != null && !P.PrescripcionObjV2.marcas.creditoAgotado && NCM.tipoClaseDispensabilidad.VERDE.Equals(P.PrescripcionObjV2.marcas.dispensabilidad.tipo))));

                    // Brand prescriptions whose own lower-price group matches are appended. A
                    // brand prescription can also be in lBuenfit, which is why the merged list is
                    // passed through GetUniques later.
                    lBuenPrecioMenor.AddRange(ldata.FindAll(P => !P.MedicamentoPRESCRITO.PrincipioActivo &&
                                                           (P.MedicamentoPRESCRITO.ExtendedInfo != null &&
                                                            P.MedicamentoPRESCRITO.ExtendedInfo.GrupoGenericoPrecioMenor != null &&
                                                            P.MedicamentoPRESCRITO.ExtendedInfo.GrupoGenericoPrecioMenor.IdGrupoGen.Equals(InformacionMedicamento.GrupoGenericoPrecioMenor.IdGrupoGen)) &&
                                                             P.UnidadesDispensado < P.UnidadesPrescrito &&
                                                            (string.IsNullOrEmpty(P.CodigoDispensado) ||
                                                             codigoSinonimo.Equals(P.CodigoDispensado) || codigoMedicamento.Equals(P.CodigoDispensado)) &&
                                                            ((P.PrescripcionObj != null && !P.PrescripcionObj.marcas.creditoAgotado && NCC.tipoClaseDispensabilidad.VERDE.Equals(P.PrescripcionObj.marcas.dispensabilidad.tipo))
                                                             ||
                                                           (P.PrescripcionObjV2 != null && !P.PrescripcionObjV2.marcas.creditoAgotado && NCM.tipoClaseDispensabilidad.VERDE.Equals(P.PrescripcionObjV2.marcas.dispensabilidad.tipo)))));
                }
  

                // With no dispensable exact match and no group match, the code is treated as a
                // substitution, and the else branch offers any free dispensable prescription.
                if ((lBuenfit == null || lBuenfit.Count <= 0) && 
                    (lBuenPrecioMenor == null || lBuenPrecioMenor.Count <= 0))
                    isASustitution = true;

                if (!isASustitution)
                {
                    // Merge layout: lBuenfit fills from index 0 and lBuenPrecioMenor follows at
                    // offset lBuenfit.Count. For example, counts 2 and 3 give an array of 5, with
                    // group matches at indexes 2 to 4.
                    iCount = (lBuenfit != null ? lBuenfit.Count : 0);

                    if (lBuenPrecioMenor != null)
                        iCount += lBuenPrecioMenor.Count;

                    arrBuenDispPrecioMenor = new CreditoPrescripcion[iCount];

                    if (lBuenfit != null)
                        Array.Copy(lBuenfit.ToArray(), 0, arrBuenDispPrecioMenor, 0, lBuenfit.Count);

                    if (lBuenPrecioMenor != null)
                    {
                        var iDelta = (lBuenfit != null ? lBuenfit.Count : 0);
                        Array.Copy(lBuenPrecioMenor.ToArray(), 0, arrBuenDispPrecioMenor, iDelta , lBuenPrecioMenor.Count);
                    }

                    // Sorting after the merge interleaves exact and group matches by date instead
                    // of keeping exact matches first.
                    Array.Sort(arrBuenDispPrecioMenor, comparisonByDate);
                }

                // This branch is taken only when isASustitution is false. In that case at least
                // one list was non-empty, so the array has at least one element.
                if (arrBuenDispPrecioMenor != null && arrBuenDispPrecioMenor.Length > 0)
                {
                    ldata = new List<CreditoPrescripcion>(arrBuenDispPrecioMenor);
                    // Duplicates coming from both lists are collapsed by Enumerations.GetUniques
                    // before the count decides between a direct load and the dialog.
                    ldata = new List<CreditoPrescripcion>(Enumerations.GetUniques(ldata));

                    // With exactly one candidate, it is loaded by its credit id without a dialog
                    // and its row is selected. Setting ldata to null makes the dialog step below
                    // skip. With two or more, ldata keeps them and the dialog opens with
                    // isASustitution false.
                    if (ldata.Count == 1)
                    {
                        elementSelected = LoadInPrescription(ldata[0].IdCredito.ToString(), codigoMedicamento, codigoSinonimo);
                        gViewPrescPendientes.SelectRowByValue(ldata[0].IdPrescripcion, gColIdPrescripcion.Name);
                        ldata = null;
                    }
                }
                else
                {
                    // Substitution candidates are any green, non-exhausted prescriptions with
                    // units pending whose dispensed code is empty or equals the scanned code. The
                    // synonym is not checked here.
                    ldata = ldata.FindAll(P => (string.IsNullOrEmpty(P.CodigoDispensado) || P.CodigoDispensado
                                                                                         .Equals(codigoMedicamento)) &&
                                              ((P.PrescripcionObj != null && P.PrescripcionObj.marcas.dispensabilidad.tipo.Equals(NCC.tipoClaseDispensabilidad.VERDE) && !P.PrescripcionObj.marcas.creditoAgotado ||
                                              (P.PrescripcionObjV2 != null && P.PrescripcionObjV2.marcas.dispensabilidad.tipo.Equals(NCM.tipoClaseDispensabilidad.VERDE) && !P.PrescripcionObjV2.marcas.creditoAgotado)) &&
                                               P.UnidadesDispensado < P.UnidadesPrescrito));


                    arrBuenDispPrecioMenor = ldata.ToArray();

                    Array.Sort(arrBuenDispPrecioMenor, comparisonByDate);

                    ldata = new List<CreditoPrescripcion>(arrBuenDispPrecioMenor);

                    // No free prescription remains. The message, log entry and refocus happen,
                    // then the return still passes through the finally block.
                    if (ldata.Count <= 0)
                    {
                        CMessageFunctions.ShowExtAlertMessage("Todas las Prescripciones de la lista se encuentran ya asignadas.",
                                                              "No se puede cargar el medicamento '" + codigoMedicamento + "' en la lista porque no queda ninguna Prescripción que sea dispensable y que no tenga ya un producto asignado.",
                                                              GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Prescripciones ya asignadas");
                        string[] competData2 = new string[1];
                        competData2[0] = "Código de Medicamento:" + codigoMedicamento;

                        CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, string.Empty, "LoadMedicineToList", "Cancelada la carga del medicamento en la lista de Prescripciones. No quedan Prescripciones libres.", competData2, null);
                        competData2 = null;

                        txtBoxLectorCarga.Focus();
                        txtBoxLectorCarga.SelectAll();
                        return;
                    }
                    
                    // When the code matched only red, yellow or exhausted prescriptions, the user
                    // must confirm before a substitution is offered. Answering no returns with
                    // nothing loaded.
                    if (lRojofit != null && lRojofit.Count > 0)
                    {
                        if (!CMessageFunctions.ShowExtAskingMessage("Código no encontrado entre las prescripciones dispensables.", $"El código de medicamento {codigoMedicamento} únicamente se ha encontrado entre dispensaciones no dispensables (marcadas en rojo o amarillo).\nSi así lo desea, puede cargar este medicamento como sustitución en alguna de las prescripciones dispensables que aún quedan por asignar.\n\n¿Desea cargar una sustitución?", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Código no encontrado"))
                            return;
                    }
                }
                // ldata is null here after a direct single load, so only the multi-candidate and
                // substitution paths open the dialog.
                if (ldata != null && ldata.Count > 0)
                {                                      
                    elementSelected = cargarSustitucion(codigoMedicamento, codigoSinonimo, ldata, isASustitution);
                }

                lBuenfit = null;
                lRojofit = null;
                lBuenPrecioMenor = null;
                ldata = null;
                arrBuenDispPrecioMenor = null;
                // On any path without a selection, the medicamentoLeido field is cleared.
                if (!elementSelected)
                {
                    medicamentoLeido = string.Empty;
                    return;
                }

                                   
            }
            catch (Exception ex)
            {
                // Unexpected errors are only logged with the exception and the code. No message
                // box is shown, and the reader textbox is refocused for another scan.
                string[] competData3 = new string[1];
                competData3[0] = "Código de medicamento:" + codigoMedicamento;

                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "LoadMedicineToList", "Error al tratar de cargar el medicamento en la Lista de Prescripciones.", competData3, ex);
                competData3 = null;

                txtBoxLectorCarga.Focus();
                txtBoxLectorCarga.SelectAll();
            }
            finally
            {
                lBuenfit = null;
                lRojofit = null;
                lBuenPrecioMenor = null;
                ldata = null;
                arrBuenDispPrecioMenor = null;
                // The price check runs against whichever grid row is focused at this point, before
                // the grid data is refreshed.
                evaluarPrecioProductoDispensado();
                
                gViewPrescPendientes.RefreshData();
                ActualizarContadorPrescripciones();
                SelectionChange();
            }
        }
        /// <summary>
        /// Acts only when the focused row has a dispensed medicine with extended info whose PVP is
        /// empty or at most 0, and whose calculated PVP is null or at most 0. For example, PVP "0"
        /// with PvpCalculadoDispensado null proceeds, while PVP "3.50" returns. When
        /// GestionCambioPVP returns false, the dispensed medicine is cleared.
        /// </summary>
        private void evaluarPrecioProductoDispensado()
        {
            CreditoPrescripcion row;
            row = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;
            if (row == null)
                return;

            // The negated condition returns as soon as either price is positive, or the dispensed
            // data needed to check it is absent.
            if (row.MedicamentoDISPENSADO == null || row.MedicamentoDISPENSADO.ExtendedInfo == null ||
                !((string.IsNullOrEmpty(row.MedicamentoDISPENSADO.ExtendedInfo.PVP) || Convert.ToDecimal(row.MedicamentoDISPENSADO.ExtendedInfo.PVP) <= 0) &&
                  (row.PvpCalculadoDispensado == null || row.PvpCalculadoDispensado <= 0)))
                return;
            if (!GestionCambioPVP(row, true))
                row.MedicamentoDISPENSADO.Clear();
            
        }
        /// <summary>
        /// Returns true only when the dialog reports SustitucionCargada. The result of
        /// LoadInPrescription is not used here, and a cancel or an exception returns false.
        /// </summary>
        private bool cargarSustitucion(string codigo, string codigoSinonimo, List<CreditoPrescripcion> lstPrescripciones, bool esSustitucion)
        {
            Frm_Sustitucion form = null;
            CMedicineBasicInfo InformacionMedicmento;
            DataTable dtPresc;
            DataRow drPrescripcion;
            DataRow[] drPrescripciones;
            string[] competData;
            bool CargarSustitucion;
            try
            {
                // Basic info shown in the dialog comes from the synonym when one is given,
                // otherwise from the scanned code.
                InformacionMedicmento = new CMedicineBasicInfo(Context.Configuracion.Parametros.CadenaConexionBD, string.IsNullOrEmpty(codigoSinonimo) ? codigo : codigoSinonimo);
                dtPresc = new DataTable();
                dtPresc.Columns.Add("IdPrescripcion", typeof(string));
                dtPresc.Columns.Add("IdPrescripcionReal", typeof(string));
                dtPresc.Columns.Add("CodigoPrescrito", typeof(string));
                dtPresc.Columns.Add("DescripcionPrescrito", typeof(string));
                dtPresc.Columns.Add("Tipo", typeof(string));
                dtPresc.Columns.Add("Receta", typeof(string));
                dtPresc.Columns.Add("EsMarcaComercial", typeof(bool));
                dtPresc.Columns.Add("EsPrincipioActivo", typeof(bool));
                dtPresc.Columns.Add("OrderColumn", typeof(DateTime));
                dtPresc.Columns.Add("IdGrupoGenPrescrito", typeof(string)); // Por el Grupo Genérico con independencia del principio activo

                foreach (CreditoPrescripcion p in lstPrescripciones)
                {
                    drPrescripcion = dtPresc.NewRow();
                    // The "IdPrescripcion" column holds the credit id and "IdPrescripcionReal"
                    // holds the prescription id. form.IdPrescripcion is therefore used below as a
                    // credit id, matching the IdCredito lookup in SelectRowByValue.
                    drPrescripcion["IdPrescripcion"] = p.IdCredito;
                    drPrescripcion["IdPrescripcionReal"] = p.IdPrescripcion;
                    drPrescripcion["CodigoPrescrito"] = p.CodigoPrescrito;
                    drPrescripcion["DescripcionPrescrito"] = p.DescripcionPrescrito;
                    // The V1 object takes precedence. When neither object is present, the type
                    // flags and the order date stay DBNull.
                    if (p.PrescripcionObj != null)
                    {
                        drPrescripcion["EsMarcaComercial"] = p.PrescripcionObj.elementoPrescrito.tipoElemento.esProducto;
                        drPrescripcion["EsPrincipioActivo"] = p.PrescripcionObj.elementoPrescrito.tipoElemento.esCi;
                        drPrescripcion["OrderColumn"] = p.PrescripcionObj.fechaProximaRecogida;
                    }
                    else if (p.PrescripcionObjV2 != null)
                    {
                        drPrescripcion["EsMarcaComercial"] = p.PrescripcionObjV2.elementoPrescrito.tipoElemento.esProducto;
                        drPrescripcion["EsPrincipioActivo"] = p.PrescripcionObjV2.elementoPrescrito.tipoElemento.esCi;
                        drPrescripcion["OrderColumn"] = p.PrescripcionObjV2.fechaProximaRecogida;
                    }
                    // Reads the prescribed medicine's extended info without a null check. A null
                    // there throws, and the catch below turns it into a false result.
                    drPrescripcion["IdGrupoGenPrescrito"] = p.MedicamentoPRESCRITO.ExtendedInfo.Grupo_Generico;
                    dtPresc.Rows.Add(drPrescripcion);
                }

                // Select with no filter returns every row, in insertion order, for the dialog.
                drPrescripciones = dtPresc.Select();

                // The dialog receives the sort column and its header label, so candidates can be
                // ordered by next pickup date.
                form = new Frm_Sustitucion(ref InformacionMedicmento, ref drPrescripciones, "OrderColumn", "Fecha Próx. Recogida");
                // Title and info label depend on whether this is a substitution or a normal load
                // of several candidates.
                form.Text = esSustitucion ? "Cargar una sustitución a una Prescripción" : "Cargar un medicamento a una Prescripción";
                form.lblInfo01.Visible = esSustitucion;
                // Modal with the parent form as owner. Execution waits here until the user picks a
                // prescription or cancels.
                form.ShowDialog(this.ParentForm);

                if (dtPresc != null)
                {
                    dtPresc.Clear();
                    dtPresc.Dispose();
                }
                // Only a confirmed selection loads the medicine and selects the matching row by
                // credit id.
                if (form.SustitucionCargada)
                {
                    LoadInPrescription(form.IdPrescripcion, codigo, codigoSinonimo); 
                    gViewPrescPendientes.SelectRowByValue(form.IdPrescripcion, gColIdPrescripcion.Name, "IdCredito");
                }
                else
                {
                    CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, "ModPrescripcionesPendientes", "cargarSustitucion",
                                              "Se ha cancelado la operatoria de selección de la prescripción, el medicamento no ha podido ser cargado.",
                                              null);
                    // On cancel, the reader textbox is emptied so the next scan starts clean.
                    txtBoxLectorCarga.Text = string.Empty;
                    CargarSustitucion = false;
                    return false;
                }

                CargarSustitucion = true;
            }
            catch (Exception ex)
            {
                competData = new string[1];
                competData[0] = "Código de Medicamento:" + codigo;
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "LoadMedicineToList", "Error al llamar al formulario de Sustitución.", competData, ex);
                competData = null;
                CargarSustitucion = false;
            }
            finally
            {
                // The form is disposed on every path, including the early return after a cancel.
                if (form != null)
                    form.Dispose();
                form = null;
                InformacionMedicmento = null;
            }
            return CargarSustitucion;
        }
    }
}
