/*
 * Tab panel that lists the dispensations the server recorded between two dates and reconciles them
 * with the local sales history. Inicializar must run before any button is used: it binds the grid
 * to the session's shared DispensacionesServidor source, which Consult fills, Clear empties and
 * Reconcile reads back. Reconcile passes that list and the date range to the reconciliation
 * service and hands the history rows, unmatched items and totals to the main form. Moving the grid
 * focus rewrites the read-only detail panel, and the two resize handlers hold the side panel and
 * grid at fixed sizes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using eRGenForms;
using eRGenFunctions;
using qualeRex.Classes;
using qualeRex.Model;
using qualeRex.Services.CustomException;
using qualeRex.Beans.Ncd.RespuestaConsultarDispensacionesV4;

namespace qualeRex.View.Modules
{
    /// <summary>
    /// Pestaña de las dispensaciones registradas en el servidor en un rango de días de un mes
    /// (ConsultarDispensacionesService). Desde ella se cotejan con las ventas del histórico local,
    /// y el resultado se muestra en la pestaña de cotejo.
    /// </summary>
    public class ModConsultaDispensaciones : BasePanel
    {
        #region Miembros

        /// <summary>
        /// Shared with the session through context.Binding, so other views bound to it see the same
        /// list; it is null until Inicializar runs.
        /// </summary>
        public BindingSource bindingSource;

        #endregion

        #region Controles de la interfaz

        private System.ComponentModel.IContainer components;
        internal SplitContainerControl DispensacionesMainSplitContainerControl;
        internal SplitContainerControl DispensacionesSubSplitContainerControl;
        private GroupControl groupFechas;
        private Label lblDesde;
        private Label lblHasta;
        private DateEdit dEditDesde;
        private DateEdit dEditHasta;
        private CheckBox chkBoxNoFinanciadas;
        private SimpleButton sBtnConsultar;
        private SimpleButton sBtnCotejar;
        private SimpleButton sBtnLimpiar;
        private SimpleButton sBtnClose;
        private SimpleButton sBtnShowHideActions;
        private SimpleButton sBtnShowHideProperties;
        private DevExpress.XtraGrid.GridControl gControlDispensaciones;
        private DevExpress.XtraGrid.Views.Grid.GridView gViewDispensaciones;
        private RichTextBox richTxtDetalle;

        #endregion

        #region Constructor, Dispose e InitializeComponent

        public ModConsultaDispensaciones()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enlaza la parrilla con las dispensaciones del servidor de la sesión.
        /// </summary>
        public void Inicializar(SessionContext context)
        {
            // Every handler reads Context or bindingSource, so this must run before the first
            // click.
            this.Context = context;
            bindingSource = context.Binding.DispensacionesServidor;
            // An empty typed list replaces whatever the shared source held, so the grid shows its
            // columns and Reconcile finds nothing until a query runs.
            bindingSource.DataSource = new List<RespuestaDispensacionesItem>();
            this.gControlDispensaciones.DataSource = bindingSource;
        }

        /// <summary>
        /// Disposes the component container before the base panel's own cleanup.
        /// </summary>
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
            this.DispensacionesMainSplitContainerControl = new SplitContainerControl();
            this.DispensacionesSubSplitContainerControl = new SplitContainerControl();
            this.groupFechas = new GroupControl();
            this.lblDesde = new Label();
            this.lblHasta = new Label();
            this.dEditDesde = new DateEdit();
            this.dEditHasta = new DateEdit();
            this.chkBoxNoFinanciadas = new CheckBox();
            this.sBtnConsultar = new SimpleButton();
            this.sBtnCotejar = new SimpleButton();
            this.sBtnLimpiar = new SimpleButton();
            this.sBtnClose = new SimpleButton();
            this.sBtnShowHideActions = new SimpleButton();
            this.sBtnShowHideProperties = new SimpleButton();
            this.gControlDispensaciones = new DevExpress.XtraGrid.GridControl();
            this.gViewDispensaciones = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.richTxtDetalle = new RichTextBox();
            this.DispensacionesMainSplitContainerControl.SuspendLayout();
            this.DispensacionesSubSplitContainerControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // DispensacionesMainSplitContainerControl
            // 
            this.DispensacionesMainSplitContainerControl.Dock = DockStyle.Fill;
            this.DispensacionesMainSplitContainerControl.Name = "DispensacionesMainSplitContainerControl";
            this.DispensacionesMainSplitContainerControl.Panel1.Controls.Add(this.groupFechas);
            this.DispensacionesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnConsultar);
            this.DispensacionesMainSplitContainerControl.Panel1.Controls.Add(this.chkBoxNoFinanciadas);
            this.DispensacionesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnCotejar);
            this.DispensacionesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnLimpiar);
            this.DispensacionesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnClose);
            this.DispensacionesMainSplitContainerControl.Panel2.Controls.Add(this.DispensacionesSubSplitContainerControl);
            this.DispensacionesMainSplitContainerControl.Size = new Size(759, 439);
            this.DispensacionesMainSplitContainerControl.SplitterPosition = 170;
            // 
            // groupFechas
            // 
            this.groupFechas.Controls.Add(this.lblDesde);
            this.groupFechas.Controls.Add(this.dEditDesde);
            this.groupFechas.Controls.Add(this.lblHasta);
            this.groupFechas.Controls.Add(this.dEditHasta);
            this.groupFechas.Location = new Point(3, 6);
            this.groupFechas.Name = "groupFechas";
            this.groupFechas.Size = new Size(155, 80);
            this.groupFechas.Text = "Días del mismo mes";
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
            // sBtnConsultar
            // 
            this.sBtnConsultar.Image = global::qualeRex.Properties.Resources.x16DispServidor;
            this.sBtnConsultar.Location = new Point(3, 92);
            this.sBtnConsultar.Name = "sBtnConsultar";
            this.sBtnConsultar.Size = new Size(155, 38);
            this.sBtnConsultar.Text = "C&onsultar";
            this.sBtnConsultar.ToolTip = "Consulta en el servidor las dispensaciones realizadas entre las fechas indicadas";
            this.sBtnConsultar.Click += new EventHandler(this.sBtnConsultar_Click);
            // 
            // chkBoxNoFinanciadas
            // 
            this.chkBoxNoFinanciadas.Location = new Point(3, 136);
            this.chkBoxNoFinanciadas.Size = new Size(155, 20);
            this.chkBoxNoFinanciadas.Text = "Incluir no financiadas";
            // 
            // sBtnCotejar
            // 
            this.sBtnCotejar.Image = global::qualeRex.Properties.Resources.x16Conciliacion;
            this.sBtnCotejar.Location = new Point(3, 160);
            this.sBtnCotejar.Name = "sBtnCotejar";
            this.sBtnCotejar.Size = new Size(155, 38);
            this.sBtnCotejar.Text = "Co&tejar con histórico";
            this.sBtnCotejar.ToolTip = "Coteja las dispensaciones del servidor con las ventas guardadas en el histórico";
            this.sBtnCotejar.Click += new EventHandler(this.sBtnCotejar_Click);
            // 
            // sBtnLimpiar
            // 
            this.sBtnLimpiar.Image = global::qualeRex.Properties.Resources.x16RestarScreen;
            this.sBtnLimpiar.Location = new Point(3, 204);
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
            // DispensacionesSubSplitContainerControl
            // 
            this.DispensacionesSubSplitContainerControl.Dock = DockStyle.Fill;
            this.DispensacionesSubSplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.DispensacionesSubSplitContainerControl.Horizontal = false;
            this.DispensacionesSubSplitContainerControl.Name = "DispensacionesSubSplitContainerControl";
            this.DispensacionesSubSplitContainerControl.Panel1.Controls.Add(this.gControlDispensaciones);
            this.DispensacionesSubSplitContainerControl.Panel1.Controls.Add(this.sBtnShowHideActions);
            this.DispensacionesSubSplitContainerControl.Panel1.Controls.Add(this.sBtnShowHideProperties);
            this.DispensacionesSubSplitContainerControl.Panel2.Controls.Add(this.richTxtDetalle);
            this.DispensacionesSubSplitContainerControl.Size = new Size(579, 433);
            this.DispensacionesSubSplitContainerControl.SplitterPosition = 200;
            // 
            // gControlDispensaciones
            // 
            this.gControlDispensaciones.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gControlDispensaciones.Location = new Point(3, 3);
            this.gControlDispensaciones.MainView = this.gViewDispensaciones;
            this.gControlDispensaciones.Name = "gControlDispensaciones";
            this.gControlDispensaciones.Size = new Size(573, 192);
            this.gControlDispensaciones.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gViewDispensaciones });
            // 
            // gViewDispensaciones
            // 
            this.gViewDispensaciones.Columns.AddRange(new GridColumn[] {
                Columna("Fec", "Fecha", 0),
                Columna("Id", "Dispensación", 1),
                Columna("Prod", "Código", 2),
                Columna("Des", "Descripción", 3),
                Columna("Num", "Envases", 4),
                Columna("Pvp", "PVP", 5),
                Columna("Apor", "Aportación", 6),
                Columna("Tipo", "Régimen", 7),
                Columna("TSI", "TSI", 8)});
            this.gViewDispensaciones.GridControl = this.gControlDispensaciones;
            this.gViewDispensaciones.Name = "gViewDispensaciones";
            this.gViewDispensaciones.OptionsBehavior.Editable = false;
            this.gViewDispensaciones.OptionsView.ShowGroupPanel = false;
            this.gViewDispensaciones.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gViewDispensaciones_FocusedRowChanged);
            // 
            // sBtnShowHideActions / sBtnShowHideProperties
            // 
            this.sBtnShowHideActions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.sBtnShowHideActions.Image = global::qualeRex.Properties.Resources.x16NavLeft;
            this.sBtnShowHideActions.Location = new Point(3, 197);
            this.sBtnShowHideActions.Size = new Size(25, 25);
            this.sBtnShowHideActions.ToolTip = "Ocultar Panel Lateral";
            this.sBtnShowHideActions.Click += new EventHandler(this.sBtnShowHideActions_Click);
            this.sBtnShowHideProperties.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.sBtnShowHideProperties.Image = global::qualeRex.Properties.Resources.x16NavDown;
            this.sBtnShowHideProperties.Location = new Point(551, 197);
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
            // ModConsultaDispensaciones
            // 
            this.Controls.Add(this.DispensacionesMainSplitContainerControl);
            this.Name = "ModConsultaDispensaciones";
            this.Size = new Size(759, 439);
            this.Load += new EventHandler(this.ModConsultaDispensaciones_Load);
            this.DispensacionesSubSplitContainerControl.ResumeLayout(false);
            this.DispensacionesMainSplitContainerControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Eventos

        private void ModConsultaDispensaciones_Load(object sender, EventArgs e)
        {
            // Each load resets the range to the first day of the current month through today.
            ReiniciarCamposFecha();
        }

        private void sBtnConsultar_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the date parts of both editors are sent to the server.
                List<RespuestaDispensacionesItem> lista = Context.Service.ConsultarDispService.ConsultarDispensaciones(dEditDesde.DateTime.Date, dEditHasta.DateTime.Date);
                // A null answer keeps the previous rows in the grid and writes no log entry; the
                // detail is still refreshed below.
                if (lista != null)
                {
                    bindingSource.DataSource = lista;
                    CUtilReceta.EventRegister(Context, RegisterType.Suceso, "ModConsultaDispensaciones", "sBtnConsultar_Click", "Consultadas las dispensaciones del servidor.",
                        new string[] { "Desde:" + dEditDesde.DateTime.ToShortDateString(), "Hasta:" + dEditHasta.DateTime.ToShortDateString(), "Dispensaciones:" + lista.Count }, null);
                }
                // Refreshes the detail for whichever row the new data leaves focused, or clears it
                // when there are no rows.
                MostrarDetalle();
            }
            catch (ProcessingException pe)
            {
                pe.Show(this);
            }
        }

        /// <summary>
        /// Coteja las dispensaciones consultadas con las ventas del histórico de las mismas fechas
        /// y lleva el resultado a la pestaña de cotejo.
        /// </summary>
        private void sBtnCotejar_Click(object sender, EventArgs e)
        {
            // Reads the list back from the binding source; the as-cast gives null if the source
            // holds anything else, which counts as nothing to reconcile.
            List<RespuestaDispensacionesItem> lista = bindingSource.DataSource as List<RespuestaDispensacionesItem>;
            if (lista == null || lista.Count == 0)
            {
                CMessageFunctions.ShowAlertMessage("No hay dispensaciones del servidor que cotejar.\nConsulte antes las dispensaciones del periodo.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Cotejo con el servidor", this);
                return;
            }

            try
            {
                List<Historico> listaBd = null;
                List<string> sinAsignar = new List<string>();
                Dictionary<string, int> totales = new Dictionary<string, int>();
                DateTime desde = dEditDesde.DateTime.Date;
                // The upper bound is the start of the day after the last selected day, so a range
                // ending on day 15 is passed as day 16 at 00:00; the same bound goes on to the
                // main form.
                DateTime hasta = dEditHasta.DateTime.Date.AddDays(1);

                // listaBd, sinAsignar and totales are passed by ref and forwarded as they come
                // back; the check box state decides whether non-financed items are included.
                InfoCotejo info = Context.Service.CotejoService.CotejarFromServidor(desde, hasta, lista, ref listaBd, ref sinAsignar, ref totales, chkBoxNoFinanciadas.Checked);
                // Only a non-null result reaches the main form, and the cast requires this panel
                // to sit inside Frm_Principal.
                if (info != null)
                {
                    ((Frm_Principal)this.FindForm()).CargaCotejoServidor(listaBd, sinAsignar, totales, desde, hasta);
                }
            }
            catch (EvaluateException ee)
            {
                // Evaluation errors are shown as a plain alert with their message, while
                // reconciliation errors use their own Show.
                CMessageFunctions.ShowAlertMessage(ee.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Cotejo con el servidor", this);
            }
            catch (CotejoException ce)
            {
                ce.Show(this);
            }
        }

        private void sBtnLimpiar_Click(object sender, EventArgs e)
        {
            // Assigning a new empty list clears the grid while keeping the same shared binding
            // instance.
            bindingSource.DataSource = new List<RespuestaDispensacionesItem>();
            ReiniciarCamposFecha();
            MostrarDetalle();
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            // Closes the whole hosting form, not just this tab.
            this.FindForm().Close();
        }

        private void sBtnShowHideActions_Click(object sender, EventArgs e)
        {
            // Both toggles delegate to the BasePanel helpers, passing the clicked button and the
            // split container to show or hide.
            ShowHideLateralBar(sender, DispensacionesMainSplitContainerControl);
        }

        private void sBtnShowHideProperties_Click(object sender, EventArgs e)
        {
            ShowHideDetailPanel(sender, DispensacionesSubSplitContainerControl);
        }

        private void gViewDispensaciones_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            MostrarDetalle();
        }

        /// <summary>
        /// Mantiene el panel lateral en 170 píxeles.
        /// </summary>
        internal void MainSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e)
        {
            // Nothing happens while SuspendResizeEvent is set; otherwise any drift of the splitter
            // from 170 is undone by resizing the panel and then resetting the splitter.
            if (!this.SuspendResizeEvent && DispensacionesMainSplitContainerControl.SplitterPosition != 170)
            {
                DispensacionesMainSplitContainerControl.Panel1.Size = new Size(170, DispensacionesMainSplitContainerControl.Panel1.Height);
                DispensacionesMainSplitContainerControl.SplitterPosition = 170;
            }
        }

        /// <summary>
        /// Mantiene la parrilla en la altura del panel de detalle configurada.
        /// </summary>
        internal void SubSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e)
        {
            // Same rule for the grid, using DetailPanelHeight from the base panel as the target
            // splitter position.
            if (!this.SuspendResizeEvent && DispensacionesSubSplitContainerControl.SplitterPosition != DetailPanelHeight)
            {
                DispensacionesSubSplitContainerControl.Panel1.Size = new Size(DispensacionesSubSplitContainerControl.Width, DetailPanelHeight);
                DispensacionesSubSplitContainerControl.SplitterPosition = DetailPanelHeight;
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// El rango por defecto va del primer día del mes a hoy.
        /// </summary>
        private void ReiniciarCamposFecha()
        {
            // Day 1 of the current month, with no time part.
            dEditDesde.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // Today at midnight, so on the first of a month both bounds fall on the same day.
            dEditHasta.DateTime = DateTime.Now.Date;
        }

        /// <summary>
        /// Escribe en el panel de detalle los datos de la dispensación seleccionada.
        /// </summary>
        private void MostrarDetalle()
        {
            // GetRow gives null for an invalid handle, as when the grid is empty, and the as-cast
            // gives null for any other row type; the panel is cleared first so that case leaves it
            // empty.
            RespuestaDispensacionesItem d = gViewDispensaciones.GetRow(gViewDispensaciones.FocusedRowHandle) as RespuestaDispensacionesItem;
            richTxtDetalle.Clear();
            if (d == null)
                return;

            // The date always uses the fixed dd/MM/yyyy HH:mm pattern, while amounts below take
            // two decimals with culture separators, so 1234.5 prints as 1,234.50 under an English
            // culture.
            richTxtDetalle.AppendText("Dispensación: " + d.Id + "   Fecha: " + d.Fec.ToString("dd/MM/yyyy HH:mm") + "\n");
            richTxtDetalle.AppendText("Producto: " + d.Prod + " - " + d.Des + "   Prescrito: " + d.PresProd + "\n");
            richTxtDetalle.AppendText("Envases: " + d.Num + "   PVP: " + d.Pvp.ToString("#,##0.00") + "   Aportación: " + d.Apor.ToString("#,##0.00") + "\n");
            richTxtDetalle.AppendText("Facturada: " + (d.Fact ? "Sí" : "No") + "   Profesional: " + d.Prof + "\n");
            // The diligence line is added only when a diligence type is present.
            if (!string.IsNullOrEmpty(d.DilTipo))
                richTxtDetalle.AppendText("Diligencia: " + d.DilTipo + " - " + d.DilMotivo + " " + d.DilObs + "\n");
        }

        #endregion
    }
}
