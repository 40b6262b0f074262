// Sustituto de DevExpress WinForms (DevExpress.XtraGrid.GridControl): la rejilla que muestra su vista
// principal en un DataGridView de Windows Forms en modo virtual, con navegador y exportación.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// El DataGridView que pinta la vista principal. Deja a la vista las teclas que un
    /// DataGridView se quedaría (Intro, Tab, F2…).
    /// </summary>
    internal class RejillaDatos : DataGridView
    {
        internal ColumnView Vista { get; set; }

        /// <summary>
        /// El doble clic, cuando el DataGridView ya lo ha atendido: el de Mono, tras lanzar DoubleClick,
        /// busca la celda bajo el ratón, y un manejador que cierra el formulario ya habría destruido la rejilla.
        /// </summary>
        internal event EventHandler DobleClic;

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            DobleClic?.Invoke(this, e);
        }

        public RejillaDatos()
        {
            VirtualMode = true;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
            MultiSelect = false;
            RowHeadersWidth = 24;
            RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            EnableHeadersVisualStyles = false;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.None;
            StandardTab = true;
            ShowCellToolTips = true;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            DefaultCellStyle.WrapMode = DataGridViewTriState.False;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Intro en el editor de una celda es del editor, que cierra la edición guardando el valor.
            if (Vista != null && Vista.IsEditing && keyData == Keys.Return) return false;
            if (Vista != null && Vista.ProcesarTecla(keyData, true)) return true;
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (Vista != null && Vista.ProcesarTecla(e.KeyData, false)) return true;
            return base.ProcessDataGridViewKey(e);
        }
    }

    /// <summary>Botón del navegador de registros.</summary>
    public class NavigatorButton
    {
        private bool _Visible = true;

        internal event EventHandler Cambio;

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; Cambio?.Invoke(this, EventArgs.Empty); }
        }

        public bool Enabled { get; set; } = true;
    }

    /// <summary>Botones del navegador de registros.</summary>
    public class NavigatorButtons
    {
        public NavigatorButtons()
        {
            First = new NavigatorButton();
            Prev = new NavigatorButton();
            Next = new NavigatorButton();
            Last = new NavigatorButton();
            Append = new NavigatorButton();
            Remove = new NavigatorButton();
            Edit = new NavigatorButton();
            EndEdit = new NavigatorButton();
            CancelEdit = new NavigatorButton();
        }

        public NavigatorButton First { get; private set; }
        public NavigatorButton Prev { get; private set; }
        public NavigatorButton Next { get; private set; }
        public NavigatorButton Last { get; private set; }
        public NavigatorButton Append { get; private set; }
        public NavigatorButton Remove { get; private set; }
        public NavigatorButton Edit { get; private set; }
        public NavigatorButton EndEdit { get; private set; }
        public NavigatorButton CancelEdit { get; private set; }
    }

    /// <summary>
    /// Navegador de registros al pie de la rejilla: botones primero/anterior/siguiente/último y el
    /// texto <see cref="TextStringFormat"/> con la fila actual y el total.
    /// </summary>
    public class GridControlNavigator : Panel
    {
        private readonly GridControl _Rejilla;
        private readonly Label _Texto = new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(4, 4, 0, 0) };
        private string _TextStringFormat = "Registro {0} de {1}";

        internal GridControlNavigator(GridControl rejilla)
        {
            _Rejilla = rejilla;
            Buttons = new NavigatorButtons();
            Height = 22;
            Dock = DockStyle.Bottom;
            Visible = false;
            AgregarBoton("|<", () => Mover(v => 0));
            AgregarBoton("<", () => Mover(v => v.FocusedRowHandle - 1));
            AgregarBoton(">", () => Mover(v => v.FocusedRowHandle + 1));
            AgregarBoton(">|", () => Mover(v => v.RowCount - 1));
            _Texto.Dock = DockStyle.Left;
            Controls.Add(_Texto);
        }

        public NavigatorButtons Buttons { get; private set; }

        /// <summary>Formato del texto: {0} fila actual, {1} número de filas.</summary>
        public string TextStringFormat
        {
            get { return _TextStringFormat; }
            set { _TextStringFormat = value ?? string.Empty; Actualizar(); }
        }

        private void AgregarBoton(string texto, Action accion)
        {
            var b = new Button { Text = texto, Width = 26, Dock = DockStyle.Left, FlatStyle = FlatStyle.Flat, TabStop = false };
            b.Click += delegate { accion(); };
            Controls.Add(b);
            b.BringToFront();
        }

        private void Mover(Func<ColumnView, int> destino)
        {
            var v = _Rejilla.MainView as ColumnView;
            if (v == null || v.RowCount == 0) return;
            v.FocusedRowHandle = Math.Max(0, Math.Min(v.RowCount - 1, destino(v)));
        }

        /// <summary>Pone el texto con la fila actual.</summary>
        internal void Actualizar()
        {
            var v = _Rejilla.MainView as ColumnView;
            int total = v == null ? 0 : v.RowCount;
            int actual = v == null || !v.IsValidRowHandle(v.FocusedRowHandle) ? 0 : v.FocusedRowHandle + 1;
            try { _Texto.Text = string.Format(_TextStringFormat, actual, total); }
            catch (FormatException) { _Texto.Text = _TextStringFormat; }
        }
    }

    /// <summary>Vistas de una rejilla.</summary>
    public class ViewRepositoryCollection : List<BaseView>
    {
        private readonly GridControl _Rejilla;

        internal ViewRepositoryCollection(GridControl rejilla)
        {
            _Rejilla = rejilla;
        }

        public new void Add(BaseView view)
        {
            if (view == null || Contains(view)) return;
            base.Add(view);
            if (view.GridControl != _Rejilla) view.GridControl = _Rejilla;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView v in views) Add(v);
        }
    }

    /// <summary>
    /// Rejilla de datos: enlaza <see cref="DataSource"/>/<see cref="DataMember"/> a su vista principal
    /// (<see cref="MainView"/>), que se muestra en un DataGridView.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        /// <summary>Fila de la fila de filtro automático.</summary>
        public const int AutoFilterRowHandle = -999997;
        /// <summary>Fila no válida.</summary>
        public const int InvalidRowHandle = -2147483648;
        /// <summary>Fila de nueva entrada.</summary>
        public const int NewItemRowHandle = -2147483647;

        private object _DataSource;
        private string _DataMember = string.Empty;
        private BaseView _MainView;
        private bool _UseEmbeddedNavigator;
        private int _Inicializando;
        private ToolTipController _ToolTipController;

        public GridControl()
        {
            LookAndFeel = new UserLookAndFeel();
            ViewCollection = new ViewRepositoryCollection(this);
            RepositoryItems = new RepositoryItemCollection();
            Rejilla = new RejillaDatos { Dock = DockStyle.Fill };
            EmbeddedNavigator = new GridControlNavigator(this);
            Controls.Add(Rejilla);
            Controls.Add(EmbeddedNavigator);
            Rejilla.BringToFront();
            Rejilla.KeyDown += (s, e) => OnKeyDown(e);
            Rejilla.KeyUp += (s, e) => OnKeyUp(e);
            Rejilla.KeyPress += (s, e) => OnKeyPress(e);
            Rejilla.DobleClic += (s, e) => OnDoubleClick(e);
            Rejilla.Click += (s, e) => OnClick(e);
            Rejilla.MouseDown += (s, e) => OnMouseDown(e);
            Rejilla.MouseUp += (s, e) => OnMouseUp(e);
            Rejilla.MouseMove += RejillaMouseMove;
            Rejilla.GotFocus += (s, e) => OnGotFocus(e);
            Rejilla.LostFocus += (s, e) => OnLostFocus(e);
            Size = new Size(400, 200);
        }

        /// <summary>El DataGridView que muestra la vista principal.</summary>
        internal RejillaDatos Rejilla { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }
        public ViewRepositoryCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public GridControlNavigator EmbeddedNavigator { get; private set; }

        /// <summary>Se lanza al pulsar una tecla en el editor de una celda.</summary>
        public event KeyEventHandler EditorKeyDown;

        [AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get { return _DataSource; }
            set
            {
                _DataSource = value;
                EnlazarVista();
            }
        }

        public string DataMember
        {
            get { return _DataMember; }
            set
            {
                _DataMember = value ?? string.Empty;
                EnlazarVista();
            }
        }

        /// <summary>La vista que muestra la rejilla.</summary>
        public BaseView MainView
        {
            get { return _MainView; }
            set
            {
                if (_MainView == value) return;
                _MainView?.Desconectar();
                _MainView = value;
                if (value != null)
                {
                    ViewCollection.Add(value);
                    if (value.GridControl != this) value.GridControl = this;
                    value.Conectar(Rejilla);
                }
                EnlazarVista();
            }
        }

        /// <summary>La vista con el foco (la principal: no hay vistas de detalle).</summary>
        public BaseView FocusedView
        {
            get { return _MainView; }
            set { }
        }

        public BaseView DefaultView { get { return _MainView; } }

        public bool UseEmbeddedNavigator
        {
            get { return _UseEmbeddedNavigator; }
            set
            {
                _UseEmbeddedNavigator = value;
                EmbeddedNavigator.Visible = value;
                EmbeddedNavigator.Actualizar();
            }
        }

        public ToolTipController ToolTipController
        {
            get { return _ToolTipController; }
            set
            {
                _ToolTipController = value;
                Rejilla.ShowCellToolTips = value == null;
            }
        }

        /// <summary>Vuelve a leer el origen de datos.</summary>
        public void RefreshDataSource()
        {
            (_MainView as ColumnView)?.RefreshData();
        }

        public new bool Focus()
        {
            return Rejilla.Focus();
        }

        public override bool Focused
        {
            get { return base.Focused || Rejilla.ContainsFocus; }
        }

        public void ExportToXls(string filePath) { _MainView?.ExportToXls(filePath); }
        public void ExportToXlsx(string filePath) { _MainView?.ExportToXls(filePath); }
        public void ExportToText(string filePath) { _MainView?.ExportToText(filePath); }
        public void ExportToHtml(string filePath) { _MainView?.ExportToHtml(filePath); }

        /// <summary>Lanza <see cref="EditorKeyDown"/> con la tecla pulsada en el editor de una celda.</summary>
        internal void AvisarTeclaEditor(KeyEventArgs e)
        {
            EditorKeyDown?.Invoke(this, e);
        }

        internal void ActualizarNavegador()
        {
            if (_UseEmbeddedNavigator) EmbeddedNavigator.Actualizar();
        }

        /// <summary>Enlaza la vista principal con el origen de datos actual.</summary>
        private void EnlazarVista()
        {
            if (_Inicializando > 0) return;
            // Un DataSet aún en BeginInit no tiene sus tablas: se enlaza cuando termine su EndInit.
            ISupportInitializeNotification origen = _DataSource as ISupportInitializeNotification;
            if (origen != null && !origen.IsInitialized)
            {
                origen.Initialized -= Reenlazar;
                origen.Initialized += Reenlazar;
                return;
            }
            (_MainView as ColumnView)?.EnlazarOrigen();
            ActualizarNavegador();
        }

        private void Reenlazar(object sender, EventArgs e)
        {
            EnlazarVista();
        }

        private void RejillaMouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
            if (_ToolTipController != null)
            {
                Point p = PointToClient(Rejilla.PointToScreen(e.Location));
                _ToolTipController.ProcesarRaton(this, p);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            (_MainView as ColumnView)?.Actualizar();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) (_MainView as ColumnView)?.Actualizar();
        }

        public void BeginInit()
        {
            _Inicializando++;
        }

        public void EndInit()
        {
            if (_Inicializando > 0) _Inicializando--;
            if (_Inicializando == 0) EnlazarVista();
        }
    }
}
