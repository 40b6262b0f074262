/*
 * A modal dialog that shows who and what took part in one dispensation and sends a request to
 * annul it, along with the observations the user types. The constructor stores the session context
 * and the dispensation. Load restores the window position saved in the registry and fills the info
 * labels. The Accept button, Enter or F10 run AnularDispensacion, which builds and serializes the
 * request, logs it, calls the gateway and then processes and shows the response, closing the form
 * in a finally block. Cancel, Escape or F9 close the form with a Cancel result, and FormClosing
 * saves the position through the same CPosition object that Load created.
 */
using System;
using System.Xml.XPath;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using qualeRex.Classes;
using qualeRex.Properties;
using qualeRex.Model;

namespace qualeRex.View.Forms
{
    /// <summary>
    /// Dialog form whose state is the session context, the dispensation being annulled and the
    /// saved window position.
    /// </summary>
    public class FrmAnularDispensacion : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container passed to the ToolTip when it is built, so disposing it in Dispose also
        /// releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.SimpleButton BCancelar;
        private DevExpress.XtraEditors.SimpleButton BAceptar;
        private DevExpress.XtraEditors.MemoEdit MObservaciones;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraTab.XtraTabControl xTabControlInfoDispensacionesAnul;
        private DevExpress.XtraTab.XtraTabPage xTabInfo01;
        private DevExpress.XtraEditors.PanelControl panelPropExt01;
        private System.Windows.Forms.Label lblxPGProfesionalAnulador;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblxPGProfesionalFirmador;
        private System.Windows.Forms.Label lblInfoPG10;
        private System.Windows.Forms.Label lblxPGForzada;
        private System.Windows.Forms.Label lblInfoPG09;
        private System.Windows.Forms.Label lblxDescFarmacia;
        private System.Windows.Forms.Label lblInfoP04;
        private System.Windows.Forms.Label lblxDescCodigoRecetaImpresa;
        private System.Windows.Forms.Label lblInfoP03;
        private System.Windows.Forms.Label lblxDescProfesionalDispensador;
        private System.Windows.Forms.Label lblInfoP02;
        private System.Windows.Forms.Label lblxDescIDDispensacion;
        private System.Windows.Forms.Label lblInfoP01;
        private DevExpress.XtraTab.XtraTabPage xTabInfo03;
        private DevExpress.XtraEditors.PanelControl panelPropExt03;
        private System.Windows.Forms.Label lblxDescDAportacion;
        private System.Windows.Forms.Label lblInfoP19;
        private System.Windows.Forms.Label lblxDescDPVP;
        private System.Windows.Forms.Label lblInfoP18;
        private System.Windows.Forms.Label lblxDescDRegimenReceta;
        private System.Windows.Forms.Label lblInfoP17;
        private System.Windows.Forms.Label lblxDescDUnidadesDispensadas;
        private System.Windows.Forms.Label lblInfoP16;
        private System.Windows.Forms.Label lblxDescDMedicamentoDispensado;
        private System.Windows.Forms.Label lblInfoDDescProd;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.PictureBox pictMainForm;
        private System.Windows.Forms.Label LblMainTitle;
        private System.Windows.Forms.Label LblMainSubInfo;

        /// <summary>
        /// Dispensation to annul. InfoDispensacionAnulable shows the no-info text when this is
        /// null. AnularDispensacion reads IdDispensacion inside its try, so a null here ends in the
        /// generic error message.
        /// </summary>
        private DispensacionAnulable disp;
        private SessionContext context;
        /// <summary>
        /// Stays null until Load creates it, which is why FormClosing checks it before saving.
        /// </summary>
        private valsaVia.Configuracion.CPosition formPosition;

