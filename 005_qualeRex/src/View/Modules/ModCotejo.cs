/*
 * Loads the prescription sales of a date range into a grid bound to the session's binding source,
 * lets the user scan codes one by one to mark sold packs as read, then hands the unmatched codes
 * to CotejoService.Cotejar and writes a summary. Inicializar must run first, because every handler
 * uses Context and bindingSource. The scan handler changes the Historico rows in place and
 * refreshes the grid. listaSinAsignar is state shared by the scan handler, the unassigned-articles
 * dialog and Cotejar, and its count is shown on a button. CargaCotejoServidor is a second way in
 * that receives a comparison the server already made.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using eRGenForms;
using eRGenFunctions;
using qualeRex.Classes;
using qualeRex.Model;
using qualeRex.Services;
using qualeRex.Services.CustomException;
using qualeRex.View.Forms;

namespace qualeRex.View.Modules
{
    /// <summary>
    /// Pestaña de cotejo: las ventas de receta del histórico local de un periodo (una fila por
    /// envase) frente a los envases que se leen con el lector o las dispensaciones del servidor
    /// (CotejoService). Los códigos leídos que no casan con ninguna venta quedan como artículos
    /// sin asignar, que se revisan con FrmArticulosSinAsignar.
    /// </summary>
    public class ModCotejo : BasePanel
    {
        #region Miembros

        /// <summary>
        /// Null until Inicializar runs; it is the session's own BindingSource, so its DataSource is
        /// the sales list the service fills.
        /// </summary>
        public BindingSource bindingSource;
        /// <summary>
        /// Codes that were scanned but matched no unread sale. It is cleared on a new load and
        /// replaced by the dialog's list or the caller's list.
        /// </summary>
        private List<string> listaSinAsignar = new List<string>();

        #endregion

        #region Controles de la interfaz

        private System.ComponentModel.IContainer components;
        internal SplitContainerControl MainSplitContainerControl;
        internal SplitContainerControl SubSplitContainerControl;
        private GroupControl groupFechas;
        private Label lblDesde;
        private Label lblHasta;
        private DateEdit dEditDesde;
        private DateEdit dEditHasta;
        private CheckBox chkBoxNoFinanciadas;
        private SimpleButton sBtnObtenerVentas;
        private Label lblLector;
        private TextBox txtBoxLector;
        private SimpleButton sBtnSinAsignar;
        private SimpleButton sBtnCotejar;
        private Label lblFiltro;
        private ComboBox cBoxFiltro;
        private SimpleButton sBtnImprimir;
        private SimpleButton sBtnClose;
        private SimpleButton sBtnShowHideActions;
        private SimpleButton sBtnShowHideProperties;
        private DevExpress.XtraGrid.GridControl gControlCotejo;
        private DevExpress.XtraGrid.Views.Grid.GridView gViewCotejo;
        private RichTextBox richTxtResumen;

        #endregion

        #region Constructor, Dispose e InitializeComponent

        public ModCotejo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enlaza la parrilla con las ventas del cotejo de la sesión.
        /// </summary>
        public void Inicializar(SessionContext context)
        {
            // Context and the grid binding are set here, so calling any handler before this method
            // fails on null.
            this.Context = context;
            bindingSource = context.Binding.DispensacionesCotejo;
            this.gControlCotejo.DataSource = bindingSource;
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
            this.MainSplitContainerControl = new SplitContainerControl();
            this.SubSplitContainerControl = new SplitContainerControl();
            this.groupFechas = new GroupControl();
            this.lblDesde = new Label();
            this.lblHasta = new Label();
            this.dEditDesde = new DateEdit();
            this.dEditHasta = new DateEdit();
            this.chkBoxNoFinanciadas = new CheckBox();
            this.sBtnObtenerVentas = new SimpleButton();
            this.lblLector = new Label();
            this.txtBoxLector = new TextBox();
            this.sBtnSinAsignar = new SimpleButton();
            this.sBtnCotejar = new SimpleButton();
            this.lblFiltro = new Label();
            this.cBoxFiltro = new ComboBox();
            this.sBtnImprimir = new SimpleButton();
            this.sBtnClose = new SimpleButton();
            this.sBtnShowHideActions = new SimpleButton();
            this.sBtnShowHideProperties = new SimpleButton();
            this.gControlCotejo = new DevExpress.XtraGrid.GridControl();
            this.gViewCotejo = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.richTxtResumen = new RichTextBox();
            this.MainSplitContainerControl.SuspendLayout();
            this.SubSplitContainerControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainSplitContainerControl
            // 
            this.MainSplitContainerControl.Dock = DockStyle.Fill;
            this.MainSplitContainerControl.Name = "MainSplitContainerControl";
            this.MainSplitContainerControl.Panel1.Controls.Add(this.groupFechas);
            this.MainSplitContainerControl.Panel1.Controls.Add(this.chkBoxNoFinanciadas);
            this.MainSplitContainerControl.Panel1.Controls.Add(this.sBtnObtenerVentas);
            this.MainSplitContainerControl.Panel1.Controls.Add(this.lblLector);
            this.MainSplitContainerControl.Panel1.Controls.Add(this.txtBoxLector);
            this.MainSplitContainerControl.Panel1.Controls.Add(this.sBtnSinAsignar);
            this.MainSplitContainerControl.Panel1.Controls.Add(this.sBtnCotejar);
            this.MainSplitContainerControl.Panel1.Controls.Add(this.lblFiltro);
            this.MainSplitContainerControl.Panel1.Controls.Add(this.cBoxFiltro);
            this.MainSplitContainerControl.Panel1.Controls.Add(this.sBtnImprimir);
            this.MainSplitContainerControl.Panel1.Controls.Add(this.sBtnClose);
            this.MainSplitContainerControl.Panel2.Controls.Add(this.SubSplitContainerControl);
            this.MainSplitContainerControl.Size = new Size(759, 439);
            this.MainSplitContainerControl.SplitterPosition = 170;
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
            this.groupFechas.Text = "Ventas entre";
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
            // chkBoxNoFinanciadas
            // 
            this.chkBoxNoFinanciadas.Location = new Point(3, 90);
            this.chkBoxNoFinanciadas.Size = new Size(155, 20);
            this.chkBoxNoFinanciadas.Text = "Incluir no financiadas";
            // 
            // sBtnObtenerVentas
            // 
            this.sBtnObtenerVentas.Image = global::qualeRex.Properties.Resources.x16DataDown;
            this.sBtnObtenerVentas.Location = new Point(3, 112);
            this.sBtnObtenerVentas.Name = "sBtnObtenerVentas";
            this.sBtnObtenerVentas.Size = new Size(155, 32);
            this.sBtnObtenerVentas.Text = "&Obtener ventas";
            this.sBtnObtenerVentas.ToolTip = "Carga las ventas de receta del histórico entre las fechas indicadas";
            this.sBtnObtenerVentas.Click += new EventHandler(this.sBtnObtenerVentas_Click);
            // 
            // lblLector / txtBoxLector
            // 
            this.lblLector.Location = new Point(3, 150);
            this.lblLector.Size = new Size(155, 16);
            this.lblLector.Text = "Código leído:";
            this.txtBoxLector.Location = new Point(3, 168);
            this.txtBoxLector.Name = "txtBoxLector";
            this.txtBoxLector.Size = new Size(155, 21);
            this.txtBoxLector.KeyDown += new KeyEventHandler(this.txtBoxLector_KeyDown);
            // 
            // sBtnSinAsignar
            // 
            this.sBtnSinAsignar.Image = global::qualeRex.Properties.Resources.x16BarCode;
            this.sBtnSinAsignar.Location = new Point(3, 194);
            this.sBtnSinAsignar.Name = "sBtnSinAsignar";
            this.sBtnSinAsignar.Size = new Size(155, 32);
            this.sBtnSinAsignar.Text = "&Sin asignar (0)";
            this.sBtnSinAsignar.ToolTip = "Revisa los códigos leídos que no casan con ninguna venta";
            this.sBtnSinAsignar.Click += new EventHandler(this.sBtnSinAsignar_Click);
            // 
            // sBtnCotejar
            // 
            this.sBtnCotejar.Image = global::qualeRex.Properties.Resources.x16Conciliacion;
            this.sBtnCotejar.Location = new Point(3, 230);
            this.sBtnCotejar.Name = "sBtnCotejar";
            this.sBtnCotejar.Size = new Size(155, 32);
            this.sBtnCotejar.Text = "Co&tejar";
            this.sBtnCotejar.Click += new EventHandler(this.sBtnCotejar_Click);
            // 
            // lblFiltro / cBoxFiltro
            // 
            this.lblFiltro.Location = new Point(3, 268);
            this.lblFiltro.Size = new Size(155, 16);
            this.lblFiltro.Text = "Filas del informe:";
            this.cBoxFiltro.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cBoxFiltro.Items.AddRange(new object[] { CotejoService.FiltroTodas, CotejoService.FiltroCotejadas, CotejoService.FiltroNoCotejadas,
                                                          CotejoService.FiltroNoCotejadasUniBd, CotejoService.FiltroNoCotejadasUniDisp });
            this.cBoxFiltro.Location = new Point(3, 286);
            this.cBoxFiltro.Name = "cBoxFiltro";
            this.cBoxFiltro.Size = new Size(155, 21);
            // 
            // sBtnImprimir
            // 
            this.sBtnImprimir.Image = global::qualeRex.Properties.Resources.x16Printer;
            this.sBtnImprimir.Location = new Point(3, 312);
            this.sBtnImprimir.Name = "sBtnImprimir";
            this.sBtnImprimir.Size = new Size(155, 32);
            this.sBtnImprimir.Text = "&Imprimir informe";
            this.sBtnImprimir.Click += new EventHandler(this.sBtnImprimir_Click);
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
            // SubSplitContainerControl
            // 
            this.SubSplitContainerControl.Dock = DockStyle.Fill;
            this.SubSplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.SubSplitContainerControl.Horizontal = false;
            this.SubSplitContainerControl.Name = "SubSplitContainerControl";
            this.SubSplitContainerControl.Panel1.Controls.Add(this.gControlCotejo);
            this.SubSplitContainerControl.Panel1.Controls.Add(this.sBtnShowHideActions);
            this.SubSplitContainerControl.Panel1.Controls.Add(this.sBtnShowHideProperties);
            this.SubSplitContainerControl.Panel2.Controls.Add(this.richTxtResumen);
            this.SubSplitContainerControl.Size = new Size(579, 433);
            this.SubSplitContainerControl.SplitterPosition = 200;
            // 
            // gControlCotejo
            // 
            this.gControlCotejo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gControlCotejo.Location = new Point(3, 3);
            this.gControlCotejo.MainView = this.gViewCotejo;
            this.gControlCotejo.Name = "gControlCotejo";
            this.gControlCotejo.Size = new Size(573, 192);
            this.gControlCotejo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gViewCotejo });
            // 
            // gViewCotejo
            // 
            this.gViewCotejo.Columns.AddRange(new GridColumn[] {
                Columna("Fecha", "Fecha", 0),
                Columna("IdPrescripcion", "Prescripción", 1),
                Columna("CodigoDispensado", "Dispensado", 2),
                Columna("DescripcionDispensado", "Descripción", 3),
                Columna("CodigoLeido", "Leído", 4),
                Columna("Cotejada", "Cotejada", 5),
                Columna("FaltanUnidades", "Faltan uds.", 6)});
            this.gViewCotejo.GridControl = this.gControlCotejo;
            this.gViewCotejo.Name = "gViewCotejo";
            this.gViewCotejo.OptionsBehavior.Editable = false;
            this.gViewCotejo.OptionsView.ShowGroupPanel = false;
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
            // richTxtResumen
            // 
            this.richTxtResumen.BackColor = Color.LemonChiffon;
            this.richTxtResumen.Dock = DockStyle.Fill;
            this.richTxtResumen.Name = "richTxtResumen";
            this.richTxtResumen.ReadOnly = true;
            // 
            // ModCotejo
            // 
            this.Controls.Add(this.MainSplitContainerControl);
            this.Name = "ModCotejo";
            this.Size = new Size(759, 439);
            this.SubSplitContainerControl.ResumeLayout(false);
            this.MainSplitContainerControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Vuelve al periodo por defecto (el mes en curso) y vacía el cotejo.
        /// </summary>
        public void InicializarFechas()
        {
            // Desde becomes the first day of the current month and Hasta becomes today, without a
            // time part. Index 0 is FiltroTodas because of the order of the combo items.
            dEditDesde.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dEditHasta.DateTime = DateTime.Now.Date;
            cBoxFiltro.SelectedIndex = 0;
        }

        /// <summary>
        /// Muestra el cotejo hecho con las dispensaciones del servidor (ModConsultaDispensaciones).
        /// </summary>
        public void CargaCotejoServidor(List<Historico> listaCotejada, List<string> listaProdUnassigned, Dictionary<string, int> dict, DateTime ptInFechaDesde, DateTime ptInFechaHasta)
        {
            dEditDesde.DateTime = ptInFechaDesde;
            // The received end date is exclusive, so one day is subtracted to show the last
            // included day; for example 1 March shows the last day of February. This mirrors the
            // extra day added when loading.
            dEditHasta.DateTime = ptInFechaHasta.AddDays(-1);
            // A null list is replaced by an empty one so the later Count and Add calls keep
            // working.
            listaSinAsignar = listaProdUnassigned ?? new List<string>();
            // Because this assigns a List<Historico>, Cotejar accepts the data without a load from
            // the history.
            bindingSource.DataSource = listaCotejada ?? new List<Historico>();
            ActualizarSinAsignar();
            MostrarResumen(null, dict);
        }

        #endregion

        #region Eventos

        private void sBtnObtenerVentas_Click(object sender, EventArgs e)
        {
            try
            {
                // Codes from an earlier period would otherwise carry over, so they are cleared and
                // the button label goes back to 0.
                listaSinAsignar.Clear();
                ActualizarSinAsignar();
                // One day is added to Hasta to pass an exclusive upper bound, so the whole last
                // day is included; 1 Mar to 31 Mar is sent as 1 Mar to 1 Apr. The return value is
                // the number of packs loaded.
                int ventas = Context.Service.CotejoService.ObtenerVentas(dEditDesde.DateTime.Date, dEditHasta.DateTime.Date.AddDays(1), chkBoxNoFinanciadas.Checked);
                richTxtResumen.Clear();
                richTxtResumen.AppendText("Envases vendidos con receta en el periodo: " + ventas + "\n");
                // Focus moves to the reader box so the next scan goes straight into it.
                txtBoxLector.Focus();
            }
            catch (CotejoException ce)
            {
                // Only a CotejoException is caught and shown; any other exception still
                // propagates.
                ce.Show(this);
            }
        }

        /// <summary>
        /// Cada código leído marca un envase vendido con ese código aún sin leer; si no queda
        /// ninguno, el código pasa a los artículos sin asignar.
        /// </summary>
        private void txtBoxLector_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter acts, and blank or whitespace input is ignored.
            if (e.KeyCode != Keys.Enter || string.IsNullOrEmpty(txtBoxLector.Text.Trim()))
                return;

            string codigo = txtBoxLector.Text.Trim();
            // A code of 13 or more characters that passes the validation is cut to the six
            // characters from index 6 to 11, so it can be compared with CodigoDispensado.
            if (codigo.Length >= 13 && CValidaciones.IsValidMedicineCode(codigo, true))
                codigo = codigo.Substring(6, 6);
            txtBoxLector.Clear();
            // Suppressing the key press keeps Enter from reaching the text box.
            e.SuppressKeyPress = true;

            List<Historico> ventas = bindingSource.DataSource as List<Historico>;
            // This takes the first unread row with the code, and Selected marks it as read.
            // Scanning the same code twice therefore uses two rows, one for each pack. With no
            // loaded list, every scan counts as unassigned.
            Historico venta = ventas == null ? null : ventas.Find(h => !h.Selected && h.CodigoDispensado == codigo);
            if (venta != null)
            {
                venta.Selected = true;
                venta.CodigoLeido = codigo;
            }
            else
            {
                listaSinAsignar.Add(codigo);
                ActualizarSinAsignar();
            }
            // The grid is redrawn so the changed Selected and CodigoLeido values, or nothing, show
            // at once.
            bindingSource.ResetBindings(false);
        }

        private void sBtnSinAsignar_Click(object sender, EventArgs e)
        {
            using (FrmArticulosSinAsignar frm = new FrmArticulosSinAsignar(Context))
            {
                // The dialog receives the same list instance, and its result replaces the field
                // and the count only when it closes with OK.
                frm.ListaCodigosArticulosSinAsignar = listaSinAsignar;
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    listaSinAsignar = frm.ListaCodigosArticulosSinAsignar;
                    ActualizarSinAsignar();
                }
            }
        }

        private void sBtnCotejar_Click(object sender, EventArgs e)
        {
            // DataSource is a List<Historico> only after sales are loaded or a server comparison
            // arrives.
            if (!(bindingSource.DataSource is List<Historico>))
            {
                CMessageFunctions.ShowAlertMessage("No hay ventas que cotejar.\nObtenga antes las ventas del periodo.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Cotejo", this);
                return;
            }

            Dictionary<string, int> totales = new Dictionary<string, int>();
            // The service fills the totals through the ref parameter, and they are written out one
            // line per code.
            InfoCotejo info = Context.Service.CotejoService.Cotejar(listaSinAsignar, ref totales);
            MostrarResumen(info, totales);
            // The grid is refreshed so any row values the comparison changed are shown.
            bindingSource.ResetBindings(false);
        }

        private void sBtnImprimir_Click(object sender, EventArgs e)
        {
            // If nothing is selected, FiltroTodas is used. The service returns the path of the
            // report file, and an empty result means it could not be made.
            string fichero = Context.Service.CotejoService.ImprimirReport(cBoxFiltro.SelectedItem == null ? CotejoService.FiltroTodas : cBoxFiltro.SelectedItem.ToString());
            if (string.IsNullOrEmpty(fichero))
            {
                CMessageFunctions.ShowErrorMessage("No se ha podido generar el informe del cotejo.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Informe de cotejo", this);
                return;
            }
            try
            {
                // The file is opened with its associated program. If that fails, the error is
                // logged and the user is told where the file was saved.
                Process.Start(fichero);
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, "ModCotejo", "sBtnImprimir_Click", "No se ha podido abrir el informe del cotejo.", new string[] { "Fichero:" + fichero }, ex);
                CMessageFunctions.ShowInfoMessage("El informe del cotejo se ha guardado en:\n" + fichero, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Informe de cotejo");
            }
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            // This closes the whole form that hosts the panel, not only this tab.
            this.FindForm().Close();
        }

        private void sBtnShowHideActions_Click(object sender, EventArgs e)
        {
            ShowHideLateralBar(sender, MainSplitContainerControl);
        }

        private void sBtnShowHideProperties_Click(object sender, EventArgs e)
        {
            ShowHideDetailPanel(sender, SubSplitContainerControl);
        }

        /// <summary>
        /// Mantiene el panel lateral en 170 píxeles.
        /// </summary>
        internal void MainSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e)
        {
            // While SuspendResizeEvent is off, any change to the side panel width is set back to
            // 170.
            if (!this.SuspendResizeEvent && MainSplitContainerControl.SplitterPosition != 170)
            {
                MainSplitContainerControl.Panel1.Size = new Size(170, MainSplitContainerControl.Panel1.Height);
                MainSplitContainerControl.SplitterPosition = 170;
            }
        }

        /// <summary>
        /// Mantiene la parrilla en la altura del panel de detalle configurada.
        /// </summary>
        internal void SubSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e)
        {
            // This works like the side panel handler, but keeps the grid area at
            // DetailPanelHeight.
            if (!this.SuspendResizeEvent && SubSplitContainerControl.SplitterPosition != DetailPanelHeight)
            {
                SubSplitContainerControl.Panel1.Size = new Size(SubSplitContainerControl.Width, DetailPanelHeight);
                SubSplitContainerControl.SplitterPosition = DetailPanelHeight;
            }
        }

        #endregion

        #region Métodos privados

        private void ActualizarSinAsignar()
        {
            // The ampersand keeps S as the access key while the count changes.
            sBtnSinAsignar.Text = "&Sin asignar (" + listaSinAsignar.Count + ")";
        }

        /// <summary>
        /// Escribe el resultado del cotejo: unidades cotejadas y rechazadas, y los envases por
        /// código.
        /// </summary>
        private void MostrarResumen(InfoCotejo info, Dictionary<string, int> totales)
        {
            // Any earlier text is cleared first. The server path passes a null info, so only the
            // per-code totals appear, in the dictionary's order.
            richTxtResumen.Clear();
            if (info != null)
            {
                richTxtResumen.AppendText("Unidades cotejadas: " + info.NumeroUnidadesCotejadas + "\n");
                richTxtResumen.AppendText("Rechazadas, faltan unidades: " + info.NumeroUnidadesRechazasFaltanUnidades + " (registradas " + info.NumeroUnidadesRechazasFaltanUnidadesRegistradas + ")\n");
                richTxtResumen.AppendText("Rechazadas, sobran unidades: " + info.NumeroUnidadesRechazasSobranUnidades + " (registradas " + info.NumeroUnidadesRechazasSobranUnidadesRegistradas + ")\n");
            }
            if (totales != null)
            {
                foreach (KeyValuePair<string, int> total in totales)
                    richTxtResumen.AppendText(total.Key + ": " + total.Value + "\n");
            }
        }

        #endregion
    }
}
