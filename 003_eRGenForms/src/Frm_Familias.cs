/*
 * A two-list picker dialog for families: on load it fills dTFamilia with IdFamilia and Descripcion
 * from the Familia table, and the user moves rows between dTFamilia and dTSeleccion, which back
 * the two list boxes. A caller may put ids in ListaFamilias before showing the form so that those
 * families start out selected. Aceptar rewrites ListaFamilias with the selected ids and sets
 * DialogResult.OK. The window position is read from the registry through CPosition on load and
 * written back on closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using valsaVia.Configuracion;

namespace eRGenForms
{
    public partial class Frm_Familias : Form
    {
        private const string NOMBRE_TABLA = "Familia";
        private string CadenaConexion = string.Empty;
        /// <summary>
        /// Serves as both input and output: it is read during load to preselect families and is
        /// rewritten only by Aceptar, so cancelling leaves the caller's list as it was.
        /// </summary>
        public List<string> ListaFamilias = new List<string>();
        private CPosition FormPosition;

        /// <summary>
        /// An empty connection string is accepted here; CargarFamilias then falls back to the last
        /// login connection string.
        /// </summary>
        public Frm_Familias(string CadenaConexionBD)
        {
            InitializeComponent();
            this.CadenaConexion = CadenaConexionBD;
        }

        #region FORM FUNCTIONS
        /// <summary>
        /// Any error while restoring the position is swallowed, so the families still load. The
        /// saved size and location are applied only when the saved state is Normal; otherwise only
        /// WindowState is set.
        /// </summary>
        private void Frm_BasicForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Cargar Posición del Form
                FormPosition = new CPosition(Name);
                if (FormPosition.LoadFromRegistry())
                {
                    if (FormPosition.State == FormWindowState.Normal)
                    {
                        Top = FormPosition.Top;
                        Left = FormPosition.Left;
                        Height = FormPosition.Height;
                        Width = FormPosition.Width;
                    }
                    WindowState = FormPosition.State;
                }
                    
            }
            catch
            {
            }

            // Cargar las Familias
            CargarFamilias();
        }

        /// <summary>
        /// FormPosition stays null if creating it failed during load, and then nothing is saved.
        /// </summary>
        private void Frm_BasicForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Guardar Posición del Form
                if (FormPosition != null)
                {
                    FormPosition.Top = Top;
                    FormPosition.Left = Left;
                    FormPosition.Height = Height;
                    FormPosition.Width = Width;
                    FormPosition.State = WindowState;
                    FormPosition.SaveToRegistry();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Because KeyPreview is set, the form sees keys before its controls do. The handlers get
        /// null EventArgs, which neither of them reads.
        /// </summary>
        private void Frm_BasicForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
            {
                // Aceptar
                sBtnAceptar_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F9 || e.KeyCode == Keys.Escape)
            {
                // Cancelar
                sBtnCancelar_Click(sender, null);
            }
        }

        private void lstBoxFamilias_DoubleClick(object sender, EventArgs e)
        {
            MoveFamiliaToSeleccion(lstBoxFamilias.SelectedItem);
        }

        private void lstBoxSeleccion_DoubleClick(object sender, EventArgs e)
        {
            MoveSeleccionToFamilia(lstBoxSeleccion.SelectedItem);
        }
        #endregion

        #region BUTTONS
        private void sBtnAdd_Click(object sender, EventArgs e)
        {
            // Agregar
            MoveFamiliaToSeleccion(lstBoxFamilias.SelectedItem);
        }

        /// <summary>
        /// Each move removes a row from dTFamilia, which shrinks Items, so the loop runs from the
        /// end to keep the remaining indices valid. With 3 items it visits i = 2, 1, 0.
        /// </summary>
        private void sBtnAddAll_Click(object sender, EventArgs e)
        {
            // Agregar Todos
            for (int i = lstBoxFamilias.Items.Count - 1; i > -1; i--)
            {
                MoveFamiliaToSeleccion(lstBoxFamilias.Items[i]);
            }
        }

        private void sBtnRemove_Click(object sender, EventArgs e)
        {
            // Remover
            MoveSeleccionToFamilia(lstBoxSeleccion.SelectedItem);
        }

        private void sBtnRemoveAll_Click(object sender, EventArgs e)
        {
            // Remover Todos
            for (int i = lstBoxSeleccion.Items.Count - 1; i > -1; i--)
            {
                MoveSeleccionToFamilia(lstBoxSeleccion.Items[i]);
            }
        }

        /// <summary>
        /// Ids are taken in dTSeleccion row order, which is the order they were added, not the
        /// sorted order on screen.
        /// </summary>
        private void sBtnAceptar_Click(object sender, EventArgs e)
        {
            ListaFamilias.Clear();
            foreach (DataRow dRow in dTSeleccion.Rows)
            {
                ListaFamilias.Add(dRow["IdFamilia"].ToString());
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closing without setting DialogResult leaves ListaFamilias unchanged, whether this is
        /// reached from the button or from F9/Escape.
        /// </summary>
        private void sBtnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region METHODS
        private void CargarFamilias()
        {
            // Cargar la Data
            SqlConnection sqlConn = null;
            SqlDataAdapter sqlAdapter = null;
            string query = "SELECT IdFamilia, Descripcion FROM Familia ORDER BY Descripcion ASC";
            try
            {
                if (string.IsNullOrEmpty(CadenaConexion))
                {
                    CadenaConexion = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
                }
                sqlConn = new SqlConnection(CadenaConexion);
                sqlAdapter = new SqlDataAdapter(query, sqlConn);
                // Fill opens and closes the connection by itself. If the query fails, an error
                // message is shown and the preselection step below still runs against whatever
                // rows were loaded.
                sqlAdapter.Fill(dTFamilia);
            }
            catch (Exception e)
            {
                eRGenFunctions.CMessageFunctions.ShowExtErrorMessage(
                                "Ocurrió un error al tratar de consultar las Familias."
                              , "Ocurrió el siguiente error al tratar de consultar las Familias: \n" + e.Message
                              , GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Consultar las Familias");
            }
            finally
            {
                if (sqlAdapter != null)
                {
                    sqlAdapter.Dispose();
                    sqlAdapter = null;
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                    sqlConn = null;
                }
            }

            // Cargar la Familia Seleccionada, haciendo Click
            DataRow[] drFila;
            try
            {
                if (ListaFamilias.Count > 0)
                {
                    foreach (string idFam in ListaFamilias)
                    {
                        // The id is quoted and its single quotes are doubled so that it stays a
                        // string literal inside the DataTable filter expression.
                        drFila = dTFamilia.Select("IdFamilia = '" + (idFam ?? string.Empty).Replace("'", "''") + "'");
                        if (drFila.Length > 0)
                        {
                            // The row is mapped back to its list item by display text, so when two
                            // families share a description the first matching item is the one
                            // moved.
                            MoveFamiliaToSeleccion(lstBoxFamilias.Items[lstBoxFamilias.FindStringExact(drFila[0]["Descripcion"].ToString())]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                eRGenFunctions.CMessageFunctions.ShowExtErrorMessage(
                                "Ocurrió un error al tratar de cargar las Familias seleccionadas."
                              , "Ocurrió el siguiente error al tratar de cargar las Familias seleccionadas: \n" + e.Message
                              , GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Cargar las Familias");
            }
            finally
            {
                drFila = null;
            }

        }
        #endregion

        #region FUNCTIONS
        /// <summary>
        /// Copies the row's values into a new dTSeleccion row and then removes the original, and
        /// each bound list box refreshes from its table. A null item means nothing is selected, and
        /// the method returns false without moving anything.
        /// </summary>
        private bool MoveFamiliaToSeleccion(object item)
        {
            if (item == null)
            {
                return false;
            }

            // Copiar
            DataRow dRow = dTSeleccion.NewRow();
            dRow.ItemArray = ((DataRowView)item).Row.ItemArray;
            dTSeleccion.Rows.Add(dRow);

            // Quitar
            dTFamilia.Rows.Remove(((DataRowView)item).Row);
            return true;
        }

        /// <summary>
        /// Mirror of MoveFamiliaToSeleccion. It sends a selected row back to the available table.
        /// </summary>
        private bool MoveSeleccionToFamilia(object item)
        {
            if (item == null)
            {
                return false;
            }

            // Copiar
            DataRow dRow = dTFamilia.NewRow();
            dRow.ItemArray = ((DataRowView)item).Row.ItemArray;
            dTFamilia.Rows.Add(dRow);

            // Quitar
            dTSeleccion.Rows.Remove(((DataRowView)item).Row);
            return true;
        }
        #endregion

    }
}
