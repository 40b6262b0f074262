namespace eRGenComponents.RecetaOff
{
    internal partial class RecetaOffForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecetaOffForm));
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.LblMainSubInfo = new System.Windows.Forms.Label();
            this.LblMainTitle = new System.Windows.Forms.Label();
            this.pictMainForm = new System.Windows.Forms.PictureBox();
            this.ctrlGridRecetaOff = new DevExpress.XtraGrid.GridControl();
            this.BindingSourceRecetaOff = new System.Windows.Forms.BindingSource(this.components);
            this.ctrlGridViewRecetaOff = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.ctrlGridBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colRecetaOff_Id = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colRecetaOff_Fecha = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colRecetaOff_Hora = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colRecetaOff_IdUsuario = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colRecetaOff_DescripcionUsuario = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colRecetaOff_IdVendedor = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colRecetaOff_Puesto = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colRecetaOff_Estado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.RepositoryItemTextEdit_Hoja = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.RepositoryItemTextEdit_Posicion = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.gBoxFilters = new System.Windows.Forms.GroupBox();
            this.ctrlLabelPrescripcion = new System.Windows.Forms.Label();
            this.txtBoxPrescripcion = new System.Windows.Forms.TextBox();
            this.ctrlCheckBoxIncluirBorradas = new System.Windows.Forms.CheckBox();
            this.ctrlLabelVendedor = new System.Windows.Forms.Label();
            this.txtBoxVendedor = new System.Windows.Forms.TextBox();
            this.ctrlButtonObtenerOperaciones = new System.Windows.Forms.Button();
            this.ctrlDateTimePickerToDate = new System.Windows.Forms.DateTimePicker();
            this.ctrlLabelToDate = new System.Windows.Forms.Label();
            this.ctrlDateTimePickerFromDate = new System.Windows.Forms.DateTimePicker();
            this.ctrlLabelFromDate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlGridRecetaOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BindingSourceRecetaOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlGridViewRecetaOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemTextEdit_Hoja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemTextEdit_Posicion)).BeginInit();
            this.gBoxFilters.SuspendLayout();
            this.SuspendLayout();
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancelar.Location = new System.Drawing.Point(700, 506);
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.sBtnCancelar.TabIndex = 1;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.ToolTip = "Cancelar el Alta de Código Nacional";
            this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAceptar.Location = new System.Drawing.Point(619, 506);
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
            this.sBtnAceptar.TabIndex = 0;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.ToolTip = "Realizar el Alta de Código Nacional";
            this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // LblMainSubInfo
            // 
            this.LblMainSubInfo.AutoSize = true;
            this.LblMainSubInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainSubInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.LblMainSubInfo.Location = new System.Drawing.Point(70, 41);
            this.LblMainSubInfo.Name = "LblMainSubInfo";
            this.LblMainSubInfo.Size = new System.Drawing.Size(66, 13);
            this.LblMainSubInfo.TabIndex = 1;
            this.LblMainSubInfo.Text = "EASdfasdf";
            // 
            // LblMainTitle
            // 
            this.LblMainTitle.AutoSize = true;
            this.LblMainTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainTitle.ForeColor = System.Drawing.Color.Maroon;
            this.LblMainTitle.Location = new System.Drawing.Point(65, 15);
            this.LblMainTitle.Name = "LblMainTitle";
            this.LblMainTitle.Size = new System.Drawing.Size(269, 19);
            this.LblMainTitle.TabIndex = 0;
            this.LblMainTitle.Text = "Operaciones Pendientes de Cierre";
            // 
            // pictMainForm
            // 
            this.pictMainForm.ErrorImage = null;
            this.pictMainForm.Image = global::eRGenComponents.Properties.Resources.x48Hourglass;
            this.pictMainForm.InitialImage = null;
            this.pictMainForm.Location = new System.Drawing.Point(12, 12);
            this.pictMainForm.Name = "pictMainForm";
            this.pictMainForm.Size = new System.Drawing.Size(48, 48);
            this.pictMainForm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictMainForm.TabIndex = 0;
            this.pictMainForm.TabStop = false;
            // 
            // ctrlGridRecetaOff
            // 
            this.ctrlGridRecetaOff.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlGridRecetaOff.DataSource = this.BindingSourceRecetaOff;
            this.ctrlGridRecetaOff.EmbeddedNavigator.Name = "";
            this.ctrlGridRecetaOff.Location = new System.Drawing.Point(12, 190);
            this.ctrlGridRecetaOff.MainView = this.ctrlGridViewRecetaOff;
            this.ctrlGridRecetaOff.Name = "ctrlGridRecetaOff";
            this.ctrlGridRecetaOff.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryItemTextEdit_Hoja,
            this.RepositoryItemTextEdit_Posicion});
            this.ctrlGridRecetaOff.Size = new System.Drawing.Size(763, 310);
            this.ctrlGridRecetaOff.TabIndex = 11;
            this.ctrlGridRecetaOff.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ctrlGridViewRecetaOff});
            // 
            // BindingSourceRecetaOff
            // 
            this.BindingSourceRecetaOff.DataSource = typeof(RecetaOffItem);
            // 
            // ctrlGridViewRecetaOff
            // 
            this.ctrlGridViewRecetaOff.Appearance.EvenRow.BackColor = System.Drawing.Color.LemonChiffon;
            this.ctrlGridViewRecetaOff.Appearance.EvenRow.Options.UseBackColor = true;
            this.ctrlGridViewRecetaOff.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.ctrlGridViewRecetaOff.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.ctrlGridViewRecetaOff.Appearance.FocusedRow.BorderColor = System.Drawing.Color.Green;
            this.ctrlGridViewRecetaOff.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlGridViewRecetaOff.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Green;
            this.ctrlGridViewRecetaOff.Appearance.FocusedRow.Options.UseBackColor = true;
            this.ctrlGridViewRecetaOff.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.ctrlGridViewRecetaOff.Appearance.FocusedRow.Options.UseFont = true;
            this.ctrlGridViewRecetaOff.Appearance.FocusedRow.Options.UseForeColor = true;
            this.ctrlGridViewRecetaOff.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ctrlGridViewRecetaOff.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Green;
            this.ctrlGridViewRecetaOff.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.ctrlGridViewRecetaOff.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.ctrlGridViewRecetaOff.Appearance.OddRow.BackColor = System.Drawing.Color.LightYellow;
            this.ctrlGridViewRecetaOff.Appearance.OddRow.Options.UseBackColor = true;
            this.ctrlGridViewRecetaOff.Appearance.Row.BackColor = System.Drawing.Color.LemonChiffon;
            this.ctrlGridViewRecetaOff.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlGridViewRecetaOff.Appearance.Row.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ctrlGridViewRecetaOff.Appearance.Row.Options.UseBackColor = true;
            this.ctrlGridViewRecetaOff.Appearance.Row.Options.UseFont = true;
            this.ctrlGridViewRecetaOff.Appearance.Row.Options.UseForeColor = true;
            this.ctrlGridViewRecetaOff.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.ctrlGridViewRecetaOff.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ctrlGridViewRecetaOff.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.ctrlGridViewRecetaOff.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ctrlGridViewRecetaOff.Appearance.SelectedRow.Options.UseBackColor = true;
            this.ctrlGridViewRecetaOff.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.ctrlGridViewRecetaOff.Appearance.SelectedRow.Options.UseFont = true;
            this.ctrlGridViewRecetaOff.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.ctrlGridBand});
            this.ctrlGridViewRecetaOff.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colRecetaOff_Id,
            this.colRecetaOff_IdUsuario,
            this.colRecetaOff_Fecha,
            this.colRecetaOff_Hora,
            this.colRecetaOff_IdVendedor,
            this.colRecetaOff_Puesto,
            this.colRecetaOff_DescripcionUsuario,
            this.colRecetaOff_Estado});
            this.ctrlGridViewRecetaOff.GridControl = this.ctrlGridRecetaOff;
            this.ctrlGridViewRecetaOff.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.ctrlGridViewRecetaOff.Name = "ctrlGridViewRecetaOff";
            this.ctrlGridViewRecetaOff.OptionsBehavior.AllowIncrementalSearch = true;
            this.ctrlGridViewRecetaOff.OptionsCustomization.AllowColumnMoving = false;
            this.ctrlGridViewRecetaOff.OptionsCustomization.AllowFilter = false;
            this.ctrlGridViewRecetaOff.OptionsCustomization.AllowGroup = false;
            this.ctrlGridViewRecetaOff.OptionsDetail.EnableMasterViewMode = false;
            this.ctrlGridViewRecetaOff.OptionsMenu.EnableColumnMenu = false;
            this.ctrlGridViewRecetaOff.OptionsView.ColumnAutoWidth = true;
            this.ctrlGridViewRecetaOff.OptionsView.EnableAppearanceEvenRow = true;
            this.ctrlGridViewRecetaOff.OptionsView.EnableAppearanceOddRow = true;
            this.ctrlGridViewRecetaOff.OptionsView.ShowGroupPanel = false;
            // 
            // ctrlGridBand
            // 
            this.ctrlGridBand.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlGridBand.AppearanceHeader.Options.UseFont = true;
            this.ctrlGridBand.AppearanceHeader.Options.UseTextOptions = true;
            this.ctrlGridBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ctrlGridBand.Caption = "Lista de Operaciones Pendientes de Cierre";
            this.ctrlGridBand.Columns.Add(this.colRecetaOff_Id);
            this.ctrlGridBand.Columns.Add(this.colRecetaOff_Fecha);
            this.ctrlGridBand.Columns.Add(this.colRecetaOff_Hora);
            this.ctrlGridBand.Columns.Add(this.colRecetaOff_IdUsuario);
            this.ctrlGridBand.Columns.Add(this.colRecetaOff_DescripcionUsuario);
            this.ctrlGridBand.Columns.Add(this.colRecetaOff_IdVendedor);
            this.ctrlGridBand.Columns.Add(this.colRecetaOff_Puesto);
            this.ctrlGridBand.Columns.Add(this.colRecetaOff_Estado);
            this.ctrlGridBand.Name = "ctrlGridBand";
            this.ctrlGridBand.Width = 688;
            // 
            // colRecetaOff_Id
            // 
            this.colRecetaOff_Id.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colRecetaOff_Id.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.colRecetaOff_Id.AppearanceHeader.Options.UseFont = true;
            this.colRecetaOff_Id.AppearanceHeader.Options.UseForeColor = true;
            this.colRecetaOff_Id.Caption = "Código";
            this.colRecetaOff_Id.FieldName = "IdRecetaOff";
            this.colRecetaOff_Id.Name = "colRecetaOff_Id";
            this.colRecetaOff_Id.OptionsColumn.AllowEdit = false;
            this.colRecetaOff_Id.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colRecetaOff_Id.OptionsColumn.AllowIncrementalSearch = false;
            this.colRecetaOff_Id.OptionsColumn.AllowMove = false;
            this.colRecetaOff_Id.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colRecetaOff_Id.OptionsColumn.ReadOnly = true;
            this.colRecetaOff_Id.Visible = true;
            this.colRecetaOff_Id.Width = 65;
            // 
            // colRecetaOff_Fecha
            // 
            this.colRecetaOff_Fecha.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colRecetaOff_Fecha.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.colRecetaOff_Fecha.AppearanceHeader.Options.UseFont = true;
            this.colRecetaOff_Fecha.AppearanceHeader.Options.UseForeColor = true;
            this.colRecetaOff_Fecha.Caption = "Fecha";
            this.colRecetaOff_Fecha.FieldName = "FechaHora";
            this.colRecetaOff_Fecha.Name = "colRecetaOff_Fecha";
            this.colRecetaOff_Fecha.OptionsColumn.AllowEdit = false;
            this.colRecetaOff_Fecha.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colRecetaOff_Fecha.OptionsColumn.AllowIncrementalSearch = false;
            this.colRecetaOff_Fecha.OptionsColumn.AllowMove = false;
            this.colRecetaOff_Fecha.OptionsColumn.AllowSize = false;
            this.colRecetaOff_Fecha.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colRecetaOff_Fecha.OptionsColumn.FixedWidth = true;
            this.colRecetaOff_Fecha.OptionsColumn.ReadOnly = true;
            this.colRecetaOff_Fecha.Visible = true;
            // 
            // colRecetaOff_Hora
            // 
            this.colRecetaOff_Hora.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colRecetaOff_Hora.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.colRecetaOff_Hora.AppearanceHeader.Options.UseFont = true;
            this.colRecetaOff_Hora.AppearanceHeader.Options.UseForeColor = true;
            this.colRecetaOff_Hora.Caption = "Hora";
            this.colRecetaOff_Hora.DisplayFormat.FormatString = "t";
            this.colRecetaOff_Hora.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colRecetaOff_Hora.FieldName = "FechaHora";
            this.colRecetaOff_Hora.Name = "colRecetaOff_Hora";
            this.colRecetaOff_Hora.OptionsColumn.AllowEdit = false;
            this.colRecetaOff_Hora.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colRecetaOff_Hora.OptionsColumn.AllowIncrementalSearch = false;
            this.colRecetaOff_Hora.OptionsColumn.AllowMove = false;
            this.colRecetaOff_Hora.OptionsColumn.AllowSize = false;
            this.colRecetaOff_Hora.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colRecetaOff_Hora.OptionsColumn.FixedWidth = true;
            this.colRecetaOff_Hora.OptionsColumn.ReadOnly = true;
            this.colRecetaOff_Hora.Visible = true;
            this.colRecetaOff_Hora.Width = 45;
            // 
            // colRecetaOff_IdUsuario
            // 
            this.colRecetaOff_IdUsuario.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colRecetaOff_IdUsuario.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.colRecetaOff_IdUsuario.AppearanceHeader.Options.UseFont = true;
            this.colRecetaOff_IdUsuario.AppearanceHeader.Options.UseForeColor = true;
            this.colRecetaOff_IdUsuario.Caption = "Usuario";
            this.colRecetaOff_IdUsuario.FieldName = "IdUsuario";
            this.colRecetaOff_IdUsuario.Name = "colRecetaOff_IdUsuario";
            this.colRecetaOff_IdUsuario.OptionsColumn.AllowEdit = false;
            this.colRecetaOff_IdUsuario.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colRecetaOff_IdUsuario.OptionsColumn.AllowIncrementalSearch = false;
            this.colRecetaOff_IdUsuario.OptionsColumn.AllowMove = false;
            this.colRecetaOff_IdUsuario.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colRecetaOff_IdUsuario.OptionsColumn.ReadOnly = true;
            this.colRecetaOff_IdUsuario.Visible = true;
            this.colRecetaOff_IdUsuario.Width = 203;
            // 
            // colRecetaOff_DescripcionUsuario
            // 
            this.colRecetaOff_DescripcionUsuario.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colRecetaOff_DescripcionUsuario.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.colRecetaOff_DescripcionUsuario.AppearanceHeader.Options.UseFont = true;
            this.colRecetaOff_DescripcionUsuario.AppearanceHeader.Options.UseForeColor = true;
            this.colRecetaOff_DescripcionUsuario.Caption = "Descripción";
            this.colRecetaOff_DescripcionUsuario.FieldName = "DescripcionUsuario";
            this.colRecetaOff_DescripcionUsuario.Name = "colRecetaOff_DescripcionUsuario";
            this.colRecetaOff_DescripcionUsuario.OptionsColumn.AllowEdit = false;
            this.colRecetaOff_DescripcionUsuario.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colRecetaOff_DescripcionUsuario.OptionsColumn.AllowIncrementalSearch = false;
            this.colRecetaOff_DescripcionUsuario.OptionsColumn.AllowMove = false;
            this.colRecetaOff_DescripcionUsuario.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colRecetaOff_DescripcionUsuario.OptionsColumn.ReadOnly = true;
            this.colRecetaOff_DescripcionUsuario.Visible = true;
            // 
            // colRecetaOff_IdVendedor
            // 
            this.colRecetaOff_IdVendedor.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colRecetaOff_IdVendedor.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.colRecetaOff_IdVendedor.AppearanceHeader.Options.UseFont = true;
            this.colRecetaOff_IdVendedor.AppearanceHeader.Options.UseForeColor = true;
            this.colRecetaOff_IdVendedor.Caption = "Vendedor";
            this.colRecetaOff_IdVendedor.FieldName = "IdVendedor";
            this.colRecetaOff_IdVendedor.Name = "colRecetaOff_IdVendedor";
            this.colRecetaOff_IdVendedor.OptionsColumn.AllowEdit = false;
            this.colRecetaOff_IdVendedor.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colRecetaOff_IdVendedor.OptionsColumn.AllowIncrementalSearch = false;
            this.colRecetaOff_IdVendedor.OptionsColumn.AllowMove = false;
            this.colRecetaOff_IdVendedor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colRecetaOff_IdVendedor.OptionsColumn.ReadOnly = true;
            this.colRecetaOff_IdVendedor.Visible = true;
            // 
            // colRecetaOff_Puesto
            // 
            this.colRecetaOff_Puesto.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colRecetaOff_Puesto.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.colRecetaOff_Puesto.AppearanceHeader.Options.UseFont = true;
            this.colRecetaOff_Puesto.AppearanceHeader.Options.UseForeColor = true;
            this.colRecetaOff_Puesto.Caption = "Puesto";
            this.colRecetaOff_Puesto.FieldName = "Puesto";
            this.colRecetaOff_Puesto.Name = "colRecetaOff_Puesto";
            this.colRecetaOff_Puesto.OptionsColumn.AllowEdit = false;
            this.colRecetaOff_Puesto.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colRecetaOff_Puesto.OptionsColumn.AllowIncrementalSearch = false;
            this.colRecetaOff_Puesto.OptionsColumn.AllowMove = false;
            this.colRecetaOff_Puesto.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colRecetaOff_Puesto.OptionsColumn.ReadOnly = true;
            this.colRecetaOff_Puesto.Visible = true;
            // 
            // colRecetaOff_Estado
            // 
            this.colRecetaOff_Estado.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colRecetaOff_Estado.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.colRecetaOff_Estado.AppearanceHeader.Options.UseFont = true;
            this.colRecetaOff_Estado.AppearanceHeader.Options.UseForeColor = true;
            this.colRecetaOff_Estado.Caption = "Estado";
            this.colRecetaOff_Estado.FieldName = "Estado";
            this.colRecetaOff_Estado.Name = "colRecetaOff_Estado";
            this.colRecetaOff_Estado.OptionsColumn.AllowEdit = false;
            this.colRecetaOff_Estado.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colRecetaOff_Estado.OptionsColumn.AllowIncrementalSearch = false;
            this.colRecetaOff_Estado.OptionsColumn.AllowMove = false;
            this.colRecetaOff_Estado.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colRecetaOff_Estado.OptionsColumn.ReadOnly = true;
            this.colRecetaOff_Estado.Visible = true;
            // 
            // RepositoryItemTextEdit_Hoja
            // 
            this.RepositoryItemTextEdit_Hoja.AutoHeight = false;
            this.RepositoryItemTextEdit_Hoja.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.RepositoryItemTextEdit_Hoja.MaxLength = 13;
            this.RepositoryItemTextEdit_Hoja.Name = "RepositoryItemTextEdit_Hoja";
            // 
            // RepositoryItemTextEdit_Posicion
            // 
            this.RepositoryItemTextEdit_Posicion.AutoHeight = false;
            this.RepositoryItemTextEdit_Posicion.MaxLength = 8;
            this.RepositoryItemTextEdit_Posicion.Name = "RepositoryItemTextEdit_Posicion";
            // 
            // gBoxFilters
            // 
            this.gBoxFilters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gBoxFilters.Controls.Add(this.ctrlLabelPrescripcion);
            this.gBoxFilters.Controls.Add(this.txtBoxPrescripcion);
            this.gBoxFilters.Controls.Add(this.ctrlCheckBoxIncluirBorradas);
            this.gBoxFilters.Controls.Add(this.ctrlLabelVendedor);
            this.gBoxFilters.Controls.Add(this.txtBoxVendedor);
            this.gBoxFilters.Controls.Add(this.ctrlButtonObtenerOperaciones);
            this.gBoxFilters.Controls.Add(this.ctrlDateTimePickerToDate);
            this.gBoxFilters.Controls.Add(this.ctrlLabelToDate);
            this.gBoxFilters.Controls.Add(this.ctrlDateTimePickerFromDate);
            this.gBoxFilters.Controls.Add(this.ctrlLabelFromDate);
            this.gBoxFilters.Location = new System.Drawing.Point(12, 66);
            this.gBoxFilters.Name = "gBoxFilters";
            this.gBoxFilters.Size = new System.Drawing.Size(763, 118);
            this.gBoxFilters.TabIndex = 12;
            this.gBoxFilters.TabStop = false;
            // 
            // ctrlLabelPrescripcion
            // 
            this.ctrlLabelPrescripcion.AutoSize = true;
            this.ctrlLabelPrescripcion.Location = new System.Drawing.Point(19, 70);
            this.ctrlLabelPrescripcion.Name = "ctrlLabelPrescripcion";
            this.ctrlLabelPrescripcion.Size = new System.Drawing.Size(68, 13);
            this.ctrlLabelPrescripcion.TabIndex = 14;
            this.ctrlLabelPrescripcion.Text = "Prescripción:";
            // 
            // txtBoxPrescripcion
            // 
            this.txtBoxPrescripcion.Location = new System.Drawing.Point(93, 67);
            this.txtBoxPrescripcion.Name = "txtBoxPrescripcion";
            this.txtBoxPrescripcion.Size = new System.Drawing.Size(125, 20);
            this.txtBoxPrescripcion.TabIndex = 13;
            this.txtBoxPrescripcion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeFocusedControlOnEnter);
            // 
            // ctrlCheckBoxIncluirBorradas
            // 
            this.ctrlCheckBoxIncluirBorradas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ctrlCheckBoxIncluirBorradas.AutoSize = true;
            this.ctrlCheckBoxIncluirBorradas.Location = new System.Drawing.Point(442, 15);
            this.ctrlCheckBoxIncluirBorradas.Name = "ctrlCheckBoxIncluirBorradas";
            this.ctrlCheckBoxIncluirBorradas.Size = new System.Drawing.Size(159, 17);
            this.ctrlCheckBoxIncluirBorradas.TabIndex = 6;
            this.ctrlCheckBoxIncluirBorradas.Text = "Incluir operaciones borradas";
            this.ctrlCheckBoxIncluirBorradas.UseVisualStyleBackColor = true;
            this.ctrlCheckBoxIncluirBorradas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeFocusedControlOnEnter);
            // 
            // ctrlLabelVendedor
            // 
            this.ctrlLabelVendedor.AutoSize = true;
            this.ctrlLabelVendedor.Location = new System.Drawing.Point(273, 67);
            this.ctrlLabelVendedor.Name = "ctrlLabelVendedor";
            this.ctrlLabelVendedor.Size = new System.Drawing.Size(56, 13);
            this.ctrlLabelVendedor.TabIndex = 4;
            this.ctrlLabelVendedor.Text = "Vendedor:";
            // 
            // txtBoxVendedor
            // 
            this.txtBoxVendedor.Location = new System.Drawing.Point(335, 64);
            this.txtBoxVendedor.Name = "txtBoxVendedor";
            this.txtBoxVendedor.Size = new System.Drawing.Size(100, 20);
            this.txtBoxVendedor.TabIndex = 15;
            this.txtBoxVendedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeFocusedControlOnEnter);
            // 
            // ctrlButtonObtenerOperaciones
            // 
            this.ctrlButtonObtenerOperaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlButtonObtenerOperaciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlButtonObtenerOperaciones.Location = new System.Drawing.Point(652, 13);
            this.ctrlButtonObtenerOperaciones.Name = "ctrlButtonObtenerOperaciones";
            this.ctrlButtonObtenerOperaciones.Size = new System.Drawing.Size(105, 98);
            this.ctrlButtonObtenerOperaciones.TabIndex = 5;
            this.ctrlButtonObtenerOperaciones.Text = "&Obtener Operaciones Pendientes de Cierre";
            this.ctrlButtonObtenerOperaciones.UseVisualStyleBackColor = true;
            this.ctrlButtonObtenerOperaciones.Click += new System.EventHandler(this.ctrlButtonObtenerOperaciones_Click);
            // 
            // ctrlDateTimePickerToDate
            // 
            this.ctrlDateTimePickerToDate.CustomFormat = "dd/MM/yyyy HH:mm";
            this.ctrlDateTimePickerToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctrlDateTimePickerToDate.Location = new System.Drawing.Point(310, 13);
            this.ctrlDateTimePickerToDate.Name = "ctrlDateTimePickerToDate";
            this.ctrlDateTimePickerToDate.Size = new System.Drawing.Size(125, 20);
            this.ctrlDateTimePickerToDate.TabIndex = 1;
            this.ctrlDateTimePickerToDate.Value = new System.DateTime(2008, 11, 3, 0, 0, 0, 0);
            this.ctrlDateTimePickerToDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeFocusedControlOnEnter);
            // 
            // ctrlLabelToDate
            // 
            this.ctrlLabelToDate.AutoSize = true;
            this.ctrlLabelToDate.Location = new System.Drawing.Point(224, 16);
            this.ctrlLabelToDate.Name = "ctrlLabelToDate";
            this.ctrlLabelToDate.Size = new System.Drawing.Size(82, 13);
            this.ctrlLabelToDate.TabIndex = 2;
            this.ctrlLabelToDate.Text = "Hasta la Fecha:";
            // 
            // ctrlDateTimePickerFromDate
            // 
            this.ctrlDateTimePickerFromDate.CustomFormat = "dd/MM/yyyy HH:mm";
            this.ctrlDateTimePickerFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ctrlDateTimePickerFromDate.Location = new System.Drawing.Point(93, 13);
            this.ctrlDateTimePickerFromDate.Name = "ctrlDateTimePickerFromDate";
            this.ctrlDateTimePickerFromDate.Size = new System.Drawing.Size(125, 20);
            this.ctrlDateTimePickerFromDate.TabIndex = 0;
            this.ctrlDateTimePickerFromDate.Value = new System.DateTime(2008, 11, 3, 0, 0, 0, 0);
            this.ctrlDateTimePickerFromDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeFocusedControlOnEnter);
            // 
            // ctrlLabelFromDate
            // 
            this.ctrlLabelFromDate.AutoSize = true;
            this.ctrlLabelFromDate.Location = new System.Drawing.Point(4, 16);
            this.ctrlLabelFromDate.Name = "ctrlLabelFromDate";
            this.ctrlLabelFromDate.Size = new System.Drawing.Size(85, 13);
            this.ctrlLabelFromDate.TabIndex = 0;
            this.ctrlLabelFromDate.Text = "Desde la Fecha:";
            // 
            // RecetaOffForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sBtnCancelar;
            this.ClientSize = new System.Drawing.Size(787, 541);
            this.Controls.Add(this.gBoxFilters);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.ctrlGridRecetaOff);
            this.Controls.Add(this.sBtnAceptar);
            this.Controls.Add(this.pictMainForm);
            this.Controls.Add(this.LblMainTitle);
            this.Controls.Add(this.LblMainSubInfo);
            this.Icon = global::eRGenComponents.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecetaOffForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "eReceta - Operaciones Pendientes de Cierre";
            this.Load += new System.EventHandler(this.RecetaOffForm_Load);
            this.Shown += new System.EventHandler(this.RecetaOffForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecetaOffForm_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RecetaOffForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlGridRecetaOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BindingSourceRecetaOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlGridViewRecetaOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemTextEdit_Hoja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemTextEdit_Posicion)).EndInit();
            this.gBoxFilters.ResumeLayout(false);
            this.gBoxFilters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LblMainSubInfo;
        private System.Windows.Forms.Label LblMainTitle;
        private System.Windows.Forms.PictureBox pictMainForm;
        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private DevExpress.XtraGrid.GridControl ctrlGridRecetaOff;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView ctrlGridViewRecetaOff;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand ctrlGridBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRecetaOff_Id;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRecetaOff_IdUsuario;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RepositoryItemTextEdit_Hoja;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit RepositoryItemTextEdit_Posicion;
        private System.Windows.Forms.BindingSource BindingSourceRecetaOff;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRecetaOff_Fecha;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRecetaOff_Hora;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRecetaOff_IdVendedor;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRecetaOff_Puesto;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRecetaOff_DescripcionUsuario;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRecetaOff_Estado;
        private System.Windows.Forms.GroupBox gBoxFilters;
        private System.Windows.Forms.Label ctrlLabelPrescripcion;
        private System.Windows.Forms.TextBox txtBoxPrescripcion;
        private System.Windows.Forms.CheckBox ctrlCheckBoxIncluirBorradas;
        private System.Windows.Forms.Label ctrlLabelVendedor;
        private System.Windows.Forms.TextBox txtBoxVendedor;
        private System.Windows.Forms.Button ctrlButtonObtenerOperaciones;
        private System.Windows.Forms.DateTimePicker ctrlDateTimePickerToDate;
        private System.Windows.Forms.Label ctrlLabelToDate;
        private System.Windows.Forms.DateTimePicker ctrlDateTimePickerFromDate;
        private System.Windows.Forms.Label ctrlLabelFromDate;
    }
}
