/*
 * Keeps the diligence record of the prescription focused in the pending-prescriptions grid in step
 * with the reason combo box and the observations memo, creating that record on the first edit.
 * Choosing a reason copies its code, its description and the current observations into the record,
 * while clearing the selection removes the record. When a dispensed medicine with a code is
 * present, the amount is recomputed and the detail panel and counter are refreshed.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using valsaVia;

using eRGenComponents;
using eRGenFunctions;

using qualeRex.Controller;

using qualeRex.Model;

namespace qualeRex.View.Modules
{
    public partial class ModPrescripcionesPendientes : BasePanel
    {
        
        #region Eventos
        
        internal void comboBoxMotivo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!gViewPrescPendientes.IsValidRowHandle(gViewPrescPendientes.FocusedRowHandle)) return;

            var cp = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;

            // An index of -1 means no reason is selected, so the whole diligence is dropped,
            // including any observations already typed.
            if (comboBoxMotivo.SelectedIndex == -1)
            {
                cp.Diligencia = null;
                return;
            }
            if (cp.Diligencia == null) cp.Diligencia = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoDiligencia();
            cp.Diligencia.motivo.codigo = ((qualeRex.Beans.Ncd.RespuestaTablasDiligencias.tipoTablaMotivos)comboBoxMotivo.SelectedItem).idMotivo;
            cp.Diligencia.motivo.descripcion = ((qualeRex.Beans.Ncd.RespuestaTablasDiligencias.tipoTablaMotivos)comboBoxMotivo.SelectedItem).descMotivo;
            cp.Diligencia.observaciones = memoEditObservaciones.Text;
            
            // The amount is computed against the dispensed medicine, so the recalculation is
            // skipped when there is none or it has no code.
            if (cp.MedicamentoDISPENSADO != null && !string.IsNullOrEmpty(cp.MedicamentoDISPENSADO.Codigo))
            {
                cp.PvpCalculadoDispensado = CtrlCreditoPrescripcion.GetImporteAportacionAmount(cp, cp.MedicamentoDISPENSADO);
                LoadInfoPrescripcion(cp);

                ActualizarContadorPrescripciones();
            }
        }
        
        #endregion Eventos
         
        internal void memoEditObservaciones_EditValueChanged(object sender, EventArgs e)
        {
            if (!gViewPrescPendientes.IsValidRowHandle(gViewPrescPendientes.FocusedRowHandle)) return;

            var cp = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;

            // Typing observations before a reason is chosen still creates the record, so the text
            // is kept on the prescription.
            if (cp.Diligencia == null) cp.Diligencia = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoDiligencia();
            cp.Diligencia.observaciones = memoEditObservaciones.Text;
        }

        ~ModPrescripcionesPendientes()
        {
            Dispose(false);
        }

    }
}
