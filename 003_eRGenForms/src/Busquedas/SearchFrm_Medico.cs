/*
 * Shows a dialog that lists the doctors in the Medico table and lets the user pick one. The
 * constructor settles the connection string. Load restores the saved window bounds, creates
 * MedicoSeleccionado and fills the grid. Accepting loads the chosen row's NumColegiado into
 * MedicoSeleccionado through LoadMedico, and cancelling clears it. OperacionCancelada stays true
 * unless that load succeeds. Typing a letter or digit in the grid opens the auto-filter row, and a
 * 3000 ms timer hides it again; FormClosing writes the window bounds back to the registry.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using SC = System.Windows.Forms;

using DevExpress;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

using eRGenFunctions;
using valsaVia;
using valsaVia.BDFarmatic;

using Minetra.eRGenCommons;

namespace eRGenForms.Busquedas
{
    public class SearchFrm_Medico : System.Windows.Forms.Form
    {
        #region Elementos propios del Código

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private System.Windows.Forms.GroupBox gBoxGridMedicos;
        private DevExpress.XtraGrid.GridControl gridMedicos;
        private DevExpress.XtraGrid.Views.Grid.GridView gViewMedicos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkMostrarFiltros;
        private System.Data.DataSet DSMedicos;
        private System.Data.DataTable dTMedicos;
        private System.Data.DataColumn dColNumColegiado;
        private System.Data.DataColumn dColNombre;
        private System.Data.DataColumn dColProvincia;
        private System.Data.DataColumn dColAlias;
        private System.Data.DataColumn dColCalle;
        private System.Data.DataColumn dColPoblacion;
        private System.Data.DataColumn dColCodPostal;
        private System.Data.DataColumn dColTelefono;
        private System.Data.DataColumn dColFax;
        private System.Data.DataColumn dColEmail;
        private System.Data.DataColumn DColObservaciones;
        private System.Data.DataColumn dColIdContador;
        private System.Data.DataColumn dColEspecialidad;
        private System.Data.DataColumn dColBaja;
        private System.Data.DataColumn dNIF;
        private DevExpress.XtraGrid.Columns.GridColumn colNumColegiado;
        private DevExpress.XtraGrid.Columns.GridColumn colNombre;
        private DevExpress.XtraGrid.Columns.GridColumn colProvincia;
        private DevExpress.XtraGrid.Columns.GridColumn colAlias;
        private DevExpress.XtraGrid.Columns.GridColumn colCalle;
        private DevExpress.XtraGrid.Columns.GridColumn colPoblacion;
        private DevExpress.XtraGrid.Columns.GridColumn colCodPostal;
        private DevExpress.XtraGrid.Columns.GridColumn colTelefono;
        private DevExpress.XtraGrid.Columns.GridColumn colFax;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail;
        private DevExpress.XtraGrid.Columns.GridColumn colObservaciones;
        private DevExpress.XtraGrid.Columns.GridColumn colIdContador;
        private DevExpress.XtraGrid.Columns.GridColumn colEspecialidad;
        private DevExpress.XtraGrid.Columns.GridColumn colBaja;
        private DevExpress.XtraGrid.Columns.GridColumn colNIF;
        private string CadenaConexion;
        private valsaVia.Configuracion.CPosition FormPosition;
        /// <summary>
        /// Starts as true, so closing the window by any path other than a successful accept (the X
        /// button, an empty table, a load error) reports a cancellation.
        /// </summary>
        private bool vOperacionCancelada = true;
        private System.Data.SqlClient.SqlConnection sqlConn;
        private System.Data.SqlClient.SqlCommand sqlCommand;
        private System.Data.SqlClient.SqlDataAdapter DAMedicos;
        private System.Windows.Forms.Timer tmrCloseFilter;
        /// <summary>
        /// Stays null until Load runs. LoadMedico fills it on accept and ClearData empties it on
        /// cancel, so both buttons depend on Load having run first.
        /// </summary>
        public CMedico MedicoSeleccionado;

        #endregion

        public SearchFrm_Medico(string CadenaConexion)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // A null or empty argument falls back to the last login connection string. If that is
            // empty too, CargarDatosFormulario shows an error and closes the form.
            if (string.IsNullOrEmpty(CadenaConexion))
            {
                this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
            }
            else
            {
                this.CadenaConexion = CadenaConexion;
            }
        }

        /// <summary>
        /// Read-only view of vOperacionCancelada. It is false only after LoadMedico returned
        /// without throwing.
        /// </summary>
        public bool OperacionCancelada { get { return this.vOperacionCancelada; } }
        #region Código Generado por el Diseñador de Windows Forms
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchFrm_Medico));
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.gBoxGridMedicos = new System.Windows.Forms.GroupBox();
            this.gridMedicos = new DevExpress.XtraGrid.GridControl();
            this.DSMedicos = new System.Data.DataSet();
            this.dTMedicos = new System.Data.DataTable();
            this.dColNumColegiado = new System.Data.DataColumn();
            this.dColNombre = new System.Data.DataColumn();
            this.dColProvincia = new System.Data.DataColumn();
            this.dColAlias = new System.Data.DataColumn();
            this.dColCalle = new System.Data.DataColumn();
            this.dColPoblacion = new System.Data.DataColumn();
            this.dColCodPostal = new System.Data.DataColumn();
            this.dColTelefono = new System.Data.DataColumn();
            this.dColFax = new System.Data.DataColumn();
            this.dColEmail = new System.Data.DataColumn();
            this.DColObservaciones = new System.Data.DataColumn();
            this.dColIdContador = new System.Data.DataColumn();
            this.dColEspecialidad = new System.Data.DataColumn();
            this.dColBaja = new System.Data.DataColumn();
            this.dNIF = new System.Data.DataColumn();
            this.gViewMedicos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colNumColegiado = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNombre = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNIF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAlias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPoblacion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProvincia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCodPostal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTelefono = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colObservaciones = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIdContador = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEspecialidad = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBaja = new DevExpress.XtraGrid.Columns.GridColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.chkMostrarFiltros = new System.Windows.Forms.CheckBox();
            this.tmrCloseFilter = new System.Windows.Forms.Timer(this.components);
            this.gBoxGridMedicos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMedicos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSMedicos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTMedicos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewMedicos)).BeginInit();
            this.SuspendLayout();
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnCancelar.Location = new System.Drawing.Point(453, 237);
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.sBtnCancelar.TabIndex = 4;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAceptar.Location = new System.Drawing.Point(372, 237);
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
            this.sBtnAceptar.TabIndex = 3;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // gBoxGridMedicos
            // 
            this.gBoxGridMedicos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gBoxGridMedicos.Controls.Add(this.gridMedicos);
            this.gBoxGridMedicos.Controls.Add(this.label1);
            this.gBoxGridMedicos.Location = new System.Drawing.Point(7, 7);
            this.gBoxGridMedicos.Name = "gBoxGridMedicos";
            this.gBoxGridMedicos.Size = new System.Drawing.Size(521, 224);
            this.gBoxGridMedicos.TabIndex = 5;
            this.gBoxGridMedicos.TabStop = false;
            // 
            // gridMedicos
            // 
            this.gridMedicos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridMedicos.DataMember = "TMedicos";
            this.gridMedicos.DataSource = this.DSMedicos;
            // 
            // gridMedicos.EmbeddedNavigator
            // 
            this.gridMedicos.EmbeddedNavigator.Name = "";
            this.gridMedicos.Location = new System.Drawing.Point(8, 35);
            this.gridMedicos.MainView = this.gViewMedicos;
            this.gridMedicos.Name = "gridMedicos";
            this.gridMedicos.Size = new System.Drawing.Size(508, 183);
            this.gridMedicos.TabIndex = 1;
            this.gridMedicos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gViewMedicos});
            this.gridMedicos.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridMedicos_EditorKeyDown);
            this.gridMedicos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridMedicos_KeyDown);
            // 
            // DSMedicos
            // 
            this.DSMedicos.DataSetName = "DSMedicos";
            this.DSMedicos.Tables.AddRange(new System.Data.DataTable[] {
            this.dTMedicos});
            // 
            // dTMedicos
            // 
            this.dTMedicos.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColNumColegiado,
            this.dColNombre,
            this.dColProvincia,
            this.dColAlias,
            this.dColCalle,
            this.dColPoblacion,
            this.dColCodPostal,
            this.dColTelefono,
            this.dColFax,
            this.dColEmail,
            this.DColObservaciones,
            this.dColIdContador,
            this.dColEspecialidad,
            this.dColBaja,
            this.dNIF});
            this.dTMedicos.TableName = "TMedicos";
            // 
            // dColNumColegiado
            // 
            this.dColNumColegiado.ColumnName = "NumColegiado";
            // 
            // dColNombre
            // 
            this.dColNombre.ColumnName = "Nombre";
            // 
            // dColProvincia
            // 
            this.dColProvincia.ColumnName = "Provincia";
            // 
            // dColAlias
            // 
            this.dColAlias.ColumnName = "Alias";
            // 
            // dColCalle
            // 
            this.dColCalle.ColumnName = "Calle";
            // 
            // dColPoblacion
            // 
            this.dColPoblacion.Caption = "Población";
            this.dColPoblacion.ColumnName = "Poblacion";
            // 
            // dColCodPostal
            // 
            this.dColCodPostal.Caption = "Cod. Postal";
            this.dColCodPostal.ColumnName = "CodPostal";
            // 
            // dColTelefono
            // 
            this.dColTelefono.Caption = "Teléfono";
            this.dColTelefono.ColumnName = "Telefono";
            // 
            // dColFax
            // 
            this.dColFax.ColumnName = "Fax";
            // 
            // dColEmail
            // 
            this.dColEmail.ColumnName = "Email";
            // 
            // DColObservaciones
            // 
            this.DColObservaciones.ColumnName = "Observaciones";
            // 
            // dColIdContador
            // 
            this.dColIdContador.ColumnName = "IdContador";
            this.dColIdContador.DataType = typeof(int);
            // 
            // dColEspecialidad
            // 
            this.dColEspecialidad.ColumnName = "Especialidad";
            // 
            // dColBaja
            // 
            this.dColBaja.ColumnName = "Baja";
            this.dColBaja.DataType = typeof(char);
            // 
            // dNIF
            // 
            this.dNIF.ColumnName = "NIF";
            // 
            // gViewMedicos
            // 
            this.gViewMedicos.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.gViewMedicos.Appearance.EvenRow.Options.UseBackColor = true;
            this.gViewMedicos.Appearance.FocusedCell.BackColor = System.Drawing.Color.Transparent;
            this.gViewMedicos.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewMedicos.Appearance.FocusedCell.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewMedicos.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gViewMedicos.Appearance.FocusedCell.Options.UseFont = true;
            this.gViewMedicos.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gViewMedicos.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.gViewMedicos.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.gViewMedicos.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewMedicos.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewMedicos.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gViewMedicos.Appearance.FocusedRow.Options.UseFont = true;
            this.gViewMedicos.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gViewMedicos.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewMedicos.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
            this.gViewMedicos.Appearance.HeaderPanel.Options.UseFont = true;
            this.gViewMedicos.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gViewMedicos.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gViewMedicos.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.gViewMedicos.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewMedicos.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewMedicos.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gViewMedicos.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gViewMedicos.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gViewMedicos.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
            this.gViewMedicos.Appearance.OddRow.Options.UseBackColor = true;
            this.gViewMedicos.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewMedicos.Appearance.Row.Options.UseFont = true;
            this.gViewMedicos.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.gViewMedicos.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.PaleGreen;
            this.gViewMedicos.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewMedicos.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gViewMedicos.Appearance.SelectedRow.Options.UseFont = true;
            this.gViewMedicos.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNumColegiado,
            this.colNombre,
            this.colNIF,
            this.colAlias,
            this.colCalle,
            this.colPoblacion,
            this.colProvincia,
            this.colCodPostal,
            this.colTelefono,
            this.colFax,
            this.colEmail,
            this.colObservaciones,
            this.colIdContador,
            this.colEspecialidad,
            this.colBaja});
            this.gViewMedicos.GridControl = this.gridMedicos;
            this.gViewMedicos.Name = "gViewMedicos";
            this.gViewMedicos.OptionsCustomization.AllowColumnMoving = false;
            this.gViewMedicos.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gViewMedicos.OptionsView.ColumnAutoWidth = false;
            this.gViewMedicos.OptionsView.EnableAppearanceEvenRow = true;
            this.gViewMedicos.OptionsView.EnableAppearanceOddRow = true;
            this.gViewMedicos.OptionsView.ShowGroupPanel = false;
            this.gViewMedicos.TopRowChanged += new System.EventHandler(this.gViewMedicos_TopRowChanged);
            this.gViewMedicos.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colNumColegiado
            // 
            this.colNumColegiado.Caption = "Nº Colegiado";
            this.colNumColegiado.FieldName = "NumColegiado";
            this.colNumColegiado.Name = "colNumColegiado";
            this.colNumColegiado.OptionsColumn.AllowEdit = false;
            this.colNumColegiado.OptionsColumn.FixedWidth = true;
            this.colNumColegiado.OptionsFilter.AllowFilter = false;
            this.colNumColegiado.Visible = true;
            this.colNumColegiado.VisibleIndex = 0;
            this.colNumColegiado.Width = 110;
            // 
            // colNombre
            // 
            this.colNombre.Caption = "Nombre";
            this.colNombre.FieldName = "Nombre";
            this.colNombre.Name = "colNombre";
            this.colNombre.OptionsColumn.AllowEdit = false;
            this.colNombre.OptionsColumn.FixedWidth = true;
            this.colNombre.OptionsFilter.AllowFilter = false;
            this.colNombre.Visible = true;
            this.colNombre.VisibleIndex = 1;
            this.colNombre.Width = 200;
            // 
            // colNIF
            // 
            this.colNIF.Caption = "NIF";
            this.colNIF.FieldName = "NIF";
            this.colNIF.Name = "colNIF";
            this.colNIF.OptionsColumn.AllowEdit = false;
            this.colNIF.OptionsColumn.FixedWidth = true;
            this.colNIF.OptionsFilter.AllowFilter = false;
            this.colNIF.Visible = true;
            this.colNIF.VisibleIndex = 8;
            this.colNIF.Width = 90;
            // 
            // colAlias
            // 
            this.colAlias.Caption = "Alias";
            this.colAlias.FieldName = "Alias";
            this.colAlias.Name = "colAlias";
            this.colAlias.OptionsColumn.AllowEdit = false;
            this.colAlias.OptionsColumn.FixedWidth = true;
            this.colAlias.OptionsFilter.AllowFilter = false;
            this.colAlias.Visible = true;
            this.colAlias.VisibleIndex = 3;
            this.colAlias.Width = 90;
            // 
            // colCalle
            // 
            this.colCalle.Caption = "Dirección";
            this.colCalle.FieldName = "Calle";
            this.colCalle.Name = "colCalle";
            this.colCalle.OptionsColumn.AllowEdit = false;
            this.colCalle.OptionsColumn.FixedWidth = true;
            this.colCalle.OptionsFilter.AllowFilter = false;
            this.colCalle.Visible = true;
            this.colCalle.VisibleIndex = 4;
            this.colCalle.Width = 100;
            // 
            // colPoblacion
            // 
            this.colPoblacion.Caption = "Poblacion";
            this.colPoblacion.FieldName = "Poblacion";
            this.colPoblacion.Name = "colPoblacion";
            this.colPoblacion.OptionsColumn.AllowEdit = false;
            this.colPoblacion.OptionsColumn.FixedWidth = true;
            this.colPoblacion.OptionsFilter.AllowFilter = false;
            this.colPoblacion.Visible = true;
            this.colPoblacion.VisibleIndex = 5;
            this.colPoblacion.Width = 90;
            // 
            // colProvincia
            // 
            this.colProvincia.Caption = "Provincia";
            this.colProvincia.FieldName = "Provincia";
            this.colProvincia.Name = "colProvincia";
            this.colProvincia.OptionsColumn.AllowEdit = false;
            this.colProvincia.OptionsColumn.FixedWidth = true;
            this.colProvincia.OptionsFilter.AllowFilter = false;
            this.colProvincia.Visible = true;
            this.colProvincia.VisibleIndex = 2;
            this.colProvincia.Width = 90;
            // 
            // colCodPostal
            // 
            this.colCodPostal.Caption = "Cód. Postal";
            this.colCodPostal.FieldName = "CodPostal";
            this.colCodPostal.Name = "colCodPostal";
            this.colCodPostal.OptionsColumn.AllowEdit = false;
            this.colCodPostal.OptionsColumn.FixedWidth = true;
            this.colCodPostal.OptionsFilter.AllowFilter = false;
            this.colCodPostal.Visible = true;
            this.colCodPostal.VisibleIndex = 6;
            this.colCodPostal.Width = 80;
            // 
            // colTelefono
            // 
            this.colTelefono.Caption = "Teléfono";
            this.colTelefono.FieldName = "Telefono";
            this.colTelefono.Name = "colTelefono";
            this.colTelefono.OptionsColumn.AllowEdit = false;
            this.colTelefono.OptionsColumn.FixedWidth = true;
            this.colTelefono.OptionsFilter.AllowFilter = false;
            this.colTelefono.Visible = true;
            this.colTelefono.VisibleIndex = 7;
            this.colTelefono.Width = 90;
            // 
            // colFax
            // 
            this.colFax.Caption = "Fax";
            this.colFax.FieldName = "Fax";
            this.colFax.Name = "colFax";
            this.colFax.OptionsColumn.AllowEdit = false;
            this.colFax.OptionsColumn.FixedWidth = true;
            this.colFax.OptionsFilter.AllowFilter = false;
            this.colFax.Width = 90;
            // 
            // colEmail
            // 
            this.colEmail.Caption = "Email";
            this.colEmail.FieldName = "Email";
            this.colEmail.Name = "colEmail";
            this.colEmail.OptionsColumn.AllowEdit = false;
            this.colEmail.OptionsColumn.FixedWidth = true;
            this.colEmail.OptionsFilter.AllowFilter = false;
            this.colEmail.Width = 90;
            // 
            // colObservaciones
            // 
            this.colObservaciones.Caption = "Observaciones";
            this.colObservaciones.FieldName = "Observaciones";
            this.colObservaciones.Name = "colObservaciones";
            this.colObservaciones.OptionsColumn.AllowEdit = false;
            this.colObservaciones.OptionsColumn.FixedWidth = true;
            this.colObservaciones.OptionsFilter.AllowFilter = false;
            this.colObservaciones.Width = 200;
            // 
            // colIdContador
            // 
            this.colIdContador.Caption = "IdContador";
            this.colIdContador.FieldName = "IdContador";
            this.colIdContador.Name = "colIdContador";
            this.colIdContador.OptionsColumn.AllowEdit = false;
            this.colIdContador.OptionsColumn.FixedWidth = true;
            this.colIdContador.OptionsFilter.AllowFilter = false;
            this.colIdContador.Width = 50;
            // 
            // colEspecialidad
            // 
            this.colEspecialidad.Caption = "Especialidad";
            this.colEspecialidad.FieldName = "Especialidad";
            this.colEspecialidad.Name = "colEspecialidad";
            this.colEspecialidad.OptionsColumn.AllowEdit = false;
            this.colEspecialidad.OptionsColumn.FixedWidth = true;
            this.colEspecialidad.OptionsFilter.AllowFilter = false;
            this.colEspecialidad.Width = 100;
            // 
            // colBaja
            // 
            this.colBaja.Caption = "Baja";
            this.colBaja.FieldName = "Baja";
            this.colBaja.Name = "colBaja";
            this.colBaja.OptionsColumn.AllowEdit = false;
            this.colBaja.OptionsColumn.FixedWidth = true;
            this.colBaja.OptionsFilter.AllowFilter = false;
            this.colBaja.Width = 50;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(431, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Listado de Médicos registrados en la Base de Datos de Farmatic Windows:";
            // 
            // chkMostrarFiltros
            // 
            this.chkMostrarFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkMostrarFiltros.Image = global::eRGenForms.Properties.Resources.Filter;
            this.chkMostrarFiltros.Location = new System.Drawing.Point(15, 235);
            this.chkMostrarFiltros.Name = "chkMostrarFiltros";
            this.chkMostrarFiltros.Size = new System.Drawing.Size(118, 27);
            this.chkMostrarFiltros.TabIndex = 6;
            this.chkMostrarFiltros.Text = "Mostrar &Filtros";
            this.chkMostrarFiltros.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.chkMostrarFiltros.UseVisualStyleBackColor = true;
            this.chkMostrarFiltros.CheckedChanged += new System.EventHandler(this.chkMostrarFiltros_CheckedChanged);
            // 
            // tmrCloseFilter
            // 
            this.tmrCloseFilter.Interval = 3000;
            this.tmrCloseFilter.Tick += new System.EventHandler(this.tmrCloseFilter_Tick);
            // 
            // SearchFrm_Medico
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
            this.Name = "SearchFrm_Medico";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "eReceta - Médicos";
            this.Load += new System.EventHandler(this.SearchFrm_Medico_Load);
            this.Shown += new System.EventHandler(this.SearchFrm_Medico_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchFrm_Medico_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchFrm_Medico_KeyDown);
            this.gBoxGridMedicos.ResumeLayout(false);
            this.gBoxGridMedicos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMedicos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSMedicos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTMedicos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewMedicos)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #endregion

        #region Eventos de la Ventana

        /// <summary>
        /// Restores the saved window bounds, creates MedicoSeleccionado, then loads the grid, in
        /// that order.
        /// </summary>
        private void SearchFrm_Medico_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Recuperar la posición en que estaba la ventana
                // la última vez que se cerró.
                this.FormPosition = new valsaVia.Configuracion.CPosition(this.Name);
                // The empty catch below swallows any registry or position error, so the form opens
                // at its designer size and position instead of failing.
                if (this.FormPosition.LoadFromRegistry())
                {
                    // Bounds are copied only for a Normal state. A saved Maximized or Minimized
                    // state is applied alone, so the window restores to its designer bounds.
                    if (this.FormPosition.State.Equals(FormWindowState.Normal))
                    {
                        this.Top = this.FormPosition.Top;
                        this.Left = this.FormPosition.Left;
                        this.Height = this.FormPosition.Height;
                        this.Width = this.FormPosition.Width;
                    }
                    this.WindowState = this.FormPosition.State;
                }
            }
            catch {}

            // Created before the data load so that the Accept and Cancel handlers always have an
            // object to fill or clear.
            this.MedicoSeleccionado = new valsaVia.BDFarmatic.CMedico(CadenaConexion);

            this.CargarDatosFormulario();
        }
        /// <summary>
        /// FormPosition is null if its construction in Load threw, and then nothing is saved.
        /// </summary>
        private void SearchFrm_Medico_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // Guardar la posición en que se cierra esta ventana
                // para posteriores utilizaciones de esta misma ventana.
                if(this.FormPosition != null)
                {
                    this.FormPosition.Top = this.Top;
                    this.FormPosition.Left = this.Left;
                    this.FormPosition.Height = this.Height;
                    this.FormPosition.Width = this.Width;
                    // The state is stored with the bounds so that Load can decide whether to
                    // reapply those bounds next time.
                    this.FormPosition.State = this.WindowState;
                    this.FormPosition.SaveToRegistry();
                }
            }
            catch {}
        }
        /// <summary>
        /// Reapplies the checkbox state to the grid, because CheckedChanged does not fire for the
        /// designer's initial unchecked value.
        /// </summary>
        private void SearchFrm_Medico_Shown(object sender, System.EventArgs e)
        {
            this.gridMedicos.Focus();
            this.gViewMedicos.OptionsView.ShowAutoFilterRow = this.chkMostrarFiltros.Checked;
        }
        /// <summary>
        /// KeyPreview is true, so these keys reach the form even while the grid has focus. Passing
        /// null EventArgs works because neither handler reads its argument.
        /// </summary>
        private void SearchFrm_Medico_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Pulsar F9 o la tecla ESCAPE cierra la ventana.
            // Acepta la nueva información (F10).
            if (e.KeyCode == SC.Keys.F10)
            {
                this.sBtnAceptar_Click(sender, null);
            }
            else if (e.KeyCode == SC.Keys.F9 || e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.sBtnCancelar_Click(sender, null);
            }
        }
        private void chkMostrarFiltros_CheckedChanged(object sender, System.EventArgs e)
        {
            this.gViewMedicos.OptionsView.ShowAutoFilterRow = this.chkMostrarFiltros.Checked;
        }

        #endregion

        #region Eventos de Controles

        /// <summary>
        /// Shared by the Aceptar button, F10, Enter in the grid and a double-click on a row.
        /// </summary>
        private void sBtnAceptar_Click(object sender, System.EventArgs e)
        {
            // With no selected row, the form shows a warning and stays open so the user can choose
            // a row or cancel.
            if (this.gViewMedicos.SelectedRowsCount <= 0)
            {
                CMessageFunctions.ShowAlertMessage("No hay Ningún Médico Seleccionado en la Lista." + "\n" + "\n"
                                                   + "Debe Seleccionar el Médico Deseado de la Lista." + "\n"
                                                   + "Pulse el Botón '" + this.sBtnCancelar.Text + "' si desea Abandonar sin Seleccionar ningún Médico.",
                                                   GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay un Médico Seleccionado");
                return;
            }

            try
            {
                // Only the first selected row is used. Its NumColegiado column holds
                // Medico.IdMedico, aliased in the query.
                DataRow FilaMedico = this.gViewMedicos.GetDataRow(this.gViewMedicos.GetSelectedRows()[0]);
                this.MedicoSeleccionado.LoadMedico(FilaMedico["NumColegiado"].ToString());
                this.vOperacionCancelada = false;
            }
            catch (Exception error)
            {
                this.vOperacionCancelada = true;
                CMessageFunctions.ShowErrorMessage("Error al Recuperar el Médico Seleccionado." + "\n" + "\n"
                                                  + "Ocurrió un Error al recuperar la Información del Médico Seleccionado." + "\n"
                                                  + "Error Ocurrido: " + "\n" + error.Message,
                                                  GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
            }
            finally
            {
                // Runs whether LoadMedico succeeded or threw, so the form closes in both cases and
                // vOperacionCancelada tells the caller which one happened.
                this.Close();
            }
        }
        /// <summary>
        /// Used by the button, F9 and Escape. It clears any previously loaded doctor so the caller
        /// sees no selection.
        /// </summary>
        private void sBtnCancelar_Click(object sender, System.EventArgs e)
        {
            this.MedicoSeleccionado.ClearData();

            this.vOperacionCancelada = true;

            this.Close();
        }

        #endregion

        #region Eventos de Grids

        /// <summary>
        /// Keeps focus on a visible row while scrolling. If nothing is selected, or the focused row
        /// scrolls out of view, focus moves to the top visible row. For example, scrolling so the
        /// top row index becomes 10 moves focus from row 0 to the row at index 10.
        /// </summary>
        private void gViewMedicos_TopRowChanged(object sender, System.EventArgs e)
        {       
            if (this.gViewMedicos.SelectedRowsCount <= 0)
            {
                this.gViewMedicos.FocusedRowHandle = this.gViewMedicos.GetVisibleRowHandle(this.gViewMedicos.TopRowIndex);
                return;
            }        

            if(this.gViewMedicos.IsRowVisible(gViewMedicos.FocusedRowHandle) != RowVisibleState.Visible)
            {
                this.gViewMedicos.FocusedRowHandle = this.gViewMedicos.GetVisibleRowHandle(this.gViewMedicos.TopRowIndex);
            }   
        }
        /// <summary>
        /// Enter accepts the focused row. A letter or digit sends the user to the filter row so the
        /// typed text filters the list.
        /// </summary>
        private void gridMedicos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                this.sBtnAceptar_Click(sender, null);
            }
            else if(Char.IsLetterOrDigit((char)(e.KeyValue)))
            {
                if(!this.gViewMedicos.OptionsView.ShowAutoFilterRow)
                {
                    // Setting Checked raises CheckedChanged, which shows the filter row. The timer
                    // is started only here, when the filter row was opened automatically.
                    this.chkMostrarFiltros.Checked = true;
                    this.tmrCloseFilter.Start();
                }

                // Moving focus to the auto-filter row handle is what routes the next keystrokes
                // into the filter cell editor.
                if(this.gViewMedicos.FocusedRowHandle != DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
                {
                    this.gViewMedicos.FocusedRowHandle = DevExpress.XtraGrid.GridControl.AutoFilterRowHandle;
                }
            }
        }
        private void gridView1_DoubleClick(object sender, System.EventArgs e)
        {
            this.sBtnAceptar_Click(sender, null);
        }
        /// <summary>
        /// Fires while a cell editor has the keyboard, which is how typing inside the filter row is
        /// seen.
        /// </summary>
        private void gridMedicos_EditorKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Si la fila con el Filtro está seleccionada
            // y se ha pulsado Intro, no cerramos la ventana
            // y ocultamos el filtro, pues hemos acabado de filtrar.
            if(this.gViewMedicos.FocusedRowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
            {
                // Enter here hides the filter row by unchecking the box, instead of reaching
                // gridMedicos_KeyDown and accepting a row.
                if(e.KeyCode == Keys.Return)
                {
                    this.chkMostrarFiltros.Checked = false;
                }
                else if (this.tmrCloseFilter.Enabled)
                {
                    // Reinicio el picado del Timer para ocultar el filtro automáticamente.
                    this.tmrCloseFilter.Stop();
                    // Stop followed by Start restarts the 3000 ms countdown, so the filter row
                    // hides only 3 seconds after the last keystroke. The timer runs only if the
                    // row was opened by typing, so a row opened from the checkbox never hides by
                    // itself.
                    this.tmrCloseFilter.Start();
                }
            }
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Runs from Load. IdMedico is aliased to NumColegiado to match the designer's TMedicos
        /// column and the grid's FieldName, and rows are sorted by Nombre.
        /// </summary>
        private void CargarDatosFormulario()
        {
            // This calls Close while the form is still loading, with vOperacionCancelada set to
            // true.
            if(string.IsNullOrEmpty(this.CadenaConexion))
            {
                CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Médicos registrados en la Base de Datos." + "\n" + "\n"
                                                   + "En la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de Datos.",
                                                   GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión");
                this.vOperacionCancelada = true;
                this.Close();
                return;
            }

            string SQLString = "";
            try
            {
                SQLString = "Select "+ Environment.NewLine +
                            "IdMedico as NumColegiado,"+ Environment.NewLine +
                            "Nombre, Provincia, Alias, Calle, Poblacion, "+ Environment.NewLine +
                            "CodPostal, Telefono, Fax, Email, Observaciones, "+ Environment.NewLine + 
                            "IdContador, Especialidad, Baja, NIF "+ Environment.NewLine +
                            "From Medico "+ Environment.NewLine +
                            "Order by Nombre asc";

                // Conexión
                this.sqlConn = new SqlConnection(CadenaConexion);
                this.sqlConn.Open();

                // Sql Command
                this.sqlCommand = new SqlCommand(SQLString, this.sqlConn);

                // Cargar los datos en el DataSet.
                this.DAMedicos = new SqlDataAdapter();
                this.DAMedicos.SelectCommand = this.sqlCommand;
                // Fill adds the rows to the TMedicos table that already exists, and the grid is
                // bound to it through DataMember.
                this.DAMedicos.Fill(this.DSMedicos,"TMedicos");
                this.sqlConn.Close();

                // An empty table warns the user and closes the form as a cancellation. The focus
                // call below still runs.
                if(this.DSMedicos.Tables["TMedicos"].Rows.Count <= 0)
                {
                    CMessageFunctions.ShowAlertMessage("No se ha encontrado Ningún Médico en la Base de Datos.",
                                                       GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Médicos en la B.D.");
                    this.vOperacionCancelada = true;
                    this.Close();
                }

                this.gridMedicos.Focus();
            }
            catch (System.Exception Exc)
            {
                // The connection is also closed in finally; closing an already closed
                // SqlConnection is allowed, so the repeat is harmless.
                if (this.sqlConn != null)
                {
                    this.sqlConn.Close();
                }
                CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener los Médicos de la Base de Datos." + "\n" + "\n"
                                                    + "Ocurrió un Error al Obtener los Médicos registrados en la Base de Datos de Farmatic." + "\n"
                                                    + "Error Ocurrido:" + "\n"
                                                    + Exc.Message,
                                                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Médicos de la B.D.");
                // vOperacionCancelada is not changed here, but it is still true from its initial
                // value unless an accept already ran.
                this.Close();
            }
            finally
            {
                if (this.sqlConn != null)
                {
                    this.sqlConn.Close();
                }
                // The connection objects are dropped after each load, so the form holds no
                // connection while it stays open.
                this.DAMedicos = null;
                this.sqlCommand = null;
                this.sqlConn = null;
            }
        }

        #endregion

        /// <summary>
        /// Fires 3000 ms after the filter row was opened by typing, or after the last keystroke in
        /// it. Unchecking the box hides the row through CheckedChanged, and Stop makes the tick
        /// happen once.
        /// </summary>
        private void tmrCloseFilter_Tick(object sender, EventArgs e)
        {
            if (this.chkMostrarFiltros.Checked)
            {
                this.chkMostrarFiltros.Checked = false;
            }
            this.tmrCloseFilter.Stop();
        }

    }
}
