/*
 * Fills the detail panel of the pending-prescriptions module from the focused CreditoPrescripcion
 * and from the shared Context, which holds the copay data and the patient. LoadInfoPrescripcion
 * reads PrescripcionObj or, when that is null, PrescripcionObjV2. It turns each optional value
 * into label text, or into GlobalProperties.STR_NOINFO_TEXT when the value is missing, and writes
 * the labels group by group through CUtilFormulario.SetTextInLabel. It also picks the visible tab
 * of xTabInfoPrescripcion: warnings first, then diligence, then service errors, with each later
 * choice overriding the earlier one. Any exception stops the fill and is logged.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using eRGenFunctions;
using eRGenForms;
using System.Xml.Serialization;
using qualeRex.Beans;
using qualeRex.Beans.Ncd;
using qualeRex.Classes;
using qualeRex.Model;

namespace qualeRex.View.Modules
{
    public partial class ModPrescripcionesPendientes : BasePanel
    {
        /// <summary>
        /// Rebuilds every label group for one prescription, so it is called each time the focused
        /// row changes. Values are first collected as strings and then pushed to the labels, so the
        /// two prescription shapes (PrescripcionObj and PrescripcionObjV2) share the same label
        /// code. When both shapes are null, the prescription-specific fields keep empty strings or
        /// STR_NOINFO_TEXT. Labels that are only written inside a null-guarded branch keep the text
        /// left by the previous prescription.
        /// </summary>
        private void LoadInfoPrescripcion(CreditoPrescripcion focusedPrescripcion)
        {
            // A single try covers the whole fill. If any step throws, for example on a null
            // MedicamentoPRESCRITO, the labels written before that point show the new prescription
            // and the rest keep their old text.
            try
            {
                // Shared scratch target for the two decimal.TryParse calls below. Each parse
                // overwrites it before it is read, so no value carries over between them.
                decimal tempDecimal;
            
                // The copay header labels are only refreshed when copay data exists; otherwise
                // they keep their previous text.
                if (Context.DatosCopago != null)
                {
                    // The percentage suffix is built only when a TSI is present. With TSI "ABC"
                    // and Porcentaje 40, the label reads "ABC (40.00 %)", using the current
                    // culture's separators. With no TSI the label is just "SIN TSI", because the
                    // suffix is then empty.
                    string porcentajeCopago = string.IsNullOrEmpty(Context.DatosCopago.TSI) ? string.Empty : " (" + Context.DatosCopago.Porcentaje.ToString("#,##0.00") + " %)";
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxImpTsi, string.IsNullOrEmpty(Context.DatosCopago.TSI) ? "SIN TSI" + porcentajeCopago : Context.DatosCopago.TSI + porcentajeCopago);
                    // TopeSpecified and SaldoSpecified follow the XmlSerializer convention of
                    // flagging whether an optional element was present. An unflagged value is
                    // shown as "SIN LÍMITE" rather than its default of zero.
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxImpTope, Context.DatosCopago.TopeSpecified? Context.DatosCopago.Tope.ToString("#,##0.00") + " €": "SIN LÍMITE");
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxImpSaldo, Context.DatosCopago.SaldoSpecified? Context.DatosCopago.Saldo.ToString("#,##0.00") + " €" :"SIN LÍMITE");
                }
                
                // idPrescripcion is computed once and reused by the Grupo 1 and Grupo 2 ID labels.
                string idPrescripcion = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.IdPrescripcion);
                string tipoPrescripcion = string.Empty;
                string estadoVisado = string.Empty;
                string precioFacturacion = string.Empty;
                string precioMenor = string.Empty;
                string fechaEntregaProxima = string.Empty;
                string fechaFinalizacion = string.Empty;
                string fechaRevision = string.Empty;

                // Both prescription shapes expose the same member names, and the first non-null
                // one wins. The V2 branch below mirrors this one field for field, so a change here
                // must be made in both.
                if (focusedPrescripcion.PrescripcionObj != null)
                {
                    tipoPrescripcion = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.PrescripcionObj.tipo.ToString());
                    estadoVisado = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.PrescripcionObj.estadoVisado.ToString());
                    // The server prices are formatted into text here and parsed back to decimal
                    // further down. Any price whose Specified flag is false becomes
                    // STR_NOINFO_TEXT instead.
                    precioFacturacion = focusedPrescripcion.PrescripcionObj.elementoPrescrito.precioFacturacionSpecified ? focusedPrescripcion.PrescripcionObj.elementoPrescrito.precioFacturacion.ToString("#.##0.00") : GlobalProperties.STR_NOINFO_TEXT;
                    precioMenor = focusedPrescripcion.PrescripcionObj.elementoPrescrito.precioMenorSpecified ? focusedPrescripcion.PrescripcionObj.elementoPrescrito.precioMenor.ToString("#.##0.00") : GlobalProperties.STR_NOINFO_TEXT;
                    fechaEntregaProxima = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.PrescripcionObj.fechaProximaRecogida.ToShortDateString());
                    // fechaFinalizacion and fechaRevision depend on their Specified flags.
                    // fechaProximaRecogida has no flag, so it is always turned into a short date.
                    fechaFinalizacion = focusedPrescripcion.PrescripcionObj.fechaFinalizacionSpecified ? CUtilReceta.NullString2NoInfoText(focusedPrescripcion.PrescripcionObj.fechaFinalizacion.ToShortDateString()) : GlobalProperties.STR_NOINFO_TEXT;
                    fechaRevision = focusedPrescripcion.PrescripcionObj.fechaRevisionSpecified ? CUtilReceta.NullString2NoInfoText(focusedPrescripcion.PrescripcionObj.fechaRevision.ToShortDateString()) : GlobalProperties.STR_NOINFO_TEXT;
                }
                else if (focusedPrescripcion.PrescripcionObjV2 != null)
                {
                    // Mirror of the PrescripcionObj branch for the V2 shape; it runs only when
                    // PrescripcionObj is null.
                    tipoPrescripcion = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.PrescripcionObjV2.tipo.ToString());
                    estadoVisado = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.PrescripcionObjV2.estadoVisado.ToString());
                    precioFacturacion = focusedPrescripcion.PrescripcionObjV2.elementoPrescrito.precioFacturacionSpecified ? focusedPrescripcion.PrescripcionObjV2.elementoPrescrito.precioFacturacion.ToString("#.##0.00") : GlobalProperties.STR_NOINFO_TEXT;
                    precioMenor = focusedPrescripcion.PrescripcionObjV2.elementoPrescrito.precioMenorSpecified ? focusedPrescripcion.PrescripcionObjV2.elementoPrescrito.precioMenor.ToString("#.##0.00") : GlobalProperties.STR_NOINFO_TEXT;
                    fechaEntregaProxima = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.PrescripcionObjV2.fechaProximaRecogida.ToShortDateString());
                    fechaFinalizacion = focusedPrescripcion.PrescripcionObjV2.fechaFinalizacionSpecified ? CUtilReceta.NullString2NoInfoText(focusedPrescripcion.PrescripcionObjV2.fechaFinalizacion.ToShortDateString()) : GlobalProperties.STR_NOINFO_TEXT;
                    fechaRevision = focusedPrescripcion.PrescripcionObjV2.fechaRevisionSpecified ? CUtilReceta.NullString2NoInfoText(focusedPrescripcion.PrescripcionObjV2.fechaRevision.ToShortDateString()) : GlobalProperties.STR_NOINFO_TEXT;
                }
                

                // Starts as STR_NOINFO_TEXT so the three "régimen" labels in Grupos 1–3 still get
                // text when there is no credit.
                string tipoFinanciacion = GlobalProperties.STR_NOINFO_TEXT;
                if (focusedPrescripcion.credito!=null)
                    tipoFinanciacion = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.credito.tipoFinanciacion.ToString());

                string pvpMenor;
                // The reference price from the generic group is shown only when ExtendedInfo, the
                // group and a positive PrecioRef all exist. A PrecioRef of zero or less shows
                // STR_NOINFO_TEXT.
                if (focusedPrescripcion.MedicamentoPRESCRITO.ExtendedInfo != null && focusedPrescripcion.MedicamentoPRESCRITO.ExtendedInfo.GrupoGenericoPrecioMenor != null && focusedPrescripcion.MedicamentoPRESCRITO.ExtendedInfo.GrupoGenericoPrecioMenor.PrecioRef > 0.0)
                {
                    // The "#,##0.00 €" pattern groups thousands and keeps two decimals with
                    // culture separators: 1234.5 becomes "1,234.50 €", or "1.234,50 €" under a
                    // Spanish culture.
                    pvpMenor = focusedPrescripcion.MedicamentoPRESCRITO.ExtendedInfo.GrupoGenericoPrecioMenor.PrecioRef.ToString("#,##0.00 €");
                }
                else
                {
                    pvpMenor = GlobalProperties.STR_NOINFO_TEXT;
                }

                string pvpFacturacion = string.Empty;
                // The billing price shown is the dispensed medicine's PvpUsado once a dispensed
                // code exists. Until then it is the prescribed medicine's PvpUsado.
                if (string.IsNullOrEmpty(focusedPrescripcion.MedicamentoDISPENSADO.Codigo))
                {
                    pvpFacturacion = focusedPrescripcion.MedicamentoPRESCRITO.PvpUsado.ToString("#,##0.00 €");
                }
                else
                {
                    pvpFacturacion = focusedPrescripcion.MedicamentoDISPENSADO.PvpUsado.ToString("#,##0.00 €");
                }

                // Re-normalises the server billing price. The string is kept only when it is
                // numeric and parses as a decimal, and is then reformatted as currency. An empty
                // string, when neither prescription shape was present, or STR_NOINFO_TEXT fails
                // decimal.TryParse and ends up as STR_NOINFO_TEXT.
                if (CValidaciones.IsNumericString(precioFacturacion) && decimal.TryParse(precioFacturacion, out tempDecimal))
                {
                    precioFacturacion = tempDecimal.ToString("#,##0.00 €");
                }
                else
                {
                    precioFacturacion = GlobalProperties.STR_NOINFO_TEXT;
                }

                // Same normalisation for the server's lowest price, with the same fallback when
                // parsing fails.
                if (CValidaciones.IsNumericString(precioMenor) && decimal.TryParse(precioMenor, out tempDecimal))
                {
                    precioMenor = tempDecimal.ToString("#,##0.00 €");
                }
                else
                {
                    precioMenor = GlobalProperties.STR_NOINFO_TEXT;
                }
                
                // The three flags become "SÍ" or "NO" text. The visa label is coloured by
                // comparing that text rather than the boolean.
                string reqVisado = focusedPrescripcion.RequiereVisado ? "SÍ" : "NO";
                // A prescription that does not require a visa gets COLOR_TEXTO_ERROR on its label,
                // and one that does gets COLOR_TEXTO_NOERROR. The colour is set before the text is
                // written at the Grupo 1 flags.
                lblxPGVisada.ForeColor = reqVisado.Equals("NO") ? GlobalProperties.COLOR_TEXTO_ERROR : GlobalProperties.COLOR_TEXTO_NOERROR;
                string campSan = focusedPrescripcion.SelloCampaniaSanitaria ? "SÍ" : "NO";
                string visadoInd = focusedPrescripcion.VisadoPorIndicacion ? "SÍ" : "NO";

                // Grupo 1
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescIDPrescripcion, idPrescripcion);
                // Grupo 1 pushes the values computed above. The visa state is only shown when
                // RequiereVisado is true; otherwise the label gets STR_NOINFO_TEXT even if the
                // object carries a state.
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescTipoPrescripcion, tipoPrescripcion);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPGArticulo, CUtilReceta.NullString2NoInfoText(focusedPrescripcion.DescripcionPrescrito));
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescVisado, focusedPrescripcion.RequiereVisado ? estadoVisado : GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescRegimenReceta, tipoFinanciacion);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPVPFacturacion, pvpFacturacion);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPVPMenor, pvpMenor);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPVPFacturacionServidor, precioFacturacion);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPVPMenorServidor, precioMenor);
                // This start-of-treatment label first receives the next pickup date. Grupo 7
                // overwrites it whenever PrescripcionObj or PrescripcionObjV2 is present, so this
                // value only stays visible when neither shape exists.
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDIniTrat, fechaEntregaProxima);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxFFinalizacion, fechaFinalizacion);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxFRevision, fechaRevision);
                
                // The flag labels are written after the colour change, so the text and colour of
                // lblxPGVisada agree.
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPGVisada, reqVisado);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxCampSan, campSan);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxVisadoIndicacion, visadoInd);

                // Grupo 2
                string codigoPrescrito = string.IsNullOrEmpty(focusedPrescripcion.IdPrescripcion) ? string.Empty : "[" + focusedPrescripcion.CodigoPrescrito + "] ";
                // The bracketed prefix in front of the description is added whenever
                // IdPrescripcion has text. Code "123" with description "X" gives "[123] X".
                string productoPrescrito = codigoPrescrito + CUtilReceta.NullString2NoInfoText(focusedPrescripcion.DescripcionPrescrito);
                // The "Und." suffix is added only when the units' text form is non-empty, for
                // example "2 Und."; otherwise the label gets STR_NOINFO_TEXT.
                string unidadesPrescritas = string.IsNullOrEmpty(focusedPrescripcion.UnidadesPrescrito.ToString()) ? GlobalProperties.STR_NOINFO_TEXT : focusedPrescripcion.UnidadesPrescrito.ToString() + " Und.";
                // Both prescribed amounts are nullable. A missing value becomes STR_NOINFO_TEXT
                // here; a present one is formatted as text and converted again below.
                string importePrescrito = focusedPrescripcion.PvpComerPrescrito.HasValue ? CUtilReceta.NullString2NoInfoText(focusedPrescripcion.PvpComerPrescrito.Value.ToString("#.##0.00")) : GlobalProperties.STR_NOINFO_TEXT;
                string aportacionPrescrito = focusedPrescripcion.PvpCalculadoPrescrito.HasValue ? focusedPrescripcion.PvpCalculadoPrescrito.Value.ToString("#,##0.00") : GlobalProperties.STR_NOINFO_TEXT;

                // A numeric importe is reformatted as currency. Non-numeric text, such as
                // STR_NOINFO_TEXT, is left as it is, because this check has no else branch.
                if (CValidaciones.IsNumericString(importePrescrito))
                {
                    importePrescrito = Convert.ToDecimal(importePrescrito).ToString("#,##0.00 €");
                }

                // Unlike the importe, a non-numeric aportación is explicitly reset to
                // STR_NOINFO_TEXT. Convert.ToDecimal parses with the current culture.
                if (CValidaciones.IsNumericString(aportacionPrescrito))
                {
                    aportacionPrescrito = Convert.ToDecimal(aportacionPrescrito).ToString("#,##0.00 €");
                }
                else
                {
                    aportacionPrescrito = GlobalProperties.STR_NOINFO_TEXT;
                }
                
                

                // Grupo 2 repeats the prescription ID and the financing type on the
                // prescribed-product panel.
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescPIDPrescripcion, idPrescripcion);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescPMedicamentoPrescrito, productoPrescrito);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescPUnidadesPrescritas, unidadesPrescritas);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescPRegimenReceta, tipoFinanciacion);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPrescImporte, importePrescrito);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPrescAport, aportacionPrescrito);

                // The max-demand, type, financed and pickup labels exist only in the prescription
                // objects. If both are null, these labels keep the previous prescription's text.
                if (focusedPrescripcion.PrescripcionObj != null)
                {
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPMaxDemanda, focusedPrescripcion.PrescripcionObj.maxNumEnvasesDemanda);

                    if (focusedPrescripcion.PrescripcionObj.elementoPrescrito != null)
                    {
                        // Enum names are shown with underscores replaced by spaces, so a value
                        // named A_B displays as "A B".
                        CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPTipo, focusedPrescripcion.PrescripcionObj.elementoPrescrito.tipo.ToString().Replace("_", " "));
                    }

                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPFinanciado, focusedPrescripcion.PrescripcionObj.elementoPrescrito.financiadoPorReceta ? "SÍ" : "NO");
                    // The pickup label is assigned through Text directly, with a fixed dd/MM/yyyy
                    // format instead of the culture's short date.
                    lblxFRecogida.Text = focusedPrescripcion.PrescripcionObj.ultimaDispensacion == null || focusedPrescripcion.PrescripcionObj.ultimaDispensacion.fechaInicioTratamiento.Year==1? "---" : focusedPrescripcion.PrescripcionObj.ultimaDispensacion.fechaInicioTratamiento.ToString("dd/MM/yyyy");
                }
                else if (focusedPrescripcion.PrescripcionObjV2 != null)
                {
                    // V2 counterpart of the block above, filling the same labels.
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPMaxDemanda, focusedPrescripcion.PrescripcionObjV2.maxNumEnvasesDemanda);

                    if (focusedPrescripcion.PrescripcionObjV2.elementoPrescrito != null)
                    {
                        CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPTipo, focusedPrescripcion.PrescripcionObjV2.elementoPrescrito.tipo.ToString().Replace("_", " "));
                    }

                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPFinanciado, focusedPrescripcion.PrescripcionObjV2.elementoPrescrito.financiadoPorReceta ? "SÍ" : "NO");
                    // Both branches fill the pickup date. A DateTime whose Year is 1 is the
                    // unset default value and is shown as "---".
                    lblxFRecogida.Text = focusedPrescripcion.PrescripcionObjV2.ultimaDispensacion == null || focusedPrescripcion.PrescripcionObjV2.ultimaDispensacion.fechaInicioTratamiento.Year==1? "---" : focusedPrescripcion.PrescripcionObjV2.ultimaDispensacion.fechaInicioTratamiento.ToString("dd/MM/yyyy");
                }
                
                // Grupo 3
                string codigoDispensado = string.IsNullOrEmpty(focusedPrescripcion.CodigoDispensado) ? string.Empty : "[" + focusedPrescripcion.CodigoDispensado + "] ";
                // Grupo 3 builds the dispensed-product text the same way as Grupo 2. Here the
                // bracketed code is added only when CodigoDispensado itself has text.
                string productoDispensado = codigoDispensado + CUtilReceta.NullString2NoInfoText(focusedPrescripcion.DescripcionDispensado);
                string unidadesDispensadas = string.IsNullOrEmpty(focusedPrescripcion.UnidadesDispensado.ToString()) ? GlobalProperties.STR_NOINFO_TEXT : focusedPrescripcion.UnidadesDispensado.ToString() + " Und.";
                // The dispensed importe is shown only once MedicamentoDISPENSADO has a code, which
                // is the same test that picks the billing price in Grupo 1.
                string importeDispensado = !string.IsNullOrEmpty(focusedPrescripcion.MedicamentoDISPENSADO.Codigo) ? focusedPrescripcion.MedicamentoDISPENSADO.PvpUsado.ToString("#,##0.00 €") : GlobalProperties.STR_NOINFO_TEXT;
                // The dispensed aportación is formatted directly as currency, without the numeric
                // re-check used for the prescribed one.
                string aportacionDispensado = focusedPrescripcion.PvpCalculadoDispensado.HasValue? focusedPrescripcion.PvpCalculadoDispensado.Value.ToString("#,##0.00 €"): GlobalProperties.STR_NOINFO_TEXT;

                // All five dispensed labels are always written, so a row without a dispensation
                // clears the previous values to STR_NOINFO_TEXT.
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescDMedicamentoDispensado, productoDispensado);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescDUnidadesDispensadas, unidadesDispensadas);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescDRegimenReceta , tipoFinanciacion);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescDImporte, importeDispensado);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescDAportacion, aportacionDispensado);

                //Advertencias farmacéutico
                String advertenciasFarmaceutico = "";
                // The pharmacist warnings come from whichever prescription shape is present; they
                // stay empty when both are null.
                if (focusedPrescripcion.PrescripcionObj != null)
                {
                    advertenciasFarmaceutico = focusedPrescripcion.PrescripcionObj.advertenciasFarmaceutico;
                }
                else if (focusedPrescripcion.PrescripcionObjV2 != null)
                {
                    advertenciasFarmaceutico = focusedPrescripcion.PrescripcionObjV2.advertenciasFarmaceutico;
                }

                // Non-empty warnings are placed in the alerts box and bring their tab forward.
                // Grupo 9 and Grupo 10 may still switch to another tab later in this call.
                if (!string.IsNullOrEmpty(advertenciasFarmaceutico))
                {
                    richTextBoxAlertas.Text = advertenciasFarmaceutico;
                    xTabInfoPrescripcion.SelectedTabPage = xTabAdvertencias;
                }
                else 
                {
                    // With no warnings the box is cleared. The view only falls back to the general
                    // tab if the warnings tab was the one showing, so a tab the user picked
                    // elsewhere is kept.
                    richTextBoxAlertas.Text = string.Empty;
                    if (xTabInfoPrescripcion.SelectedTabPage == xTabAdvertencias) xTabInfoPrescripcion.SelectedTabPage = xTabGeneral;
                }

                // Grupo 5
                if (focusedPrescripcion.PrescripcionObj != null)
                {
                    // The two surnames are joined with a single space, so an empty second surname
                    // leaves a trailing space. These prescriber labels keep their old text when
                    // neither prescription shape exists.
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxApellidosColegiado, focusedPrescripcion.PrescripcionObj.profesionalPrescriptor.apellido1 + " " + focusedPrescripcion.PrescripcionObj.profesionalPrescriptor.apellido2);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxNombreColegiado, focusedPrescripcion.PrescripcionObj.profesionalPrescriptor.nombre);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxNColegiado, focusedPrescripcion.PrescripcionObj.profesionalPrescriptor.numeroColegiado);
                }
                else if (focusedPrescripcion.PrescripcionObjV2 != null)
                {
                    // V2 counterpart of the prescriber labels above.
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxApellidosColegiado, focusedPrescripcion.PrescripcionObjV2.profesionalPrescriptor.apellido1 + " " + focusedPrescripcion.PrescripcionObjV2.profesionalPrescriptor.apellido2);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxNombreColegiado, focusedPrescripcion.PrescripcionObjV2.profesionalPrescriptor.nombre);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxNColegiado, focusedPrescripcion.PrescripcionObjV2.profesionalPrescriptor.numeroColegiado);
                }

                // Grupo 6
                if (focusedPrescripcion.credito != null)
                {
                    // Credit details are read only when a credit exists. FechaCredito is nullable
                    // and becomes STR_NOINFO_TEXT when it has no value.
                    string fechaCredito = focusedPrescripcion.FechaCredito.HasValue? qualeRex.Classes.CUtilReceta.NullString2NoInfoText(focusedPrescripcion.FechaCredito.Value.ToShortDateString()) : GlobalProperties.STR_NOINFO_TEXT;
                    string financCredito = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.credito.tipoFinanciacion.ToString());
                    string envasesCredito = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.credito.numeroEnvases);
                    string idCredito = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.credito.idCredito);
                    string tipoCredito = CUtilReceta.NullString2NoInfoText(focusedPrescripcion.credito.tipo.ToString());
                    
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescFechaCredito, fechaCredito);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxFinanciacionCredito, financCredito);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxEnvasesCredito, envasesCredito);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxIdCredito, idCredito);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxTipoCredito, tipoCredito);
                }
                else
                {
                    // Without a credit, all five credit labels are reset explicitly, so no data
                    // from the previous row remains.
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxIdCredito, GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxTipoCredito, GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxEnvasesCredito, GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxFinanciacionCredito, GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescFechaCredito, GlobalProperties.STR_NOINFO_TEXT);
                }

                // Grupo 7
                if (focusedPrescripcion.PrescripcionObj != null)
                {
                    // Grupo 7 describes the last dispensation. infoUltimaDispensacion stays null
                    // unless a complete dispensed element is found, and that null drives every
                    // STR_NOINFO_TEXT fallback below.
                    qualeRex.Beans.Edis.Comu.tipoElementoPrescrito infoUltimaDispensacion =  null;
                    string infoUD = null;

                    // A dispensed element counts only when it exists and has a non-null
                    // codigoNacional. An element without a national code is treated the same as no
                    // previous dispensation.
                    if (focusedPrescripcion.PrescripcionObj.ultimaDispensacion != null &&
                        focusedPrescripcion.PrescripcionObj.ultimaDispensacion.elementoDispensado!=null &&
                        focusedPrescripcion.PrescripcionObj.ultimaDispensacion.elementoDispensado.codigoNacional != null)
                    {
                        infoUltimaDispensacion = focusedPrescripcion.PrescripcionObj.ultimaDispensacion.elementoDispensado;

                    }

                    // The product reads as "[codigoNacional] descripcion", matching the bracket
                    // style of Grupos 2 and 3.
                    infoUD = infoUltimaDispensacion != null ? "[" + infoUltimaDispensacion.codigoNacional + "] " + infoUltimaDispensacion.descripcion : GlobalProperties.STR_NOINFO_TEXT;
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDProducto, infoUD);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDFinanciado, infoUltimaDispensacion != null ?  (infoUltimaDispensacion.financiadoPorReceta ? "SÍ" : "NO") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUD_IDVDM, infoUltimaDispensacion != null ?  infoUltimaDispensacion.idUnicoVDM : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDTipo, infoUltimaDispensacion != null ? infoUltimaDispensacion.tipo.ToString().Replace("_", " ") : GlobalProperties.STR_NOINFO_TEXT);
                    // Unlike the other price labels, no format pattern is applied to these two
                    // prices. The value's own text is simply followed by " €".
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDPVPFact, infoUltimaDispensacion != null ? infoUltimaDispensacion.precioFacturacion + " €" : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDPVPMenor, infoUltimaDispensacion != null ? infoUltimaDispensacion.precioMenor + " €" : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDPsico, infoUltimaDispensacion != null ? (infoUltimaDispensacion.esPsicotropo ? "SÍ" : "NO") : GlobalProperties.STR_NOINFO_TEXT);
                    // This write replaces the next-pickup date that Grupo 1 put in the same label.
                    // The treatment dates use a fixed dd/MM/yyyy format.
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDIniTrat, infoUltimaDispensacion != null ? focusedPrescripcion.PrescripcionObj.ultimaDispensacion.fechaInicioTratamiento.ToString("dd/MM/yyyy") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDFinTrat, infoUltimaDispensacion != null ? focusedPrescripcion.PrescripcionObj.ultimaDispensacion.fechaFinTratamiento.ToString("dd/MM/yyyy") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDEstu, infoUltimaDispensacion != null ? (infoUltimaDispensacion.esEstupefaciente ? "SÍ" : "NO") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDEsProd, infoUltimaDispensacion != null ? (infoUltimaDispensacion.tipoElemento.esProducto ? "SÍ" : "NO") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDEsCI, infoUltimaDispensacion != null ? (infoUltimaDispensacion.tipoElemento.esCi ? "SÍ" : "NO") : GlobalProperties.STR_NOINFO_TEXT);
                }
                else if (focusedPrescripcion.PrescripcionObjV2 != null)
                {
                    // V2 counterpart of Grupo 7, with the same null rules and label writes.
                    qualeRex.Beans.Edis.Comu.tipoElementoPrescrito infoUltimaDispensacion = null;
                    string infoUD = null;

                    if (focusedPrescripcion.PrescripcionObjV2.ultimaDispensacion != null &&
                        focusedPrescripcion.PrescripcionObjV2.ultimaDispensacion.elementoDispensado != null &&
                        focusedPrescripcion.PrescripcionObjV2.ultimaDispensacion.elementoDispensado.codigoNacional != null)
                    {
                        infoUltimaDispensacion = focusedPrescripcion.PrescripcionObjV2.ultimaDispensacion.elementoDispensado;

                    }

                    infoUD = infoUltimaDispensacion != null ? "[" + infoUltimaDispensacion.codigoNacional + "] " + infoUltimaDispensacion.descripcion : GlobalProperties.STR_NOINFO_TEXT;
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDProducto, infoUD);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDFinanciado, infoUltimaDispensacion != null ? (infoUltimaDispensacion.financiadoPorReceta ? "SÍ" : "NO") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUD_IDVDM, infoUltimaDispensacion != null ? infoUltimaDispensacion.idUnicoVDM : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDTipo, infoUltimaDispensacion != null ? infoUltimaDispensacion.tipo.ToString().Replace("_", " ") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDPVPFact, infoUltimaDispensacion != null ? infoUltimaDispensacion.precioFacturacion + " €" : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDPVPMenor, infoUltimaDispensacion != null ? infoUltimaDispensacion.precioMenor + " €" : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDPsico, infoUltimaDispensacion != null ? (infoUltimaDispensacion.esPsicotropo ? "SÍ" : "NO") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDIniTrat, infoUltimaDispensacion != null ? focusedPrescripcion.PrescripcionObjV2.ultimaDispensacion.fechaInicioTratamiento.ToString("dd/MM/yyyy") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDFinTrat, infoUltimaDispensacion != null ? focusedPrescripcion.PrescripcionObjV2.ultimaDispensacion.fechaFinTratamiento.ToString("dd/MM/yyyy") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDEstu, infoUltimaDispensacion != null ? (infoUltimaDispensacion.esEstupefaciente ? "SÍ" : "NO") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDEsProd, infoUltimaDispensacion != null ? (infoUltimaDispensacion.tipoElemento.esProducto ? "SÍ" : "NO") : GlobalProperties.STR_NOINFO_TEXT);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxUDEsCI, infoUltimaDispensacion != null ? (infoUltimaDispensacion.tipoElemento.esCi ? "SÍ" : "NO") : GlobalProperties.STR_NOINFO_TEXT);
                }

                // Grupo 8

                if (Context.Paciente != null && Context.Paciente.PacienteAPI != null)
                {

                    // Patient data comes from Context, not from the prescription. When the patient
                    // or PacienteAPI is null, every Grupo 8 label keeps its previous text.
                    string apellidos = Context.Paciente.PacienteAPI.apellido1 + " " + Context.Paciente.PacienteAPI.apellido2;
                    // The identity document is shown as "tipo: id". The pharmacy is shown as its
                    // type, followed by " Gratuita" when the gratuita flag is set.
                    string documento = Context.Paciente.PacienteAPI.documentoIdentificacion.tipo.ToString() + ": " + Context.Paciente.PacienteAPI.documentoIdentificacion.id;
                    string farmacia = Context.Paciente.PacienteAPI.farmaciaPaciente.tipo.ToString() + (Context.Paciente.PacienteAPI.farmaciaPaciente.gratuita ? " Gratuita" : "");

                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPacApell, apellidos);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPacDocumento, documento);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPacFarmacia, farmacia);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPacNac, Context.Paciente.PacienteAPI.fechaNacimiento.ToString("dd/MM/yyyy"));
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPacNombre, Context.Paciente.PacienteAPI.nombre);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPacNSS, Context.Paciente.PacienteAPI.nass);
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPacSexo, GetLabelGender(Context.Paciente.PacienteAPI.sexo));
                    // The patient's TSI label shows the TSI alone, without the percentage suffix
                    // used in the header. Missing copay data shows "SIN TSI".
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPacTsi, Context.DatosCopago == null || string.IsNullOrEmpty(Context.DatosCopago.TSI)? "SIN TSI" : Context.DatosCopago.TSI);
                    // Missing copay data gives STR_NOINFO_TEXT for the percentage. The monthly cap
                    // and remaining balance show "SIN LÍMITE" both when there is no copay data and
                    // when the value is not specified.
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPacPorcentaje, Context.DatosCopago == null? GlobalProperties.STR_NOINFO_TEXT: Context.DatosCopago.Porcentaje.ToString("#,##0.00") + " %");
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPacTopeMensual, Context.DatosCopago != null && Context.DatosCopago.TopeSpecified ? Context.DatosCopago.Tope.ToString("#,##0.00") + " €" : "SIN LÍMITE");
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPacSaldoRestante, Context.DatosCopago != null && Context.DatosCopago.SaldoSpecified ? Context.DatosCopago.Saldo.ToString("#,##0.00") + " €" : "SIN LÍMITE");

                // Grupo 9
                }
                // A diligence counts only when its tipo has an id. In that case the tab content is
                // filled by updatePestanyaDiligencia and the tab is brought forward, overriding
                // the warnings tab chosen earlier.
                if (focusedPrescripcion.Diligencia!= null && focusedPrescripcion.Diligencia.tipo.id != null)
                {
                    updatePestanyaDiligencia(focusedPrescripcion);
                    xTabInfoPrescripcion.SelectedTabPage = xTabDiligencia;
                }
                else
                {
                    // El combo se vacía antes que la pestaña, sin su evento (como en limpiarPestanyaDiligencia), para que
                    // una prescripción sin diligencia no tenga tipo ni reciba uno. Mono lleva un combo enlazado al primer
                    // tipo la primera vez (su posición en la lista no puede ser -1) y lo vacía la segunda.
                    comboBoxTipo.SelectedIndexChanged -= comboBoxTipo_SelectedIndexChanged;
                    comboBoxTipo.SelectedIndex = comboBoxTipo.SelectedIndex = -1;
                    comboBoxTipo.SelectedIndexChanged += comboBoxTipo_SelectedIndexChanged;
                    limpiarPestanyaDiligencia();
                    if (xTabInfoPrescripcion.SelectedTabPage == xTabDiligencia) xTabInfoPrescripcion.SelectedTabPage = xTabGeneral;
                }

                // Grupo 10
                if (!string.IsNullOrEmpty(focusedPrescripcion.AlertasServicio.Text))
                {
                    // Service alerts are copied as RTF so their formatting survives. This runs
                    // last, so the errors tab wins over the warnings and diligence tabs. Refresh
                    // forces the box to repaint with the new content.
                    richTxtBoxErrores.Rtf = focusedPrescripcion.AlertasServicio.Rtf;
                    xTabInfoPrescripcion.SelectedTabPage = xTabErrores;
                    richTxtBoxErrores.Refresh();
                }
                else
                {
                    // With no alerts the box is cleared, and the view returns to the general tab
                    // only if the errors tab was the one showing.
                    richTxtBoxErrores.Text = string.Empty;
                    if (xTabInfoPrescripcion.SelectedTabPage == xTabErrores) xTabInfoPrescripcion.SelectedTabPage = xTabGeneral;
                }
            
            }
            catch (Exception ex)
            {
                // The failure is registered as an unexpected error together with the exception,
                // and the method returns normally. The panel may then hold a mix of new and
                // previous values.
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "ModPrescripcionesPendientes", "LoadInfoPrescripcion", "Error al tratar de cargar la información de la Prescripción seleccionada en la lista.", null, ex);
            }
        }
    }
}