        /// <summary>
        /// Standard designer dispose: the component container is released only on explicit
        /// disposal, then the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codigo generado por windows
        /// <summary>
        /// Designer layout. BCancelar has DialogResult Cancel and is the CancelButton, so Escape
        /// closes the dialog with Cancel. BAceptar is the AcceptButton but has no DialogResult, so
        /// Enter only runs its click handler. KeyPreview lets the form see F9 and F10 before the
        /// focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAnularDispensacion));
            this.BCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.BAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.MObservaciones = new DevExpress.XtraEditors.MemoEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.xTabControlInfoDispensacionesAnul = new DevExpress.XtraTab.XtraTabControl();
            this.xTabInfo01 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt01 = new DevExpress.XtraEditors.PanelControl();
            this.lblxPGProfesionalAnulador = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblxPGProfesionalFirmador = new System.Windows.Forms.Label();
            this.lblInfoPG10 = new System.Windows.Forms.Label();
            this.lblxPGForzada = new System.Windows.Forms.Label();
            this.lblInfoPG09 = new System.Windows.Forms.Label();
            this.lblxDescFarmacia = new System.Windows.Forms.Label();
            this.lblInfoP04 = new System.Windows.Forms.Label();
            this.lblxDescCodigoRecetaImpresa = new System.Windows.Forms.Label();
            this.lblInfoP03 = new System.Windows.Forms.Label();
            this.lblxDescProfesionalDispensador = new System.Windows.Forms.Label();
            this.lblInfoP02 = new System.Windows.Forms.Label();
            this.lblxDescIDDispensacion = new System.Windows.Forms.Label();
            this.lblInfoP01 = new System.Windows.Forms.Label();
            this.xTabInfo03 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt03 = new DevExpress.XtraEditors.PanelControl();
            this.lblxDescDAportacion = new System.Windows.Forms.Label();
            this.lblInfoP19 = new System.Windows.Forms.Label();
            this.lblxDescDPVP = new System.Windows.Forms.Label();
            this.lblInfoP18 = new System.Windows.Forms.Label();
            this.lblxDescDRegimenReceta = new System.Windows.Forms.Label();
            this.lblInfoP17 = new System.Windows.Forms.Label();
            this.lblxDescDUnidadesDispensadas = new System.Windows.Forms.Label();
            this.lblInfoP16 = new System.Windows.Forms.Label();
            this.lblxDescDMedicamentoDispensado = new System.Windows.Forms.Label();
            this.lblInfoDDescProd = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictMainForm = new System.Windows.Forms.PictureBox();
            this.LblMainTitle = new System.Windows.Forms.Label();
            this.LblMainSubInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.MObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoDispensacionesAnul)).BeginInit();
            this.xTabControlInfoDispensacionesAnul.SuspendLayout();
            this.xTabInfo01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).BeginInit();
            this.panelPropExt01.SuspendLayout();
            this.xTabInfo03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).BeginInit();
            this.panelPropExt03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).BeginInit();
            this.SuspendLayout();
            // 
            // BCancelar
            // 
            this.BCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BCancelar.Image = global::qualeRex.Properties.Resources.x16Cancelar;
            this.BCancelar.Location = new System.Drawing.Point(460, 377);
            this.BCancelar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.BCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.BCancelar.Name = "BCancelar";
            this.BCancelar.Size = new System.Drawing.Size(79, 23);
            this.BCancelar.TabIndex = 5;
            this.BCancelar.Text = "&Cancelar";
            this.BCancelar.ToolTip = "Cancelar (F9)";
            this.BCancelar.Click += new System.EventHandler(this.BCancelar_Click);
            // 
            // BAceptar
            // 
            this.BAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BAceptar.Image = global::qualeRex.Properties.Resources.x16Aceptar;
            this.BAceptar.Location = new System.Drawing.Point(374, 377);
            this.BAceptar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.BAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.BAceptar.Name = "BAceptar";
            this.BAceptar.Size = new System.Drawing.Size(80, 23);
            this.BAceptar.TabIndex = 4;
            this.BAceptar.Text = "&Aceptar";
            this.BAceptar.ToolTip = "Acetpar (F10)";
            this.BAceptar.Click += new System.EventHandler(this.BAceptar_Click);
            // 
            // MObservaciones
            // 
            this.MObservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MObservaciones.Location = new System.Drawing.Point(15, 257);
            this.MObservaciones.Name = "MObservaciones";
            this.MObservaciones.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.MObservaciones.Properties.Appearance.Options.UseBackColor = true;
            this.MObservaciones.Size = new System.Drawing.Size(524, 114);
            this.MObservaciones.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 238);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Observaciones:";
            // 
            // xTabControlInfoDispensacionesAnul
            // 
            this.xTabControlInfoDispensacionesAnul.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.xTabControlInfoDispensacionesAnul.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xTabControlInfoDispensacionesAnul.Appearance.Options.UseBackColor = true;
            this.xTabControlInfoDispensacionesAnul.Location = new System.Drawing.Point(15, 66);
            this.xTabControlInfoDispensacionesAnul.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xTabControlInfoDispensacionesAnul.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xTabControlInfoDispensacionesAnul.Name = "xTabControlInfoDispensacionesAnul";
            this.xTabControlInfoDispensacionesAnul.SelectedTabPage = this.xTabInfo01;
            this.xTabControlInfoDispensacionesAnul.Size = new System.Drawing.Size(524, 159);
            this.xTabControlInfoDispensacionesAnul.TabIndex = 13;
            this.xTabControlInfoDispensacionesAnul.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xTabInfo01,
            this.xTabInfo03});
            // 
            // xTabInfo01
            // 
            this.xTabInfo01.Controls.Add(this.panelPropExt01);
            this.xTabInfo01.Name = "xTabInfo01";
            this.xTabInfo01.Size = new System.Drawing.Size(520, 133);
            this.xTabInfo01.Text = "&General";
            // 
            // panelPropExt01
            // 
            this.panelPropExt01.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panelPropExt01.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.panelPropExt01.Appearance.Options.UseBackColor = true;
            this.panelPropExt01.Appearance.Options.UseBorderColor = true;
            this.panelPropExt01.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExt01.Controls.Add(this.lblxPGProfesionalAnulador);
            this.panelPropExt01.Controls.Add(this.label3);
            this.panelPropExt01.Controls.Add(this.lblxPGProfesionalFirmador);
            this.panelPropExt01.Controls.Add(this.lblInfoPG10);
            this.panelPropExt01.Controls.Add(this.lblxPGForzada);
            this.panelPropExt01.Controls.Add(this.lblInfoPG09);
            this.panelPropExt01.Controls.Add(this.lblxDescFarmacia);
            this.panelPropExt01.Controls.Add(this.lblInfoP04);
            this.panelPropExt01.Controls.Add(this.lblxDescCodigoRecetaImpresa);
            this.panelPropExt01.Controls.Add(this.lblInfoP03);
            this.panelPropExt01.Controls.Add(this.lblxDescProfesionalDispensador);
            this.panelPropExt01.Controls.Add(this.lblInfoP02);
            this.panelPropExt01.Controls.Add(this.lblxDescIDDispensacion);
            this.panelPropExt01.Controls.Add(this.lblInfoP01);
            this.panelPropExt01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPropExt01.Location = new System.Drawing.Point(0, 0);
            this.panelPropExt01.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelPropExt01.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelPropExt01.Name = "panelPropExt01";
            this.panelPropExt01.Size = new System.Drawing.Size(520, 133);
            this.panelPropExt01.TabIndex = 0;
            // 
            // lblxPGProfesionalAnulador
            // 
            this.lblxPGProfesionalAnulador.AutoSize = true;
            this.lblxPGProfesionalAnulador.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPGProfesionalAnulador.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPGProfesionalAnulador.Location = new System.Drawing.Point(167, 104);
            this.lblxPGProfesionalAnulador.Name = "lblxPGProfesionalAnulador";
            this.lblxPGProfesionalAnulador.Size = new System.Drawing.Size(23, 16);
            this.lblxPGProfesionalAnulador.TabIndex = 39;
            this.lblxPGProfesionalAnulador.Text = "---";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(131, 16);
            this.label3.TabIndex = 38;
            this.label3.Text = "Profesional Anulador:";
            // 
            // lblxPGProfesionalFirmador
            // 
            this.lblxPGProfesionalFirmador.AutoSize = true;
            this.lblxPGProfesionalFirmador.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPGProfesionalFirmador.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPGProfesionalFirmador.Location = new System.Drawing.Point(168, 81);
            this.lblxPGProfesionalFirmador.Name = "lblxPGProfesionalFirmador";
            this.lblxPGProfesionalFirmador.Size = new System.Drawing.Size(23, 16);
            this.lblxPGProfesionalFirmador.TabIndex = 37;
            this.lblxPGProfesionalFirmador.Text = "---";
            // 
            // lblInfoPG10
            // 
            this.lblInfoPG10.AutoSize = true;
            this.lblInfoPG10.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoPG10.Location = new System.Drawing.Point(12, 81);
            this.lblInfoPG10.Name = "lblInfoPG10";
            this.lblInfoPG10.Size = new System.Drawing.Size(132, 16);
            this.lblInfoPG10.TabIndex = 36;
            this.lblInfoPG10.Text = "Profesional Firmador:";
            // 
            // lblxPGForzada
            // 
            this.lblxPGForzada.AutoSize = true;
            this.lblxPGForzada.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPGForzada.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPGForzada.Location = new System.Drawing.Point(371, 35);
            this.lblxPGForzada.Name = "lblxPGForzada";
            this.lblxPGForzada.Size = new System.Drawing.Size(23, 16);
            this.lblxPGForzada.TabIndex = 35;
            this.lblxPGForzada.Text = "---";
            // 
            // lblInfoPG09
            // 
            this.lblInfoPG09.AutoSize = true;
            this.lblInfoPG09.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoPG09.Location = new System.Drawing.Point(306, 35);
            this.lblInfoPG09.Name = "lblInfoPG09";
            this.lblInfoPG09.Size = new System.Drawing.Size(59, 16);
            this.lblInfoPG09.TabIndex = 34;
            this.lblInfoPG09.Text = "Forzada:";
            // 
            // lblxDescFarmacia
            // 
            this.lblxDescFarmacia.AutoSize = true;
            this.lblxDescFarmacia.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescFarmacia.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescFarmacia.Location = new System.Drawing.Point(371, 12);
            this.lblxDescFarmacia.Name = "lblxDescFarmacia";
            this.lblxDescFarmacia.Size = new System.Drawing.Size(23, 16);
            this.lblxDescFarmacia.TabIndex = 31;
            this.lblxDescFarmacia.Text = "---";
            // 
            // lblInfoP04
            // 
            this.lblInfoP04.AutoSize = true;
            this.lblInfoP04.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP04.Location = new System.Drawing.Point(299, 12);
            this.lblInfoP04.Name = "lblInfoP04";
            this.lblInfoP04.Size = new System.Drawing.Size(66, 16);
            this.lblInfoP04.TabIndex = 30;
            this.lblInfoP04.Text = "Farmacia:";
            // 
            // lblxDescCodigoRecetaImpresa
            // 
            this.lblxDescCodigoRecetaImpresa.AutoSize = true;
            this.lblxDescCodigoRecetaImpresa.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescCodigoRecetaImpresa.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescCodigoRecetaImpresa.Location = new System.Drawing.Point(167, 35);
            this.lblxDescCodigoRecetaImpresa.Name = "lblxDescCodigoRecetaImpresa";
            this.lblxDescCodigoRecetaImpresa.Size = new System.Drawing.Size(23, 16);
            this.lblxDescCodigoRecetaImpresa.TabIndex = 23;
            this.lblxDescCodigoRecetaImpresa.Text = "---";
            // 
            // lblInfoP03
            // 
            this.lblInfoP03.AutoSize = true;
            this.lblInfoP03.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP03.Location = new System.Drawing.Point(12, 35);
            this.lblInfoP03.Name = "lblInfoP03";
            this.lblInfoP03.Size = new System.Drawing.Size(146, 16);
            this.lblInfoP03.TabIndex = 22;
            this.lblInfoP03.Text = "Código Receta Impresa:";
            // 
            // lblxDescProfesionalDispensador
            // 
            this.lblxDescProfesionalDispensador.AutoSize = true;
            this.lblxDescProfesionalDispensador.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescProfesionalDispensador.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescProfesionalDispensador.Location = new System.Drawing.Point(168, 58);
            this.lblxDescProfesionalDispensador.Name = "lblxDescProfesionalDispensador";
            this.lblxDescProfesionalDispensador.Size = new System.Drawing.Size(23, 16);
            this.lblxDescProfesionalDispensador.TabIndex = 21;
            this.lblxDescProfesionalDispensador.Text = "---";
            // 
            // lblInfoP02
            // 
            this.lblInfoP02.AutoSize = true;
            this.lblInfoP02.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP02.Location = new System.Drawing.Point(12, 58);
            this.lblInfoP02.Name = "lblInfoP02";
            this.lblInfoP02.Size = new System.Drawing.Size(150, 16);
            this.lblInfoP02.TabIndex = 20;
            this.lblInfoP02.Text = "Profesional Dispensador:";
            // 
            // lblxDescIDDispensacion
            // 
            this.lblxDescIDDispensacion.AutoSize = true;
            this.lblxDescIDDispensacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescIDDispensacion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescIDDispensacion.Location = new System.Drawing.Point(167, 12);
            this.lblxDescIDDispensacion.Name = "lblxDescIDDispensacion";
            this.lblxDescIDDispensacion.Size = new System.Drawing.Size(23, 16);
            this.lblxDescIDDispensacion.TabIndex = 19;
            this.lblxDescIDDispensacion.Text = "---";
            // 
            // lblInfoP01
            // 
            this.lblInfoP01.AutoSize = true;
            this.lblInfoP01.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP01.Location = new System.Drawing.Point(12, 12);
            this.lblInfoP01.Name = "lblInfoP01";
            this.lblInfoP01.Size = new System.Drawing.Size(107, 16);
            this.lblInfoP01.TabIndex = 18;
            this.lblInfoP01.Text = "ID. Dispensación:";
            // 
            // xTabInfo03
            // 
            this.xTabInfo03.Controls.Add(this.panelPropExt03);
            this.xTabInfo03.Name = "xTabInfo03";
            this.xTabInfo03.Size = new System.Drawing.Size(515, 128);
            this.xTabInfo03.Text = "D&ispensación";
            // 
            // panelPropExt03
            // 
            this.panelPropExt03.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panelPropExt03.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.panelPropExt03.Appearance.Options.UseBackColor = true;
            this.panelPropExt03.Appearance.Options.UseBorderColor = true;
            this.panelPropExt03.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExt03.Controls.Add(this.lblxDescDAportacion);
            this.panelPropExt03.Controls.Add(this.lblInfoP19);
            this.panelPropExt03.Controls.Add(this.lblxDescDPVP);
            this.panelPropExt03.Controls.Add(this.lblInfoP18);
            this.panelPropExt03.Controls.Add(this.lblxDescDRegimenReceta);
            this.panelPropExt03.Controls.Add(this.lblInfoP17);
            this.panelPropExt03.Controls.Add(this.lblxDescDUnidadesDispensadas);
            this.panelPropExt03.Controls.Add(this.lblInfoP16);
            this.panelPropExt03.Controls.Add(this.lblxDescDMedicamentoDispensado);
            this.panelPropExt03.Controls.Add(this.lblInfoDDescProd);
            this.panelPropExt03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPropExt03.Location = new System.Drawing.Point(0, 0);
            this.panelPropExt03.Name = "panelPropExt03";
            this.panelPropExt03.Size = new System.Drawing.Size(515, 128);
            this.panelPropExt03.TabIndex = 12;
            // 
            // lblxDescDAportacion
            // 
            this.lblxDescDAportacion.AutoSize = true;
            this.lblxDescDAportacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescDAportacion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescDAportacion.Location = new System.Drawing.Point(156, 104);
            this.lblxDescDAportacion.Name = "lblxDescDAportacion";
            this.lblxDescDAportacion.Size = new System.Drawing.Size(23, 16);
            this.lblxDescDAportacion.TabIndex = 33;
            this.lblxDescDAportacion.Text = "---";
            // 
            // lblInfoP19
            // 
            this.lblInfoP19.AutoSize = true;
            this.lblInfoP19.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP19.Location = new System.Drawing.Point(12, 104);
            this.lblInfoP19.Name = "lblInfoP19";
            this.lblInfoP19.Size = new System.Drawing.Size(74, 16);
            this.lblInfoP19.TabIndex = 32;
            this.lblInfoP19.Text = "Aportación:";
            // 
            // lblxDescDPVP
            // 
            this.lblxDescDPVP.AutoSize = true;
            this.lblxDescDPVP.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescDPVP.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescDPVP.Location = new System.Drawing.Point(156, 81);
            this.lblxDescDPVP.Name = "lblxDescDPVP";
            this.lblxDescDPVP.Size = new System.Drawing.Size(23, 16);
            this.lblxDescDPVP.TabIndex = 31;
            this.lblxDescDPVP.Text = "---";
            // 
            // lblInfoP18
            // 
            this.lblInfoP18.AutoSize = true;
            this.lblInfoP18.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP18.Location = new System.Drawing.Point(12, 81);
            this.lblInfoP18.Name = "lblInfoP18";
            this.lblInfoP18.Size = new System.Drawing.Size(35, 16);
            this.lblInfoP18.TabIndex = 30;
            this.lblInfoP18.Text = "PVP:";
            // 
            // lblxDescDRegimenReceta
            // 
            this.lblxDescDRegimenReceta.AutoSize = true;
            this.lblxDescDRegimenReceta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescDRegimenReceta.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescDRegimenReceta.Location = new System.Drawing.Point(156, 58);
            this.lblxDescDRegimenReceta.Name = "lblxDescDRegimenReceta";
            this.lblxDescDRegimenReceta.Size = new System.Drawing.Size(23, 16);
            this.lblxDescDRegimenReceta.TabIndex = 29;
            this.lblxDescDRegimenReceta.Text = "---";
            // 
            // lblInfoP17
            // 
            this.lblInfoP17.AutoSize = true;
            this.lblInfoP17.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP17.Location = new System.Drawing.Point(12, 58);
            this.lblInfoP17.Name = "lblInfoP17";
            this.lblInfoP17.Size = new System.Drawing.Size(138, 16);
            this.lblInfoP17.TabIndex = 28;
            this.lblInfoP17.Text = "Régimen de la Receta:";
            // 
            // lblxDescDUnidadesDispensadas
            // 
            this.lblxDescDUnidadesDispensadas.AutoSize = true;
            this.lblxDescDUnidadesDispensadas.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescDUnidadesDispensadas.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescDUnidadesDispensadas.Location = new System.Drawing.Point(156, 35);
            this.lblxDescDUnidadesDispensadas.Name = "lblxDescDUnidadesDispensadas";
            this.lblxDescDUnidadesDispensadas.Size = new System.Drawing.Size(23, 16);
            this.lblxDescDUnidadesDispensadas.TabIndex = 27;
            this.lblxDescDUnidadesDispensadas.Text = "---";
            // 
            // lblInfoP16
            // 
            this.lblInfoP16.AutoSize = true;
            this.lblInfoP16.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP16.Location = new System.Drawing.Point(12, 35);
            this.lblInfoP16.Name = "lblInfoP16";
            this.lblInfoP16.Size = new System.Drawing.Size(130, 16);
            this.lblInfoP16.TabIndex = 26;
            this.lblInfoP16.Text = "Envases a Dispensar:";
            // 
            // lblxDescDMedicamentoDispensado
            // 
            this.lblxDescDMedicamentoDispensado.AutoSize = true;
            this.lblxDescDMedicamentoDispensado.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescDMedicamentoDispensado.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescDMedicamentoDispensado.Location = new System.Drawing.Point(156, 12);
            this.lblxDescDMedicamentoDispensado.Name = "lblxDescDMedicamentoDispensado";
            this.lblxDescDMedicamentoDispensado.Size = new System.Drawing.Size(23, 16);
            this.lblxDescDMedicamentoDispensado.TabIndex = 25;
            this.lblxDescDMedicamentoDispensado.Text = "---";
            // 
            // lblInfoDDescProd
            // 
            this.lblInfoDDescProd.AutoSize = true;
            this.lblInfoDDescProd.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoDDescProd.Location = new System.Drawing.Point(12, 12);
            this.lblInfoDDescProd.Name = "lblInfoDDescProd";
            this.lblInfoDDescProd.Size = new System.Drawing.Size(132, 16);
            this.lblInfoDDescProd.TabIndex = 24;
            this.lblInfoDDescProd.Text = "Producto Dispensado:";
            // 
            // pictMainForm
            // 
            this.pictMainForm.Image = global::qualeRex.Properties.Resources.x48AnularReceta;
            this.pictMainForm.Location = new System.Drawing.Point(17, 12);
            this.pictMainForm.Name = "pictMainForm";
            this.pictMainForm.Size = new System.Drawing.Size(48, 48);
            this.pictMainForm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictMainForm.TabIndex = 35;
            this.pictMainForm.TabStop = false;
            // 
            // LblMainTitle
            // 
            this.LblMainTitle.AutoSize = true;
            this.LblMainTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainTitle.ForeColor = System.Drawing.Color.Maroon;
            this.LblMainTitle.Location = new System.Drawing.Point(71, 12);
            this.LblMainTitle.Name = "LblMainTitle";
            this.LblMainTitle.Size = new System.Drawing.Size(313, 19);
            this.LblMainTitle.TabIndex = 36;
            this.LblMainTitle.Text = "Información de la dispensación a Anular";
            // 
            // LblMainSubInfo
            // 
            this.LblMainSubInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainSubInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.LblMainSubInfo.Location = new System.Drawing.Point(72, 31);
            this.LblMainSubInfo.Name = "LblMainSubInfo";
            this.LblMainSubInfo.Size = new System.Drawing.Size(434, 29);
            this.LblMainSubInfo.TabIndex = 37;
            this.LblMainSubInfo.Text = "A continuación se mostrará la información relativa a la dispensación que se quier" +
                "e anular, además se deberá especificar el motivo de la anulación.";
            // 
            // FrmAnularDispensacion
            // 
            this.AcceptButton = this.BAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.BCancelar;
            this.ClientSize = new System.Drawing.Size(556, 419);
            this.Controls.Add(this.LblMainSubInfo);
            this.Controls.Add(this.LblMainTitle);
            this.Controls.Add(this.pictMainForm);
            this.Controls.Add(this.xTabControlInfoDispensacionesAnul);
            this.Controls.Add(this.MObservaciones);
            this.Controls.Add(this.BAceptar);
            this.Controls.Add(this.BCancelar);
            this.Controls.Add(this.label1);
            this.Icon = global::qualeRex.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(564, 446);
            this.Name = "FrmAnularDispensacion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "eReceta - Anular Dispensación";
            this.Load += new System.EventHandler(this.FrmAnularDispensacion_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAnularDispensacion_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAnulacionDispensacion_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.MObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoDispensacionesAnul)).EndInit();
            this.xTabControlInfoDispensacionesAnul.ResumeLayout(false);
            this.xTabInfo01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).EndInit();
            this.panelPropExt01.ResumeLayout(false);
            this.panelPropExt01.PerformLayout();
            this.xTabInfo03.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).EndInit();
            this.panelPropExt03.ResumeLayout(false);
            this.panelPropExt03.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Constructor del Formulario
        /// </summary>
        /// <param name="ptIn_Context"></param>
        /// <param name="ptIn_DispAnu"></param>
        public FrmAnularDispensacion(SessionContext ptIn_Context, DispensacionAnulable ptIn_DispAnu)
        {
            // Must run before anything else so the controls exist when Load fills them.
            InitializeComponent();
            this.context = ptIn_Context;
            this.disp = ptIn_DispAnu;
        }

        #region Funciones del formulario
        /// <summary>
        /// Ejecución del evento Load del formulario
        /// </summary>
        private void FrmAnularDispensacion_Load(object sender, System.EventArgs e)
        {
            #region Buscar la posición original de la ventana
            // Registry failures are swallowed, so the form keeps its designer CenterParent
            // placement.
            try
            {
                // The saved position is keyed by the form's Name, so renaming the form loses any
                // stored position.
                formPosition = new valsaVia.Configuracion.CPosition(this.Name);
                if (formPosition.LoadFromRegistry())
                {
                    // Top and Left are applied only for a Normal state, so a maximized or
                    // minimized window is restored by state alone.
                    if (formPosition.State == System.Windows.Forms.FormWindowState.Normal)
                    {
                        this.Top = formPosition.Top;
                        this.Left = formPosition.Left;
                    }
                    this.WindowState = formPosition.State;
                }
            }
            catch
            {
            }
            #endregion
            // Labels are filled after positioning, once the controls are laid out.
            InfoDispensacionAnulable();
        }

        /// <summary>
        /// Evento que dispara la accion de anular la dispensacion.
        /// </summary>
        private void BAceptar_Click(object sender, System.EventArgs e)
        {
            // Runs the whole annul request; the form closes when it finishes.
            AnularDispensacion();
        }

        /// <summary>
        /// Evento que dispara el cierre de la ventana.
        /// </summary>
        private void BCancelar_Click(object sender, System.EventArgs e)
        {
            Cancelar();
        }

        /// <summary>
        /// Evento principal que registra las acciones a ejecutar a partir de 
        /// pulsar determinadas keys.
        /// </summary>
        private void FrmAnulacionDispensacion_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Because KeyPreview is on, F10 fires even while the user is typing in the
            // observations memo.
            if (e.KeyCode == Keys.F10)  //Pulsada la F10 (Aceptar)
                AnularDispensacion();
            // Checked separately from F10, so each key maps to exactly one action.
            if (e.KeyCode == Keys.F9)   //Pulsada la F9 (Cancelar)
                Cancelar();
        }

        /// <summary>
        /// Cancela el proceso de dispensación 
        /// </summary>
        private void Cancelar()
        {
            // DialogResult is set before Close so the caller of ShowDialog receives Cancel.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Función que muestra la información relativa a la dispensación para
        /// que se pueda identificar cual es la dispensación que se quiere anular.
        /// </summary>
        private void InfoDispensacionAnulable()
        {
            // Each label shows either the dispensation value or the shared no-info text when no
            // dispensation was supplied.
            eRGenFunctions.CUtilFormulario.SetTextInLabel(ref toolTip, ref this.lblxDescIDDispensacion, disp != null ? disp.IdDispensacion : eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
            eRGenFunctions.CUtilFormulario.SetTextInLabel(ref toolTip, ref this.lblxDescCodigoRecetaImpresa, disp != null ? disp.Codigo : eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
            // The forced and annulling-professional labels always show the no-info text, whatever
            // the dispensation holds.
            eRGenFunctions.CUtilFormulario.SetTextInLabel(ref toolTip, ref this.lblxPGForzada, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
            eRGenFunctions.CUtilFormulario.SetTextInLabel(ref toolTip, ref this.lblxPGProfesionalAnulador, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
        }

        /// <summary>
        /// Función que ejecuta la petición al administrador de recetas (vía Ws) para 
        /// solicitar la anulación de la dispensación.
        /// </summary>
        private void AnularDispensacion()
        {
            valsaVia.Animacion an = new valsaVia.Animacion();
            string reqMessage = string.Empty;
            string respMessage = string.Empty;
            // Stays at -1 when no gateway call is made, which skips response processing further
            // down.
            int respCall = -1;

            /** Structure API NCD Req **/
            qualeRex.Beans.Ncd.PeticionRegistroAnulacionDispensacion.PeticionRegistroAnulacionDispensacion req =
                    new qualeRex.Beans.Ncd.PeticionRegistroAnulacionDispensacion.PeticionRegistroAnulacionDispensacion();

            try
            {
                // The request carries the AGF from the session, the dispensation id and the memo
                // text as observations.
                req.agf = context.AGF;
                req.dispensacionAnulable = disp.IdDispensacion;
                req.observaciones = MObservaciones.Text;

                #region Serializar objeto Req
                // The serialized XML is used both for the detailed log and as the gateway payload.
                reqMessage = qualeRex.Model.Serializer.Serializar(req);
                #endregion

                #region Register
                // Logs an information event first, then the outgoing message with the current
                // time.
                qualeRex.Classes.CUtilReceta.EventRegister(context, RegisterType.Informacion, "FrmAnulacionDispensacion", "AnularDispensacion", string.Empty, null, null);
                qualeRex.Classes.CUtilReceta.DetailedRegister(context, Classes.CUtilReceta.DetailedRegisterType.Enviar, reqMessage, System.DateTime.Now);
                #endregion

                #region Call Ws
                an.ShowThreaded(valsaVia.Animacion.TipoAnimacion.Rellotge, "Llamando al Servicio Web", "Comunicación con el Servidor en curso...", 0.85, FormStartPosition.CenterParent);
                // Short-circuit: when requests are enabled and the AGF is already authenticated,
                // the login process is skipped. Otherwise authentication is attempted, and if it
                // fails no call is made and respMessage stays empty.
                if ((context.RealizarPeticiones && context.AGFAutentificado) ||
                        (context.Service.LogInService.AutentificacionAGFProcess()))
                {
                    // Returns 0 on success and fills respMessage through the ref parameter.
                    respCall = qualeRex.Classes.APIGateway.PerformCall(reqMessage, ref respMessage, context.Ip, context.Puerto, context);
                }
                an.Close();
                #endregion

                #region Register
                // The response is logged even when it is empty because no call was made.
                qualeRex.Classes.CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, respMessage, System.DateTime.Now);
                #endregion

                #region Procesar respuesta
                Object respObject = null;
                try
                {
                    // Only a return code of 0 leads to parsing. Any other code leaves respObject
                    // null, so no success message is shown.
                    respObject = (respCall != 0) ? null :
                        qualeRex.Classes.APIGateway.processResponse(
                                context, typeof(qualeRex.Beans.Ncd.RespuestaRegistroAnulacionDispensacion.RespuestaRegistroAnulacionDispensacion)
                                , respMessage, qualeRex.Classes.APIGateway.tipoDatos.RegistroAnulacionDispensacion);
                }
                catch (qualeRex.Services.CustomException.ProcessingException ex)
                {
                    // A processing error is shown to the user and respObject stays null. Execution
                    // continues, and the finally block still closes the form.
                    ex.Show(this);
                }
                #endregion

                // The success message is the only positive feedback. Failed calls show nothing
                // here and the form simply closes.
                if (respObject != null)
                {
                    eRGenFunctions.CMessageFunctions.ShowInfoMessage("Anulación correcta.", eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Anular dispensación", this);
                }
            }
            catch (Exception ex)
            {
                // Stops the animation before the error box appears, so the box is not hidden
                // behind it.
                if (an != null)
                    an.Close();
                // The event log entry includes the patient's TIS taken from the session context.
                qualeRex.Classes.CUtilReceta.EventRegister(context, RegisterType.ErrorInesperado, string.Empty, "AnularDispensacion", "Error anulando la dispensación.", new string[] { "TIS:" + context.Paciente.TIS }, ex);
                eRGenFunctions.CMessageFunctions.ShowErrorMessage("Error anulando la dispensación\n" + ex.Message, eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error anulando la dispensación", this);
            }
            finally
            {
                if (an != null)
                    an.Close();
                // Runs after success, processing error and unexpected error alike, so the dialog
                // never stays open after an attempt.
                this.Close();
            }
        }

        /// <summary>
        /// Formats a pharmacy as id, dash, description; for example id 10 and description "Centro"
        /// give "10 - Centro".
        /// </summary>
        private string obtenerFarmacia(qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoFarmaciaBase farmacia)
        {
            string result = string.Empty;
            result = farmacia.id + " - " + farmacia.descripcion;
            return result;
        }

        /// <summary>
        /// Joins the professional id, then the name and both surnames separated by spaces, e.g. "7
        /// - N A1 A2".
        /// </summary>
        private string obtenerProfesional(qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoProfesionalFarmacia profesional)
        {
            string result = string.Empty;
            result = profesional.idProfesional + " - " + profesional.nombre + " " + profesional.apellido1 + " " + profesional.apellido2;
            return result;
        }

        /// <summary>
        /// Formats a product as national code, dash, description.
        /// </summary>
        private string obtenerMedicamento(qualeRex.Beans.Edis.Comu.tipoElementoSinVDM medicamento)
        {
            string result = string.Empty;
            result = medicamento.codigoNacional + " - " + medicamento.descripcion;
            return result;
        }

        /// <summary>
        /// Evento que guarda la última posición y dimensiones de la ventana
        /// en el registro de windows.
        /// </summary>
        private void FrmAnularDispensacion_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            #region Guardar la posición de salida de la ventana
            // Saving is best-effort. Registry errors are ignored so that closing the form is never
            // blocked.
            try
            {
                if (formPosition != null)
                {
                    formPosition.Top = this.Top;
                    formPosition.Left = this.Left;
                    formPosition.Height = this.Height;
                    formPosition.Width = this.Width;
                    // The state is saved alongside the bounds; Load restores Top, Left and this
                    // state.
                    formPosition.State = this.WindowState;
                    formPosition.SaveToRegistry();
                }
            }
            catch
            {
            }
            #endregion
        }
        #endregion
    }
}
