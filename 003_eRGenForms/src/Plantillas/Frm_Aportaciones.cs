/*
 * Shows a dialog that lists every row of the Aportacion table and lets the user pick one. On Load
 * the rows are read into AportacionesFarmatic objects and passed with the DataTable the grid is
 * bound to ("TAportaciones") to CGridUtils.PopulateGrid. Aceptar, or a double-click on the grid,
 * copies the focused row into AportacionSeleccionada and closes with DialogResult.OK, while
 * Cancelar closes with DialogResult.Cancel. Each handler stores a caught exception's message in
 * Error and then throws a new exception carrying only that message.
 */
#pragma warning disable 1591

namespace eRGenForms.Plantillas
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using Minetra.eRGenCommons;
    using eRGenFunctions;
    using eRGenForms.Properties;
    using eRGenForms.Structures;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.Utils;

    public partial class Frm_Aportaciones : Form
    {
        /// <summary>
        /// Filled only by btnAceptar_Click. It starts as a new instance, so its fields can be
        /// assigned without a null check, and after Cancel it keeps whatever it already held.
        /// </summary>
        public AportacionesFarmatic AportacionSeleccionada
        {
            get { return this._AportacionSeleccionada; }
            set { this._AportacionSeleccionada = value; }
        }
        /// <summary>
        /// Holds the message of the most recent exception caught in Load, Aceptar or the query.
        /// </summary>
        public string Error
        {
            get { return this._sError; }
            set { this._sError = value; }
        }
        public string CadenaConexion
        {
            get { return this._CadenaConexion; }
            set { this._CadenaConexion = value; }
        }
        string _sError = "";
        AportacionesFarmatic _AportacionSeleccionada = new AportacionesFarmatic();
        string _CadenaConexion;

        //*********************************************************************
        public Frm_Aportaciones(string CadenaConexion)
        {
            InitializeComponent();
            // An empty or null value is allowed here; GetAportacionesFarmatic replaces it with the
            // last login's connection string.
            this._CadenaConexion = CadenaConexion;
        }


        //*********************************************************************
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        //*********************************************************************
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // With an empty grid or no valid focused row, the handler returns and the dialog
                // stays open with the selection unchanged.
                if (this.gridViewAportacionesFarm.RowCount == 0)
                {
                    return;
                }
                if (!this.gridViewAportacionesFarm.IsValidRowHandle(this.gridViewAportacionesFarm.FocusedRowHandle))
                {
                    return;
                }
                // GetDataRow maps the view's row handle back to the DataRow in TAportaciones, so
                // sorting or incremental search in the view still yields the row the user sees
                // focused.
                DataRow drow = this.gridViewAportacionesFarm.GetDataRow(this.gridViewAportacionesFarm.FocusedRowHandle);
                this.AportacionSeleccionada.IdAportacion = drow[this.dColIdAportacion].ToString();
                this.AportacionSeleccionada.Descripcion = drow[this.dColDescripcion].ToString();

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception exc)
            {
                this.Error = exc.Message;
                throw new Exception(exc.Message);
            }

        }


        //*********************************************************************
        internal AportacionesFarmatic[] GetAportacionesFarmatic(string CadenaConexion, ref string DesError)
        {
            string sql = "SELECT IdAportacion, Descripcion FROM Aportacion";
            // Created empty so the finally block can call Close even if the connection string or
            // Open fails.
            SqlConnection SqlCon = new SqlConnection();
            SqlCommand SqlCmmd = new SqlCommand();
            SqlDataReader SqlReader = null;

            string IdAportacion = "";
            string Descripcion = "";
            List<AportacionesFarmatic> laportacionesFarmatic = new List<AportacionesFarmatic>();

            try
            {
                // if no connection string provided use the one of the last login
                if (string.IsNullOrEmpty(CadenaConexion))
                {
                    CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
                }

                SqlCon = new SqlConnection(CadenaConexion);
                SqlCmmd = new SqlCommand(sql, SqlCon);
                // Timeout is in seconds.
                SqlCmmd.CommandTimeout = 30;
                SqlCon.Open();
                SqlReader = SqlCmmd.ExecuteReader();

                while (SqlReader.Read())
                {
                    // Values are read by ordinal in SELECT order; a NULL column arrives as DBNull,
                    // whose ToString gives an empty string.
                    IdAportacion = SqlReader.GetValue(0).ToString();
                    Descripcion = SqlReader.GetValue(1).ToString();
                    AportacionesFarmatic aportacion = new AportacionesFarmatic(IdAportacion, Descripcion);
                    laportacionesFarmatic.Add(aportacion);
                }
            }
            catch (Exception exc)
            {
                this.Error = exc.Message;
                throw new Exception(exc.Message);
            }
            finally
            {
                // The reader is closed before the connection; it stays null if the failure
                // happened before ExecuteReader.
                if (SqlReader != null && !(SqlReader.IsClosed))
                {
                    SqlReader.Close();
                }
                SqlCon.Close();
                SqlCmmd = null;
                SqlReader = null;
            }
            return laportacionesFarmatic.ToArray();
        }


        //*********************************************************************
        private void Frm_Aportaciones_Load(object sender, EventArgs e)
        {
            try
            {
                AportacionesFarmatic[] laportaciones = this.GetAportacionesFarmatic(this.CadenaConexion, ref this._sError);

                DataTable dTable;
                dTable = DSAportaciones.Tables["TAportaciones"];
                CGridUtils.PopulateGrid(ref dTable, laportaciones);
            }
            catch (Exception exc)
            {
                this.Error = exc.Message;
                throw new Exception(exc.Message);
            }
        }

        private void gridControlAportaciones_DoubleClick(object sender, EventArgs e)
        {
            // Reuses the Aceptar logic, including its empty-grid and focused-row guards.
            btnAceptar_Click(sender, e);
        }

    }
}
