/*
 * Lets the user edit two groups of settings in one dialog and saves both when the dialog is
 * accepted. One tab holds Ctrl_ConfParametros, which receives the form's connection string,
 * parameter XML path and environment when the form loads. The other tab holds a grid bound to the
 * in-memory table dtRegimenes. CargarRegimenes fills that table with each régimen from the
 * configuration XML and its assigned aportación from Varios, and double-clicking a row changes its
 * assignment in memory only. Aceptar saves the parameters first and then writes every grid row
 * back to Varios in one transaction.
 */
namespace eRGenForms.Plantillas
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using Minetra.eRGenCommons;
    using eRGenFunctions;
    using eRGenForms.Structures;

    /// <summary>
    /// Configuración de la receta electrónica: en una pestaña los parámetros (Ctrl_ConfParametros,
    /// definidos en el XML de parámetros y guardados en Varios con el prefijo CONFIG_RE_), y en otra la
    /// asignación de cada régimen de la receta electrónica (nodo configuracion/regimenes del XML de
    /// configuración) a una aportación de Farmatic, guardada en Varios con el entorno REGIMEN_RE_ + entorno.
    /// </summary>
    public partial class Frm_ConfiguracionEReceta : Form
    {
        #region Constantes
        /// <summary>
        /// Prepended to the environment id to form the Varios IdEntorno, so the read in
        /// CargarRegimenes and the write in GuardarRegimenes always use the same key (for example
        /// "REGIMEN_RE_01" for environment "01").
        /// </summary>
        private const string PREFIJO_REGIMENES = "REGIMEN_RE_";
        #endregion

        #region Atributos
        private string _PathXMLParam;
        private string _PathXMLConf;
        private string _IDEntorno;
        private string _CadenaConexion;
        /// <summary>
        /// Starts empty and is overwritten by every failure path below before the message is shown.
        /// </summary>
        private string _sError = "";
        private string _ExeNuevasAportaciones = "";
        private string _TablaNuevasAportaciones = "";
        private bool _CreacionAportacionesRDLVisible = false;
        #endregion

        #region Propiedades
        /// <summary>
        /// Muestra el botón que crea las nuevas aportaciones (R.D.L. 16/2012) con ExeNuevasAportaciones.
        /// </summary>
        public bool CreacionAportacionesRDLVisible
        {
            get { return this._CreacionAportacionesRDLVisible; }
            set
            {
                this._CreacionAportacionesRDLVisible = value;
                // Keeps the button in step with the flag; the designer creates the button hidden,
                // so it appears only once this is set to true.
                this.sBtnCrearAportaciones.Visible = value;
            }
        }

        /// <summary>
        /// Programa (en la carpeta de la aplicación) que crea las nuevas aportaciones en Farmatic.
        /// </summary>
        public string ExeNuevasAportaciones
        {
            get { return this._ExeNuevasAportaciones; }
            // A file name resolved against Application.StartupPath in sBtnCrearAportaciones_Click.
            set { this._ExeNuevasAportaciones = value; }
        }

        /// <summary>
        /// Tabla que deja en la base de datos el programa de creación de aportaciones cuando termina bien.
        /// </summary>
        public string TablaNuevasAportaciones
        {
            get { return this._TablaNuevasAportaciones; }
            // Checked with GetExisteTablaVista after the external program exits; its presence is
            // the only test of success.
            set { this._TablaNuevasAportaciones = value; }
        }

        /// <summary>
        /// Último error ocurrido (vacío si no hubo ninguno).
        /// </summary>
        public string Error
        {
            get { return this._sError; }
            set { this._sError = value; }
        }
        #endregion

        #region Constructores
        public Frm_ConfiguracionEReceta(string PathXMLParam, string PathXMLConf, string IDEntorno, string CadenaConexion, float Version)
        {
            // Must run first, so the controls exist before the fields are set and Text is appended
            // to.
            InitializeComponent();
            this._PathXMLParam = PathXMLParam;
            this._PathXMLConf = PathXMLConf;
            this._IDEntorno = IDEntorno;
            // A null or empty argument falls back to the connection string of the last login.
            this._CadenaConexion = string.IsNullOrEmpty(CadenaConexion) ? CBDFarmaticBase.GetLastLoginConnectionString() : CadenaConexion;
            // The invariant culture keeps the decimal point regardless of the machine's culture,
            // so 2.46f is shown as " 2.5" rather than " 2,5".
            this.Text += " " + Version.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion

        #region Eventos
        private void Frm_ConfiguracionEReceta_Load(object sender, EventArgs e)
        {
            try
            {
                // The parameter control uses the same connection, parameter file and environment
                // as the régimen tab.
                this.ctrlConfParametros.CadenaConexion = this._CadenaConexion;
                this.ctrlConfParametros.PathXMLParam = this._PathXMLParam;
                this.ctrlConfParametros.IDEntornoConfig = this._IDEntorno;

                // If the XML or the database fails, the message is stored and shown, and the form
                // stays open with whatever had loaded.
                this.CargarRegimenes();
            }
            catch (Exception exc)
            {
                this.Error = exc.Message;
                CMessageFunctions.ShowErrorMessage("Error al cargar la configuración de la receta electrónica.\n\nError ocurrido:\n" + exc.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error de Configuración");
            }
        }

        private void sBtnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits any open cell editor, so the DataTable holds the latest values before it
                // is saved.
                this.gridViewRegimenes.CloseEditor();
                // The parameters are saved apart from the régimen transaction, so if
                // GuardarRegimenes fails, the parameter changes are already stored.
                this.ctrlConfParametros.save();
                this.GuardarRegimenes();

                // Reached only when both saves succeed; on an exception the dialog stays open so
                // the user can retry or cancel.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception exc)
            {
                this.Error = exc.Message;
                CMessageFunctions.ShowErrorMessage("No se pudo guardar la configuración de la receta electrónica.\n\nError ocurrido:\n" + exc.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Guardar");
            }
        }

        private void sBtnCancelar_Click(object sender, EventArgs e)
        {
            // Nothing is written, and grid assignments made by double-click exist only in
            // dtRegimenes, so they are dropped.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Asigna al régimen enfocado la aportación de Farmatic que se escoja en Frm_Aportaciones.
        /// </summary>
        private void gridControlRegimenes_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on an empty grid or outside the rows leaves no valid focused row, so
            // nothing is opened.
            if (!this.gridViewRegimenes.IsValidRowHandle(this.gridViewRegimenes.FocusedRowHandle))
            {
                return;
            }

            DataRow Fila = this.gridViewRegimenes.GetDataRow(this.gridViewRegimenes.FocusedRowHandle);
            using (Frm_Aportaciones fAportaciones = new Frm_Aportaciones(this._CadenaConexion))
            {
                if (fAportaciones.ShowDialog(this) == DialogResult.OK)
                {
                    // Writing to the bound DataRow updates the grid at once; the database changes
                    // only on Aceptar.
                    Fila[this.dColIdAportacion] = fAportaciones.AportacionSeleccionada.IdAportacion;
                    Fila[this.dColDescripcion] = fAportaciones.AportacionSeleccionada.Descripcion;
                }
            }
        }

        /// <summary>
        /// Ejecuta el programa de creación de las nuevas aportaciones y comprueba que ha dejado su tabla.
        /// </summary>
        private void sBtnCrearAportaciones_Click(object sender, EventArgs e)
        {
            // The coalesce avoids passing null to Path.Combine; the empty-name case is still
            // caught by the check below.
            string RutaExe = Path.Combine(Application.StartupPath, this.ExeNuevasAportaciones ?? string.Empty);
            if (string.IsNullOrEmpty(this.ExeNuevasAportaciones) || !File.Exists(RutaExe))
            {
                this.Error = "No se encuentra el programa de creación de aportaciones '" + RutaExe + "'.";
                CMessageFunctions.ShowAlertMessage(this.Error, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Crear Aportaciones");
                return;
            }

            try
            {
                using (Process Programa = Process.Start(RutaExe))
                {
                    // Blocks the UI thread until the external program ends; its exit code is not
                    // looked at.
                    Programa.WaitForExit();
                }

                if (CBDFarmatic.GetExisteTablaVista(this.TablaNuevasAportaciones, string.Empty, this._CadenaConexion))
                {
                    CMessageFunctions.ShowInfoMessage("Se han creado las nuevas aportaciones en Farmatic.",
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Crear Aportaciones");
                    // Reloads assignments and descriptions from the database, which replaces any
                    // unsaved double-click changes in the grid.
                    this.CargarRegimenes();
                }
                else
                {
                    this.Error = "No se han creado las nuevas aportaciones (no existe la tabla '" + this.TablaNuevasAportaciones + "').";
                    CMessageFunctions.ShowAlertMessage(this.Error, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Crear Aportaciones");
                }
            }
            catch (Exception exc)
            {
                this.Error = exc.Message;
                CMessageFunctions.ShowErrorMessage("Error al crear las nuevas aportaciones.\n\nError ocurrido:\n" + exc.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Crear Aportaciones");
            }
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Rellena la rejilla con los regímenes del XML de configuración y la aportación de Farmatic que
        /// cada uno tiene asignada en Varios.
        /// </summary>
        private void CargarRegimenes()
        {
            List<RegimenER> lRegimenes = new List<RegimenER>();
            XmlDocument XmlConf = new XmlDocument();
            // With no resolver, Load does not fetch DTDs or other external resources named in the
            // file.
            XmlConf.XmlResolver = null;
            XmlConf.Load(this._PathXMLConf);
            XmlNode NodoRegimenes = XmlConf.SelectSingleNode("configuracion/regimenes");
            if (NodoRegimenes != null)
            {
                foreach (XmlNode Nodo in NodoRegimenes.ChildNodes)
                {
                    // Children missing either tipo or descripcion are skipped, as are comment and
                    // text nodes, which have neither.
                    if (Nodo.SelectSingleNode("tipo") != null && Nodo.SelectSingleNode("descripcion") != null)
                    {
                        lRegimenes.Add(new RegimenER(Nodo.SelectSingleNode("tipo").InnerText, Nodo.SelectSingleNode("descripcion").InnerText));
                    }
                }
            }

            Dictionary<string, string> Asignaciones = new Dictionary<string, string>();
            Dictionary<string, string> Aportaciones = new Dictionary<string, string>();
            using (SqlConnection Conexion = new SqlConnection(this._CadenaConexion))
            {
                Conexion.Open();
                // Each Varios row in this environment maps IdIdentificador (the régimen id) to
                // Cadena (the aportación id); COALESCE turns NULL into an empty string.
                using (SqlCommand Comando = new SqlCommand("SELECT IdIdentificador, COALESCE(Cadena, '') FROM Varios WHERE IdEntorno = @IdEntorno", Conexion))
                {
                    Comando.Parameters.AddWithValue("@IdEntorno", PREFIJO_REGIMENES + this._IDEntorno);
                    using (SqlDataReader Lector = Comando.ExecuteReader())
                    {
                        while (Lector.Read())
                        {
                            // The indexer overwrites, so a repeated key keeps the last value read
                            // instead of throwing.
                            Asignaciones[Lector.GetValue(0).ToString()] = Lector.GetValue(1).ToString();
                        }
                    }
                }
                using (SqlCommand Comando = new SqlCommand("SELECT IdAportacion, Descripcion FROM Aportacion", Conexion))
                using (SqlDataReader Lector = Comando.ExecuteReader())
                {
                    while (Lector.Read())
                    {
                        Aportaciones[Lector.GetValue(0).ToString()] = Lector.GetValue(1).ToString();
                    }
                }
            }

            List<RegimenMapping> lMapeos = new List<RegimenMapping>();
            foreach (RegimenER Regimen in lRegimenes)
            {
                // An unassigned régimen gets an empty id; the lookup below then finds no
                // description unless Aportacion has a row with an empty id.
                string IdAportacion = Asignaciones.ContainsKey(Regimen.IdRegimen) ? Asignaciones[Regimen.IdRegimen] : string.Empty;
                string Descripcion = Aportaciones.ContainsKey(IdAportacion) ? Aportaciones[IdAportacion] : string.Empty;
                // lMapeos.Count is read before Add, so the three régimens get positions 0, 1 and
                // 2.
                lMapeos.Add(new RegimenMapping(IdAportacion, Descripcion, lMapeos.Count, Regimen.IdRegimen, Regimen.DescripcionRegimen));
            }

            DataTable Tabla = this.dtRegimenes;
            // Clearing first keeps a reload from duplicating rows.
            Tabla.Rows.Clear();
            if (lMapeos.Count > 0)
            {
                CGridUtils.PopulateGrid(ref Tabla, lMapeos.ToArray());
            }
            // Marks the loaded rows as unchanged, so later double-click edits show as
            // modifications against this baseline.
            Tabla.AcceptChanges();
        }

        /// <summary>
        /// Guarda en Varios, en una sola transacción, la aportación asignada a cada régimen.
        /// </summary>
        private void GuardarRegimenes()
        {
            // An upsert: the UPDATE runs first, and @@ROWCOUNT 0 means no row matched, so the row
            // is inserted with Entero and Real set to 0. Memo holds the régimen description and
            // Cadena the aportación id.
            string sSql = "UPDATE Varios SET [Memo] = @Memo, [Cadena] = @Cadena " +
                          "WHERE [IdEntorno] = @IdEntorno AND [IdIdentificador] = @IdIdentificador " +
                          "IF @@ROWCOUNT = 0 " +
                          "INSERT INTO Varios ([IdEntorno], [IdIdentificador], [Memo], [Cadena], [Entero], [Real]) " +
                          "VALUES (@IdEntorno, @IdIdentificador, @Memo, @Cadena, 0, 0)";

            using (SqlConnection Conexion = new SqlConnection(this._CadenaConexion))
            {
                Conexion.Open();
                // One transaction for all rows, so either every régimen assignment is stored or
                // none is.
                SqlTransaction Transaccion = Conexion.BeginTransaction();
                try
                {
                    // Every row is written, changed or not, so empty assignments are saved as
                    // empty Cadena values as well.
                    foreach (DataRow Fila in this.dtRegimenes.Rows)
                    {
                        using (SqlCommand Comando = new SqlCommand(sSql, Conexion, Transaccion))
                        {
                            Comando.Parameters.AddWithValue("@IdEntorno", PREFIJO_REGIMENES + this._IDEntorno);
                            Comando.Parameters.AddWithValue("@IdIdentificador", Fila[this.dColIdRegimen].ToString());
                            Comando.Parameters.AddWithValue("@Memo", Fila[this.dColDescripcionRegimen].ToString());
                            Comando.Parameters.AddWithValue("@Cadena", Fila[this.dColIdAportacion].ToString());
                            Comando.ExecuteNonQuery();
                        }
                    }
                    Transaccion.Commit();
                }
                catch
                {
                    Transaccion.Rollback();
                    // The rethrow after rollback lets sBtnAceptar_Click report the failure and
                    // keep the dialog open.
                    throw;
                }
            }
            // Runs only after a successful commit, marking the saved rows as the new unchanged
            // state.
            this.dtRegimenes.AcceptChanges();
        }
        #endregion
    }
}
