using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using eRGenForms;
using eRGenFunctions;
using qualeRex.Classes;
using qualeRex.Model;

namespace qualeRex.View.Modules
{
    /// <summary>
    /// Pestaña del histórico local: las dispensaciones guardadas en la base de datos
    /// (HistoricoService), filtradas por el código TIS del paciente y un rango de fechas, con el
    /// detalle de la fila seleccionada.
    /// </summary>
    public class ModHistorico : BasePanel
    {
        #region Miembros

        public BindingSource bindingHistorico;

        #endregion

        #region Controles de la interfaz

        private System.ComponentModel.IContainer components;
        internal SplitContainerControl MainSplitContainer;
        internal SplitContainerControl SubSplitContainer;
        internal ComboBox cBoxTsi;
        private Label lblTsi;
        private GroupControl groupFechas;
        private Label lblDesde;
        private Label lblHasta;
        private DateEdit dEditDesde;
        private DateEdit dEditHasta;
        private SimpleButton sBtnBuscar;
        private SimpleButton sBtnLimpiar;
        private SimpleButton sBtnClose;
        private SimpleButton sBtnShowHideActions;
        private SimpleButton sBtnShowHideProperties;
        private DevExpress.XtraGrid.GridControl gControlHistorico;
        private DevExpress.XtraGrid.Views.Grid.GridView gViewHistorico;
        private RichTextBox richTxtDetalle;

        #endregion

        #region Constructor, Dispose e InitializeComponent

