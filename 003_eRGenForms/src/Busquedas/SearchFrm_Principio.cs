/*
 * Lets the user pick one active ingredient from a SQL Server database, shown in a DevExpress grid,
 * and returns it to the caller. On Load the form restores its saved window position, creates an
 * empty PrincipioSeleccionado and runs CargarDatosFormulario. That method fills the "TPrincipios"
 * table of the designer-built DataSet the grid is bound to. Accepting (button, F10, Enter or
 * double-click) copies the first selected row into a new CPrincipioActivo and clears
 * OperacionCancelada. Cancelling (button, F9 or Escape) empties the selected object and leaves the
 * flag set. Typing a letter or digit in the grid opens the auto-filter row, and a 3-second timer
 * hides it again once typing there stops.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using valsaVia.BDFarmatic;

namespace eRGenForms.Busquedas
{
	/// <summary>
	/// After the form closes, callers read OperacionCancelada first and use PrincipioSeleccionado
	/// only when it is false.
	/// </summary>
	public class SearchFrm_Principio : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckBox chkMostrarFiltros;
        private System.Windows.Forms.GroupBox gBoxGridMedicos;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private DevExpress.XtraGrid.GridControl gridPrincipiosActivos;
        private DevExpress.XtraGrid.Views.Grid.GridView gViewPrincipiosActivos;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn32;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn33;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn34;
        private System.Data.DataSet DSPrincipios;
        private System.Data.DataTable dTPrincipios;
        private System.Data.DataColumn dColPactivo;
        private System.Data.DataColumn dColNombre;
        private System.Data.DataColumn dColCantidad;
        private System.Data.DataColumn dColUnidad;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private System.Windows.Forms.Timer tmrCloseFilter;
        private valsaVia.Configuracion.CPosition FormPosition;

		#region Property's
        private string CadenaConexion;
        /// <summary>
        /// Starts true, so every way of closing other than a successful accept reports a cancelled
        /// operation, including the window close box and load failures.
        /// </summary>
        private bool vOperacionCancelada = true;
        public bool OperacionCancelada {
            get { return vOperacionCancelada; }
        }
        private SqlConnection sqlConn;
        private SqlCommand sqlCommand;
        private SqlDataAdapter DAPrincipios;
        /// <summary>
        /// Holds an empty instance from Load onwards and is replaced by a new instance on each
        /// accept; cancelling empties the current instance in place.
        /// </summary>
        public CPrincipioActivo PrincipioSeleccionado;
        #endregion

		/// <summary>
		/// A null or empty argument falls back to the last login connection string; if that is also
		/// empty, CargarDatosFormulario shows an error and closes the form.
		/// </summary>
		public SearchFrm_Principio(string CadenaConexion) {
			//
			// Required for Windows Form Designer support
			//
            this.InitializeComponent();
            if (string.IsNullOrEmpty(CadenaConexion)) {
                this.CadenaConexion = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
            } else {
                this.CadenaConexion = CadenaConexion;
            }
		}

        #region Manage Form

        private void SearchFrm_Principio_Load(object sender, EventArgs e) {
            // The empty catch means a missing or unreadable saved position just leaves the
            // designer size and the CenterScreen start.
            try {
                FormPosition = new valsaVia.Configuracion.CPosition(this.Name);
                if (FormPosition.LoadFromRegistry()) {
                    // Bounds are applied only for a Normal saved state, so a maximized or
                    // minimized form keeps its current bounds and only its state is restored.
                    if (FormPosition.State == FormWindowState.Normal) {
                        this.Top = FormPosition.Top;
                        this.Left = FormPosition.Left;
                        this.Height = FormPosition.Height;
                        this.Width = FormPosition.Width;
                    }
                    this.WindowState = FormPosition.State;
                }
            } catch { }

            // Created before loading, so the cancel handler can call ClearData even when nothing
            // has been accepted.
            PrincipioSeleccionado = new CPrincipioActivo(CadenaConexion);
            this.CargarDatosFormulario();
        }
        private void SearchFrm_Principio_FormClosing(object sender, FormClosingEventArgs e) {
            // FormPosition is null when Load did not get past creating it, and then nothing is
            // saved.
            if (FormPosition != null) {
                FormPosition.Top = this.Top;
                FormPosition.Left = this.Left;
                FormPosition.Height = this.Height;
                FormPosition.Width = this.Width;
                FormPosition.State = this.WindowState;
                FormPosition.SaveToRegistry();
            }
        }
        private void SearchFrm_Principio_Shown(object sender, EventArgs e) {
            gridPrincipiosActivos.Focus();
            // Applies the checkbox's current state to the filter row once the form is visible,
            // because CheckedChanged only fires on later changes.
            gViewPrincipiosActivos.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these keys reach the form before the focused
        /// control; the handlers are passed null EventArgs, which they never read.
        /// </summary>
        private void SearchFrm_Principio_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F10) {
                //Pulsar aceptar
                this.sBtnAceptar_Click(sender, null);
            } else if ((e.KeyCode == Keys.F9) || (e.KeyCode == Keys.Escape)) {
                //Pulsar cancelar
                this.sBtnCancelar_Click(sender, null);
            }
        }
        #endregion

        #region Manage Events
        private void chkMostrarFiltros_CheckedChanged(object sender, EventArgs e) {
            this.gViewPrincipiosActivos.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
        }

        private void sBtnAceptar_Click(object sender, EventArgs e) {
            // With no selection the form stays open after the alert, so the user can still pick a
            // row or cancel.
            if (this.gViewPrincipiosActivos.SelectedRowsCount <= 0) {
                eRGenFunctions.CMessageFunctions.ShowAlertMessage("No hay Ningún Principio Activo Seleccionado en la Lista.\n\nDebe Seleccionar el Principio Activo Deseado de la Lista.\nPulse el Botón '" + sBtnCancelar.Text + "' si desea Abandonar sin Seleccionar ningún Principio Activo.",
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay un Principio Activo Seleccionado");
                return;
            }
            try {
                // Only the first selected row is used; GetDataRow maps the view's row handle to
                // the underlying DataRow, so grid sorting or filtering does not change which data
                // is read.
                DataRow DRow = gViewPrincipiosActivos.GetDataRow(gViewPrincipiosActivos.GetSelectedRows()[0]);
                PrincipioSeleccionado = new CPrincipioActivo(CadenaConexion);
                PrincipioSeleccionado.Codigo = DRow["Pactivo"].ToString();
                PrincipioSeleccionado.Nombre = DRow["Nombre"].ToString();
                PrincipioSeleccionado.Cantidad = DRow["Cantidad"].ToString();
                PrincipioSeleccionado.Unidad = DRow["Unidad"].ToString();
                // Cleared only after all four fields are copied, so a failure on any field leaves
                // the operation marked as cancelled.
                vOperacionCancelada = false;
            } catch (Exception eSelected) {
                vOperacionCancelada = true;
                eRGenFunctions.CMessageFunctions.ShowErrorMessage("Error al Recuperar el Principio Activo Seleccionado.\n\nOcurrió un Error al recuperar la Información del Principio Activo Seleccionado.\nError Ocurrido: \n" + eSelected.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
            } finally {
                // Runs on success and on error alike, so accepting with a selection always closes
                // the form.
                this.Close();
            }
        }

        private void sBtnCancelar_Click(object sender, EventArgs e) {
            // Empties the existing object rather than replacing it, so the instance the caller
            // already holds is cleared too.
            this.PrincipioSeleccionado.ClearData();
            vOperacionCancelada = true;
            this.Close();
        }

        /// <summary>
        /// Keeps the focus indicator on screen while scrolling. With nothing selected, focus moves
        /// to the top visible row. Otherwise it moves there only when the focused row has scrolled
        /// out of view; for example, scrolling until row 10 is at the top while row 2 has focus
        /// moves focus to row 10.
        /// </summary>
        private void gViewPrincipiosActivos_TopRowChanged(object sender, EventArgs e) {
            if (this.gViewPrincipiosActivos.SelectedRowsCount <= 0) {
                this.gViewPrincipiosActivos.FocusedRowHandle = gViewPrincipiosActivos.GetVisibleRowHandle(gViewPrincipiosActivos.TopRowIndex);
                return;
            }
            bool visible = (gViewPrincipiosActivos.IsRowVisible(gViewPrincipiosActivos.FocusedRowHandle) == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible);
            if (!visible) {
                //La fila no está visible y hay seleccionada, por tanto hay que actualizar la fila activa para que aparezca el punterito
                this.gViewPrincipiosActivos.FocusedRowHandle = gViewPrincipiosActivos.GetVisibleRowHandle(gViewPrincipiosActivos.TopRowIndex);
            }
        }
        #endregion

        #region Manage Grid Filter
        /// <summary>
        /// Enter accepts. A letter or digit opens the filter row if needed and moves focus onto it,
        /// so the user can start filtering just by typing.
        /// </summary>
        private void gridPrincipiosActivos_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                //Pulsar aceptar
                this.sBtnAceptar_Click(sender, null);
            } else {
                // The key's KeyValue is cast to char, so Keys.A (65) becomes 'A' and counts as a
                // letter.
                if (Char.IsLetterOrDigit((char)e.KeyValue)) {
                    if (!this.gViewPrincipiosActivos.OptionsView.ShowAutoFilterRow) {
                        //No Tenía activados los filtros => Se activan y se arranca tmrCloseFilter para cerrarlos a eso de 3 segundos.
                        this.chkMostrarFiltros.Checked = true;
                        // The timer starts only when this keystroke opened the filter row, so a
                        // filter row opened with the checkbox stays until it is unchecked.
                        this.tmrCloseFilter.Start();
                    }
                    if (this.gViewPrincipiosActivos.FocusedRowHandle != DevExpress.XtraGrid.GridControl.AutoFilterRowHandle) {
                        this.gViewPrincipiosActivos.FocusedRowHandle = DevExpress.XtraGrid.GridControl.AutoFilterRowHandle;
                    }
                }
            }
        }

        private void gridPrincipiosActivos_DoubleClick(object sender, EventArgs e) {
            //Pulsar aceptar
            this.sBtnAceptar_Click(sender, null);
        }

        /// <summary>
        /// Acts only while the cell being edited is in the auto-filter row. Enter hides the row.
        /// Any other key restarts the 3000 ms countdown, so the row hides about three seconds after
        /// the last keystroke.
        /// </summary>
        private void gridPrincipiosActivos_EditorKeyDown(object sender, KeyEventArgs e) {
            if (this.gViewPrincipiosActivos.FocusedRowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle) {
                //La celda activa es donde se aplican los filtros
                if (e.KeyCode == Keys.Return) {
                    //Se pulsa RETURN en el filtro => Ocultar filtro.
                    this.chkMostrarFiltros.Checked = false;
                } else {
                    //Si está arrancado tmrCloseFilter es porque se habían activado los filtros pulsando una letra o número
                    if (this.tmrCloseFilter.Enabled) {
                        // Stopping and starting a Windows Forms Timer restarts its full interval.
                        this.tmrCloseFilter.Stop();
                        this.tmrCloseFilter.Start();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Reads the distinct code, name, quantity and unit combinations from a join of compos and
        /// ACTI, ordered by name, so one ingredient can appear once per quantity and unit. Fill
        /// loads them into the existing "TPrincipios" table, matching the designer columns by name,
        /// so Cantidad lands in the decimal column.
        /// </summary>
        private void CargarDatosFormulario() {
            // This is reached only when both the argument and the fallback connection string were
            // empty.
            if (string.IsNullOrEmpty(CadenaConexion)) {
                eRGenFunctions.CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Principios Activos en la Base de Datos.\n\nEn la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de Datos.",
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión");
                this.vOperacionCancelada = true;
                this.Close();
                return;
            }
            string Consulta = "";
            try {
                #region Cargar Datos en DataTable
                Consulta = "Select distinct " + Environment.NewLine +
                            "C.Pactivo," + Environment.NewLine +
                            "A.Nombre, " + Environment.NewLine +
                            "C.Cantidad, " + Environment.NewLine +
                            "C.Unidad " + Environment.NewLine +
                            "From consejo..compos C " + Environment.NewLine +
                            "INNER JOIN CONSEJO..ACTI A ON C.Pactivo = A.Codigo " + Environment.NewLine +
                            "Order by A.Nombre";
                // The connection is opened explicitly; Fill leaves a connection open if it was
                // already open when called, which is why it is closed right after.
                sqlConn = new SqlConnection(CadenaConexion);
            	sqlConn.Open();
                sqlCommand = new SqlCommand(Consulta, sqlConn);
                DAPrincipios = new SqlDataAdapter();
                DAPrincipios.SelectCommand = sqlCommand;
                DAPrincipios.Fill(DSPrincipios, "TPrincipios");

                sqlConn.Close();
                // With zero rows the form is closed after the alert, and the Focus call below
                // still runs.
                if (DSPrincipios.Tables["TPrincipios"].Rows.Count <= 0) {
                    eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado Ningún Principio Activo en la Base de Datos.",
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Principios Activos en la B.D.");
                    this.vOperacionCancelada = true;
                    this.Close();
                }
                gridPrincipiosActivos.Focus();
                #endregion
            }
            catch (Exception ex) {
                // The connection is closed before the message box, so it is not held open while
                // the error is shown.
                if (sqlConn != null) {
                    sqlConn.Close();
                }
                eRGenFunctions.CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener los Principios Activos de la Base de Datos.\n\nOcurrió un Error al Obtener los Principios Activos registrados en la Base de Datos de Farmatic.\nError Ocurrido:\n" +
                    ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Principios Activos de la B.D.");
                this.Close();
            } finally {
                // SqlConnection.Close may be called again on a closed connection. The three fields
                // are nulled so no command, adapter or connection outlives this call.
                if (sqlConn != null) {
                    sqlConn.Close();
                }
                DAPrincipios = null;
                sqlCommand = null;
                sqlConn = null;
            }
        }
        #region Manage Timer's

        /// <summary>
        /// Unchecking the box hides the filter row through CheckedChanged; stopping the timer makes
        /// each start fire once.
        /// </summary>
        private void tmrCloseFilter_Tick(object sender, EventArgs e) {
            if (this.chkMostrarFiltros.Checked) {
                this.chkMostrarFiltros.Checked = false;
            }
            tmrCloseFilter.Stop();
        }
        #endregion

        #region Dispose
		/// <summary>
        /// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // components owns the filter timer, so disposing it also disposes the timer.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
		}
        #endregion

        #region Codigo generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchFrm_Principio));
            this.chkMostrarFiltros = new System.Windows.Forms.CheckBox();
            this.gBoxGridMedicos = new System.Windows.Forms.GroupBox();
            this.gridPrincipiosActivos = new DevExpress.XtraGrid.GridControl();
            this.DSPrincipios = new System.Data.DataSet();
            this.dTPrincipios = new System.Data.DataTable();
            this.dColPactivo = new System.Data.DataColumn();
            this.dColNombre = new System.Data.DataColumn();
            this.dColCantidad = new System.Data.DataColumn();
            this.dColUnidad = new System.Data.DataColumn();
            this.gViewPrincipiosActivos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn32 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn33 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn34 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.tmrCloseFilter = new System.Windows.Forms.Timer(this.components);
            this.gBoxGridMedicos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPrincipiosActivos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSPrincipios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTPrincipios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewPrincipiosActivos)).BeginInit();
            this.SuspendLayout();
            // 
            // chkMostrarFiltros
            // 
            this.chkMostrarFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkMostrarFiltros.Image = global::eRGenForms.Properties.Resources.Filter;
            this.chkMostrarFiltros.Location = new System.Drawing.Point(14, 237);
            this.chkMostrarFiltros.Name = "chkMostrarFiltros";
            this.chkMostrarFiltros.Size = new System.Drawing.Size(117, 23);
            this.chkMostrarFiltros.TabIndex = 10;
            this.chkMostrarFiltros.Text = "Mostrar &Filtros";
            this.chkMostrarFiltros.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chkMostrarFiltros.UseVisualStyleBackColor = true;
            this.chkMostrarFiltros.CheckedChanged += new System.EventHandler(this.chkMostrarFiltros_CheckedChanged);
            // 
            // gBoxGridMedicos
            // 
            this.gBoxGridMedicos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gBoxGridMedicos.Controls.Add(this.gridPrincipiosActivos);
            this.gBoxGridMedicos.Controls.Add(this.label1);
            this.gBoxGridMedicos.Location = new System.Drawing.Point(6, 7);
            this.gBoxGridMedicos.Name = "gBoxGridMedicos";
            this.gBoxGridMedicos.Size = new System.Drawing.Size(525, 224);
            this.gBoxGridMedicos.TabIndex = 9;
            this.gBoxGridMedicos.TabStop = false;
            // 
            // gridPrincipiosActivos
            // 
            this.gridPrincipiosActivos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPrincipiosActivos.DataMember = "TPrincipios";
            this.gridPrincipiosActivos.DataSource = this.DSPrincipios;
            // 
            // gridPrincipiosActivos.EmbeddedNavigator
            // 
            this.gridPrincipiosActivos.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridPrincipiosActivos.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridPrincipiosActivos.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridPrincipiosActivos.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridPrincipiosActivos.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridPrincipiosActivos.EmbeddedNavigator.Name = "";
            this.gridPrincipiosActivos.EmbeddedNavigator.TextStringFormat = "P.Activo {0} de {1}";
            this.gridPrincipiosActivos.Location = new System.Drawing.Point(8, 32);
            this.gridPrincipiosActivos.MainView = this.gViewPrincipiosActivos;
            this.gridPrincipiosActivos.Name = "gridPrincipiosActivos";
            this.gridPrincipiosActivos.Size = new System.Drawing.Size(509, 186);
            this.gridPrincipiosActivos.TabIndex = 10;
            this.gridPrincipiosActivos.UseEmbeddedNavigator = true;
            this.gridPrincipiosActivos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gViewPrincipiosActivos});
            this.gridPrincipiosActivos.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPrincipiosActivos_EditorKeyDown);
            this.gridPrincipiosActivos.DoubleClick += new System.EventHandler(this.gridPrincipiosActivos_DoubleClick);
            this.gridPrincipiosActivos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPrincipiosActivos_KeyDown);
            // 
            // DSPrincipios
            // 
            this.DSPrincipios.DataSetName = "DSPrincipios";
            this.DSPrincipios.Tables.AddRange(new System.Data.DataTable[] {
            this.dTPrincipios});
            // 
            // dTPrincipios
            // 
            this.dTPrincipios.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColPactivo,
            this.dColNombre,
            this.dColCantidad,
            this.dColUnidad});
            this.dTPrincipios.TableName = "TPrincipios";
            // 
            // dColPactivo
            // 
            this.dColPactivo.Caption = "Código";
            this.dColPactivo.ColumnName = "Pactivo";
            // 
            // dColNombre
            // 
            this.dColNombre.ColumnName = "Nombre";
            // 
            // dColCantidad
            // 
            this.dColCantidad.ColumnName = "Cantidad";
            this.dColCantidad.DataType = typeof(decimal);
            // 
            // dColUnidad
            // 
            this.dColUnidad.ColumnName = "Unidad";
            // 
            // gViewPrincipiosActivos
            // 
            this.gViewPrincipiosActivos.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.gViewPrincipiosActivos.Appearance.EvenRow.Options.UseBackColor = true;
            this.gViewPrincipiosActivos.Appearance.FocusedCell.BackColor = System.Drawing.Color.Transparent;
            this.gViewPrincipiosActivos.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewPrincipiosActivos.Appearance.FocusedCell.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewPrincipiosActivos.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gViewPrincipiosActivos.Appearance.FocusedCell.Options.UseFont = true;
            this.gViewPrincipiosActivos.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gViewPrincipiosActivos.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.gViewPrincipiosActivos.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.gViewPrincipiosActivos.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewPrincipiosActivos.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewPrincipiosActivos.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gViewPrincipiosActivos.Appearance.FocusedRow.Options.UseFont = true;
            this.gViewPrincipiosActivos.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gViewPrincipiosActivos.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewPrincipiosActivos.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
            this.gViewPrincipiosActivos.Appearance.HeaderPanel.Options.UseFont = true;
            this.gViewPrincipiosActivos.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gViewPrincipiosActivos.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gViewPrincipiosActivos.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.gViewPrincipiosActivos.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewPrincipiosActivos.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewPrincipiosActivos.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gViewPrincipiosActivos.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gViewPrincipiosActivos.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gViewPrincipiosActivos.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
            this.gViewPrincipiosActivos.Appearance.OddRow.Options.UseBackColor = true;
            this.gViewPrincipiosActivos.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewPrincipiosActivos.Appearance.Row.Options.UseFont = true;
            this.gViewPrincipiosActivos.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.gViewPrincipiosActivos.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.PaleGreen;
            this.gViewPrincipiosActivos.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewPrincipiosActivos.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gViewPrincipiosActivos.Appearance.SelectedRow.Options.UseFont = true;
            this.gViewPrincipiosActivos.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn32,
            this.gridColumn33,
            this.gridColumn34});
            this.gViewPrincipiosActivos.GridControl = this.gridPrincipiosActivos;
            this.gViewPrincipiosActivos.Name = "gViewPrincipiosActivos";
            this.gViewPrincipiosActivos.OptionsBehavior.Editable = false;
            this.gViewPrincipiosActivos.OptionsCustomization.AllowColumnMoving = false;
            this.gViewPrincipiosActivos.OptionsCustomization.AllowFilter = false;
            this.gViewPrincipiosActivos.OptionsCustomization.AllowGroup = false;
            this.gViewPrincipiosActivos.OptionsView.EnableAppearanceEvenRow = true;
            this.gViewPrincipiosActivos.OptionsView.EnableAppearanceOddRow = true;
            this.gViewPrincipiosActivos.OptionsView.ShowGroupPanel = false;
            this.gViewPrincipiosActivos.TopRowChanged += new System.EventHandler(this.gViewPrincipiosActivos_TopRowChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumn1.AppearanceHeader.Options.UseFont = true;
            this.gridColumn1.Caption = "Código";
            this.gridColumn1.FieldName = "Pactivo";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn32
            // 
            this.gridColumn32.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumn32.AppearanceHeader.Options.UseFont = true;
            this.gridColumn32.Caption = "Principio Activo";
            this.gridColumn32.FieldName = "Nombre";
            this.gridColumn32.Name = "gridColumn32";
            this.gridColumn32.Visible = true;
            this.gridColumn32.VisibleIndex = 1;
            this.gridColumn32.Width = 300;
            // 
            // gridColumn33
            // 
            this.gridColumn33.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumn33.AppearanceHeader.Options.UseFont = true;
            this.gridColumn33.Caption = "Cantidad";
            this.gridColumn33.FieldName = "Cantidad";
            this.gridColumn33.Name = "gridColumn33";
            this.gridColumn33.Visible = true;
            this.gridColumn33.VisibleIndex = 2;
            this.gridColumn33.Width = 73;
            // 
            // gridColumn34
            // 
            this.gridColumn34.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColumn34.AppearanceHeader.Options.UseFont = true;
            this.gridColumn34.Caption = "Unidad";
            this.gridColumn34.FieldName = "Unidad";
            this.gridColumn34.Name = "gridColumn34";
            this.gridColumn34.Visible = true;
            this.gridColumn34.VisibleIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(416, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Listado de Principos Activos en la Base de Datos de Farmatic Windows:";
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnCancelar.Location = new System.Drawing.Point(456, 237);
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.sBtnCancelar.TabIndex = 8;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAceptar.Location = new System.Drawing.Point(375, 237);
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
            this.sBtnAceptar.TabIndex = 7;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // tmrCloseFilter
            // 
            this.tmrCloseFilter.Interval = 3000;
            this.tmrCloseFilter.Tick += new System.EventHandler(this.tmrCloseFilter_Tick);
            // 
            // SearchFrm_Principio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 266);
            this.Controls.Add(this.chkMostrarFiltros);
            this.Controls.Add(this.gBoxGridMedicos);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.sBtnAceptar);
            this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "SearchFrm_Principio";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "eReceta - Principios Activos";
            this.Load += new System.EventHandler(this.SearchFrm_Principio_Load);
            this.Shown += new System.EventHandler(this.SearchFrm_Principio_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchFrm_Principio_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchFrm_Principio_KeyDown);
            this.gBoxGridMedicos.ResumeLayout(false);
            this.gBoxGridMedicos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPrincipiosActivos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSPrincipios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTPrincipios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewPrincipiosActivos)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
	}
}
