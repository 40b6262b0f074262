/*
 * Shows a summary of one article. The constructor stores the article code, contribution, unit
 * count and connection string, and the Load handler fills the value labels from a
 * CMedicineExtendedInfo built from them. Window bounds are restored from the registry on load and
 * saved back on closing through the same CPosition instance. The "Articulos" button sets
 * MostrarIntercambio before closing so the caller can read it afterwards; Accept, F9 and F10 close
 * without touching it.
 */
using System;
using System.Windows.Forms;

using eRGenFunctions;
using valsaVia;
using valsaVia.Configuracion;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace eRGenForms.Utilidades
{
    public partial class Frm_InfoGenerico : Form
    {
        /// <summary>
        /// Created in Load and reused by FormClosing; if it is never created, closing skips saving.
        /// </summary>
        private CPosition FormPosition;

        private string CodArticulo;
        private decimal Aportacion;
        private int Unidades;
        private string CadenaConexion;
        /// <summary>
        /// Public so the caller can check it after the form closes; only sBtnCancelar_Click sets
        /// it.
        /// </summary>
        public bool MostrarIntercambio;

        public Frm_InfoGenerico(string CodGenerico, decimal Aportacion, int Unidades, string CadenaConexion)
        {
            InitializeComponent();

            this.CodArticulo = CodGenerico;
            this.Aportacion = Aportacion;
            this.Unidades = Unidades;
            this.CadenaConexion = CadenaConexion;
        }

        private void Frm_BasicForm_Load(object sender, EventArgs e)
        {
            #region Carga compoenente window
            try
            {
                FormPosition = new CPosition(this.Name);
                // Bounds are copied only when the saved state is Normal; the saved state itself is
                // applied in every case.
                if (FormPosition.LoadFromRegistry())
                {
                    if (FormPosition.State == System.Windows.Forms.FormWindowState.Normal)
                    {
                        this.Top = FormPosition.Top;
                        this.Left = FormPosition.Left;
                        this.Height = FormPosition.Height;
                        this.Width = FormPosition.Width;
                    }
                    this.WindowState = FormPosition.State;
                }
            }
            catch { }
            #endregion

            #region Carga Información del Producto
            CMedicineExtendedInfo Med = null;
            // This block has no catch, so a failure loading the article propagates out of Load.
            try
            {
                Med = new CMedicineExtendedInfo(this.CadenaConexion, this.CodArticulo);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxGrupoAcuerdo, Med.GrupoGenericoConjunto.Descripcion);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPrecioVenta, Med.PVP);
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPrecioMenor, Med.GrupoGenericoConjunto.PrecioMenor.ToString("#,##0.00"));
                // Example: 3 units at a PrecioMenor of 2.5 gives 7.5, shown as "7.50"; separators
                // follow the current culture.
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxImporteMenor, (this.Unidades * Med.GrupoGenericoConjunto.PrecioMenor).ToString("#,##0.00"));
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxImporteAportacion, this.Aportacion.ToString("#,##0.00"));
            }
            finally
            {
                Med = null;
            }
            #endregion

        }

        private void Frm_BasicForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (FormPosition != null)
                {
                    FormPosition.Top = this.Top;
                    FormPosition.Left = this.Left;
                    FormPosition.Height = this.Height;
                    FormPosition.Width = this.Width;
                    FormPosition.State = this.WindowState;
                    FormPosition.SaveToRegistry();
                }
            }
            catch { }
        }

        private void Frm_BasicForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview, set in the designer, lets the form receive these keys before the focused
            // control.
            if (e.KeyCode == Keys.F10 || e.KeyCode == Keys.F9)
            {
                // Passes null event args, which sBtnAceptar_Click never reads.
                sBtnAceptar_Click(sender, null);
            }
        }

        private void sBtnAceptar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sBtnCancelar_Click(object sender, EventArgs e)
        {
            // Set before Close so the value is in place when the caller regains control.
            MostrarIntercambio = true;
            Close();
        }
    }
}
