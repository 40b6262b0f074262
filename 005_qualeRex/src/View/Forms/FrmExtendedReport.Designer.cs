#pragma warning disable 1591

namespace qualeRex.View.Forms
{
    partial class FrmExtendedReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (FrmExtendedReport));
            this.BtnCerrar = new System.Windows.Forms.Button();
            this.labelInfoGeneral = new System.Windows.Forms.Label();
            this.labelInstrucciones = new System.Windows.Forms.Label();
            this.labelPosologia = new System.Windows.Forms.Label();
            this.lblxVisado = new System.Windows.Forms.Label();
            this.labelInfoVisado = new System.Windows.Forms.Label();
            this.lblxDuracionEnvase = new System.Windows.Forms.Label();
            this.labelInfoDuraEnvase = new System.Windows.Forms.Label();
            this.lblxViaAdministracion = new System.Windows.Forms.Label();
            this.lblInfoViaAdminis = new System.Windows.Forms.Label();
            this.lblxPrescDomiciliaria = new System.Windows.Forms.Label();
            this.lblInfoDomiciliaria = new System.Windows.Forms.Label();
            this.lblxInicioTratamiento = new System.Windows.Forms.Label();
            this.lblInfoIniTrat = new System.Windows.Forms.Label();
            this.lblxEstado = new System.Windows.Forms.Label();
            this.lblInfoEstado = new System.Windows.Forms.Label();
            this.gControlHoraria = new DevExpress.XtraGrid.GridControl();
            this.gViewHoraria = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gColH01 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH02 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH03 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH04 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH05 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH06 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH07 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH08 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH09 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColH24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblxOtraPauta = new System.Windows.Forms.Label();
            this.labelOtraPauta = new System.Windows.Forms.Label();
            this.lblxDosisXToma = new System.Windows.Forms.Label();
            this.lalelDosisXToma = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit2 = new DevExpress.XtraEditors.MemoEdit();
            this.xtraTabControlPosologia = new DevExpress.XtraTab.XtraTabControl();
            this.xtraPosologiaGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblxSolucion = new System.Windows.Forms.Label();
            this.lblSolucion = new System.Windows.Forms.Label();
            this.lblxPosologia = new System.Windows.Forms.Label();
            this.lblPosologia = new System.Windows.Forms.Label();
            this.xtraPosologiaHoraria = new DevExpress.XtraTab.XtraTabPage();
            this.xtraPosologiaIngestas = new DevExpress.XtraTab.XtraTabPage();
            this.gControlIngestas = new DevExpress.XtraGrid.GridControl();
            this.gViewIngestas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gColDesayuno = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColComida = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColMerienda = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColCena = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColAcostarse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraPosologiaSemanal = new DevExpress.XtraTab.XtraTabPage();
            this.gControlSemanal = new DevExpress.XtraGrid.GridControl();
            this.gViewSemanal = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gColLunes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColMartes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColMiercoles = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColJueves = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColViernes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColSabado = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColDomingo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.richTextBoxInstruc = new System.Windows.Forms.RichTextBox();
            this.lblxProfesional = new System.Windows.Forms.Label();
            this.lblInfoCentPrima = new System.Windows.Forms.Label();
            this.labelInfoProf = new System.Windows.Forms.Label();
            this.lblxCentroPrimaria = new System.Windows.Forms.Label();
            this.lblxCentroEspecializada = new System.Windows.Forms.Label();
            this.lblInfoCentEsp = new System.Windows.Forms.Label();
            this.xTabControlInfoDispensacionesAnul = new DevExpress.XtraTab.XtraTabControl();
            this.xTabInfo01 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt01 = new DevExpress.XtraEditors.PanelControl();
            this.xTabInfo02 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt03 = new DevExpress.XtraEditors.PanelControl();
            this.pictMainForm = new System.Windows.Forms.PictureBox();
            this.LblMainTitle = new System.Windows.Forms.Label();
            this.LblMainSubInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize) (this.gControlHoraria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.gViewHoraria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gridView2).BeginInit();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.memoEdit1.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.memoEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.xtraTabControlPosologia).BeginInit();
            this.xtraTabControlPosologia.SuspendLayout();
            this.xtraPosologiaGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.xtraPosologiaHoraria.SuspendLayout();
            this.xtraPosologiaIngestas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.gControlIngestas).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gViewIngestas).BeginInit();
            this.xtraPosologiaSemanal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.gControlSemanal).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.gViewSemanal).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoDispensacionesAnul)).BeginInit();
            this.xTabControlInfoDispensacionesAnul.SuspendLayout();
            this.xTabInfo01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).BeginInit();
            this.panelPropExt01.SuspendLayout();
            this.xTabInfo02.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).BeginInit();
            this.panelPropExt03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictMainForm)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnCerrar
            // 
            this.BtnCerrar.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                    ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCerrar.Image = global::qualeRex.Properties.Resources.x16Close;
            this.BtnCerrar.Location = new System.Drawing.Point(605, 453);
            this.BtnCerrar.Name = "BtnCerrar";
            this.BtnCerrar.Size = new System.Drawing.Size(75, 23);
            this.BtnCerrar.TabIndex = 4;
            this.BtnCerrar.Text = "&Cerrar";
            this.BtnCerrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnCerrar.UseVisualStyleBackColor = true;
            this.BtnCerrar.Click += new System.EventHandler(this.BtnCerrar_Click);
            // 
            // labelInfoGeneral
            // 
            this.labelInfoGeneral.AutoSize = true;
            this.labelInfoGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F,
                ((System.Drawing.FontStyle) ((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point,
                ((byte) (0)));
            this.labelInfoGeneral.Location = new System.Drawing.Point(9, 63);
            this.labelInfoGeneral.Name = "labelInfoGeneral";
            this.labelInfoGeneral.Size = new System.Drawing.Size(151, 16);
            this.labelInfoGeneral.TabIndex = 9;
            this.labelInfoGeneral.Text = "Información General:";
            // 
            // labelInstrucciones
            // 
            this.labelInstrucciones.AutoSize = true;
            this.labelInstrucciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F,
                ((System.Drawing.FontStyle) ((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point,
                ((byte) (0)));
            this.labelInstrucciones.Location = new System.Drawing.Point(9, 354);
            this.labelInstrucciones.Name = "labelInstrucciones";
            this.labelInstrucciones.Size = new System.Drawing.Size(103, 16);
            this.labelInstrucciones.TabIndex = 10;
            this.labelInstrucciones.Text = "Instrucciones:";
            // 
            // labelPosologia
            // 
            this.labelPosologia.AutoSize = true;
            this.labelPosologia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F,
                ((System.Drawing.FontStyle) ((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point,
                ((byte) (0)));
            this.labelPosologia.Location = new System.Drawing.Point(9, 243);
            this.labelPosologia.Name = "labelPosologia";
            this.labelPosologia.Size = new System.Drawing.Size(83, 16);
            this.labelPosologia.TabIndex = 12;
            this.labelPosologia.Text = "Posología:";
            // 
            // lblxVisado
            // 
            this.lblxVisado.AutoSize = true;
            this.lblxVisado.BackColor = System.Drawing.Color.Transparent;
            this.lblxVisado.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxVisado.ForeColor = System.Drawing.Color.Maroon;
            this.lblxVisado.Location = new System.Drawing.Point(384, 12);
            this.lblxVisado.Name = "lblxVisado";
            this.lblxVisado.Size = new System.Drawing.Size(23, 16);
            this.lblxVisado.TabIndex = 43;
            this.lblxVisado.Text = "---";
            // 
            // labelInfoVisado
            // 
            this.labelInfoVisado.AutoSize = true;
            this.labelInfoVisado.BackColor = System.Drawing.Color.Transparent;
            this.labelInfoVisado.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelInfoVisado.Location = new System.Drawing.Point(327, 12);
            this.labelInfoVisado.Name = "labelInfoVisado";
            this.labelInfoVisado.Size = new System.Drawing.Size(51, 16);
            this.labelInfoVisado.TabIndex = 42;
            this.labelInfoVisado.Text = "Visado:";
            // 
            // lblxDuracionEnvase
            // 
            this.lblxDuracionEnvase.AutoSize = true;
            this.lblxDuracionEnvase.BackColor = System.Drawing.Color.Transparent;
            this.lblxDuracionEnvase.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxDuracionEnvase.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDuracionEnvase.Location = new System.Drawing.Point(172, 81);
            this.lblxDuracionEnvase.Name = "lblxDuracionEnvase";
            this.lblxDuracionEnvase.Size = new System.Drawing.Size(23, 16);
            this.lblxDuracionEnvase.TabIndex = 41;
            this.lblxDuracionEnvase.Text = "---";
            // 
            // labelInfoDuraEnvase
            // 
            this.labelInfoDuraEnvase.AutoSize = true;
            this.labelInfoDuraEnvase.BackColor = System.Drawing.Color.Transparent;
            this.labelInfoDuraEnvase.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelInfoDuraEnvase.Location = new System.Drawing.Point(12, 81);
            this.labelInfoDuraEnvase.Name = "labelInfoDuraEnvase";
            this.labelInfoDuraEnvase.Size = new System.Drawing.Size(107, 16);
            this.labelInfoDuraEnvase.TabIndex = 40;
            this.labelInfoDuraEnvase.Text = "Duración Envase:";
            // 
            // lblxViaAdministracion
            // 
            this.lblxViaAdministracion.AutoSize = true;
            this.lblxViaAdministracion.BackColor = System.Drawing.Color.Transparent;
            this.lblxViaAdministracion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxViaAdministracion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxViaAdministracion.Location = new System.Drawing.Point(172, 58);
            this.lblxViaAdministracion.Name = "lblxViaAdministracion";
            this.lblxViaAdministracion.Size = new System.Drawing.Size(23, 16);
            this.lblxViaAdministracion.TabIndex = 37;
            this.lblxViaAdministracion.Text = "---";
            // 
            // lblInfoViaAdminis
            // 
            this.lblInfoViaAdminis.AutoSize = true;
            this.lblInfoViaAdminis.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoViaAdminis.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblInfoViaAdminis.Location = new System.Drawing.Point(12, 58);
            this.lblInfoViaAdminis.Name = "lblInfoViaAdminis";
            this.lblInfoViaAdminis.Size = new System.Drawing.Size(119, 16);
            this.lblInfoViaAdminis.TabIndex = 36;
            this.lblInfoViaAdminis.Text = "Vía Administración:";
            // 
            // lblxPrescDomiciliaria
            // 
            this.lblxPrescDomiciliaria.AutoSize = true;
            this.lblxPrescDomiciliaria.BackColor = System.Drawing.Color.Transparent;
            this.lblxPrescDomiciliaria.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxPrescDomiciliaria.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPrescDomiciliaria.Location = new System.Drawing.Point(172, 104);
            this.lblxPrescDomiciliaria.Name = "lblxPrescDomiciliaria";
            this.lblxPrescDomiciliaria.Size = new System.Drawing.Size(23, 16);
            this.lblxPrescDomiciliaria.TabIndex = 35;
            this.lblxPrescDomiciliaria.Text = "---";
            // 
            // lblInfoDomiciliaria
            // 
            this.lblInfoDomiciliaria.AutoSize = true;
            this.lblInfoDomiciliaria.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoDomiciliaria.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblInfoDomiciliaria.Location = new System.Drawing.Point(12, 104);
            this.lblInfoDomiciliaria.Name = "lblInfoDomiciliaria";
            this.lblInfoDomiciliaria.Size = new System.Drawing.Size(152, 16);
            this.lblInfoDomiciliaria.TabIndex = 34;
            this.lblInfoDomiciliaria.Text = "Prescripción Domiciliaria:";
            // 
            // lblxInicioTratamiento
            // 
            this.lblxInicioTratamiento.AutoSize = true;
            this.lblxInicioTratamiento.BackColor = System.Drawing.Color.Transparent;
            this.lblxInicioTratamiento.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxInicioTratamiento.ForeColor = System.Drawing.Color.Maroon;
            this.lblxInicioTratamiento.Location = new System.Drawing.Point(172, 35);
            this.lblxInicioTratamiento.Name = "lblxInicioTratamiento";
            this.lblxInicioTratamiento.Size = new System.Drawing.Size(23, 16);
            this.lblxInicioTratamiento.TabIndex = 23;
            this.lblxInicioTratamiento.Text = "---";
            // 
            // lblInfoIniTrat
            // 
            this.lblInfoIniTrat.AutoSize = true;
            this.lblInfoIniTrat.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoIniTrat.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblInfoIniTrat.Location = new System.Drawing.Point(12, 35);
            this.lblInfoIniTrat.Name = "lblInfoIniTrat";
            this.lblInfoIniTrat.Size = new System.Drawing.Size(117, 16);
            this.lblInfoIniTrat.TabIndex = 22;
            this.lblInfoIniTrat.Text = "Inicio Tratamiento:";
            // 
            // lblxEstado
            // 
            this.lblxEstado.AutoSize = true;
            this.lblxEstado.BackColor = System.Drawing.Color.Transparent;
            this.lblxEstado.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxEstado.ForeColor = System.Drawing.Color.Maroon;
            this.lblxEstado.Location = new System.Drawing.Point(172, 12);
            this.lblxEstado.Name = "lblxEstado";
            this.lblxEstado.Size = new System.Drawing.Size(23, 16);
            this.lblxEstado.TabIndex = 19;
            this.lblxEstado.Text = "---";
            // 
            // lblInfoEstado
            // 
            this.lblInfoEstado.AutoSize = true;
            this.lblInfoEstado.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoEstado.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblInfoEstado.Location = new System.Drawing.Point(12, 12);
            this.lblInfoEstado.Name = "lblInfoEstado";
            this.lblInfoEstado.Size = new System.Drawing.Size(51, 16);
            this.lblInfoEstado.TabIndex = 18;
            this.lblInfoEstado.Text = "Estado:";
            // 
            // gControlHoraria
            // 
            this.gControlHoraria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gControlHoraria.Location = new System.Drawing.Point(0, 0);
            this.gControlHoraria.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gControlHoraria.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gControlHoraria.MainView = this.gViewHoraria;
            this.gControlHoraria.Name = "gControlHoraria";
            this.gControlHoraria.Size = new System.Drawing.Size(664, 61);
            this.gControlHoraria.TabIndex = 0;
            this.gControlHoraria.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]{
                this.gViewHoraria,
                this.gridView2
            });
            // 
            // gViewHoraria
            // 
            this.gViewHoraria.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.gViewHoraria.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.gViewHoraria.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewHoraria.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gViewHoraria.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gViewHoraria.Appearance.HideSelectionRow.BackColor =
                System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.gViewHoraria.Appearance.HideSelectionRow.BackColor2 =
                System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (220)))));
            this.gViewHoraria.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewHoraria.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gViewHoraria.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gViewHoraria.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]{
                this.gColH01,
                this.gColH02,
                this.gColH03,
                this.gColH04,
                this.gColH05,
                this.gColH06,
                this.gColH07,
                this.gColH08,
                this.gColH09,
                this.gColH10,
                this.gColH11,
                this.gColH12,
                this.gColH13,
                this.gColH14,
                this.gColH15,
                this.gColH16,
                this.gColH17,
                this.gColH18,
                this.gColH19,
                this.gColH20,
                this.gColH21,
                this.gColH22,
                this.gColH23,
                this.gColH24
            });
            this.gViewHoraria.GridControl = this.gControlHoraria;
            this.gViewHoraria.Name = "gViewHoraria";
            this.gViewHoraria.RowHeight = 23;
            this.gViewHoraria.OptionsCustomization.AllowFilter = false;
            this.gViewHoraria.OptionsCustomization.AllowGroup = false;
            this.gViewHoraria.OptionsView.ShowFilterPanel = false;
            this.gViewHoraria.OptionsView.ShowGroupPanel = false;
            // 
            // gColH01
            // 
            this.gColH01.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH01.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH01.AppearanceCell.Options.UseFont = true;
            this.gColH01.AppearanceCell.Options.UseForeColor = true;
            this.gColH01.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH01.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH01.AppearanceHeader.Options.UseFont = true;
            this.gColH01.AppearanceHeader.Options.UseForeColor = true;
            this.gColH01.Caption = "01";
            this.gColH01.FieldName = "h1";
            this.gColH01.Name = "gColH01";
            this.gColH01.OptionsColumn.AllowEdit = false;
            this.gColH01.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH01.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH01.OptionsColumn.AllowSize = false;
            this.gColH01.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH01.OptionsColumn.FixedWidth = true;
            this.gColH01.OptionsColumn.ReadOnly = true;
            this.gColH01.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH01.Visible = true;
            this.gColH01.VisibleIndex = 0;
            this.gColH01.Width = 20;
            // 
            // gColH02
            // 
            this.gColH02.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH02.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH02.AppearanceCell.Options.UseFont = true;
            this.gColH02.AppearanceCell.Options.UseForeColor = true;
            this.gColH02.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH02.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH02.AppearanceHeader.Options.UseFont = true;
            this.gColH02.AppearanceHeader.Options.UseForeColor = true;
            this.gColH02.Caption = "02";
            this.gColH02.FieldName = "h2";
            this.gColH02.Name = "gColH02";
            this.gColH02.OptionsColumn.AllowEdit = false;
            this.gColH02.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH02.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH02.OptionsColumn.AllowSize = false;
            this.gColH02.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH02.OptionsColumn.FixedWidth = true;
            this.gColH02.OptionsColumn.ReadOnly = true;
            this.gColH02.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH02.Visible = true;
            this.gColH02.VisibleIndex = 1;
            this.gColH02.Width = 20;
            // 
            // gColH03
            // 
            this.gColH03.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH03.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH03.AppearanceCell.Options.UseFont = true;
            this.gColH03.AppearanceCell.Options.UseForeColor = true;
            this.gColH03.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH03.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH03.AppearanceHeader.Options.UseFont = true;
            this.gColH03.AppearanceHeader.Options.UseForeColor = true;
            this.gColH03.Caption = "03";
            this.gColH03.FieldName = "h3";
            this.gColH03.Name = "gColH03";
            this.gColH03.OptionsColumn.AllowEdit = false;
            this.gColH03.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH03.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH03.OptionsColumn.AllowSize = false;
            this.gColH03.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH03.OptionsColumn.FixedWidth = true;
            this.gColH03.OptionsColumn.ReadOnly = true;
            this.gColH03.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH03.Visible = true;
            this.gColH03.VisibleIndex = 2;
            this.gColH03.Width = 20;
            // 
            // gColH04
            // 
            this.gColH04.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH04.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH04.AppearanceCell.Options.UseFont = true;
            this.gColH04.AppearanceCell.Options.UseForeColor = true;
            this.gColH04.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH04.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH04.AppearanceHeader.Options.UseFont = true;
            this.gColH04.AppearanceHeader.Options.UseForeColor = true;
            this.gColH04.Caption = "04";
            this.gColH04.FieldName = "h4";
            this.gColH04.Name = "gColH04";
            this.gColH04.OptionsColumn.AllowEdit = false;
            this.gColH04.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH04.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH04.OptionsColumn.AllowSize = false;
            this.gColH04.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH04.OptionsColumn.FixedWidth = true;
            this.gColH04.OptionsColumn.ReadOnly = true;
            this.gColH04.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH04.Visible = true;
            this.gColH04.VisibleIndex = 3;
            this.gColH04.Width = 20;
            // 
            // gColH05
            // 
            this.gColH05.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH05.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH05.AppearanceCell.Options.UseFont = true;
            this.gColH05.AppearanceCell.Options.UseForeColor = true;
            this.gColH05.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH05.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH05.AppearanceHeader.Options.UseFont = true;
            this.gColH05.AppearanceHeader.Options.UseForeColor = true;
            this.gColH05.Caption = "05";
            this.gColH05.FieldName = "h5";
            this.gColH05.Name = "gColH05";
            this.gColH05.OptionsColumn.AllowEdit = false;
            this.gColH05.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH05.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH05.OptionsColumn.AllowSize = false;
            this.gColH05.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH05.OptionsColumn.FixedWidth = true;
            this.gColH05.OptionsColumn.ReadOnly = true;
            this.gColH05.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH05.Visible = true;
            this.gColH05.VisibleIndex = 4;
            this.gColH05.Width = 20;
            // 
            // gColH06
            // 
            this.gColH06.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH06.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH06.AppearanceCell.Options.UseFont = true;
            this.gColH06.AppearanceCell.Options.UseForeColor = true;
            this.gColH06.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH06.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH06.AppearanceHeader.Options.UseFont = true;
            this.gColH06.AppearanceHeader.Options.UseForeColor = true;
            this.gColH06.Caption = "06";
            this.gColH06.FieldName = "h6";
            this.gColH06.Name = "gColH06";
            this.gColH06.OptionsColumn.AllowEdit = false;
            this.gColH06.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH06.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH06.OptionsColumn.AllowSize = false;
            this.gColH06.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH06.OptionsColumn.FixedWidth = true;
            this.gColH06.OptionsColumn.ReadOnly = true;
            this.gColH06.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH06.Visible = true;
            this.gColH06.VisibleIndex = 5;
            this.gColH06.Width = 20;
            // 
            // gColH07
            // 
            this.gColH07.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH07.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH07.AppearanceCell.Options.UseFont = true;
            this.gColH07.AppearanceCell.Options.UseForeColor = true;
            this.gColH07.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH07.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH07.AppearanceHeader.Options.UseFont = true;
            this.gColH07.AppearanceHeader.Options.UseForeColor = true;
            this.gColH07.Caption = "07";
            this.gColH07.FieldName = "h7";
            this.gColH07.Name = "gColH07";
            this.gColH07.OptionsColumn.AllowEdit = false;
            this.gColH07.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH07.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH07.OptionsColumn.AllowSize = false;
            this.gColH07.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH07.OptionsColumn.FixedWidth = true;
            this.gColH07.OptionsColumn.ReadOnly = true;
            this.gColH07.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH07.Visible = true;
            this.gColH07.VisibleIndex = 6;
            this.gColH07.Width = 20;
            // 
            // gColH08
            // 
            this.gColH08.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH08.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH08.AppearanceCell.Options.UseFont = true;
            this.gColH08.AppearanceCell.Options.UseForeColor = true;
            this.gColH08.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH08.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH08.AppearanceHeader.Options.UseFont = true;
            this.gColH08.AppearanceHeader.Options.UseForeColor = true;
            this.gColH08.Caption = "08";
            this.gColH08.FieldName = "h8";
            this.gColH08.Name = "gColH08";
            this.gColH08.OptionsColumn.AllowEdit = false;
            this.gColH08.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH08.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH08.OptionsColumn.AllowSize = false;
            this.gColH08.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH08.OptionsColumn.FixedWidth = true;
            this.gColH08.OptionsColumn.ReadOnly = true;
            this.gColH08.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH08.Visible = true;
            this.gColH08.VisibleIndex = 7;
            this.gColH08.Width = 20;
            // 
            // gColH09
            // 
            this.gColH09.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH09.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH09.AppearanceCell.Options.UseFont = true;
            this.gColH09.AppearanceCell.Options.UseForeColor = true;
            this.gColH09.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH09.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH09.AppearanceHeader.Options.UseFont = true;
            this.gColH09.AppearanceHeader.Options.UseForeColor = true;
            this.gColH09.Caption = "09";
            this.gColH09.FieldName = "h9";
            this.gColH09.Name = "gColH09";
            this.gColH09.OptionsColumn.AllowEdit = false;
            this.gColH09.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH09.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH09.OptionsColumn.AllowSize = false;
            this.gColH09.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH09.OptionsColumn.FixedWidth = true;
            this.gColH09.OptionsColumn.ReadOnly = true;
            this.gColH09.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH09.Visible = true;
            this.gColH09.VisibleIndex = 8;
            this.gColH09.Width = 20;
            // 
            // gColH10
            // 
            this.gColH10.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH10.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH10.AppearanceCell.Options.UseFont = true;
            this.gColH10.AppearanceCell.Options.UseForeColor = true;
            this.gColH10.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH10.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH10.AppearanceHeader.Options.UseFont = true;
            this.gColH10.AppearanceHeader.Options.UseForeColor = true;
            this.gColH10.Caption = "10";
            this.gColH10.FieldName = "h10";
            this.gColH10.Name = "gColH10";
            this.gColH10.OptionsColumn.AllowEdit = false;
            this.gColH10.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH10.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH10.OptionsColumn.AllowSize = false;
            this.gColH10.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH10.OptionsColumn.FixedWidth = true;
            this.gColH10.OptionsColumn.ReadOnly = true;
            this.gColH10.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH10.Visible = true;
            this.gColH10.VisibleIndex = 9;
            this.gColH10.Width = 20;
            // 
            // gColH11
            // 
            this.gColH11.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH11.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH11.AppearanceCell.Options.UseFont = true;
            this.gColH11.AppearanceCell.Options.UseForeColor = true;
            this.gColH11.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH11.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH11.AppearanceHeader.Options.UseFont = true;
            this.gColH11.AppearanceHeader.Options.UseForeColor = true;
            this.gColH11.Caption = "11";
            this.gColH11.FieldName = "h11";
            this.gColH11.Name = "gColH11";
            this.gColH11.OptionsColumn.AllowEdit = false;
            this.gColH11.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH11.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH11.OptionsColumn.AllowSize = false;
            this.gColH11.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH11.OptionsColumn.FixedWidth = true;
            this.gColH11.OptionsColumn.ReadOnly = true;
            this.gColH11.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH11.Visible = true;
            this.gColH11.VisibleIndex = 10;
            this.gColH11.Width = 20;
            // 
            // gColH12
            // 
            this.gColH12.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH12.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH12.AppearanceCell.Options.UseFont = true;
            this.gColH12.AppearanceCell.Options.UseForeColor = true;
            this.gColH12.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH12.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH12.AppearanceHeader.Options.UseFont = true;
            this.gColH12.AppearanceHeader.Options.UseForeColor = true;
            this.gColH12.Caption = "12";
            this.gColH12.FieldName = "h12";
            this.gColH12.Name = "gColH12";
            this.gColH12.OptionsColumn.AllowEdit = false;
            this.gColH12.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH12.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH12.OptionsColumn.AllowSize = false;
            this.gColH12.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH12.OptionsColumn.FixedWidth = true;
            this.gColH12.OptionsColumn.ReadOnly = true;
            this.gColH12.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH12.Visible = true;
            this.gColH12.VisibleIndex = 11;
            this.gColH12.Width = 20;
            // 
            // gColH13
            // 
            this.gColH13.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH13.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH13.AppearanceCell.Options.UseFont = true;
            this.gColH13.AppearanceCell.Options.UseForeColor = true;
            this.gColH13.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH13.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH13.AppearanceHeader.Options.UseFont = true;
            this.gColH13.AppearanceHeader.Options.UseForeColor = true;
            this.gColH13.Caption = "13";
            this.gColH13.FieldName = "h13";
            this.gColH13.Name = "gColH13";
            this.gColH13.OptionsColumn.AllowEdit = false;
            this.gColH13.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH13.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH13.OptionsColumn.AllowSize = false;
            this.gColH13.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH13.OptionsColumn.FixedWidth = true;
            this.gColH13.OptionsColumn.ReadOnly = true;
            this.gColH13.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH13.Visible = true;
            this.gColH13.VisibleIndex = 12;
            this.gColH13.Width = 20;
            // 
            // gColH14
            // 
            this.gColH14.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH14.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH14.AppearanceCell.Options.UseFont = true;
            this.gColH14.AppearanceCell.Options.UseForeColor = true;
            this.gColH14.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH14.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH14.AppearanceHeader.Options.UseFont = true;
            this.gColH14.AppearanceHeader.Options.UseForeColor = true;
            this.gColH14.Caption = "14";
            this.gColH14.FieldName = "h14";
            this.gColH14.Name = "gColH14";
            this.gColH14.OptionsColumn.AllowEdit = false;
            this.gColH14.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH14.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH14.OptionsColumn.AllowSize = false;
            this.gColH14.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH14.OptionsColumn.FixedWidth = true;
            this.gColH14.OptionsColumn.ReadOnly = true;
            this.gColH14.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH14.Visible = true;
            this.gColH14.VisibleIndex = 13;
            this.gColH14.Width = 20;
            // 
            // gColH15
            // 
            this.gColH15.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH15.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH15.AppearanceCell.Options.UseFont = true;
            this.gColH15.AppearanceCell.Options.UseForeColor = true;
            this.gColH15.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH15.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH15.AppearanceHeader.Options.UseFont = true;
            this.gColH15.AppearanceHeader.Options.UseForeColor = true;
            this.gColH15.Caption = "15";
            this.gColH15.FieldName = "h15";
            this.gColH15.Name = "gColH15";
            this.gColH15.OptionsColumn.AllowEdit = false;
            this.gColH15.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH15.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH15.OptionsColumn.AllowSize = false;
            this.gColH15.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH15.OptionsColumn.FixedWidth = true;
            this.gColH15.OptionsColumn.ReadOnly = true;
            this.gColH15.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH15.Visible = true;
            this.gColH15.VisibleIndex = 14;
            this.gColH15.Width = 20;
            // 
            // gColH16
            // 
            this.gColH16.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH16.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH16.AppearanceCell.Options.UseFont = true;
            this.gColH16.AppearanceCell.Options.UseForeColor = true;
            this.gColH16.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH16.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH16.AppearanceHeader.Options.UseFont = true;
            this.gColH16.AppearanceHeader.Options.UseForeColor = true;
            this.gColH16.Caption = "16";
            this.gColH16.FieldName = "h16";
            this.gColH16.Name = "gColH16";
            this.gColH16.OptionsColumn.AllowEdit = false;
            this.gColH16.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH16.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH16.OptionsColumn.AllowSize = false;
            this.gColH16.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH16.OptionsColumn.FixedWidth = true;
            this.gColH16.OptionsColumn.ReadOnly = true;
            this.gColH16.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH16.Visible = true;
            this.gColH16.VisibleIndex = 15;
            this.gColH16.Width = 20;
            // 
            // gColH17
            // 
            this.gColH17.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH17.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH17.AppearanceCell.Options.UseFont = true;
            this.gColH17.AppearanceCell.Options.UseForeColor = true;
            this.gColH17.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH17.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH17.AppearanceHeader.Options.UseFont = true;
            this.gColH17.AppearanceHeader.Options.UseForeColor = true;
            this.gColH17.Caption = "17";
            this.gColH17.FieldName = "h17";
            this.gColH17.Name = "gColH17";
            this.gColH17.OptionsColumn.AllowEdit = false;
            this.gColH17.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH17.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH17.OptionsColumn.AllowSize = false;
            this.gColH17.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH17.OptionsColumn.FixedWidth = true;
            this.gColH17.OptionsColumn.ReadOnly = true;
            this.gColH17.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH17.Visible = true;
            this.gColH17.VisibleIndex = 16;
            this.gColH17.Width = 20;
            // 
            // gColH18
            // 
            this.gColH18.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH18.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH18.AppearanceCell.Options.UseFont = true;
            this.gColH18.AppearanceCell.Options.UseForeColor = true;
            this.gColH18.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH18.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH18.AppearanceHeader.Options.UseFont = true;
            this.gColH18.AppearanceHeader.Options.UseForeColor = true;
            this.gColH18.Caption = "18";
            this.gColH18.FieldName = "h18";
            this.gColH18.Name = "gColH18";
            this.gColH18.OptionsColumn.AllowEdit = false;
            this.gColH18.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH18.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH18.OptionsColumn.AllowSize = false;
            this.gColH18.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH18.OptionsColumn.FixedWidth = true;
            this.gColH18.OptionsColumn.ReadOnly = true;
            this.gColH18.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH18.Visible = true;
            this.gColH18.VisibleIndex = 17;
            this.gColH18.Width = 20;
            // 
            // gColH19
            // 
            this.gColH19.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH19.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH19.AppearanceCell.Options.UseFont = true;
            this.gColH19.AppearanceCell.Options.UseForeColor = true;
            this.gColH19.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH19.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH19.AppearanceHeader.Options.UseFont = true;
            this.gColH19.AppearanceHeader.Options.UseForeColor = true;
            this.gColH19.Caption = "19";
            this.gColH19.FieldName = "h19";
            this.gColH19.Name = "gColH19";
            this.gColH19.OptionsColumn.AllowEdit = false;
            this.gColH19.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH19.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH19.OptionsColumn.AllowSize = false;
            this.gColH19.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH19.OptionsColumn.FixedWidth = true;
            this.gColH19.OptionsColumn.ReadOnly = true;
            this.gColH19.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH19.Visible = true;
            this.gColH19.VisibleIndex = 18;
            this.gColH19.Width = 20;
            // 
            // gColH20
            // 
            this.gColH20.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH20.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH20.AppearanceCell.Options.UseFont = true;
            this.gColH20.AppearanceCell.Options.UseForeColor = true;
            this.gColH20.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH20.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH20.AppearanceHeader.Options.UseFont = true;
            this.gColH20.AppearanceHeader.Options.UseForeColor = true;
            this.gColH20.Caption = "20";
            this.gColH20.FieldName = "h20";
            this.gColH20.Name = "gColH20";
            this.gColH20.OptionsColumn.AllowEdit = false;
            this.gColH20.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH20.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH20.OptionsColumn.AllowSize = false;
            this.gColH20.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH20.OptionsColumn.FixedWidth = true;
            this.gColH20.OptionsColumn.ReadOnly = true;
            this.gColH20.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH20.Visible = true;
            this.gColH20.VisibleIndex = 19;
            this.gColH20.Width = 20;
            // 
            // gColH21
            // 
            this.gColH21.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH21.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH21.AppearanceCell.Options.UseFont = true;
            this.gColH21.AppearanceCell.Options.UseForeColor = true;
            this.gColH21.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH21.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH21.AppearanceHeader.Options.UseFont = true;
            this.gColH21.AppearanceHeader.Options.UseForeColor = true;
            this.gColH21.Caption = "21";
            this.gColH21.FieldName = "h21";
            this.gColH21.Name = "gColH21";
            this.gColH21.OptionsColumn.AllowEdit = false;
            this.gColH21.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH21.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH21.OptionsColumn.AllowSize = false;
            this.gColH21.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH21.OptionsColumn.FixedWidth = true;
            this.gColH21.OptionsColumn.ReadOnly = true;
            this.gColH21.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH21.Visible = true;
            this.gColH21.VisibleIndex = 20;
            this.gColH21.Width = 20;
            // 
            // gColH22
            // 
            this.gColH22.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH22.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH22.AppearanceCell.Options.UseFont = true;
            this.gColH22.AppearanceCell.Options.UseForeColor = true;
            this.gColH22.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH22.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH22.AppearanceHeader.Options.UseFont = true;
            this.gColH22.AppearanceHeader.Options.UseForeColor = true;
            this.gColH22.Caption = "22";
            this.gColH22.FieldName = "h22";
            this.gColH22.Name = "gColH22";
            this.gColH22.OptionsColumn.AllowEdit = false;
            this.gColH22.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH22.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH22.OptionsColumn.AllowSize = false;
            this.gColH22.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH22.OptionsColumn.FixedWidth = true;
            this.gColH22.OptionsColumn.ReadOnly = true;
            this.gColH22.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH22.Visible = true;
            this.gColH22.VisibleIndex = 21;
            this.gColH22.Width = 20;
            // 
            // gColH23
            // 
            this.gColH23.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH23.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH23.AppearanceCell.Options.UseFont = true;
            this.gColH23.AppearanceCell.Options.UseForeColor = true;
            this.gColH23.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH23.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH23.AppearanceHeader.Options.UseFont = true;
            this.gColH23.AppearanceHeader.Options.UseForeColor = true;
            this.gColH23.Caption = "23";
            this.gColH23.FieldName = "h23";
            this.gColH23.Name = "gColH23";
            this.gColH23.OptionsColumn.AllowEdit = false;
            this.gColH23.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH23.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH23.OptionsColumn.AllowSize = false;
            this.gColH23.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH23.OptionsColumn.FixedWidth = true;
            this.gColH23.OptionsColumn.ReadOnly = true;
            this.gColH23.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH23.Visible = true;
            this.gColH23.VisibleIndex = 22;
            this.gColH23.Width = 20;
            // 
            // gColH24
            // 
            this.gColH24.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH24.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColH24.AppearanceCell.Options.UseFont = true;
            this.gColH24.AppearanceCell.Options.UseForeColor = true;
            this.gColH24.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColH24.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColH24.AppearanceHeader.Options.UseFont = true;
            this.gColH24.AppearanceHeader.Options.UseForeColor = true;
            this.gColH24.Caption = "24";
            this.gColH24.FieldName = "h24";
            this.gColH24.Name = "gColH24";
            this.gColH24.OptionsColumn.AllowEdit = false;
            this.gColH24.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColH24.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColH24.OptionsColumn.AllowSize = false;
            this.gColH24.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColH24.OptionsColumn.FixedWidth = true;
            this.gColH24.OptionsColumn.ReadOnly = true;
            this.gColH24.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColH24.Visible = true;
            this.gColH24.VisibleIndex = 23;
            this.gColH24.Width = 20;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gControlHoraria;
            this.gridView2.Name = "gridView2";
            this.gridView2.RowHeight = 23;
            // 
            // lblxOtraPauta
            // 
            this.lblxOtraPauta.AutoSize = true;
            this.lblxOtraPauta.BackColor = System.Drawing.Color.Transparent;
            this.lblxOtraPauta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxOtraPauta.ForeColor = System.Drawing.Color.Maroon;
            this.lblxOtraPauta.Location = new System.Drawing.Point(172, 35);
            this.lblxOtraPauta.Name = "lblxOtraPauta";
            this.lblxOtraPauta.Size = new System.Drawing.Size(23, 16);
            this.lblxOtraPauta.TabIndex = 44;
            this.lblxOtraPauta.Text = "---";
            this.lblxOtraPauta.Visible = false;
            // 
            // labelOtraPauta
            // 
            this.labelOtraPauta.AutoSize = true;
            this.labelOtraPauta.BackColor = System.Drawing.Color.Transparent;
            this.labelOtraPauta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelOtraPauta.Location = new System.Drawing.Point(12, 35);
            this.labelOtraPauta.Name = "labelOtraPauta";
            this.labelOtraPauta.Size = new System.Drawing.Size(74, 16);
            this.labelOtraPauta.TabIndex = 43;
            this.labelOtraPauta.Text = "Otra Pauta:";
            this.labelOtraPauta.Visible = false;
            // 
            // lblxDosisXToma
            // 
            this.lblxDosisXToma.AutoSize = true;
            this.lblxDosisXToma.BackColor = System.Drawing.Color.Transparent;
            this.lblxDosisXToma.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxDosisXToma.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDosisXToma.Location = new System.Drawing.Point(172, 12);
            this.lblxDosisXToma.Name = "lblxDosisXToma";
            this.lblxDosisXToma.Size = new System.Drawing.Size(23, 16);
            this.lblxDosisXToma.TabIndex = 19;
            this.lblxDosisXToma.Text = "---";
            // 
            // lalelDosisXToma
            // 
            this.lalelDosisXToma.AutoSize = true;
            this.lalelDosisXToma.BackColor = System.Drawing.Color.Transparent;
            this.lalelDosisXToma.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lalelDosisXToma.Location = new System.Drawing.Point(12, 12);
            this.lalelDosisXToma.Name = "lalelDosisXToma";
            this.lalelDosisXToma.Size = new System.Drawing.Size(154, 16);
            this.lalelDosisXToma.TabIndex = 18;
            this.lalelDosisXToma.Text = "Dosis Por Toma Variable:";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.memoEdit1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(742, 157);
            this.xtraTabPage1.Text = "&VDM";
            // 
            // memoEdit1
            // 
            this.memoEdit1.Enabled = false;
            this.memoEdit1.Location = new System.Drawing.Point(0, 0);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.memoEdit1.Properties.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.memoEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.memoEdit1.Properties.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit1.Properties.Appearance.Options.UseBorderColor = true;
            this.memoEdit1.Properties.Appearance.Options.UseFont = true;
            this.memoEdit1.Properties.Appearance.Options.UseForeColor = true;
            this.memoEdit1.Size = new System.Drawing.Size(744, 155);
            this.memoEdit1.TabIndex = 8;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEdit2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(742, 157);
            this.xtraTabPage2.Text = "&Adicionales";
            // 
            // memoEdit2
            // 
            this.memoEdit2.Enabled = false;
            this.memoEdit2.Location = new System.Drawing.Point(0, 0);
            this.memoEdit2.Name = "memoEdit2";
            this.memoEdit2.Properties.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.memoEdit2.Properties.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.memoEdit2.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.memoEdit2.Properties.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.memoEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit2.Properties.Appearance.Options.UseBorderColor = true;
            this.memoEdit2.Properties.Appearance.Options.UseFont = true;
            this.memoEdit2.Properties.Appearance.Options.UseForeColor = true;
            this.memoEdit2.Size = new System.Drawing.Size(744, 155);
            this.memoEdit2.TabIndex = 9;
            // 
            // xtraTabControlPosologia
            // 
            this.xtraTabControlPosologia.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                    (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControlPosologia.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraTabControlPosologia.Appearance.Options.UseBackColor = true;
            this.xtraTabControlPosologia.Location = new System.Drawing.Point(12, 262);
            this.xtraTabControlPosologia.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xtraTabControlPosologia.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xtraTabControlPosologia.Name = "xtraTabControlPosologia";
            this.xtraTabControlPosologia.SelectedTabPage = this.xtraPosologiaGeneral;
            this.xtraTabControlPosologia.Size = new System.Drawing.Size(668, 87);
            this.xtraTabControlPosologia.TabIndex = 16;
            this.xtraTabControlPosologia.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]{
                this.xtraPosologiaGeneral,
                this.xtraPosologiaHoraria,
                this.xtraPosologiaIngestas,
                this.xtraPosologiaSemanal
            });
            // 
            // xtraPosologiaGeneral
            // 
            this.xtraPosologiaGeneral.Appearance.PageClient.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.xtraPosologiaGeneral.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraPosologiaGeneral.Controls.Add(this.panelControl1);
            this.xtraPosologiaGeneral.Name = "xtraPosologiaGeneral";
            this.xtraPosologiaGeneral.Size = new System.Drawing.Size(664, 61);
            this.xtraPosologiaGeneral.Text = "G&eneral";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panelControl1.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Appearance.Options.UseBorderColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControl1.Controls.Add(this.lblxSolucion);
            this.panelControl1.Controls.Add(this.lblSolucion);
            this.panelControl1.Controls.Add(this.lblxPosologia);
            this.panelControl1.Controls.Add(this.lblPosologia);
            this.panelControl1.Controls.Add(this.lalelDosisXToma);
            this.panelControl1.Controls.Add(this.lblxOtraPauta);
            this.panelControl1.Controls.Add(this.lblxDosisXToma);
            this.panelControl1.Controls.Add(this.labelOtraPauta);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(664, 61);
            this.panelControl1.TabIndex = 20;
            // 
            // lblxSolucion
            // 
            this.lblxSolucion.AutoSize = true;
            this.lblxSolucion.BackColor = System.Drawing.Color.Transparent;
            this.lblxSolucion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxSolucion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxSolucion.Location = new System.Drawing.Point(561, 12);
            this.lblxSolucion.Name = "lblxSolucion";
            this.lblxSolucion.Size = new System.Drawing.Size(23, 16);
            this.lblxSolucion.TabIndex = 48;
            this.lblxSolucion.Text = "---";
            this.lblxSolucion.Visible = false;
            // 
            // lblSolucion
            // 
            this.lblSolucion.AutoSize = true;
            this.lblSolucion.BackColor = System.Drawing.Color.Transparent;
            this.lblSolucion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblSolucion.Location = new System.Drawing.Point(494, 12);
            this.lblSolucion.Name = "lblSolucion";
            this.lblSolucion.Size = new System.Drawing.Size(61, 16);
            this.lblSolucion.TabIndex = 47;
            this.lblSolucion.Text = "Solución:";
            this.lblSolucion.Visible = false;
            // 
            // lblxPosologia
            // 
            this.lblxPosologia.AutoSize = true;
            this.lblxPosologia.BackColor = System.Drawing.Color.Transparent;
            this.lblxPosologia.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxPosologia.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPosologia.Location = new System.Drawing.Point(384, 12);
            this.lblxPosologia.Name = "lblxPosologia";
            this.lblxPosologia.Size = new System.Drawing.Size(23, 16);
            this.lblxPosologia.TabIndex = 46;
            this.lblxPosologia.Text = "---";
            this.lblxPosologia.Visible = false;
            // 
            // lblPosologia
            // 
            this.lblPosologia.AutoSize = true;
            this.lblPosologia.BackColor = System.Drawing.Color.Transparent;
            this.lblPosologia.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblPosologia.Location = new System.Drawing.Point(311, 12);
            this.lblPosologia.Name = "lblPosologia";
            this.lblPosologia.Size = new System.Drawing.Size(67, 16);
            this.lblPosologia.TabIndex = 45;
            this.lblPosologia.Text = "Posología:";
            this.lblPosologia.Visible = false;
            // 
            // xtraPosologiaHoraria
            // 
            this.xtraPosologiaHoraria.Appearance.PageClient.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.xtraPosologiaHoraria.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraPosologiaHoraria.Controls.Add(this.gControlHoraria);
            this.xtraPosologiaHoraria.Name = "xtraPosologiaHoraria";
            this.xtraPosologiaHoraria.PageVisible = false;
            this.xtraPosologiaHoraria.Size = new System.Drawing.Size(664, 61);
            this.xtraPosologiaHoraria.Text = "&Horaria";
            // 
            // xtraPosologiaIngestas
            // 
            this.xtraPosologiaIngestas.Appearance.PageClient.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.xtraPosologiaIngestas.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraPosologiaIngestas.Controls.Add(this.gControlIngestas);
            this.xtraPosologiaIngestas.Name = "xtraPosologiaIngestas";
            this.xtraPosologiaIngestas.PageVisible = false;
            this.xtraPosologiaIngestas.Size = new System.Drawing.Size(664, 61);
            this.xtraPosologiaIngestas.Text = "&Ingestas";
            // 
            // gControlIngestas
            // 
            this.gControlIngestas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gControlIngestas.Location = new System.Drawing.Point(0, 0);
            this.gControlIngestas.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gControlIngestas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gControlIngestas.MainView = this.gViewIngestas;
            this.gControlIngestas.Name = "gControlIngestas";
            this.gControlIngestas.Size = new System.Drawing.Size(664, 61);
            this.gControlIngestas.TabIndex = 43;
            this.gControlIngestas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]{this.gViewIngestas});
            // 
            // gViewIngestas
            // 
            this.gViewIngestas.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.gViewIngestas.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.gViewIngestas.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewIngestas.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gViewIngestas.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gViewIngestas.Appearance.HideSelectionRow.BackColor =
                System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.gViewIngestas.Appearance.HideSelectionRow.BackColor2 =
                System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (220)))));
            this.gViewIngestas.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewIngestas.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gViewIngestas.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gViewIngestas.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]{
                this.gColDesayuno,
                this.gColComida,
                this.gColMerienda,
                this.gColCena,
                this.gColAcostarse
            });
            this.gViewIngestas.GridControl = this.gControlIngestas;
            this.gViewIngestas.Name = "gViewIngestas";
            this.gViewIngestas.RowHeight = 23;
            this.gViewIngestas.OptionsBehavior.Editable = false;
            this.gViewIngestas.OptionsCustomization.AllowFilter = false;
            this.gViewIngestas.OptionsCustomization.AllowGroup = false;
            this.gViewIngestas.OptionsCustomization.AllowSort = false;
            this.gViewIngestas.OptionsMenu.EnableColumnMenu = false;
            this.gViewIngestas.OptionsView.ShowFilterPanel = false;
            this.gViewIngestas.OptionsView.ShowGroupPanel = false;
            // 
            // gColDesayuno
            // 
            this.gColDesayuno.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColDesayuno.AppearanceCell.Options.UseForeColor = true;
            this.gColDesayuno.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColDesayuno.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColDesayuno.AppearanceHeader.Options.UseFont = true;
            this.gColDesayuno.AppearanceHeader.Options.UseForeColor = true;
            this.gColDesayuno.Caption = "Desayuno";
            this.gColDesayuno.FieldName = "desayuno";
            this.gColDesayuno.Name = "gColDesayuno";
            this.gColDesayuno.OptionsColumn.AllowEdit = false;
            this.gColDesayuno.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDesayuno.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColDesayuno.OptionsColumn.AllowMove = false;
            this.gColDesayuno.OptionsColumn.AllowSize = false;
            this.gColDesayuno.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColDesayuno.OptionsColumn.FixedWidth = true;
            this.gColDesayuno.OptionsColumn.ReadOnly = true;
            this.gColDesayuno.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColDesayuno.Visible = true;
            this.gColDesayuno.VisibleIndex = 0;
            this.gColDesayuno.Width = 50;
            // 
            // gColComida
            // 
            this.gColComida.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColComida.AppearanceCell.Options.UseForeColor = true;
            this.gColComida.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColComida.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColComida.AppearanceHeader.Options.UseFont = true;
            this.gColComida.AppearanceHeader.Options.UseForeColor = true;
            this.gColComida.Caption = "Comida";
            this.gColComida.FieldName = "comida";
            this.gColComida.Name = "gColComida";
            this.gColComida.OptionsColumn.AllowEdit = false;
            this.gColComida.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColComida.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColComida.OptionsColumn.AllowMove = false;
            this.gColComida.OptionsColumn.AllowSize = false;
            this.gColComida.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColComida.OptionsColumn.FixedWidth = true;
            this.gColComida.OptionsColumn.ReadOnly = true;
            this.gColComida.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColComida.Visible = true;
            this.gColComida.VisibleIndex = 1;
            this.gColComida.Width = 50;
            // 
            // gColMerienda
            // 
            this.gColMerienda.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColMerienda.AppearanceCell.Options.UseForeColor = true;
            this.gColMerienda.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColMerienda.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColMerienda.AppearanceHeader.Options.UseFont = true;
            this.gColMerienda.AppearanceHeader.Options.UseForeColor = true;
            this.gColMerienda.Caption = "Merienda";
            this.gColMerienda.FieldName = "merienda";
            this.gColMerienda.Name = "gColMerienda";
            this.gColMerienda.OptionsColumn.AllowEdit = false;
            this.gColMerienda.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColMerienda.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColMerienda.OptionsColumn.AllowMove = false;
            this.gColMerienda.OptionsColumn.AllowSize = false;
            this.gColMerienda.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColMerienda.OptionsColumn.FixedWidth = true;
            this.gColMerienda.OptionsColumn.ReadOnly = true;
            this.gColMerienda.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColMerienda.Visible = true;
            this.gColMerienda.VisibleIndex = 2;
            this.gColMerienda.Width = 50;
            // 
            // gColCena
            // 
            this.gColCena.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColCena.AppearanceCell.Options.UseForeColor = true;
            this.gColCena.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColCena.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColCena.AppearanceHeader.Options.UseFont = true;
            this.gColCena.AppearanceHeader.Options.UseForeColor = true;
            this.gColCena.Caption = "Cena";
            this.gColCena.FieldName = "cena";
            this.gColCena.Name = "gColCena";
            this.gColCena.OptionsColumn.AllowEdit = false;
            this.gColCena.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColCena.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColCena.OptionsColumn.AllowMove = false;
            this.gColCena.OptionsColumn.AllowSize = false;
            this.gColCena.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColCena.OptionsColumn.FixedWidth = true;
            this.gColCena.OptionsColumn.ReadOnly = true;
            this.gColCena.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColCena.Visible = true;
            this.gColCena.VisibleIndex = 3;
            this.gColCena.Width = 50;
            // 
            // gColAcostarse
            // 
            this.gColAcostarse.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColAcostarse.AppearanceCell.Options.UseForeColor = true;
            this.gColAcostarse.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColAcostarse.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColAcostarse.AppearanceHeader.Options.UseFont = true;
            this.gColAcostarse.AppearanceHeader.Options.UseForeColor = true;
            this.gColAcostarse.Caption = "Acostarse";
            this.gColAcostarse.FieldName = "acostarse";
            this.gColAcostarse.Name = "gColAcostarse";
            this.gColAcostarse.OptionsColumn.AllowEdit = false;
            this.gColAcostarse.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColAcostarse.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColAcostarse.OptionsColumn.AllowMove = false;
            this.gColAcostarse.OptionsColumn.AllowSize = false;
            this.gColAcostarse.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColAcostarse.OptionsColumn.FixedWidth = true;
            this.gColAcostarse.OptionsColumn.ReadOnly = true;
            this.gColAcostarse.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gColAcostarse.Visible = true;
            this.gColAcostarse.VisibleIndex = 4;
            this.gColAcostarse.Width = 50;
            // 
            // xtraPosologiaSemanal
            // 
            this.xtraPosologiaSemanal.Appearance.PageClient.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.xtraPosologiaSemanal.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraPosologiaSemanal.Controls.Add(this.gControlSemanal);
            this.xtraPosologiaSemanal.Name = "xtraPosologiaSemanal";
            this.xtraPosologiaSemanal.PageVisible = false;
            this.xtraPosologiaSemanal.Size = new System.Drawing.Size(664, 61);
            this.xtraPosologiaSemanal.Text = "&Semanal";
            // 
            // gControlSemanal
            // 
            this.gControlSemanal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gControlSemanal.Location = new System.Drawing.Point(0, 0);
            this.gControlSemanal.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gControlSemanal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gControlSemanal.MainView = this.gViewSemanal;
            this.gControlSemanal.Name = "gControlSemanal";
            this.gControlSemanal.Size = new System.Drawing.Size(664, 61);
            this.gControlSemanal.TabIndex = 43;
            this.gControlSemanal.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[]{this.gViewSemanal});
            // 
            // gViewSemanal
            // 
            this.gViewSemanal.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.gViewSemanal.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.gViewSemanal.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewSemanal.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gViewSemanal.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gViewSemanal.Appearance.HideSelectionRow.BackColor =
                System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (192)))));
            this.gViewSemanal.Appearance.HideSelectionRow.BackColor2 =
                System.Drawing.Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (255)))), ((int) (((byte) (220)))));
            this.gViewSemanal.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewSemanal.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gViewSemanal.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gViewSemanal.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]{
                this.gColLunes,
                this.gColMartes,
                this.gColMiercoles,
                this.gColJueves,
                this.gColViernes,
                this.gColSabado,
                this.gColDomingo
            });
            this.gViewSemanal.GridControl = this.gControlSemanal;
            this.gViewSemanal.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.gViewSemanal.Name = "gViewSemanal";
            this.gViewSemanal.RowHeight = 23;
            this.gViewSemanal.OptionsBehavior.Editable = false;
            this.gViewSemanal.OptionsCustomization.AllowFilter = false;
            this.gViewSemanal.OptionsCustomization.AllowGroup = false;
            this.gViewSemanal.OptionsCustomization.AllowSort = false;
            this.gViewSemanal.OptionsView.ShowFilterPanel = false;
            this.gViewSemanal.OptionsView.ShowGroupPanel = false;
            this.gViewSemanal.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            // 
            // gColLunes
            // 
            this.gColLunes.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColLunes.AppearanceCell.Options.UseForeColor = true;
            this.gColLunes.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColLunes.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColLunes.AppearanceHeader.Options.UseFont = true;
            this.gColLunes.AppearanceHeader.Options.UseForeColor = true;
            this.gColLunes.Caption = "Lunes";
            this.gColLunes.FieldName = "lunes";
            this.gColLunes.Name = "gColLunes";
            this.gColLunes.OptionsColumn.AllowEdit = false;
            this.gColLunes.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColLunes.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColLunes.OptionsColumn.AllowMove = false;
            this.gColLunes.OptionsColumn.AllowSize = false;
            this.gColLunes.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColLunes.OptionsColumn.FixedWidth = true;
            this.gColLunes.OptionsColumn.ReadOnly = true;
            this.gColLunes.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gColLunes.Visible = true;
            this.gColLunes.VisibleIndex = 0;
            // 
            // gColMartes
            // 
            this.gColMartes.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColMartes.AppearanceCell.Options.UseForeColor = true;
            this.gColMartes.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColMartes.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColMartes.AppearanceHeader.Options.UseFont = true;
            this.gColMartes.AppearanceHeader.Options.UseForeColor = true;
            this.gColMartes.Caption = "Martes";
            this.gColMartes.FieldName = "martes";
            this.gColMartes.Name = "gColMartes";
            this.gColMartes.OptionsColumn.AllowEdit = false;
            this.gColMartes.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColMartes.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColMartes.OptionsColumn.AllowMove = false;
            this.gColMartes.OptionsColumn.AllowSize = false;
            this.gColMartes.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColMartes.OptionsColumn.FixedWidth = true;
            this.gColMartes.OptionsColumn.ReadOnly = true;
            this.gColMartes.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gColMartes.Visible = true;
            this.gColMartes.VisibleIndex = 1;
            // 
            // gColMiercoles
            // 
            this.gColMiercoles.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColMiercoles.AppearanceCell.Options.UseForeColor = true;
            this.gColMiercoles.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColMiercoles.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColMiercoles.AppearanceHeader.Options.UseFont = true;
            this.gColMiercoles.AppearanceHeader.Options.UseForeColor = true;
            this.gColMiercoles.Caption = "Miércoles";
            this.gColMiercoles.FieldName = "miercoles";
            this.gColMiercoles.Name = "gColMiercoles";
            this.gColMiercoles.OptionsColumn.AllowEdit = false;
            this.gColMiercoles.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColMiercoles.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColMiercoles.OptionsColumn.AllowMove = false;
            this.gColMiercoles.OptionsColumn.AllowSize = false;
            this.gColMiercoles.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColMiercoles.OptionsColumn.FixedWidth = true;
            this.gColMiercoles.OptionsColumn.ReadOnly = true;
            this.gColMiercoles.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gColMiercoles.Visible = true;
            this.gColMiercoles.VisibleIndex = 2;
            // 
            // gColJueves
            // 
            this.gColJueves.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColJueves.AppearanceCell.Options.UseForeColor = true;
            this.gColJueves.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColJueves.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColJueves.AppearanceHeader.Options.UseFont = true;
            this.gColJueves.AppearanceHeader.Options.UseForeColor = true;
            this.gColJueves.Caption = "Jueves";
            this.gColJueves.FieldName = "jueves";
            this.gColJueves.Name = "gColJueves";
            this.gColJueves.OptionsColumn.AllowEdit = false;
            this.gColJueves.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColJueves.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColJueves.OptionsColumn.AllowMove = false;
            this.gColJueves.OptionsColumn.AllowSize = false;
            this.gColJueves.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColJueves.OptionsColumn.FixedWidth = true;
            this.gColJueves.OptionsColumn.ReadOnly = true;
            this.gColJueves.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gColJueves.Visible = true;
            this.gColJueves.VisibleIndex = 3;
            // 
            // gColViernes
            // 
            this.gColViernes.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColViernes.AppearanceCell.Options.UseForeColor = true;
            this.gColViernes.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColViernes.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColViernes.AppearanceHeader.Options.UseFont = true;
            this.gColViernes.AppearanceHeader.Options.UseForeColor = true;
            this.gColViernes.Caption = "Viernes";
            this.gColViernes.FieldName = "viernes";
            this.gColViernes.Name = "gColViernes";
            this.gColViernes.OptionsColumn.AllowEdit = false;
            this.gColViernes.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColViernes.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColViernes.OptionsColumn.AllowMove = false;
            this.gColViernes.OptionsColumn.AllowSize = false;
            this.gColViernes.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColViernes.OptionsColumn.FixedWidth = true;
            this.gColViernes.OptionsColumn.ReadOnly = true;
            this.gColViernes.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gColViernes.Visible = true;
            this.gColViernes.VisibleIndex = 4;
            // 
            // gColSabado
            // 
            this.gColSabado.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColSabado.AppearanceCell.Options.UseForeColor = true;
            this.gColSabado.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColSabado.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColSabado.AppearanceHeader.Options.UseFont = true;
            this.gColSabado.AppearanceHeader.Options.UseForeColor = true;
            this.gColSabado.Caption = "Sábado";
            this.gColSabado.FieldName = "sabado";
            this.gColSabado.Name = "gColSabado";
            this.gColSabado.OptionsColumn.AllowEdit = false;
            this.gColSabado.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColSabado.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColSabado.OptionsColumn.AllowMove = false;
            this.gColSabado.OptionsColumn.AllowSize = false;
            this.gColSabado.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColSabado.OptionsColumn.FixedWidth = true;
            this.gColSabado.OptionsColumn.ReadOnly = true;
            this.gColSabado.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gColSabado.Visible = true;
            this.gColSabado.VisibleIndex = 5;
            // 
            // gColDomingo
            // 
            this.gColDomingo.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColDomingo.AppearanceCell.Options.UseForeColor = true;
            this.gColDomingo.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gColDomingo.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColDomingo.AppearanceHeader.Options.UseFont = true;
            this.gColDomingo.AppearanceHeader.Options.UseForeColor = true;
            this.gColDomingo.Caption = "Domingo";
            this.gColDomingo.FieldName = "domingo";
            this.gColDomingo.Name = "gColDomingo";
            this.gColDomingo.OptionsColumn.AllowEdit = false;
            this.gColDomingo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDomingo.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gColDomingo.OptionsColumn.AllowMove = false;
            this.gColDomingo.OptionsColumn.AllowSize = false;
            this.gColDomingo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColDomingo.OptionsColumn.FixedWidth = true;
            this.gColDomingo.OptionsColumn.ReadOnly = true;
            this.gColDomingo.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gColDomingo.Visible = true;
            this.gColDomingo.VisibleIndex = 6;
            // 
            // richTextBoxInstruc
            // 
            this.richTextBoxInstruc.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                    ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                      | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxInstruc.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.richTextBoxInstruc.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.richTextBoxInstruc.Location = new System.Drawing.Point(10, 373);
            this.richTextBoxInstruc.Name = "richTextBoxInstruc";
            this.richTextBoxInstruc.ReadOnly = true;
            this.richTextBoxInstruc.Size = new System.Drawing.Size(670, 68);
            this.richTextBoxInstruc.TabIndex = 17;
            this.richTextBoxInstruc.Text = "";
            // 
            // lblxProfesional
            // 
            this.lblxProfesional.AutoSize = true;
            this.lblxProfesional.BackColor = System.Drawing.Color.Transparent;
            this.lblxProfesional.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxProfesional.ForeColor = System.Drawing.Color.Maroon;
            this.lblxProfesional.Location = new System.Drawing.Point(172, 12);
            this.lblxProfesional.Name = "lblxProfesional";
            this.lblxProfesional.Size = new System.Drawing.Size(23, 16);
            this.lblxProfesional.TabIndex = 45;
            this.lblxProfesional.Text = "---";
            // 
            // lblInfoCentPrima
            // 
            this.lblInfoCentPrima.AutoSize = true;
            this.lblInfoCentPrima.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoCentPrima.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblInfoCentPrima.Location = new System.Drawing.Point(12, 35);
            this.lblInfoCentPrima.Name = "lblInfoCentPrima";
            this.lblInfoCentPrima.Size = new System.Drawing.Size(103, 16);
            this.lblInfoCentPrima.TabIndex = 40;
            this.lblInfoCentPrima.Text = "Centro Primaria:";
            // 
            // labelInfoProf
            // 
            this.labelInfoProf.AutoSize = true;
            this.labelInfoProf.BackColor = System.Drawing.Color.Transparent;
            this.labelInfoProf.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelInfoProf.Location = new System.Drawing.Point(12, 12);
            this.labelInfoProf.Name = "labelInfoProf";
            this.labelInfoProf.Size = new System.Drawing.Size(76, 16);
            this.labelInfoProf.TabIndex = 44;
            this.labelInfoProf.Text = "Profesional:";
            // 
            // lblxCentroPrimaria
            // 
            this.lblxCentroPrimaria.AutoSize = true;
            this.lblxCentroPrimaria.BackColor = System.Drawing.Color.Transparent;
            this.lblxCentroPrimaria.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxCentroPrimaria.ForeColor = System.Drawing.Color.Maroon;
            this.lblxCentroPrimaria.Location = new System.Drawing.Point(172, 35);
            this.lblxCentroPrimaria.Name = "lblxCentroPrimaria";
            this.lblxCentroPrimaria.Size = new System.Drawing.Size(23, 16);
            this.lblxCentroPrimaria.TabIndex = 41;
            this.lblxCentroPrimaria.Text = "---";
            // 
            // lblxCentroEspecializada
            // 
            this.lblxCentroEspecializada.AutoSize = true;
            this.lblxCentroEspecializada.BackColor = System.Drawing.Color.Transparent;
            this.lblxCentroEspecializada.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblxCentroEspecializada.ForeColor = System.Drawing.Color.Maroon;
            this.lblxCentroEspecializada.Location = new System.Drawing.Point(172, 58);
            this.lblxCentroEspecializada.Name = "lblxCentroEspecializada";
            this.lblxCentroEspecializada.Size = new System.Drawing.Size(23, 16);
            this.lblxCentroEspecializada.TabIndex = 43;
            this.lblxCentroEspecializada.Text = "---";
            // 
            // lblInfoCentEsp
            // 
            this.lblInfoCentEsp.AutoSize = true;
            this.lblInfoCentEsp.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoCentEsp.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblInfoCentEsp.Location = new System.Drawing.Point(12, 58);
            this.lblInfoCentEsp.Name = "lblInfoCentEsp";
            this.lblInfoCentEsp.Size = new System.Drawing.Size(131, 16);
            this.lblInfoCentEsp.TabIndex = 42;
            this.lblInfoCentEsp.Text = "Centro Especializada:";
            // 
            // xTabControlInfoDispensacionesAnul
            // 
            this.xTabControlInfoDispensacionesAnul.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                    (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
            this.xTabControlInfoDispensacionesAnul.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xTabControlInfoDispensacionesAnul.Appearance.Options.UseBackColor = true;
            this.xTabControlInfoDispensacionesAnul.Location = new System.Drawing.Point(12, 82);
            this.xTabControlInfoDispensacionesAnul.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xTabControlInfoDispensacionesAnul.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xTabControlInfoDispensacionesAnul.Name = "xTabControlInfoDispensacionesAnul";
            this.xTabControlInfoDispensacionesAnul.SelectedTabPage = this.xTabInfo01;
            this.xTabControlInfoDispensacionesAnul.Size = new System.Drawing.Size(668, 156);
            this.xTabControlInfoDispensacionesAnul.TabIndex = 19;
            this.xTabControlInfoDispensacionesAnul.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[]{
                this.xTabInfo01,
                this.xTabInfo02
            });
            // 
            // xTabInfo01
            // 
            this.xTabInfo01.Controls.Add(this.panelPropExt01);
            this.xTabInfo01.Margin = new System.Windows.Forms.Padding(0);
            this.xTabInfo01.Name = "xTabInfo01";
            this.xTabInfo01.Size = new System.Drawing.Size(664, 130);
            this.xTabInfo01.Text = "&General";
            // 
            // panelPropExt01
            // 
            this.panelPropExt01.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panelPropExt01.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.panelPropExt01.Appearance.Options.UseBackColor = true;
            this.panelPropExt01.Appearance.Options.UseBorderColor = true;
            this.panelPropExt01.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExt01.Controls.Add(this.lblxVisado);
            this.panelPropExt01.Controls.Add(this.lblInfoDomiciliaria);
            this.panelPropExt01.Controls.Add(this.labelInfoVisado);
            this.panelPropExt01.Controls.Add(this.lblInfoEstado);
            this.panelPropExt01.Controls.Add(this.lblxDuracionEnvase);
            this.panelPropExt01.Controls.Add(this.lblxEstado);
            this.panelPropExt01.Controls.Add(this.labelInfoDuraEnvase);
            this.panelPropExt01.Controls.Add(this.lblInfoIniTrat);
            this.panelPropExt01.Controls.Add(this.lblxViaAdministracion);
            this.panelPropExt01.Controls.Add(this.lblxInicioTratamiento);
            this.panelPropExt01.Controls.Add(this.lblInfoViaAdminis);
            this.panelPropExt01.Controls.Add(this.lblxPrescDomiciliaria);
            this.panelPropExt01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPropExt01.Location = new System.Drawing.Point(0, 0);
            this.panelPropExt01.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelPropExt01.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelPropExt01.Name = "panelPropExt01";
            this.panelPropExt01.Size = new System.Drawing.Size(664, 130);
            this.panelPropExt01.TabIndex = 0;
            // 
            // xTabInfo02
            // 
            this.xTabInfo02.Controls.Add(this.panelPropExt03);
            this.xTabInfo02.Margin = new System.Windows.Forms.Padding(0);
            this.xTabInfo02.Name = "xTabInfo02";
            this.xTabInfo02.Size = new System.Drawing.Size(664, 130);
            this.xTabInfo02.Text = "&Prescriptor";
            // 
            // panelPropExt03
            // 
            this.panelPropExt03.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panelPropExt03.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.panelPropExt03.Appearance.Options.UseBackColor = true;
            this.panelPropExt03.Appearance.Options.UseBorderColor = true;
            this.panelPropExt03.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExt03.Controls.Add(this.lblxProfesional);
            this.panelPropExt03.Controls.Add(this.labelInfoProf);
            this.panelPropExt03.Controls.Add(this.lblInfoCentPrima);
            this.panelPropExt03.Controls.Add(this.lblInfoCentEsp);
            this.panelPropExt03.Controls.Add(this.lblxCentroEspecializada);
            this.panelPropExt03.Controls.Add(this.lblxCentroPrimaria);
            this.panelPropExt03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPropExt03.Location = new System.Drawing.Point(0, 0);
            this.panelPropExt03.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelPropExt03.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelPropExt03.Name = "panelPropExt03";
            this.panelPropExt03.Size = new System.Drawing.Size(664, 130);
            this.panelPropExt03.TabIndex = 12;
            // 
            // pictMainForm
            // 
            this.pictMainForm.Image = global::qualeRex.Properties.Resources.x48Document;
            this.pictMainForm.Location = new System.Drawing.Point(12, 12);
            this.pictMainForm.Name = "pictMainForm";
            this.pictMainForm.Size = new System.Drawing.Size(48, 48);
            this.pictMainForm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictMainForm.TabIndex = 36;
            this.pictMainForm.TabStop = false;
            // 
            // LblMainTitle
            // 
            this.LblMainTitle.AutoSize = true;
            this.LblMainTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.LblMainTitle.ForeColor = System.Drawing.Color.Maroon;
            this.LblMainTitle.Location = new System.Drawing.Point(66, 12);
            this.LblMainTitle.Name = "LblMainTitle";
            this.LblMainTitle.Size = new System.Drawing.Size(315, 19);
            this.LblMainTitle.TabIndex = 37;
            this.LblMainTitle.Text = "Información Adicional de la Prescripción";
            // 
            // LblMainSubInfo
            // 
            this.LblMainSubInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                ((System.Drawing.FontStyle) ((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point,
                ((byte) (0)));
            this.LblMainSubInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.LblMainSubInfo.Location = new System.Drawing.Point(66, 34);
            this.LblMainSubInfo.Name = "LblMainSubInfo";
            this.LblMainSubInfo.Size = new System.Drawing.Size(434, 29);
            this.LblMainSubInfo.TabIndex = 38;
            this.LblMainSubInfo.Text =
                "A continuación se mostrará la información relativa a la prescripción, su tratamiento y su posología así como las intrucciones de uso.";
            // 
            // FrmExtendedReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 488);
            this.Controls.Add(this.LblMainSubInfo);
            this.Controls.Add(this.LblMainTitle);
            this.Controls.Add(this.pictMainForm);
            this.Controls.Add(this.xTabControlInfoDispensacionesAnul);
            this.Controls.Add(this.richTextBoxInstruc);
            this.Controls.Add(this.xtraTabControlPosologia);
            this.Controls.Add(this.labelPosologia);
            this.Controls.Add(this.labelInstrucciones);
            this.Controls.Add(this.labelInfoGeneral);
            this.Controls.Add(this.BtnCerrar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::qualeRex.Properties.Resources.OVAL_Azul_48;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(778, 677);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 500);
            this.Name = "FrmExtendedReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "eReceta - Información Adicional de la Prescripción";
            this.Load += new System.EventHandler(this.FrmExtendedReport_Load);
            this.FormClosing +=
                new System.Windows.Forms.FormClosingEventHandler(this.FrmExtendedReport_FormClosing);
            ((System.ComponentModel.ISupportInitialize) (this.gControlHoraria)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.gViewHoraria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gridView2).EndInit();
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.memoEdit1.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.memoEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.xtraTabControlPosologia).EndInit();
            this.xtraTabControlPosologia.ResumeLayout(false);
            this.xtraPosologiaGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.xtraPosologiaHoraria.ResumeLayout(false);
            this.xtraPosologiaIngestas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.gControlIngestas).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gViewIngestas).EndInit();
            this.xtraPosologiaSemanal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.gControlSemanal).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.gViewSemanal).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoDispensacionesAnul)).EndInit();
            this.xTabControlInfoDispensacionesAnul.ResumeLayout(false);
            this.xTabInfo01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).EndInit();
            this.panelPropExt01.ResumeLayout(false);
            this.panelPropExt01.PerformLayout();
            this.xTabInfo02.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).EndInit();
            this.panelPropExt03.ResumeLayout(false);
            this.panelPropExt03.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictMainForm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button BtnCerrar;
        private System.Windows.Forms.Label labelInfoGeneral;
        private System.Windows.Forms.Label labelInstrucciones;
        private System.Windows.Forms.Label labelPosologia;
        private System.Windows.Forms.Label lblxVisado;
        private System.Windows.Forms.Label labelInfoVisado;
        private System.Windows.Forms.Label lblxDuracionEnvase;
        private System.Windows.Forms.Label labelInfoDuraEnvase;
        private System.Windows.Forms.Label lblxViaAdministracion;
        private System.Windows.Forms.Label lblInfoViaAdminis;
        private System.Windows.Forms.Label lblxPrescDomiciliaria;
        private System.Windows.Forms.Label lblInfoDomiciliaria;
        private System.Windows.Forms.Label lblxInicioTratamiento;
        private System.Windows.Forms.Label lblInfoIniTrat;
        private System.Windows.Forms.Label lblxEstado;
        private System.Windows.Forms.Label lblInfoEstado;
        private System.Windows.Forms.Label lblxDosisXToma;
        private System.Windows.Forms.Label lalelDosisXToma;
        private System.Windows.Forms.Label lblxOtraPauta;
        private System.Windows.Forms.Label labelOtraPauta;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.MemoEdit memoEdit2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlPosologia;
        private DevExpress.XtraTab.XtraTabPage xtraPosologiaGeneral;
        private DevExpress.XtraTab.XtraTabPage xtraPosologiaHoraria;
        private DevExpress.XtraTab.XtraTabPage xtraPosologiaSemanal;
        private DevExpress.XtraTab.XtraTabPage xtraPosologiaIngestas;
        private DevExpress.XtraGrid.GridControl gControlHoraria;
        private DevExpress.XtraGrid.Views.Grid.GridView gViewHoraria;
        private DevExpress.XtraGrid.Columns.GridColumn gColH01;
        private DevExpress.XtraGrid.Columns.GridColumn gColH02;
        private DevExpress.XtraGrid.Columns.GridColumn gColH03;
        private DevExpress.XtraGrid.Columns.GridColumn gColH04;
        private DevExpress.XtraGrid.Columns.GridColumn gColH05;
        private DevExpress.XtraGrid.Columns.GridColumn gColH06;
        private DevExpress.XtraGrid.Columns.GridColumn gColH07;
        private DevExpress.XtraGrid.Columns.GridColumn gColH08;
        private DevExpress.XtraGrid.Columns.GridColumn gColH09;
        private DevExpress.XtraGrid.Columns.GridColumn gColH10;
        private DevExpress.XtraGrid.Columns.GridColumn gColH11;
        private DevExpress.XtraGrid.Columns.GridColumn gColH12;
        private DevExpress.XtraGrid.Columns.GridColumn gColH13;
        private DevExpress.XtraGrid.Columns.GridColumn gColH14;
        private DevExpress.XtraGrid.Columns.GridColumn gColH15;
        private DevExpress.XtraGrid.Columns.GridColumn gColH16;
        private DevExpress.XtraGrid.Columns.GridColumn gColH17;
        private DevExpress.XtraGrid.Columns.GridColumn gColH18;
        private DevExpress.XtraGrid.Columns.GridColumn gColH19;
        private DevExpress.XtraGrid.Columns.GridColumn gColH20;
        private DevExpress.XtraGrid.Columns.GridColumn gColH21;
        private DevExpress.XtraGrid.Columns.GridColumn gColH22;
        private DevExpress.XtraGrid.Columns.GridColumn gColH23;
        private DevExpress.XtraGrid.Columns.GridColumn gColH24;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.GridControl gControlIngestas;
        private DevExpress.XtraGrid.Views.Grid.GridView gViewIngestas;
        private DevExpress.XtraGrid.Columns.GridColumn gColDesayuno;
        private DevExpress.XtraGrid.Columns.GridColumn gColComida;
        private DevExpress.XtraGrid.Columns.GridColumn gColMerienda;
        private DevExpress.XtraGrid.Columns.GridColumn gColCena;
        private DevExpress.XtraGrid.Columns.GridColumn gColAcostarse;
        private DevExpress.XtraGrid.GridControl gControlSemanal;
        private DevExpress.XtraGrid.Views.Grid.GridView gViewSemanal;
        private DevExpress.XtraGrid.Columns.GridColumn gColLunes;
        private DevExpress.XtraGrid.Columns.GridColumn gColMartes;
        private DevExpress.XtraGrid.Columns.GridColumn gColMiercoles;
        private DevExpress.XtraGrid.Columns.GridColumn gColJueves;
        private DevExpress.XtraGrid.Columns.GridColumn gColViernes;
        private DevExpress.XtraGrid.Columns.GridColumn gColSabado;
        private DevExpress.XtraGrid.Columns.GridColumn gColDomingo;
        private System.Windows.Forms.RichTextBox richTextBoxInstruc;
        private System.Windows.Forms.Label lblxProfesional;
        private System.Windows.Forms.Label lblInfoCentPrima;
        private System.Windows.Forms.Label labelInfoProf;
        private System.Windows.Forms.Label lblxCentroPrimaria;
        private System.Windows.Forms.Label lblxCentroEspecializada;
        private System.Windows.Forms.Label lblInfoCentEsp;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTab.XtraTabControl xTabControlInfoDispensacionesAnul;
        private DevExpress.XtraTab.XtraTabPage xTabInfo01;
        private DevExpress.XtraEditors.PanelControl panelPropExt01;
        private DevExpress.XtraTab.XtraTabPage xTabInfo02;
        private DevExpress.XtraEditors.PanelControl panelPropExt03;
        private System.Windows.Forms.Label lblxSolucion;
        private System.Windows.Forms.Label lblSolucion;
        private System.Windows.Forms.Label lblxPosologia;
        private System.Windows.Forms.Label lblPosologia;
        private System.Windows.Forms.PictureBox pictMainForm;
        private System.Windows.Forms.Label LblMainTitle;
        private System.Windows.Forms.Label LblMainSubInfo;
    }
}

#pragma warning restore 1591