        public ModHistorico()
        {
            InitializeComponent();

            bindingHistorico = new BindingSource(new List<Historico>(), string.Empty);
            this.gControlHistorico.DataSource = bindingHistorico;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainSplitContainer = new SplitContainerControl();
            this.SubSplitContainer = new SplitContainerControl();
            this.cBoxTsi = new ComboBox();
            this.lblTsi = new Label();
            this.groupFechas = new GroupControl();
            this.lblDesde = new Label();
            this.lblHasta = new Label();
            this.dEditDesde = new DateEdit();
            this.dEditHasta = new DateEdit();
            this.sBtnBuscar = new SimpleButton();
            this.sBtnLimpiar = new SimpleButton();
            this.sBtnClose = new SimpleButton();
            this.sBtnShowHideActions = new SimpleButton();
            this.sBtnShowHideProperties = new SimpleButton();
            this.gControlHistorico = new DevExpress.XtraGrid.GridControl();
            this.gViewHistorico = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.richTxtDetalle = new RichTextBox();
            this.MainSplitContainer.SuspendLayout();
            this.SubSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainSplitContainer
            // 
            this.MainSplitContainer.Dock = DockStyle.Fill;
            this.MainSplitContainer.Name = "MainSplitContainer";
            this.MainSplitContainer.Panel1.Controls.Add(this.lblTsi);
            this.MainSplitContainer.Panel1.Controls.Add(this.cBoxTsi);
            this.MainSplitContainer.Panel1.Controls.Add(this.groupFechas);
            this.MainSplitContainer.Panel1.Controls.Add(this.sBtnBuscar);
            this.MainSplitContainer.Panel1.Controls.Add(this.sBtnLimpiar);
            this.MainSplitContainer.Panel1.Controls.Add(this.sBtnClose);
            this.MainSplitContainer.Panel2.Controls.Add(this.SubSplitContainer);
            this.MainSplitContainer.Size = new Size(759, 439);
            this.MainSplitContainer.SplitterPosition = 170;
            // 
            // lblTsi / cBoxTsi
            // 
            this.lblTsi.Location = new Point(3, 6);
            this.lblTsi.Size = new Size(155, 16);
            this.lblTsi.Text = "TIS del paciente:";
            this.cBoxTsi.DropDownStyle = ComboBoxStyle.DropDown;
            this.cBoxTsi.Location = new Point(3, 24);
            this.cBoxTsi.Name = "cBoxTsi";
            this.cBoxTsi.Size = new Size(155, 21);
            this.cBoxTsi.TabIndex = 0;
            // 
            // groupFechas
            // 
            this.groupFechas.Controls.Add(this.lblDesde);
            this.groupFechas.Controls.Add(this.dEditDesde);
            this.groupFechas.Controls.Add(this.lblHasta);
            this.groupFechas.Controls.Add(this.dEditHasta);
            this.groupFechas.Location = new Point(3, 52);
            this.groupFechas.Name = "groupFechas";
            this.groupFechas.Size = new Size(155, 80);
            this.groupFechas.Text = "Fechas";
            this.lblDesde.Location = new Point(5, 24);
            this.lblDesde.Size = new Size(45, 16);
            this.lblDesde.Text = "Desde:";
            this.dEditDesde.Location = new Point(53, 20);
            this.dEditDesde.Name = "dEditDesde";
            this.dEditDesde.Size = new Size(97, 22);
            this.lblHasta.Location = new Point(5, 52);
            this.lblHasta.Size = new Size(45, 16);
            this.lblHasta.Text = "Hasta:";
            this.dEditHasta.Location = new Point(53, 48);
            this.dEditHasta.Name = "dEditHasta";
            this.dEditHasta.Size = new Size(97, 22);
            // 
            // sBtnBuscar
            // 
            this.sBtnBuscar.Image = global::qualeRex.Properties.Resources.x16DataDown;
            this.sBtnBuscar.Location = new Point(3, 138);
            this.sBtnBuscar.Name = "sBtnBuscar";
            this.sBtnBuscar.Size = new Size(155, 38);
            this.sBtnBuscar.Text = "&Buscar";
            this.sBtnBuscar.ToolTip = "Busca en el histórico las dispensaciones del paciente entre las fechas indicadas";
            this.sBtnBuscar.Click += new EventHandler(this.sBtnBuscar_Click);
            // 
            // sBtnLimpiar
            // 
            this.sBtnLimpiar.Image = global::qualeRex.Properties.Resources.x16RestarScreen;
            this.sBtnLimpiar.Location = new Point(3, 182);
            this.sBtnLimpiar.Name = "sBtnLimpiar";
            this.sBtnLimpiar.Size = new Size(155, 38);
            this.sBtnLimpiar.Text = "&Limpiar";
            this.sBtnLimpiar.Click += new EventHandler(this.sBtnLimpiar_Click);
            // 
            // sBtnClose
            // 
            this.sBtnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.sBtnClose.Image = global::qualeRex.Properties.Resources.x16Close;
            this.sBtnClose.Location = new Point(3, 389);
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Size = new Size(155, 38);
            this.sBtnClose.Text = "&Cerrar la ventana";
            this.sBtnClose.ToolTip = "Cierra la ventana de receta electrónica";
            this.sBtnClose.Click += new EventHandler(this.sBtnClose_Click);
            // 
            // SubSplitContainer
            // 
            this.SubSplitContainer.Dock = DockStyle.Fill;
            this.SubSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.SubSplitContainer.Horizontal = false;
            this.SubSplitContainer.Name = "SubSplitContainer";
            this.SubSplitContainer.Panel1.Controls.Add(this.gControlHistorico);
            this.SubSplitContainer.Panel1.Controls.Add(this.sBtnShowHideActions);
            this.SubSplitContainer.Panel1.Controls.Add(this.sBtnShowHideProperties);
            this.SubSplitContainer.Panel2.Controls.Add(this.richTxtDetalle);
            this.SubSplitContainer.Size = new Size(579, 433);
            this.SubSplitContainer.SplitterPosition = 215;
            // 
            // gControlHistorico
            // 
            this.gControlHistorico.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gControlHistorico.Location = new Point(3, 3);
            this.gControlHistorico.MainView = this.gViewHistorico;
            this.gControlHistorico.Name = "gControlHistorico";
            this.gControlHistorico.Size = new Size(573, 207);
            this.gControlHistorico.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gViewHistorico });
            // 
            // gViewHistorico
            // 
            this.gViewHistorico.Columns.AddRange(new GridColumn[] {
                Columna("Fecha", "Fecha", 0),
                Columna("Tsi", "TIS", 1),
                Columna("IdPrescripcion", "Prescripción", 2),
                Columna("DescripcionPrescrito", "Prescrito", 3),
                Columna("CodigoDispensado", "Código", 4),
                Columna("DescripcionDispensado", "Dispensado", 5),
                Columna("Unidades", "Uds.", 6),
                Columna("Pvp", "PVP", 7),
                Columna("AportacionReal", "Aportación", 8)});
            this.gViewHistorico.GridControl = this.gControlHistorico;
            this.gViewHistorico.Name = "gViewHistorico";
            this.gViewHistorico.OptionsBehavior.Editable = false;
            this.gViewHistorico.OptionsView.ShowGroupPanel = false;
            this.gViewHistorico.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gViewHistorico_FocusedRowChanged);
            // 
            // sBtnShowHideActions / sBtnShowHideProperties
            // 
            this.sBtnShowHideActions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.sBtnShowHideActions.Image = global::qualeRex.Properties.Resources.x16NavLeft;
            this.sBtnShowHideActions.Location = new Point(3, 212);
            this.sBtnShowHideActions.Size = new Size(25, 25);
            this.sBtnShowHideActions.ToolTip = "Ocultar Panel Lateral";
            this.sBtnShowHideActions.Click += new EventHandler(this.sBtnShowHideActions_Click);
            this.sBtnShowHideProperties.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.sBtnShowHideProperties.Image = global::qualeRex.Properties.Resources.x16NavDown;
            this.sBtnShowHideProperties.Location = new Point(551, 212);
            this.sBtnShowHideProperties.Size = new Size(25, 25);
            this.sBtnShowHideProperties.ToolTip = "Ocultar Panel de Detalles";
            this.sBtnShowHideProperties.Click += new EventHandler(this.sBtnShowHideProperties_Click);
            // 
            // richTxtDetalle
            // 
            this.richTxtDetalle.BackColor = Color.LemonChiffon;
            this.richTxtDetalle.Dock = DockStyle.Fill;
            this.richTxtDetalle.Name = "richTxtDetalle";
            this.richTxtDetalle.ReadOnly = true;
            // 
            // ModHistorico
            // 
            this.Controls.Add(this.MainSplitContainer);
            this.Name = "ModHistorico";
            this.Size = new Size(759, 439);
            this.Load += new EventHandler(this.ModHistorico_Load);
            this.SubSplitContainer.ResumeLayout(false);
            this.MainSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Eventos

        private void ModHistorico_Load(object sender, EventArgs e)
        {
            ReiniciarCamposFecha();
        }

        private void sBtnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                List<Historico> lista = Context.Service.HistoricoService.Buscar(cBoxTsi.Text.Trim(), dEditDesde.DateTime.Date, dEditHasta.DateTime.Date.AddDays(1));
                bindingHistorico.DataSource = lista ?? new List<Historico>();
                MostrarDetalle();

                CUtilReceta.EventRegister(Context, RegisterType.Suceso, "ModHistorico", "sBtnBuscar_Click", "Consultado el histórico de dispensaciones.",
                    new string[] { "TIS:" + cBoxTsi.Text, "Dispensaciones:" + bindingHistorico.Count }, null);
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "ModHistorico", "sBtnBuscar_Click", "Error al consultar el histórico de dispensaciones.", null, ex);
                CMessageFunctions.ShowErrorMessage("No se ha podido consultar el histórico de dispensaciones:\n\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Histórico", this);
            }
        }

        private void sBtnLimpiar_Click(object sender, EventArgs e)
        {
            bindingHistorico.DataSource = new List<Historico>();
            cBoxTsi.Text = string.Empty;
            ReiniciarCamposFecha();
            MostrarDetalle();
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.FindForm().Close();
        }

        private void sBtnShowHideActions_Click(object sender, EventArgs e)
        {
            ShowHideLateralBar(sender, MainSplitContainer);
        }

        private void sBtnShowHideProperties_Click(object sender, EventArgs e)
        {
            ShowHideDetailPanel(sender, SubSplitContainer);
        }

        private void gViewHistorico_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            MostrarDetalle();
        }

        /// <summary>
        /// Mantiene el panel lateral en 170 píxeles.
        /// </summary>
        internal void MainSplitContainer_SizeChanged(object sender, EventArgs e)
        {
            if (!this.SuspendResizeEvent && MainSplitContainer.SplitterPosition != 170)
            {
                MainSplitContainer.Panel1.Size = new Size(170, MainSplitContainer.Panel1.Height);
                MainSplitContainer.SplitterPosition = 170;
            }
        }

        /// <summary>
        /// Mantiene la parrilla en la altura del panel de detalle configurada.
        /// </summary>
        internal void SubSplitContainer_SizeChanged(object sender, EventArgs e)
        {
            if (!this.SuspendResizeEvent && SubSplitContainer.SplitterPosition != DetailPanelHeight)
            {
                SubSplitContainer.Panel1.Size = new Size(SubSplitContainer.Width, DetailPanelHeight);
                SubSplitContainer.SplitterPosition = DetailPanelHeight;
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// El rango por defecto va de un mes atrás a hoy.
        /// </summary>
        private void ReiniciarCamposFecha()
        {
            dEditDesde.DateTime = DateTime.Now.Date.AddMonths(-1);
            dEditHasta.DateTime = DateTime.Now.Date;
        }

        /// <summary>
        /// Escribe en el panel de detalle los datos de la dispensación seleccionada.
        /// </summary>
        private void MostrarDetalle()
        {
            richTxtDetalle.Clear();
            Historico h = gViewHistorico.GetRow(gViewHistorico.FocusedRowHandle) as Historico;
            if (h == null)
                return;

            richTxtDetalle.AppendText("Dispensación: " + h.IdDispensacion + "   Crédito: " + h.IdCredito + "\n");
            richTxtDetalle.AppendText("Prescrito: " + h.CodigoPrescrito + " - " + h.DescripcionPrescrito + "\n");
            richTxtDetalle.AppendText("Dispensado: " + h.CodigoDispensado + " - " + h.DescripcionDispensado + "\n");
            richTxtDetalle.AppendText("Aportación teórica: " + h.AportacionTeorica.ToString("#,##0.00") + "   Aportación real: " + h.AportacionReal.ToString("#,##0.00") + "\n");
            if (!string.IsNullOrEmpty(h.DiligenciaTipo))
                richTxtDetalle.AppendText("Diligencia: " + h.DiligenciaTipo + " - " + h.DiligenciaMotivo + " " + h.DiligenciaObservaciones + "\n");
            richTxtDetalle.AppendText("Vendedor: " + h.Vendedor + "   Puesto: " + h.Maquina + "\n");
        }

        #endregion
    }
}
