namespace qualeRex
{
    partial class Frm_Principal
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Principal));
            this.BarraMenu = new System.Windows.Forms.ToolStrip();
            this.MenuPrincipal = new System.Windows.Forms.ToolStripDropDownButton();
            this.MItemTextPrescripcion = new System.Windows.Forms.ToolStripTextBox();
            this.MItemSeparator01 = new System.Windows.Forms.ToolStripSeparator();
            this.MItemImprimirPresc = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirTodas = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirSelecc = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirPreparadas = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirNOPreparadas = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirProxDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirPendientesDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemPendientes = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemSeparatorPendientes = new System.Windows.Forms.ToolStripSeparator();
            this.MItemCotejo = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemDispensarTodas = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirPlantillaCupones = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemTextRegistro = new System.Windows.Forms.ToolStripTextBox();
            this.MItemSeparator04 = new System.Windows.Forms.ToolStripSeparator();
            this.MItemHabilitarDetalle = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemEvitarCierre = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemLimpiarRegistro = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemCopiarTextoSelecc = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemCopiarTodoTexto = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemGuardarRegistro = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirRegistro = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemTextFacturacion = new System.Windows.Forms.ToolStripTextBox();
            this.MItemSeparator06 = new System.Windows.Forms.ToolStripSeparator();
            this.MItemConsultaCierreFacturacion = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemEstablecerCierreFacturacion = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemTextOpciones = new System.Windows.Forms.ToolStripTextBox();
            this.MItemSeparator02 = new System.Windows.Forms.ToolStripSeparator();
            this.configuraciónDeParámetrosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemTerminalServer = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemPaciente = new System.Windows.Forms.ToolStripMenuItem();
            this.finalizarSesiónPacienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cambioDeUsuarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autorizarAuxiliaresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.desautorizarAuxiliarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemSolicitarEncargo = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImpresora = new System.Windows.Forms.ToolStripMenuItem();
            this.informeDeErroresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemTextVentana = new System.Windows.Forms.ToolStripTextBox();
            this.MItemSeparator05 = new System.Windows.Forms.ToolStripSeparator();
            this.MItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.contactoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.Separador01 = new System.Windows.Forms.ToolStripSeparator();
            this.tSLblInfo01 = new System.Windows.Forms.ToolStripLabel();
            this.tSLblDesc01 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelTIS = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabelTSIDesc = new System.Windows.Forms.ToolStripLabel();
            this.tSLblInfo02 = new System.Windows.Forms.ToolStripLabel();
            this.tSLblDesc02 = new System.Windows.Forms.ToolStripLabel();
            this.tSLblInfo03 = new System.Windows.Forms.ToolStripLabel();
            this.tSLblDesc03 = new System.Windows.Forms.ToolStripLabel();
            this.tSLblDesc04 = new System.Windows.Forms.ToolStripLabel();
            this.BarraStatus = new System.Windows.Forms.StatusStrip();
            this.StatusLabelOFFLine = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLblSeparatorOFFLine = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel01 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.xTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xTPagePendientes = new DevExpress.XtraTab.XtraTabPage();
            this.modPrescripcionesPendientes = new qualeRex.View.Modules.ModPrescripcionesPendientes();
            this.xTPageDispensacionesAnulables = new DevExpress.XtraTab.XtraTabPage();
            this.modDispensacionesAnulables = new qualeRex.View.Modules.ModDispensacionesAnulables();
            this.xTPageDispensaciones = new DevExpress.XtraTab.XtraTabPage();
            this.modDispensaciones = new qualeRex.View.Modules.ModDispensaciones();
            this.xTPagePendientesFirmar = new DevExpress.XtraTab.XtraTabPage();
            this.modPendientesFirma = new qualeRex.View.Modules.ModPendientesFirma();
            this.xTPageDispServidor = new DevExpress.XtraTab.XtraTabPage();
            this.modConsultaDispensaciones = new qualeRex.View.Modules.ModConsultaDispensaciones();
            this.xTPageFacturacion = new DevExpress.XtraTab.XtraTabPage();
            this.modFacturacion = new qualeRex.View.Modules.ModFacturacion();
            this.xTPageHistorico = new DevExpress.XtraTab.XtraTabPage();
            this.modHistorico = new qualeRex.View.Modules.ModHistorico();
            this.xTPageCotejo = new DevExpress.XtraTab.XtraTabPage();
            this.modCotejo = new qualeRex.View.Modules.ModCotejo();
            this.xTPageRegistro = new DevExpress.XtraTab.XtraTabPage();
            this.modRegistro = new qualeRex.View.Modules.ModRegistro();
            this.cntxtMenuStripRegistro = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tSMenuItemLimpiarRegistro = new System.Windows.Forms.ToolStripMenuItem();
            this.tSSeparator01 = new System.Windows.Forms.ToolStripSeparator();
            this.tSMenuItemCopiarSeleccionado = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMenuItemCopiarTodo = new System.Windows.Forms.ToolStripMenuItem();
            this.tSSeparator02 = new System.Windows.Forms.ToolStripSeparator();
            this.tSMenuItemGuardarRegistro = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.BarraMenu.SuspendLayout();
            this.BarraStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControl)).BeginInit();
            this.xTabControl.SuspendLayout();
            this.xTPagePendientes.SuspendLayout();
            this.xTPageDispensacionesAnulables.SuspendLayout();
            this.xTPageDispensaciones.SuspendLayout();
            this.xTPagePendientesFirmar.SuspendLayout();
            this.xTPageDispServidor.SuspendLayout();
            this.xTPageFacturacion.SuspendLayout();
            this.xTPageHistorico.SuspendLayout();
            this.xTPageCotejo.SuspendLayout();
            this.xTPageRegistro.SuspendLayout();
            this.cntxtMenuStripRegistro.SuspendLayout();
            this.SuspendLayout();
            // 
            // BarraMenu
            // 
            this.BarraMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuPrincipal,
            this.Separador01,
            this.tSLblInfo01,
            this.tSLblDesc01,
            this.toolStripSeparator1,
            this.toolStripLabelTIS,
            this.toolStripLabelTSIDesc,
            this.tSLblInfo02,
            this.tSLblDesc02,
            this.tSLblInfo03,
            this.tSLblDesc03,
            this.tSLblDesc04});
            this.BarraMenu.Location = new System.Drawing.Point(0, 0);
            this.BarraMenu.Name = "BarraMenu";
            this.BarraMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.BarraMenu.Size = new System.Drawing.Size(750, 25);
            this.BarraMenu.TabIndex = 0;
            // 
            // MenuPrincipal
            // 
            this.MenuPrincipal.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MItemTextPrescripcion,
            this.MItemSeparator01,
            this.MItemImprimirPresc,
            this.MItemPendientes,
            this.MItemDispensarTodas,
            this.MItemImprimirPlantillaCupones,
            this.MItemTextRegistro,
            this.MItemSeparator04,
            this.MItemHabilitarDetalle,
            this.MItemEvitarCierre,
            this.MItemLimpiarRegistro,
            this.MItemCopiarTextoSelecc,
            this.MItemCopiarTodoTexto,
            this.MItemGuardarRegistro,
            this.MItemImprimirRegistro,
            this.MItemTextFacturacion,
            this.MItemSeparator06,
            this.MItemConsultaCierreFacturacion,
            this.MItemEstablecerCierreFacturacion,
            this.MItemTextOpciones,
            this.MItemSeparator02,
            this.configuraciónDeParámetrosToolStripMenuItem,
            this.MItemTerminalServer,
            this.MItemPaciente,
            this.finalizarSesiónPacienteToolStripMenuItem,
            this.cambioDeUsuarioToolStripMenuItem,
            this.autorizarAuxiliaresToolStripMenuItem,
            this.desautorizarAuxiliarToolStripMenuItem,
            this.MItemSolicitarEncargo,
            this.MItemImpresora,
            this.informeDeErroresToolStripMenuItem,
            this.MItemTextVentana,
            this.MItemSeparator05,
            this.MItemAbout,
            this.contactoToolStripMenuItem,
            this.MItemClose});
            this.MenuPrincipal.Image = global::qualeRex.Properties.Resources.x16MenuItem;
            this.MenuPrincipal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuPrincipal.Name = "MenuPrincipal";
            this.MenuPrincipal.Size = new System.Drawing.Size(86, 22);
            this.MenuPrincipal.Text = "Opciones";
            this.MenuPrincipal.DropDownOpening += new System.EventHandler(this.MenuPrincipal_DropDownOpening);
            // 
            // MItemTextPrescripcion
            // 
            this.MItemTextPrescripcion.BackColor = System.Drawing.SystemColors.Menu;
            this.MItemTextPrescripcion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MItemTextPrescripcion.Enabled = false;
            this.MItemTextPrescripcion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MItemTextPrescripcion.ForeColor = System.Drawing.Color.Teal;
            this.MItemTextPrescripcion.Name = "MItemTextPrescripcion";
            this.MItemTextPrescripcion.Size = new System.Drawing.Size(100, 14);
            this.MItemTextPrescripcion.Text = "Prescripciones";
            // 
            // MItemSeparator01
            // 
            this.MItemSeparator01.Name = "MItemSeparator01";
            this.MItemSeparator01.Size = new System.Drawing.Size(259, 6);
            // 
            // MItemImprimirPresc
            // 
            this.MItemImprimirPresc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MItemImprimirTodas,
            this.MItemImprimirSelecc,
            this.MItemImprimirPreparadas,
            this.MItemImprimirNOPreparadas,
            this.MItemImprimirProxDisp,
            this.MItemImprimirPendientesDisp});
            this.MItemImprimirPresc.Image = global::qualeRex.Properties.Resources.x16Printer;
            this.MItemImprimirPresc.Name = "MItemImprimirPresc";
            this.MItemImprimirPresc.Size = new System.Drawing.Size(262, 22);
            this.MItemImprimirPresc.Text = "I&mprimir Prescripciones";
            // 
            // MItemImprimirTodas
            // 
            this.MItemImprimirTodas.Name = "MItemImprimirTodas";
            this.MItemImprimirTodas.Size = new System.Drawing.Size(206, 22);
            this.MItemImprimirTodas.Text = "Toda la &Lista";
            this.MItemImprimirTodas.Click += new System.EventHandler(this.MItemImprimirTodas_Click);
            // 
            // MItemImprimirSelecc
            // 
            this.MItemImprimirSelecc.Name = "MItemImprimirSelecc";
            this.MItemImprimirSelecc.Size = new System.Drawing.Size(206, 22);
            this.MItemImprimirSelecc.Text = "Líneas S&eleccionadas";
            this.MItemImprimirSelecc.Click += new System.EventHandler(this.MItemImprimirSelecc_Click);
            // 
            // MItemImprimirPreparadas
            // 
            this.MItemImprimirPreparadas.Name = "MItemImprimirPreparadas";
            this.MItemImprimirPreparadas.Size = new System.Drawing.Size(206, 22);
            this.MItemImprimirPreparadas.Text = "Líneas P&reparadas";
            this.MItemImprimirPreparadas.Click += new System.EventHandler(this.MItemImprimirPreparadas_Click);
            // 
            // MItemImprimirNOPreparadas
            // 
            this.MItemImprimirNOPreparadas.Name = "MItemImprimirNOPreparadas";
            this.MItemImprimirNOPreparadas.Size = new System.Drawing.Size(206, 22);
            this.MItemImprimirNOPreparadas.Text = "Líneas Si&n Preparar";
            this.MItemImprimirNOPreparadas.Click += new System.EventHandler(this.MItemImprimirNOPreparadas_Click);
            // 
            // MItemImprimirProxDisp
            // 
            this.MItemImprimirProxDisp.Name = "MItemImprimirProxDisp";
            this.MItemImprimirProxDisp.Size = new System.Drawing.Size(206, 22);
            this.MItemImprimirProxDisp.Text = "&Próximas Dispensaciones";
            this.MItemImprimirProxDisp.Click += new System.EventHandler(this.MItemImprimirSinCredito_Click);
            // 
            // MItemImprimirPendientesDisp
            // 
            this.MItemImprimirPendientesDisp.Name = "MItemImprimirPendientesDisp";
            this.MItemImprimirPendientesDisp.Size = new System.Drawing.Size(206, 22);
            this.MItemImprimirPendientesDisp.Text = "Pendientes &Dispensar";
            this.MItemImprimirPendientesDisp.Click += new System.EventHandler(this.MItemImprimirPendientesDisp_Click);
            // 
            // MItemPendientes
            // 
            this.MItemPendientes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MItemSeparatorPendientes,
            this.MItemCotejo});
            this.MItemPendientes.Name = "MItemPendientes";
            this.MItemPendientes.Size = new System.Drawing.Size(262, 22);
            this.MItemPendientes.Text = "Prescripciones &Pendientes";
            // 
            // MItemSeparatorPendientes
            // 
            this.MItemSeparatorPendientes.Name = "MItemSeparatorPendientes";
            this.MItemSeparatorPendientes.Size = new System.Drawing.Size(188, 6);
            // 
            // MItemCotejo
            // 
            this.MItemCotejo.Name = "MItemCotejo";
            this.MItemCotejo.Size = new System.Drawing.Size(191, 22);
            this.MItemCotejo.Text = "C&otejar Prescripciones";
            this.MItemCotejo.Click += new System.EventHandler(this.MItemCotejo_Click);
            // 
            // MItemDispensarTodas
            // 
            this.MItemDispensarTodas.Image = global::qualeRex.Properties.Resources.x16DataUp;
            this.MItemDispensarTodas.Name = "MItemDispensarTodas";
            this.MItemDispensarTodas.Size = new System.Drawing.Size(262, 22);
            this.MItemDispensarTodas.Text = "&Dispensar Todas";
            this.MItemDispensarTodas.Click += new System.EventHandler(this.MItemDispensarTodas_Click);
            // 
            // MItemImprimirPlantillaCupones
            // 
            this.MItemImprimirPlantillaCupones.Image = global::qualeRex.Properties.Resources.x16Printer;
            this.MItemImprimirPlantillaCupones.Name = "MItemImprimirPlantillaCupones";
            this.MItemImprimirPlantillaCupones.Size = new System.Drawing.Size(262, 22);
            this.MItemImprimirPlantillaCupones.Text = "Imprimir Plantilla Cupones Precinto";
            this.MItemImprimirPlantillaCupones.Click += new System.EventHandler(this.MItemImprimirPlantillaCupones_Click);
            // 
            // MItemTextRegistro
            // 
            this.MItemTextRegistro.BackColor = System.Drawing.SystemColors.Menu;
            this.MItemTextRegistro.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MItemTextRegistro.Enabled = false;
            this.MItemTextRegistro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MItemTextRegistro.ForeColor = System.Drawing.Color.Teal;
            this.MItemTextRegistro.Name = "MItemTextRegistro";
            this.MItemTextRegistro.Size = new System.Drawing.Size(100, 14);
            this.MItemTextRegistro.Text = "Registro";
            // 
            // MItemSeparator04
            // 
            this.MItemSeparator04.Name = "MItemSeparator04";
            this.MItemSeparator04.Size = new System.Drawing.Size(259, 6);
            // 
            // MItemHabilitarDetalle
            // 
            this.MItemHabilitarDetalle.Name = "MItemHabilitarDetalle";
            this.MItemHabilitarDetalle.Size = new System.Drawing.Size(262, 22);
            this.MItemHabilitarDetalle.Text = "&Habilitar Registro Detallado";
            this.MItemHabilitarDetalle.Click += new System.EventHandler(this.MItemHabilitarDetalle_Click);
            // 
            // MItemEvitarCierre
            // 
            this.MItemEvitarCierre.Name = "MItemEvitarCierre";
            this.MItemEvitarCierre.Size = new System.Drawing.Size(262, 22);
            this.MItemEvitarCierre.Text = "&Evitar Cierre de la Ventana";
            this.MItemEvitarCierre.Click += new System.EventHandler(this.MItemEvitarCierre_Click);
            // 
            // MItemLimpiarRegistro
            // 
            this.MItemLimpiarRegistro.Image = global::qualeRex.Properties.Resources.x16RestarScreen;
            this.MItemLimpiarRegistro.Name = "MItemLimpiarRegistro";
            this.MItemLimpiarRegistro.Size = new System.Drawing.Size(262, 22);
            this.MItemLimpiarRegistro.Text = "&Limpiar Registro";
            this.MItemLimpiarRegistro.Click += new System.EventHandler(this.MItemLimpiarRegistro_Click);
            // 
            // MItemCopiarTextoSelecc
            // 
            this.MItemCopiarTextoSelecc.Image = global::qualeRex.Properties.Resources.x16Copy;
            this.MItemCopiarTextoSelecc.Name = "MItemCopiarTextoSelecc";
            this.MItemCopiarTextoSelecc.Size = new System.Drawing.Size(262, 22);
            this.MItemCopiarTextoSelecc.Text = "Copiar &Texto Seleccionado";
            this.MItemCopiarTextoSelecc.Click += new System.EventHandler(this.MItemCopiarTextoSelecc_Click);
            // 
            // MItemCopiarTodoTexto
            // 
            this.MItemCopiarTodoTexto.Image = global::qualeRex.Properties.Resources.x16Copy;
            this.MItemCopiarTodoTexto.Name = "MItemCopiarTodoTexto";
            this.MItemCopiarTodoTexto.Size = new System.Drawing.Size(262, 22);
            this.MItemCopiarTodoTexto.Text = "C&opiar Todo el Texto";
            this.MItemCopiarTodoTexto.Click += new System.EventHandler(this.MItemCopiarTodoTexto_Click);
            // 
            // MItemGuardarRegistro
            // 
            this.MItemGuardarRegistro.Image = global::qualeRex.Properties.Resources.x16Save;
            this.MItemGuardarRegistro.Name = "MItemGuardarRegistro";
            this.MItemGuardarRegistro.Size = new System.Drawing.Size(262, 22);
            this.MItemGuardarRegistro.Text = "&Guardar Registro";
            this.MItemGuardarRegistro.Click += new System.EventHandler(this.MItemGuardarRegistro_Click);
            // 
            // MItemImprimirRegistro
            // 
            this.MItemImprimirRegistro.Image = global::qualeRex.Properties.Resources.x16Printer;
            this.MItemImprimirRegistro.Name = "MItemImprimirRegistro";
            this.MItemImprimirRegistro.Size = new System.Drawing.Size(262, 22);
            this.MItemImprimirRegistro.Text = "&Imprimir Registro";
            this.MItemImprimirRegistro.Click += new System.EventHandler(this.MItemImprimirRegistro_Click);
            // 
            // MItemTextFacturacion
            // 
            this.MItemTextFacturacion.BackColor = System.Drawing.SystemColors.Menu;
            this.MItemTextFacturacion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MItemTextFacturacion.Enabled = false;
            this.MItemTextFacturacion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MItemTextFacturacion.ForeColor = System.Drawing.Color.Teal;
            this.MItemTextFacturacion.Name = "MItemTextFacturacion";
            this.MItemTextFacturacion.Size = new System.Drawing.Size(100, 14);
            this.MItemTextFacturacion.Text = "Facturación";
            // 
            // MItemSeparator06
            // 
            this.MItemSeparator06.Name = "MItemSeparator06";
            this.MItemSeparator06.Size = new System.Drawing.Size(259, 6);
            // 
            // MItemConsultaCierreFacturacion
            // 
            this.MItemConsultaCierreFacturacion.Image = global::qualeRex.Properties.Resources.x16CalendarDown;
            this.MItemConsultaCierreFacturacion.Name = "MItemConsultaCierreFacturacion";
            this.MItemConsultaCierreFacturacion.Size = new System.Drawing.Size(262, 22);
            this.MItemConsultaCierreFacturacion.Text = "Consultar Fecha Cierre Facturación";
            this.MItemConsultaCierreFacturacion.Click += new System.EventHandler(this.MItemConsultaCierreFacturacion_Click);
            // 
            // MItemEstablecerCierreFacturacion
            // 
            this.MItemEstablecerCierreFacturacion.Image = global::qualeRex.Properties.Resources.x16CalendarUp;
            this.MItemEstablecerCierreFacturacion.Name = "MItemEstablecerCierreFacturacion";
            this.MItemEstablecerCierreFacturacion.Size = new System.Drawing.Size(262, 22);
            this.MItemEstablecerCierreFacturacion.Text = "Cambiar Fecha Cierre Facturación";
            this.MItemEstablecerCierreFacturacion.Click += new System.EventHandler(this.MItemEstablecerCierreFacturacion_Click);
            // 
            // MItemTextOpciones
            // 
            this.MItemTextOpciones.BackColor = System.Drawing.SystemColors.Menu;
            this.MItemTextOpciones.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MItemTextOpciones.Enabled = false;
            this.MItemTextOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MItemTextOpciones.ForeColor = System.Drawing.Color.Teal;
            this.MItemTextOpciones.Name = "MItemTextOpciones";
            this.MItemTextOpciones.Size = new System.Drawing.Size(100, 14);
            this.MItemTextOpciones.Text = "Opciones";
            // 
            // MItemSeparator02
            // 
            this.MItemSeparator02.Name = "MItemSeparator02";
            this.MItemSeparator02.Size = new System.Drawing.Size(259, 6);
            // 
            // configuraciónDeParámetrosToolStripMenuItem
            // 
            this.configuraciónDeParámetrosToolStripMenuItem.Image = global::qualeRex.Properties.Resources.x16properties;
            this.configuraciónDeParámetrosToolStripMenuItem.Name = "configuraciónDeParámetrosToolStripMenuItem";
            this.configuraciónDeParámetrosToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.configuraciónDeParámetrosToolStripMenuItem.Text = "Configuración de Parámetros";
            this.configuraciónDeParámetrosToolStripMenuItem.Click += new System.EventHandler(this.configuraciónDeParámetrosToolStripMenuItem_Click);
            // 
            // MItemTerminalServer
            // 
            this.MItemTerminalServer.Image = global::qualeRex.Properties.Resources.x16properties;
            this.MItemTerminalServer.Name = "MItemTerminalServer";
            this.MItemTerminalServer.Size = new System.Drawing.Size(262, 22);
            this.MItemTerminalServer.Text = "Configuración Terminal Server";
            this.MItemTerminalServer.Click += new System.EventHandler(this.MItemTerminalServer_Click);
            // 
            // MItemPaciente
            // 
            this.MItemPaciente.Image = global::qualeRex.Properties.Resources.x16Paciente;
            this.MItemPaciente.Name = "MItemPaciente";
            this.MItemPaciente.Size = new System.Drawing.Size(262, 22);
            this.MItemPaciente.Text = "Cambiar de P&aciente";
            this.MItemPaciente.Click += new System.EventHandler(this.MItemPaciente_Click);
            // 
            // finalizarSesiónPacienteToolStripMenuItem
            // 
            this.finalizarSesiónPacienteToolStripMenuItem.Name = "finalizarSesiónPacienteToolStripMenuItem";
            this.finalizarSesiónPacienteToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.finalizarSesiónPacienteToolStripMenuItem.Text = "Finalizar Sesión Paciente";
            this.finalizarSesiónPacienteToolStripMenuItem.Click += new System.EventHandler(this.finalizarSesiónPacienteToolStripMenuItem_Click);
            // 
            // cambioDeUsuarioToolStripMenuItem
            // 
            this.cambioDeUsuarioToolStripMenuItem.Name = "cambioDeUsuarioToolStripMenuItem";
            this.cambioDeUsuarioToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.cambioDeUsuarioToolStripMenuItem.Text = "Cambio de Profesional";
            this.cambioDeUsuarioToolStripMenuItem.Click += new System.EventHandler(this.cambioDeUsuarioToolStripMenuItem_Click);
            // 
            // autorizarAuxiliaresToolStripMenuItem
            // 
            this.autorizarAuxiliaresToolStripMenuItem.Name = "autorizarAuxiliaresToolStripMenuItem";
            this.autorizarAuxiliaresToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.autorizarAuxiliaresToolStripMenuItem.Text = "Autorizar Auxiliares";
            this.autorizarAuxiliaresToolStripMenuItem.Click += new System.EventHandler(this.autorizarAuxiliaresToolStripMenuItem_Click);
            // 
            // desautorizarAuxiliarToolStripMenuItem
            // 
            this.desautorizarAuxiliarToolStripMenuItem.Name = "desautorizarAuxiliarToolStripMenuItem";
            this.desautorizarAuxiliarToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.desautorizarAuxiliarToolStripMenuItem.Text = "Desautorizar Auxiliares";
            this.desautorizarAuxiliarToolStripMenuItem.Click += new System.EventHandler(this.desautorizarAuxiliarToolStripMenuItem_Click);
            // 
            // MItemSolicitarEncargo
            // 
            this.MItemSolicitarEncargo.Name = "MItemSolicitarEncargo";
            this.MItemSolicitarEncargo.Size = new System.Drawing.Size(262, 22);
            this.MItemSolicitarEncargo.Text = "&Solicitar Encargo";
            this.MItemSolicitarEncargo.Click += new System.EventHandler(this.MItemSolicitarEncargo_Click);
            // 
            // MItemImpresora
            // 
            this.MItemImpresora.Image = global::qualeRex.Properties.Resources.x16Printer;
            this.MItemImpresora.Name = "MItemImpresora";
            this.MItemImpresora.Size = new System.Drawing.Size(262, 22);
            this.MItemImpresora.Text = "&Impresora";
            // 
            // informeDeErroresToolStripMenuItem
            // 
            this.informeDeErroresToolStripMenuItem.Image = global::qualeRex.Properties.Resources.x16_report_bug;
            this.informeDeErroresToolStripMenuItem.Name = "informeDeErroresToolStripMenuItem";
            this.informeDeErroresToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.informeDeErroresToolStripMenuItem.Text = "Informe de Errores";
            this.informeDeErroresToolStripMenuItem.Click += new System.EventHandler(this.informeDeErroresToolStripMenuItem_Click);
            // 
            // MItemTextVentana
            // 
            this.MItemTextVentana.BackColor = System.Drawing.SystemColors.Menu;
            this.MItemTextVentana.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MItemTextVentana.Enabled = false;
            this.MItemTextVentana.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MItemTextVentana.ForeColor = System.Drawing.Color.Teal;
            this.MItemTextVentana.Name = "MItemTextVentana";
            this.MItemTextVentana.Size = new System.Drawing.Size(100, 14);
            this.MItemTextVentana.Text = "Ventana";
            // 
            // MItemSeparator05
            // 
            this.MItemSeparator05.Name = "MItemSeparator05";
            this.MItemSeparator05.Size = new System.Drawing.Size(259, 6);
            // 
            // MItemAbout
            // 
            this.MItemAbout.Image = global::qualeRex.Properties.Resources.x16About;
            this.MItemAbout.Name = "MItemAbout";
            this.MItemAbout.Size = new System.Drawing.Size(262, 22);
            this.MItemAbout.Text = "Acerca de...";
            this.MItemAbout.Click += new System.EventHandler(this.MItemAbout_Click);
            // 
            // contactoToolStripMenuItem
            // 
            this.contactoToolStripMenuItem.Name = "contactoToolStripMenuItem";
            this.contactoToolStripMenuItem.Size = new System.Drawing.Size(262, 22);
            this.contactoToolStripMenuItem.Text = "Contacto";
            this.contactoToolStripMenuItem.Click += new System.EventHandler(this.contactoToolStripMenuItem_Click);
            // 
            // MItemClose
            // 
            this.MItemClose.Image = global::qualeRex.Properties.Resources.x16Close;
            this.MItemClose.Name = "MItemClose";
            this.MItemClose.Size = new System.Drawing.Size(262, 22);
            this.MItemClose.Text = "&Cerrar";
            this.MItemClose.Click += new System.EventHandler(this.MItemClose_Click);
            // 
            // Separador01
            // 
            this.Separador01.Name = "Separador01";
            this.Separador01.Size = new System.Drawing.Size(6, 25);
            // 
            // tSLblInfo01
            // 
            this.tSLblInfo01.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSLblInfo01.Name = "tSLblInfo01";
            this.tSLblInfo01.Size = new System.Drawing.Size(62, 22);
            this.tSLblInfo01.Text = "Farmacia:";
            // 
            // tSLblDesc01
            // 
            this.tSLblDesc01.ForeColor = System.Drawing.Color.Navy;
            this.tSLblDesc01.Name = "tSLblDesc01";
            this.tSLblDesc01.Size = new System.Drawing.Size(22, 22);
            this.tSLblDesc01.Text = "---";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabelTIS
            // 
            this.toolStripLabelTIS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripLabelTIS.Name = "toolStripLabelTIS";
            this.toolStripLabelTIS.Size = new System.Drawing.Size(29, 22);
            this.toolStripLabelTIS.Text = "TIS:";
            // 
            // toolStripLabelTSIDesc
            // 
            this.toolStripLabelTSIDesc.ForeColor = System.Drawing.Color.Navy;
            this.toolStripLabelTSIDesc.Name = "toolStripLabelTSIDesc";
            this.toolStripLabelTSIDesc.Size = new System.Drawing.Size(22, 22);
            this.toolStripLabelTSIDesc.Text = "---";
            // 
            // tSLblInfo02
            // 
            this.tSLblInfo02.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSLblInfo02.Name = "tSLblInfo02";
            this.tSLblInfo02.Size = new System.Drawing.Size(59, 22);
            this.tSLblInfo02.Text = "Paciente:";
            // 
            // tSLblDesc02
            // 
            this.tSLblDesc02.ForeColor = System.Drawing.Color.Navy;
            this.tSLblDesc02.Name = "tSLblDesc02";
            this.tSLblDesc02.Size = new System.Drawing.Size(22, 22);
            this.tSLblDesc02.Text = "---";
            // 
            // tSLblInfo03
            // 
            this.tSLblInfo03.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSLblInfo03.Name = "tSLblInfo03";
            this.tSLblInfo03.Size = new System.Drawing.Size(60, 22);
            this.tSLblInfo03.Text = "Régimen:";
            // 
            // tSLblDesc03
            // 
            this.tSLblDesc03.ForeColor = System.Drawing.Color.Navy;
            this.tSLblDesc03.Name = "tSLblDesc03";
            this.tSLblDesc03.Size = new System.Drawing.Size(22, 22);
            this.tSLblDesc03.Text = "---";
            // 
            // tSLblDesc04
            // 
            this.tSLblDesc04.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tSLblDesc04.ForeColor = System.Drawing.Color.Navy;
            this.tSLblDesc04.Name = "tSLblDesc04";
            this.tSLblDesc04.Size = new System.Drawing.Size(82, 22);
            this.tSLblDesc04.Text = "Residenciado";
            this.tSLblDesc04.Visible = false;
            // 
            // BarraStatus
            // 
            this.BarraStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabelOFFLine,
            this.StatusLblSeparatorOFFLine,
            this.StatusLabel01,
            this.toolStripStatusLabel1});
            this.BarraStatus.Location = new System.Drawing.Point(0, 503);
            this.BarraStatus.Name = "BarraStatus";
            this.BarraStatus.Size = new System.Drawing.Size(750, 22);
            this.BarraStatus.TabIndex = 1;
            // 
            // StatusLabelOFFLine
            // 
            this.StatusLabelOFFLine.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StatusLabelOFFLine.ForeColor = System.Drawing.Color.Red;
            this.StatusLabelOFFLine.Name = "StatusLabelOFFLine";
            this.StatusLabelOFFLine.Size = new System.Drawing.Size(84, 17);
            this.StatusLabelOFFLine.Text = "Modo OFFLine";
            this.StatusLabelOFFLine.Visible = false;
            // 
            // StatusLblSeparatorOFFLine
            // 
            this.StatusLblSeparatorOFFLine.Name = "StatusLblSeparatorOFFLine";
            this.StatusLblSeparatorOFFLine.Size = new System.Drawing.Size(10, 17);
            this.StatusLblSeparatorOFFLine.Text = "|";
            this.StatusLblSeparatorOFFLine.Visible = false;
            // 
            // StatusLabel01
            // 
            this.StatusLabel01.Name = "StatusLabel01";
            this.StatusLabel01.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // xTabControl
            // 
            this.xTabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xTabControl.Appearance.Options.UseBackColor = true;
            this.xTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xTabControl.Location = new System.Drawing.Point(0, 25);
            this.xTabControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xTabControl.Name = "xTabControl";
            this.xTabControl.SelectedTabPage = this.xTPagePendientes;
            this.xTabControl.Size = new System.Drawing.Size(750, 478);
            this.xTabControl.TabIndex = 0;
            this.xTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xTPagePendientes,
            this.xTPageDispensacionesAnulables,
            this.xTPageDispensaciones,
            this.xTPagePendientesFirmar,
            this.xTPageDispServidor,
            this.xTPageFacturacion,
            this.xTPageHistorico,
            this.xTPageCotejo,
            this.xTPageRegistro});
            this.xTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xTabControl_SelectedPageChanged);
            // 
            // xTPagePendientes
            // 
            this.xTPagePendientes.Controls.Add(this.modPrescripcionesPendientes);
            this.xTPagePendientes.Image = global::qualeRex.Properties.Resources.x16PrescripconesPendientes;
            this.xTPagePendientes.Name = "xTPagePendientes";
            this.xTPagePendientes.Size = new System.Drawing.Size(746, 450);
            this.xTPagePendientes.Text = "Prescripciones &Pendientes";
            // 
            // modPrescripcionesPendientes
            // 
            this.modPrescripcionesPendientes.Context = null;
            this.modPrescripcionesPendientes.DetailPanelHeight = 200;
            this.modPrescripcionesPendientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modPrescripcionesPendientes.IsDockedMainLayout = false;
            this.modPrescripcionesPendientes.Location = new System.Drawing.Point(0, 0);
            this.modPrescripcionesPendientes.Name = "modPrescripcionesPendientes";
            this.modPrescripcionesPendientes.Size = new System.Drawing.Size(746, 450);
            this.modPrescripcionesPendientes.TabIndex = 0;
            // 
            // xTPageDispensacionesAnulables
            // 
            this.xTPageDispensacionesAnulables.Controls.Add(this.modDispensacionesAnulables);
            this.xTPageDispensacionesAnulables.Image = global::qualeRex.Properties.Resources.x16Anulaciones;
            this.xTPageDispensacionesAnulables.Name = "xTPageDispensacionesAnulables";
            this.xTPageDispensacionesAnulables.PageVisible = false;
            this.xTPageDispensacionesAnulables.Size = new System.Drawing.Size(746, 450);
            this.xTPageDispensacionesAnulables.Text = "Dispensaciones A&nulables";
            // 
            // modDispensacionesAnulables
            // 
            this.modDispensacionesAnulables.Context = null;
            this.modDispensacionesAnulables.DetailPanelHeight = 200;
            this.modDispensacionesAnulables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modDispensacionesAnulables.IsDockedMainLayout = false;
            this.modDispensacionesAnulables.Location = new System.Drawing.Point(0, 0);
            this.modDispensacionesAnulables.Name = "modDispensacionesAnulables";
            this.modDispensacionesAnulables.Size = new System.Drawing.Size(746, 450);
            this.modDispensacionesAnulables.TabIndex = 0;
            // 
            // xTPageDispensaciones
            // 
            this.xTPageDispensaciones.Controls.Add(this.modDispensaciones);
            this.xTPageDispensaciones.Image = global::qualeRex.Properties.Resources.x16DispSincronizar;
            this.xTPageDispensaciones.Name = "xTPageDispensaciones";
            this.xTPageDispensaciones.Size = new System.Drawing.Size(746, 450);
            this.xTPageDispensaciones.Text = "&Dispensaciones";
            // 
            // modDispensaciones
            // 
            this.modDispensaciones.Context = null;
            this.modDispensaciones.DetailPanelHeight = 200;
            this.modDispensaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modDispensaciones.IsDockedMainLayout = false;
            this.modDispensaciones.Location = new System.Drawing.Point(0, 0);
            this.modDispensaciones.Name = "modDispensaciones";
            this.modDispensaciones.Size = new System.Drawing.Size(746, 450);
            this.modDispensaciones.TabIndex = 0;
            // 
            // xTPagePendientesFirmar
            // 
            this.xTPagePendientesFirmar.Controls.Add(this.modPendientesFirma);
            this.xTPagePendientesFirmar.Image = global::qualeRex.Properties.Resources.x16Firmar;
            this.xTPagePendientesFirmar.Name = "xTPagePendientesFirmar";
            this.xTPagePendientesFirmar.PageVisible = false;
            this.xTPagePendientesFirmar.Size = new System.Drawing.Size(746, 450);
            this.xTPagePendientesFirmar.Text = "Pendientes &Firmar";
            // 
            // modPendientesFirma
            // 
            this.modPendientesFirma.Context = null;
            this.modPendientesFirma.DetailPanelHeight = 200;
            this.modPendientesFirma.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modPendientesFirma.IsDockedMainLayout = false;
            this.modPendientesFirma.Location = new System.Drawing.Point(0, 0);
            this.modPendientesFirma.Name = "modPendientesFirma";
            this.modPendientesFirma.Size = new System.Drawing.Size(746, 450);
            this.modPendientesFirma.TabIndex = 0;
            // 
            // xTPageDispServidor
            // 
            this.xTPageDispServidor.Controls.Add(this.modConsultaDispensaciones);
            this.xTPageDispServidor.Image = global::qualeRex.Properties.Resources.x16DispServidor;
            this.xTPageDispServidor.Margin = new System.Windows.Forms.Padding(0);
            this.xTPageDispServidor.Name = "xTPageDispServidor";
            this.xTPageDispServidor.Size = new System.Drawing.Size(746, 450);
            this.xTPageDispServidor.Text = "Dispensaciones &Servidor";
            // 
            // modConsultaDispensaciones
            // 
            this.modConsultaDispensaciones.Context = null;
            this.modConsultaDispensaciones.DetailPanelHeight = 200;
            this.modConsultaDispensaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modConsultaDispensaciones.IsDockedMainLayout = false;
            this.modConsultaDispensaciones.Location = new System.Drawing.Point(0, 0);
            this.modConsultaDispensaciones.Name = "modConsultaDispensaciones";
            this.modConsultaDispensaciones.Size = new System.Drawing.Size(746, 450);
            this.modConsultaDispensaciones.TabIndex = 0;
            // 
            // xTPageFacturacion
            // 
            this.xTPageFacturacion.Controls.Add(this.modFacturacion);
            this.xTPageFacturacion.Image = global::qualeRex.Properties.Resources.x16Facturacion;
            this.xTPageFacturacion.Name = "xTPageFacturacion";
            this.xTPageFacturacion.PageVisible = false;
            this.xTPageFacturacion.Size = new System.Drawing.Size(746, 450);
            this.xTPageFacturacion.Text = "Fac&turación";
            // 
            // modFacturacion
            // 
            this.modFacturacion.Context = null;
            this.modFacturacion.DetailPanelHeight = 200;
            this.modFacturacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modFacturacion.IsDockedMainLayout = false;
            this.modFacturacion.Location = new System.Drawing.Point(0, 0);
            this.modFacturacion.Name = "modFacturacion";
            this.modFacturacion.Size = new System.Drawing.Size(746, 450);
            this.modFacturacion.TabIndex = 0;
            // 
            // xTPageHistorico
            // 
            this.xTPageHistorico.Controls.Add(this.modHistorico);
            this.xTPageHistorico.Image = global::qualeRex.Properties.Resources.x16Historico;
            this.xTPageHistorico.Name = "xTPageHistorico";
            this.xTPageHistorico.Size = new System.Drawing.Size(746, 450);
            this.xTPageHistorico.Text = "&Histórico";
            // 
            // modHistorico
            // 
            this.modHistorico.Context = null;
            this.modHistorico.DetailPanelHeight = 215;
            this.modHistorico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modHistorico.IsDockedMainLayout = false;
            this.modHistorico.Location = new System.Drawing.Point(0, 0);
            this.modHistorico.Name = "modHistorico";
            this.modHistorico.Size = new System.Drawing.Size(746, 450);
            this.modHistorico.TabIndex = 0;
            // 
            // xTPageCotejo
            // 
            this.xTPageCotejo.Controls.Add(this.modCotejo);
            this.xTPageCotejo.Image = global::qualeRex.Properties.Resources.x16Conciliacion;
            this.xTPageCotejo.Name = "xTPageCotejo";
            this.xTPageCotejo.Size = new System.Drawing.Size(746, 450);
            this.xTPageCotejo.Text = "&Cotejo";
            // 
            // modCotejo
            // 
            this.modCotejo.Context = null;
            this.modCotejo.DetailPanelHeight = 200;
            this.modCotejo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modCotejo.IsDockedMainLayout = false;
            this.modCotejo.Location = new System.Drawing.Point(0, 0);
            this.modCotejo.Name = "modCotejo";
            this.modCotejo.Size = new System.Drawing.Size(746, 450);
            this.modCotejo.TabIndex = 0;
            // 
            // xTPageRegistro
            // 
            this.xTPageRegistro.Controls.Add(this.modRegistro);
            this.xTPageRegistro.Image = global::qualeRex.Properties.Resources.x16Registro;
            this.xTPageRegistro.Name = "xTPageRegistro";
            this.xTPageRegistro.Size = new System.Drawing.Size(746, 450);
            this.xTPageRegistro.Text = "&Registro";
            // 
            // modRegistro
            // 
            this.modRegistro.Context = null;
            this.modRegistro.DetailPanelHeight = 200;
            this.modRegistro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modRegistro.IsDockedMainLayout = false;
            this.modRegistro.Location = new System.Drawing.Point(0, 0);
            this.modRegistro.Name = "modRegistro";
            this.modRegistro.Size = new System.Drawing.Size(746, 450);
            this.modRegistro.TabIndex = 0;
            // 
            // cntxtMenuStripRegistro
            // 
            this.cntxtMenuStripRegistro.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cntxtMenuStripRegistro.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMenuItemLimpiarRegistro,
            this.tSSeparator01,
            this.tSMenuItemCopiarSeleccionado,
            this.tSMenuItemCopiarTodo,
            this.tSSeparator02,
            this.tSMenuItemGuardarRegistro});
            this.cntxtMenuStripRegistro.Name = "cntxtMenuStripRegistro";
            this.cntxtMenuStripRegistro.Size = new System.Drawing.Size(220, 104);
            // 
            // tSMenuItemLimpiarRegistro
            // 
            this.tSMenuItemLimpiarRegistro.Image = global::qualeRex.Properties.Resources.x16RestarScreen;
            this.tSMenuItemLimpiarRegistro.Name = "tSMenuItemLimpiarRegistro";
            this.tSMenuItemLimpiarRegistro.Size = new System.Drawing.Size(219, 22);
            this.tSMenuItemLimpiarRegistro.Text = "&Limpiar Registro";
            // 
            // tSSeparator01
            // 
            this.tSSeparator01.Name = "tSSeparator01";
            this.tSSeparator01.Size = new System.Drawing.Size(216, 6);
            // 
            // tSMenuItemCopiarSeleccionado
            // 
            this.tSMenuItemCopiarSeleccionado.Image = global::qualeRex.Properties.Resources.x16Copy;
            this.tSMenuItemCopiarSeleccionado.Name = "tSMenuItemCopiarSeleccionado";
            this.tSMenuItemCopiarSeleccionado.Size = new System.Drawing.Size(219, 22);
            this.tSMenuItemCopiarSeleccionado.Text = "Copiar Texto &Seleccionado";
            // 
            // tSMenuItemCopiarTodo
            // 
            this.tSMenuItemCopiarTodo.Image = global::qualeRex.Properties.Resources.x16Copy;
            this.tSMenuItemCopiarTodo.Name = "tSMenuItemCopiarTodo";
            this.tSMenuItemCopiarTodo.Size = new System.Drawing.Size(219, 22);
            this.tSMenuItemCopiarTodo.Text = "&Copiar Todo el Texto";
            // 
            // tSSeparator02
            // 
            this.tSSeparator02.Name = "tSSeparator02";
            this.tSSeparator02.Size = new System.Drawing.Size(216, 6);
            // 
            // tSMenuItemGuardarRegistro
            // 
            this.tSMenuItemGuardarRegistro.Image = global::qualeRex.Properties.Resources.x16Save;
            this.tSMenuItemGuardarRegistro.Name = "tSMenuItemGuardarRegistro";
            this.tSMenuItemGuardarRegistro.Size = new System.Drawing.Size(219, 22);
            this.tSMenuItemGuardarRegistro.Text = "&Guardar Registro";
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
            // 
            // Frm_Principal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 525);
            this.Controls.Add(this.xTabControl);
            this.Controls.Add(this.BarraStatus);
            this.Controls.Add(this.BarraMenu);
            this.Icon = global::qualeRex.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(758, 552);
            this.Name = "Frm_Principal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Minetra - Dispensación de Recetas Electrónicas del País Vasco";
            this.Load += new System.EventHandler(this.Frm_Principal_Load);
            this.Shown += new System.EventHandler(this.Frm_Principal_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Frm_Principal_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_Principal_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_Principal_KeyDown);
            this.BarraMenu.ResumeLayout(false);
            this.BarraMenu.PerformLayout();
            this.BarraStatus.ResumeLayout(false);
            this.BarraStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControl)).EndInit();
            this.xTabControl.ResumeLayout(false);
            this.xTPagePendientes.ResumeLayout(false);
            this.xTPageDispensacionesAnulables.ResumeLayout(false);
            this.xTPageDispensaciones.ResumeLayout(false);
            this.xTPagePendientesFirmar.ResumeLayout(false);
            this.xTPageDispServidor.ResumeLayout(false);
            this.xTPageFacturacion.ResumeLayout(false);
            this.xTPageHistorico.ResumeLayout(false);
            this.xTPageCotejo.ResumeLayout(false);
            this.xTPageRegistro.ResumeLayout(false);
            this.cntxtMenuStripRegistro.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.ToolStrip BarraMenu;
        internal System.Windows.Forms.StatusStrip BarraStatus;
        internal System.Windows.Forms.ToolStripStatusLabel StatusLabel01;
        internal System.Windows.Forms.ToolStripDropDownButton MenuPrincipal;
        private System.Windows.Forms.ToolStripSeparator Separador01;
        private DevExpress.XtraTab.XtraTabPage xTPageRegistro;
        private System.Windows.Forms.ToolStripMenuItem MItemImpresora;
        private System.Windows.Forms.ToolStripTextBox MItemTextOpciones;
        private System.Windows.Forms.ToolStripTextBox MItemTextVentana;
        private System.Windows.Forms.ToolStripSeparator MItemSeparator02;
        private System.Windows.Forms.ToolStripMenuItem MItemClose;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirPresc;
        private System.Windows.Forms.ToolStripMenuItem MItemPendientes;
        private System.Windows.Forms.ToolStripMenuItem MItemDispensarTodas;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirTodas;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirSelecc;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirPreparadas;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirNOPreparadas;
        private System.Windows.Forms.ToolStripTextBox MItemTextPrescripcion;
        private System.Windows.Forms.ToolStripSeparator MItemSeparator01;
        private System.Windows.Forms.ToolStripSeparator MItemSeparator04;
        private System.Windows.Forms.ToolStripTextBox MItemTextRegistro;
        private System.Windows.Forms.ToolStripSeparator MItemSeparator05;
        private System.Windows.Forms.ToolStripMenuItem MItemHabilitarDetalle;
        private System.Windows.Forms.ToolStripMenuItem MItemEvitarCierre;
        private System.Windows.Forms.ToolStripMenuItem MItemLimpiarRegistro;
        private System.Windows.Forms.ToolStripMenuItem MItemCopiarTextoSelecc;
        private System.Windows.Forms.ToolStripMenuItem MItemCopiarTodoTexto;
        private System.Windows.Forms.ToolStripMenuItem MItemGuardarRegistro;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirRegistro;
        private System.Windows.Forms.ToolStripLabel tSLblInfo01;
        private System.Windows.Forms.ToolStripLabel tSLblDesc01;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tSLblInfo02;
        private System.Windows.Forms.ToolStripLabel tSLblInfo03;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem MItemPaciente;
        private System.Windows.Forms.ContextMenuStrip cntxtMenuStripRegistro;
        private System.Windows.Forms.ToolStripMenuItem tSMenuItemLimpiarRegistro;
        private System.Windows.Forms.ToolStripSeparator tSSeparator01;
        private System.Windows.Forms.ToolStripMenuItem tSMenuItemCopiarSeleccionado;
        private System.Windows.Forms.ToolStripMenuItem tSMenuItemCopiarTodo;
        private System.Windows.Forms.ToolStripSeparator tSSeparator02;
        private System.Windows.Forms.ToolStripMenuItem tSMenuItemGuardarRegistro;
        private System.Windows.Forms.ToolStripSeparator MItemSeparatorPendientes;
        private System.Windows.Forms.ToolStripMenuItem MItemCotejo;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabelOFFLine;
        private System.Windows.Forms.ToolStripStatusLabel StatusLblSeparatorOFFLine;
        private System.Windows.Forms.ToolStripMenuItem MItemAbout;
        internal DevExpress.XtraTab.XtraTabPage xTPagePendientes;
        private qualeRex.View.Modules.ModPrescripcionesPendientes modPrescripcionesPendientes;
        private System.Windows.Forms.ToolStripMenuItem contactoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autorizarAuxiliaresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem desautorizarAuxiliarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configuraciónDeParámetrosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem informeDeErroresToolStripMenuItem;
        internal System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ToolStripMenuItem cambioDeUsuarioToolStripMenuItem;
        private qualeRex.View.Modules.ModRegistro modRegistro;
        private DevExpress.XtraTab.XtraTabPage xTPageDispensacionesAnulables;
        private DevExpress.XtraTab.XtraTabPage xTPageDispensaciones;
        private DevExpress.XtraTab.XtraTabPage xTPageFacturacion;
        private DevExpress.XtraTab.XtraTabPage xTPagePendientesFirmar;
        private qualeRex.View.Modules.ModDispensacionesAnulables modDispensacionesAnulables;
        private qualeRex.View.Modules.ModDispensaciones modDispensaciones;
        private qualeRex.View.Modules.ModFacturacion modFacturacion;
        private qualeRex.View.Modules.ModPendientesFirma modPendientesFirma;
        private System.Windows.Forms.ToolStripMenuItem finalizarSesiónPacienteToolStripMenuItem;
        internal DevExpress.XtraTab.XtraTabControl xTabControl;
        private System.Windows.Forms.ToolStripLabel toolStripLabelTIS;
        internal System.Windows.Forms.ToolStripLabel toolStripLabelTSIDesc;
        internal System.Windows.Forms.ToolStripLabel tSLblDesc02;
        internal System.Windows.Forms.ToolStripLabel tSLblDesc03;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirProxDisp;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirPendientesDisp;
        private System.Windows.Forms.ToolStripMenuItem MItemSolicitarEncargo;
        private DevExpress.XtraTab.XtraTabPage xTPageHistorico;
        private qualeRex.View.Modules.ModHistorico modHistorico;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirPlantillaCupones;
        private DevExpress.XtraTab.XtraTabPage xTPageDispServidor;
        private qualeRex.View.Modules.ModConsultaDispensaciones modConsultaDispensaciones;
        private System.Windows.Forms.ToolStripTextBox MItemTextFacturacion;
        private System.Windows.Forms.ToolStripSeparator MItemSeparator06;
        private System.Windows.Forms.ToolStripMenuItem MItemConsultaCierreFacturacion;
        private System.Windows.Forms.ToolStripMenuItem MItemEstablecerCierreFacturacion;
        private DevExpress.XtraTab.XtraTabPage xTPageCotejo;
        internal qualeRex.View.Modules.ModCotejo modCotejo;
        private System.Windows.Forms.ToolStripMenuItem MItemTerminalServer;
        internal System.Windows.Forms.ToolStripLabel tSLblDesc04;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    }
}
