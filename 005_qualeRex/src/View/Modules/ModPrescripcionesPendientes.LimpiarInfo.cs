/*
 * Resets the detail panels of the pending-prescriptions module to a "no information" state and
 * re-binds the tab's data when focus returns to it from another form. The prescription reset
 * writes each label through CUtilFormulario.SetTextInLabel together with the shared toolTip. The
 * copay labels are the exception: they are rebuilt from Context.DatosCopago instead of being
 * blanked. The focus routine points the binding sources at Context.Binding, attaches the combo
 * DataMembers at most once, and selects the first grid row when nothing is selected. Each method
 * catches its own exceptions and logs them through CUtilReceta.EventRegister instead of
 * propagating them.
 */
using System;
using System.Windows.Forms;
using System.Media;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

using eRGenComponents;
using eRGenFunctions;
using eRGenForms;
using eRGenForms.Clases;

using qualeRex;
using qualeRex.Classes;



namespace qualeRex.View.Modules
{
    public partial class ModPrescripcionesPendientes : BasePanel
    {
        #region CHILD - Métodos

        /// <summary>
        /// Clears every label tied to the selected prescription, dispensation, prescriber, credit,
        /// unit-dose and patient data so nothing from the previous selection remains visible.
        /// </summary>
        void CleanInfoPrescripcion()
        {
            // Any exception stops the reset partway: labels before the failing one show the
            // placeholder, and later ones keep their old values.
            try
            {
                // The colour is reset before the text so that an error colour applied for the
                // previous prescription does not stay on the placeholder.
                this.lblxPGVisada.ForeColor = eRGenForms.GlobalProperties.COLOR_TEXTO_NOERROR;
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescIDPrescripcion, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescTipoPrescripcion, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPGArticulo, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescVisado, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescRegimenReceta, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPVPFacturacion, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPVPMenor, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxCampSan, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPGVisada, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxFFinalizacion, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDIniTrat, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxFRevision, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxVisadoIndicacion, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPVPFacturacionServidor, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPVPMenorServidor, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);

                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescPIDPrescripcion, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescPMedicamentoPrescrito, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescPUnidadesPrescritas, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescPRegimenReceta, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPTipo, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPMaxDemanda, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPFinanciado, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPrescImporte, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPrescAport, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                // The lower-price list is emptied rather than given a placeholder entry, so it
                // simply shows no rows.
                this.lstBoxPPrecioMenor.Items.Clear();

                // Dispensed-medicine group, the counterpart of the prescribed group above.
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescDMedicamentoDispensado, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescDUnidadesDispensadas, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescDRegimenReceta, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescDImporte, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescDAportacion, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                /* RICHTEXTBOX ALERTAS */
                this.richTextBoxAlertas.Text = eRGenForms.GlobalProperties.STR_NOINFO_TEXT;
                /* RICHTEXTBOX ERRORES */
                this.richTxtBoxErrores.Clear();
                // Prescriber, credit, unit-dose and patient identity labels all get the same
                // placeholder.
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxNColegiado, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxNombreColegiado, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxApellidosColegiado, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxIdCredito, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxTipoCredito, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxEnvasesCredito, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxFinanciacionCredito, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescFechaCredito, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUD_IDVDM, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDFinanciado, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDProducto, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDPVPFact, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDPVPMenor, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDPsico, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDIniTrat, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDFinTrat, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDEstu, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDEsProd, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDEsCI, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxUDTipo, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPacApell, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPacDocumento, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPacFarmacia, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPacNac, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPacNombre, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPacNSS, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPacSexo, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
                // The patient's copay data comes from Context, not from the selected prescription,
                // so it is shown rather than cleared. A null DatosCopago or an empty TSI both
                // display "SIN TSI".
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPacTsi, Context.DatosCopago == null || String.IsNullOrEmpty(Context.DatosCopago.TSI) ? "SIN TSI" : Context.DatosCopago.TSI);
                // With a copay record, a Porcentaje of 1234.5 becomes "1,234.50 %", with
                // separators taken from the current culture. Without a copay record, the label
                // shows the no-info text instead.
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPacPorcentaje, Context.DatosCopago == null ? eRGenForms.GlobalProperties.STR_NOINFO_TEXT : Context.DatosCopago.Porcentaje.ToString("#,##0.00") + " %");
                // The monthly cap is shown only when a copay record exists and TopeSpecified is
                // true. A missing record or an unspecified cap both read "SIN LÍMITE", so a cap of
                // 0 is still printed as "0.00 €".
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPacTopeMensual, Context.DatosCopago != null && Context.DatosCopago.TopeSpecified ? Context.DatosCopago.Tope.ToString("#,##0.00") + " €" : "SIN LÍMITE");
                // Same rule as the cap above, applied to the remaining balance and its
                // SaldoSpecified flag.
                CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPacSaldoRestante, Context.DatosCopago != null && Context.DatosCopago.SaldoSpecified ? Context.DatosCopago.Saldo.ToString("#,##0.00") + " €" : "SIN LÍMITE");
            }
            catch (Exception ex)
            {
                // The failure is recorded as an unexpected error and then swallowed, so callers
                // continue with a partially reset panel.
                CUtilReceta.EventRegister(
                    Context, RegisterType.ErrorInesperado, string.Empty,
                    "LimpiarInformacionPrescripcion", "Error al tratar de limpiar la información de la Prescripción seleccionada.",
                    null, ex);
            }
        }
        /// <summary>
        /// Resets the six medicine summary labels to the placeholder text and the default medicine
        /// colour.
        /// </summary>
        void CleanInfoMedicine()
        {
            // Unlike the prescription reset, these labels are written directly through Text, so no
            // toolTip text is updated here.
            try
            {
                this.lblInfoSel02.Text = eRGenForms.GlobalProperties.STR_NOINFO_TEXT;
                this.lblInfoSel04.Text = eRGenForms.GlobalProperties.STR_NOINFO_TEXT;
                this.lblInfoSel06.Text = eRGenForms.GlobalProperties.STR_NOINFO_TEXT;
                this.lblInfoSel08.Text = eRGenForms.GlobalProperties.STR_NOINFO_TEXT;
                this.lblInfoSelPMenor.Text = eRGenForms.GlobalProperties.STR_NOINFO_TEXT;
                this.lblInfoSelSituacion.Text = eRGenForms.GlobalProperties.STR_NOINFO_TEXT;
                // The colours are restored after the texts so that any highlight colour set while
                // showing a previous medicine does not carry over to the placeholder.
                this.lblInfoSel02.ForeColor = eRGenForms.GlobalProperties.COLOR_INFO_MEDICINE_TEXT;
                this.lblInfoSel04.ForeColor = eRGenForms.GlobalProperties.COLOR_INFO_MEDICINE_TEXT;
                this.lblInfoSel06.ForeColor = eRGenForms.GlobalProperties.COLOR_INFO_MEDICINE_TEXT;
                this.lblInfoSel08.ForeColor = eRGenForms.GlobalProperties.COLOR_INFO_MEDICINE_TEXT;
                this.lblInfoSelPMenor.ForeColor = eRGenForms.GlobalProperties.COLOR_INFO_MEDICINE_TEXT;
                this.lblInfoSelSituacion.ForeColor = eRGenForms.GlobalProperties.COLOR_INFO_MEDICINE_TEXT;
            }
            catch (Exception ex)
            {
                // Logged and swallowed, like the prescription reset, so a failure leaves some
                // labels uncleared without stopping the caller.
                CUtilReceta.EventRegister(
                    Context, RegisterType.ErrorInesperado, string.Empty,
                    "CleanInfoMedicine", "Error al tratar de limpiar la información recuperada de la Base de Datos de Farmatic de la Prescripción seleccionada.",
                    null, ex);
            }
        }
        /******************************** SET FOCUS DESDE OTROS FORMULARIOS ******************************/
        internal void SetFocusInPrescripciones()
        {
            // Re-binds the tab's data sources to the current Context.Binding data and moves the
            // keyboard focus to the control the user needs next. The target is the scanner text
            // box when there are pending prescriptions, and the add button when there are none.
            try
            {
                // Both binding sources share the same Diligencias data; only the DataMember set
                // below decides which table each combo shows.
                this.bsMotivos.DataSource = Context.Binding.Diligencias;
                this.bsTipos.DataSource = Context.Binding.Diligencias;
                // Mono vacía el DataMember al cambiar el origen y lo resuelve una sola vez: se indica cuando ya hay
                // diligencias, sin los eventos de los combos y sin selección.
                if (this.bsTipos.DataMember == string.Empty && Context.Binding.Diligencias.Count > 0)
                {
                    // The combo handlers are detached so that attaching the DataMembers and
                    // clearing the selection do not run the selection logic with rows the user
                    // never picked.
                    this.comboBoxTipo.SelectedIndexChanged -= this.comboBoxTipo_SelectedIndexChanged;
                    this.comboBoxMotivo.SelectedIndexChanged -= this.comboBoxMotivo_SelectedIndexChanged;
                    // If Diligencias is empty, this block is skipped and the DataMembers stay
                    // empty, so the attachment is retried on a later call once rows exist.
                    this.bsMotivos.DataMember = "tablaMotivos";
                    this.bsTipos.DataMember = "tablaTipos";
                    // An index of -1 leaves both combos with no item chosen after binding, instead
                    // of the first row that binding would otherwise select.
                    this.comboBoxTipo.SelectedIndex = this.comboBoxMotivo.SelectedIndex = -1;
                    // The handlers are reattached only after the selection is cleared, so later
                    // user changes fire them again.
                    this.comboBoxTipo.SelectedIndexChanged += this.comboBoxTipo_SelectedIndexChanged;
                    this.comboBoxMotivo.SelectedIndexChanged += this.comboBoxMotivo_SelectedIndexChanged;
                }
                // Prescriptions are re-bound on every call, so the grid reflects whatever list
                // Context currently holds.
                this.bsPrescripcionesDispensables.DataSource = Context.Binding.Prescripciones;
                if (Context.Binding.Prescripciones.Count > 0)
                {
                    // A row the user already selected is kept; the first row is auto-selected only
                    // when the selection is empty.
                    if (this.gViewPrescPendientes.SelectedRowsCount <= 0)
                    {
                        // GetVisibleRowHandle(0) takes the first row as currently displayed, after
                        // sorting and filtering, rather than the first item in the data source,
                        // and places the focus in the dispensed-code column.
                        XtraGridUtils.SelectRowByHandle(this.gViewPrescPendientes, this.gViewPrescPendientes.GetVisibleRowHandle(0), this.gColCodigoDispensado.Name, false);
                        // The row is redrawn and the grid control refreshed so the new selection
                        // appears immediately.
                        this.gViewPrescPendientes.RefreshRow(0);
                        this.gridControlPendientes.Refresh();
                    }
                    // The existing text is selected before focusing, so the next barcode read
                    // replaces it instead of being appended.
                    this.txtBoxLectorCarga.SelectAll();
                    this.txtBoxLectorCarga.Focus();
                }
                else
                {
                    // With no pending prescriptions there is nothing to scan against, so focus
                    // goes to the add button.
                    this.sBtnAdd.Focus();
                }
            }
            catch (Exception ex)
            {
                // Errors during binding or focusing are logged and swallowed, so switching to the
                // tab never throws back into the calling form.
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "SetFocusInPrescripciones", "Error inesperado al tratar de establecer el foco en la pestaña 'Prescripciones Pendientes'.", null, ex);
            }
        }
        #endregion
    }
}
