// Sustituto de DevExpress WinForms (vistas de DevExpress.XtraGrid): la vista de rejilla con sus filas
// ligadas al origen de datos a través del orden y del filtro, la fila enfocada, la selección, la
// edición en celda, los estilos y la exportación, pintada en el DataGridView de su GridControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    #region Opciones y apariencias

    public class GridOptionsView
    {
        internal event EventHandler Cambio;
        private bool _ShowAutoFilterRow;
        private bool _ColumnAutoWidth = true;

        /// <summary>
        /// ShowGroupPanel and ShowFilterPanel are only stored. No group panel or filter panel is
        /// ever drawn, whereas DevExpress shows the group panel above the headers by default and a
        /// filter panel while a filter is active.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowFilterPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }

        /// <summary>Muestra la fila de filtro automático sobre las filas de datos.</summary>
        public bool ShowAutoFilterRow
        {
            get { return _ShowAutoFilterRow; }
            set { if (_ShowAutoFilterRow != value) { _ShowAutoFilterRow = value; Cambio?.Invoke(this, EventArgs.Empty); } }
        }

        /// <summary>Las columnas se reparten el ancho de la rejilla.</summary>
        public bool ColumnAutoWidth
        {
            get { return _ColumnAutoWidth; }
            set { if (_ColumnAutoWidth != value) { _ColumnAutoWidth = value; Cambio?.Invoke(this, EventArgs.Empty); } }
        }
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        /// <summary>
        /// ReadOnly is only stored. CanShowEditor and AlternarCasilla check Editable and the column
        /// options but not this flag, so cells stay editable. In DevExpress, ReadOnly stops users
        /// from changing cell values.
        /// </summary>
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsCustomization
    {
        /// <summary>
        /// AllowGroup, AllowFilter and AllowColumnMoving are only stored, so there is no grouping,
        /// no header filter and no header dragging. DevExpress lets users drag headers to reorder
        /// columns while AllowColumnMoving is on. Only AllowSort and AllowColumnResizing reach the
        /// DataGridView.
        /// </summary>
        public bool AllowGroup { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        /// <summary>
        /// These menu options are only stored. Right-clicking a header, footer or group panel opens
        /// no menu here, while DevExpress shows a context menu for each area that is enabled.
        /// </summary>
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        internal event EventHandler Cambio;
        private bool _MultiSelect;

        /// <summary>Se pueden seleccionar varias filas (Ctrl y Mayús con el ratón o el teclado).</summary>
        public bool MultiSelect
        {
            get { return _MultiSelect; }
            set { _MultiSelect = value; Cambio?.Invoke(this, EventArgs.Empty); }
        }

        public bool EnableAppearanceFocusedCell { get; set; } = true;
        /// <summary>
        /// EnableAppearanceFocusedRow is only stored: RejillaCellFormatting paints the focused row
        /// with highlight colours whatever it says. In DevExpress, turning it off leaves the
        /// focused row with the colours of an ordinary row.
        /// </summary>
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        /// <summary>
        /// Both options are only stored, since there is no filter dropdown with recent values and
        /// no filter editor dialog, both of which DevExpress offers while these are on.
        /// </summary>
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        /// <summary>
        /// Both options are only stored, and no detail view or detail tab is ever shown. DevExpress
        /// expands master rows into detail views for master-detail relations while
        /// EnableMasterViewMode is on.
        /// </summary>
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
    }

    /// <summary>Apariencias de las partes de una vista de rejilla.</summary>
    public class GridViewAppearances
    {
        internal event EventHandler Cambio;

        public GridViewAppearances()
        {
            foreach (var a in Todas) a.Changed += (s, e) => Cambio?.Invoke(this, EventArgs.Empty);
        }

        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        /// <summary>
        /// The view applies only Row, EvenRow, OddRow, FocusedRow, FocusedCell, SelectedRow,
        /// HideSelectionRow and HeaderPanel. Changes to BandPanel, Empty, FilterPanel, GroupPanel,
        /// GroupRow, FooterPanel and Preview only raise Cambio, because none of those areas is
        /// drawn here, unlike DevExpress.
        /// </summary>
        public AppearanceObject BandPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();

        private IEnumerable<AppearanceObject> Todas
        {
            get
            {
                return new[] { Row, EvenRow, OddRow, FocusedRow, FocusedCell, SelectedRow, HideSelectionRow, HeaderPanel, BandPanel, Empty,
                               FilterPanel, GroupPanel, GroupRow, FooterPanel, Preview };
            }
        }
    }

    #endregion

    /// <summary>Vista de rejilla (filas y columnas).</summary>
    public class GridView : DevExpress.XtraGrid.Views.Base.ColumnView
    {
        public GridView() { }

        public GridView(GridControl ownerGrid) : this()
        {
            GridControl = ownerGrid;
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// Vista con bandas: las columnas se muestran en el orden de sus bandas. Las bandas no se pintan
    /// aparte; su título encabeza la ayuda de las cabeceras de sus columnas.
    /// </summary>
    public class BandedGridView : GridView
    {
        public BandedGridView()
        {
            Bands = new GridBandCollection(this);
        }

        public GridBandCollection Bands { get; private set; }

        internal override GridColumn CrearColumna()
        {
            return new BandedGridColumn();
        }

        /// <summary>Columnas visibles: primero por banda, después por posición.</summary>
        internal override IEnumerable<GridColumn> OrdenarVisibles(IEnumerable<GridColumn> visibles)
        {
            var lista = visibles.ToList();
            return lista.OrderBy(c =>
                        {
                            var b = (c as BandedGridColumn)?.OwnerBand;
                            int i = b == null ? -1 : Bands.IndexOf(b);
                            return i < 0 ? int.MaxValue : i;
                        })
                        .ThenBy(c => c.IndiceVisibleGuardado)
                        .ThenBy(c =>
                        {
                            var b = (c as BandedGridColumn)?.OwnerBand;
                            return b == null ? 0 : b.Columns.IndexOf((BandedGridColumn)c);
                        })
                        .ThenBy(c => Columns.IndexOf(c));
        }

        internal override string AyudaCabecera(GridColumn columna)
        {
            string ayuda = base.AyudaCabecera(columna);
            var banda = (columna as BandedGridColumn)?.OwnerBand;
            if (banda == null || string.IsNullOrEmpty(banda.Caption)) return ayuda;
            return banda.Caption + ": " + (string.IsNullOrEmpty(ayuda) ? columna.GetTextCaption() : ayuda);
        }
    }

    /// <summary>Vista con bandas avanzada (las columnas pueden ocupar varias filas de cabecera).</summary>
    public class AdvBandedGridView : BandedGridView
    {
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Vista de una rejilla: lo común a todas las vistas.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _GridControl;

        /// <summary>La rejilla que muestra la vista.</summary>
        public GridControl GridControl
        {
            get { return _GridControl; }
            set
            {
                if (_GridControl == value) return;
                _GridControl = value;
                if (value != null)
                {
                    value.ViewCollection.Add(this);
                    if (value.MainView == null) value.MainView = this;
                }
            }
        }

        public string Name { get; set; } = string.Empty;

        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        /// <summary>El editor abierto en una celda, o nulo.</summary>
        public virtual BaseEdit ActiveEditor { get { return null; } }

        public virtual bool IsEditing { get { return false; } }

        /// <summary>Número de filas que muestra la vista.</summary>
        public virtual int RowCount { get { return 0; } }

        public virtual void RefreshData() { }

        public virtual void ExportToXls(string filePath) { }
        public virtual void ExportToText(string filePath) { }
        public virtual void ExportToHtml(string filePath) { }

        public virtual bool IsFocusedView { get { return _GridControl != null && _GridControl.Focused; } }

        internal abstract void Conectar(RejillaDatos rejilla);
        internal abstract void Desconectar();

        protected internal virtual void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        protected internal virtual void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        protected internal virtual void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        protected internal virtual void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
        protected internal virtual void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        protected internal virtual void RaiseGotFocus(EventArgs e) { GotFocus?.Invoke(this, e); }
        protected internal virtual void RaiseLostFocus(EventArgs e) { LostFocus?.Invoke(this, e); }
        protected internal virtual void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        protected internal virtual void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>
    /// Vista de columnas. Las filas («row handles») son posiciones 0..RowCount-1 en el orden mostrado,
    /// tras filtrar y ordenar; <see cref="GetDataSourceRowIndex"/> y <see cref="GetRowHandle"/> pasan
    /// de unas a otras posiciones del origen de datos. El DataGridView de la rejilla sólo pinta: la
    /// fila enfocada, la selección, el orden, el filtro y la edición los lleva la vista.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        #region Campos

        private RejillaDatos _Rejilla;
        private IList _Lista;
        private IBindingList _ListaConAvisos;
        private PropertyDescriptorCollection _Propiedades = new PropertyDescriptorCollection(null);
        private List<int> _Mapa = new List<int>();
        private Dictionary<int, int> _Inverso;
        private bool _Sucio = true;
        private bool _ColumnasSucias = true;
        private int _CuentaAnterior = -1;
        private bool _Reconstruyendo;
        private int _Inicializando;
        private int _OrdenSuspendido;

        private int _FilaEnfocada = GridControl.InvalidRowHandle;
        private object _ClaveEnfocada;
        private GridColumn _ColumnaEnfocada;
        private readonly HashSet<object> _Seleccion = new HashSet<object>();
        private int _Ancla = GridControl.InvalidRowHandle;
        private bool _SeleccionPorRaton;
        private bool _MoviendoCelda;

        private readonly Dictionary<object, Dictionary<string, object>> _SinEnlazar = new Dictionary<object, Dictionary<string, object>>();

        private BaseEdit _Editor;
        private GridColumn _ColumnaEditor;
        private int _FilaEditor;
        private bool _CerrandoEditor;
        private bool _FilaModificada;
        private int _FilaSuperior;

        private string _Busqueda = string.Empty;
        private DateTime _UltimaTeclaBusqueda;

        #endregion

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            FormatConditions = new StyleFormatConditionCollection();
            FormatConditions.Cambio += delegate { _Rejilla?.Invalidate(); };
            Appearance = new GridViewAppearances();
            Appearance.Cambio += delegate { _ColumnasSucias = true; ProgramarActualizacion(); };
            OptionsView = new GridOptionsView();
            OptionsView.Cambio += delegate { _ColumnasSucias = true; _Sucio = true; Actualizar(); };
            OptionsBehavior = new GridOptionsBehavior();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsMenu = new GridOptionsMenu();
            OptionsSelection = new GridOptionsSelection();
            OptionsSelection.Cambio += delegate { if (!OptionsSelection.MultiSelect) _Seleccion.Clear(); _Rejilla?.Invalidate(); };
            OptionsFilter = new GridOptionsFilter();
            OptionsDetail = new GridOptionsDetail();
        }

        #region Propiedades públicas

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public StyleFormatConditionCollection FormatConditions { get; private set; }
        public GridViewAppearances Appearance { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsFilter OptionsFilter { get; private set; }
        public GridOptionsDetail OptionsDetail { get; private set; }
        /// <summary>
        /// Only stored: no grouping exists here, so no group footer is drawn whatever mode is set,
        /// while DevExpress shows group footers according to this mode.
        /// </summary>
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        /// <summary>
        /// Only stored, since no customization form is ever opened here, so these bounds affect
        /// nothing.
        /// </summary>
        public Rectangle CustomizationFormBounds { get; set; }

        private int _RowHeight = -1;
        /// <summary>Alto de las filas (-1: el de la fuente).</summary>
        public int RowHeight
        {
            get { return _RowHeight; }
            set { _RowHeight = value; _ColumnasSucias = true; ProgramarActualizacion(); }
        }

        private ScrollVisibility _Horz = ScrollVisibility.Auto, _Vert = ScrollVisibility.Auto;
        public ScrollVisibility HorzScrollVisibility
        {
            get { return _Horz; }
            set { _Horz = value; AplicarBarras(); }
        }

        public ScrollVisibility VertScrollVisibility
        {
            get { return _Vert; }
            set { _Vert = value; AplicarBarras(); }
        }

        /// <summary>Columnas visibles, en el orden en que se muestran.</summary>
        public GridColumnReadOnlyCollection VisibleColumns
        {
            get { return new GridColumnReadOnlyCollection(ColumnasVisibles()); }
        }

        /// <summary>Columnas ordenadas, por prioridad.</summary>
        public GridColumnReadOnlyCollection SortedColumns
        {
            get { return new GridColumnReadOnlyCollection(Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex)); }
        }

        public int SortedColumnCount { get { return SortedColumns.Count; } }

        /// <summary>Número de filas de datos (tras el filtro).</summary>
        public override int RowCount
        {
            get { AsegurarMapa(); return _Mapa.Count; }
        }

        public int DataRowCount { get { return RowCount; } }

        public bool IsEmpty { get { return RowCount == 0; } }

        /// <summary>Fila enfocada: una fila de datos, la fila de filtro o <see cref="GridControl.InvalidRowHandle"/>.</summary>
        public int FocusedRowHandle
        {
            get { AsegurarMapa(); return _FilaEnfocada; }
            set
            {
                AsegurarMapa();
                if (value != GridControl.AutoFilterRowHandle && !IsValidRowHandle(value))
                {
                    if (_Mapa.Count == 0) return;
                    value = value < 0 ? 0 : _Mapa.Count - 1;
                }
                if (value == GridControl.AutoFilterRowHandle && !OptionsView.ShowAutoFilterRow) return;
                EnfocarFila(value, true, true);
            }
        }

        /// <summary>Columna enfocada (la primera visible si no hay otra).</summary>
        public GridColumn FocusedColumn
        {
            get
            {
                if (_ColumnaEnfocada != null && _ColumnaEnfocada.View == this && _ColumnaEnfocada.Visible) return _ColumnaEnfocada;
                return ColumnasVisibles().FirstOrDefault();
            }
            set
            {
                if (_ColumnaEnfocada == value) return;
                if (IsEditing) CloseEditor();
                _ColumnaEnfocada = value;
                SincronizarCeldaActual();
            }
        }

        /// <summary>Valor de la celda enfocada.</summary>
        public object FocusedValue
        {
            get { return GetRowCellValue(FocusedRowHandle, FocusedColumn); }
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        /// <summary>Primera fila visible arriba de la rejilla.</summary>
        public int TopRowIndex
        {
            get
            {
                if (_Rejilla == null || !_Rejilla.IsHandleCreated || _Rejilla.RowCount == 0) return 0;
                return Math.Max(0, _Rejilla.FirstDisplayedScrollingRowIndex - Desplazamiento);
            }
            set
            {
                Actualizar();
                if (_Rejilla == null || _Rejilla.RowCount == 0) return;
                try { _Rejilla.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(_Rejilla.RowCount - 1, value + Desplazamiento)); }
                catch (InvalidOperationException) { }
            }
        }

        public bool IsLastRow { get { return FocusedRowHandle == RowCount - 1 && RowCount > 0; } }
        public bool IsFirstRow { get { return FocusedRowHandle == 0; } }

        public override BaseEdit ActiveEditor { get { return _Editor; } }

        public override bool IsEditing { get { return _Editor != null; } }

        /// <summary>El editor de la celda tiene el foco.</summary>
        public bool IsEditorFocused { get { return _Editor != null && _Editor.Focused; } }

        /// <summary>Se puede abrir el editor en la celda enfocada.</summary>
        public bool CanShowEditor
        {
            get
            {
                GridColumn c = FocusedColumn;
                int fila = FocusedRowHandle;
                if (c == null) return false;
                if (fila == GridControl.AutoFilterRowHandle) return c.OptionsFilter.AllowFilter && c.OptionsFilter.AllowAutoFilter;
                if (!IsValidRowHandle(fila)) return false;
                return OptionsBehavior.Editable && c.OptionsColumn.AllowEdit && !EsCasilla(c) && !EsImagen(c);
            }
        }

        #endregion

        #region Sucesos

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event SelectionChangedEventHandler SelectionChanged;
        public event ValidateRowEventHandler ValidateRow;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event EventHandler TopRowChanged;
        public event EventHandler ColumnFilterChanged;

        #endregion

        #region Columnas (llamadas desde las columnas)

        internal virtual GridColumn CrearColumna()
        {
            return new GridColumn();
        }

        internal int SiguienteIndiceVisible(GridColumn excepto)
        {
            var otras = Columns.Where(c => c != excepto && c.Visible).ToList();
            return otras.Count == 0 ? 0 : otras.Max(c => c.IndiceVisibleGuardado) + 1;
        }

        internal int SiguienteIndiceOrden()
        {
            var orden = Columns.Where(c => c.SortOrder != ColumnSortOrder.None && c.SortIndex >= 0).ToList();
            return orden.Count == 0 ? 0 : orden.Max(c => c.SortIndex) + 1;
        }

        internal void ColumnaCambiada(GridColumn columna, bool estructura)
        {
            if (estructura) _ColumnasSucias = true;
            ProgramarActualizacion();
        }

        internal void OrdenCambiado()
        {
            _Sucio = true;
            if (_OrdenSuspendido == 0) Actualizar();
        }

        internal void FiltroCambiado()
        {
            _Sucio = true;
            Actualizar();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Columnas visibles en su orden.</summary>
        internal List<GridColumn> ColumnasVisibles()
        {
            return OrdenarVisibles(Columns.Where(c => c.Visible)).ToList();
        }

        internal virtual IEnumerable<GridColumn> OrdenarVisibles(IEnumerable<GridColumn> visibles)
        {
            return visibles.OrderBy(c => c.IndiceVisibleGuardado).ThenBy(c => Columns.IndexOf(c));
        }

        internal virtual string AyudaCabecera(GridColumn columna)
        {
            return columna.ToolTip;
        }

        /// <summary>Tipo del campo <paramref name="campo"/> en el origen de datos, o nulo.</summary>
        internal Type TipoDelCampo(string campo)
        {
            if (string.IsNullOrEmpty(campo)) return null;
            PropertyDescriptor pd = _Propiedades.Find(campo, true);
            if (pd == null) return null;
            return Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
        }

        #endregion

        #region Orden

        public void BeginSort() { _OrdenSuspendido++; }

        public void EndSort()
        {
            if (_OrdenSuspendido > 0) _OrdenSuspendido--;
            if (_OrdenSuspendido == 0) OrdenCambiado();
        }

        public void ClearSorting()
        {
            BeginSort();
            try
            {
                foreach (GridColumn c in Columns) c.SortOrder = ColumnSortOrder.None;
            }
            finally { EndSort(); }
        }

        #endregion

        #region Filtro

        /// <summary>Quita los filtros de todas las columnas.</summary>
        public void ClearColumnsFilter()
        {
            foreach (GridColumn c in Columns) c.FilterInfo = new ColumnFilterInfo();
        }

        /// <summary>Expresión de filtro de toda la vista (la de cada columna, unidas con AND).</summary>
        public string RowFilter
        {
            get
            {
                var partes = Columns.Select(c => c.FilterInfo.FilterString).Where(f => !string.IsNullOrWhiteSpace(f)).ToList();
                return partes.Count == 0 ? string.Empty : string.Join(" AND ", partes.Select(p => "(" + p + ")"));
            }
        }

        /// <summary>Pone a <paramref name="columna"/> el filtro de la fila de filtro automático con el texto escrito.</summary>
        private void AplicarFiltroAutomatico(GridColumn columna, string texto)
        {
            if (string.IsNullOrEmpty(texto))
            {
                columna.FilterInfo = new ColumnFilterInfo();
                return;
            }
            string campo = "[" + columna.FieldName.Replace("]", "\\]") + "]";
            Type tipo = columna.ColumnType;
            string expresion;
            decimal numero;
            DateTime fecha;
            if (EsNumerico(tipo) && decimal.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out numero))
            {
                expresion = campo + " = " + numero.ToString(CultureInfo.InvariantCulture);
            }
            else if (tipo == typeof(bool))
            {
                bool b = texto.StartsWith("s", StringComparison.OrdinalIgnoreCase) || texto.StartsWith("t", StringComparison.OrdinalIgnoreCase) || texto == "1"
                         || texto.StartsWith("v", StringComparison.OrdinalIgnoreCase);
                expresion = campo + " = " + (b ? "true" : "false");
            }
            else if (tipo == typeof(DateTime) && DateTime.TryParse(texto, out fecha))
            {
                expresion = campo + " >= #" + fecha.Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# AND " + campo + " < #"
                            + fecha.Date.AddDays(1).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
            }
            else
            {
                string comoTexto = tipo == typeof(string) || tipo == typeof(object) ? campo : "CONVERT(" + campo + ", 'System.String')";
                switch (columna.OptionsFilter.AutoFilterCondition)
                {
                    case AutoFilterCondition.Equals:
                        expresion = comoTexto + " = '" + texto.Replace("'", "''") + "'";
                        break;
                    case AutoFilterCondition.Contains:
                        expresion = comoTexto + " LIKE '%" + EscaparLike(texto) + "%'";
                        break;
                    default:
                        expresion = comoTexto + " LIKE '" + EscaparLike(texto) + "%'";
                        break;
                }
            }
            columna.FilterInfo = new ColumnFilterInfo(ColumnFilterType.AutoFilter, texto, expresion, expresion, texto);
        }

        private static string EscaparLike(string texto)
        {
            var sb = new StringBuilder();
            foreach (char ch in texto)
            {
                switch (ch)
                {
                    case '\'': sb.Append("''"); break;
                    case '[': sb.Append("[[]"); break;
                    case ']': sb.Append("[]]"); break;
                    case '*': sb.Append("[*]"); break;
                    case '%': sb.Append("[%]"); break;
                    default: sb.Append(ch); break;
                }
            }
            return sb.ToString();
        }

        private static bool EsNumerico(Type t)
        {
            return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte) || t == typeof(decimal)
                || t == typeof(double) || t == typeof(float) || t == typeof(uint) || t == typeof(ulong) || t == typeof(ushort);
        }

        #endregion

        #region Origen de datos y mapa de filas

        /// <summary>Toma el origen de datos de la rejilla y vuelve a construir filas y columnas.</summary>
        internal void EnlazarOrigen()
        {
            if (IsEditing) HideEditor();
            if (_ListaConAvisos != null) _ListaConAvisos.ListChanged -= ListaCambiada;
            _ListaConAvisos = null;
            _Lista = null;
            object origen = GridControl?.DataSource;
            if (origen != null)
            {
                string miembro = GridControl.DataMember ?? string.Empty;
                var conjunto = origen as DataSet;
                // Un DataSet sin miembro muestra su primera tabla; un miembro que no existe, nada (en otro origen, la lista misma).
                if (conjunto != null && miembro.Length == 0 && conjunto.Tables.Count > 0) miembro = conjunto.Tables[0].TableName;
                try
                {
                    _Lista = ListBindingHelper.GetList(origen, miembro) as IList;
                }
                catch (ArgumentException)
                {
                    _Lista = null;
                }
                if (_Lista == null && (miembro.Length == 0 || conjunto == null) && ListBindingHelper.GetList(origen) is IEnumerable enumerable && !(origen is string))
                    _Lista = enumerable as IList ?? enumerable.Cast<object>().ToList();
            }
            _Propiedades = _Lista == null ? new PropertyDescriptorCollection(null) : ListBindingHelper.GetListItemProperties(_Lista);
            _ListaConAvisos = _Lista as IBindingList;
            if (_ListaConAvisos != null) _ListaConAvisos.ListChanged += ListaCambiada;
            _SinEnlazar.Clear();
            _Seleccion.Clear();
            _ClaveEnfocada = null;
            _FilaEnfocada = GridControl.InvalidRowHandle;
            _Sucio = true;
            _ColumnasSucias = true;
            Actualizar();
        }

        private void ListaCambiada(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.Reset)
            {
                PropertyDescriptorCollection nuevas = ListBindingHelper.GetListItemProperties(_Lista);
                string antes = string.Join("|", _Propiedades.Cast<PropertyDescriptor>().Select(p => p.Name + ":" + p.PropertyType.Name));
                string despues = string.Join("|", nuevas.Cast<PropertyDescriptor>().Select(p => p.Name + ":" + p.PropertyType.Name));
                _Propiedades = nuevas;
                if (antes != despues) _ColumnasSucias = true;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged && SortedColumns.Count == 0 && string.IsNullOrEmpty(RowFilter))
            {
                _Rejilla?.Invalidate();
                return;
            }
            _Sucio = true;
            // Una lista vaciada deja la rejilla sin filas ya: Mono pinta al momento al deshabilitar la ventana para un diálogo.
            if (e.ListChangedType == ListChangedType.Reset && _Lista != null && _Lista.Count == 0 && _Rejilla != null && _Rejilla.IsHandleCreated)
            {
                Actualizar();
                return;
            }
            ProgramarActualizacion();
        }

        /// <summary>Clave que identifica un elemento del origen a través de cambios de orden y filtro.</summary>
        private static object Clave(object elemento)
        {
            var drv = elemento as DataRowView;
            return drv != null ? drv.Row : elemento;
        }

        private object ElementoEn(int indiceOrigen)
        {
            if (_Lista == null || indiceOrigen < 0 || indiceOrigen >= _Lista.Count) return null;
            try { return _Lista[indiceOrigen]; }
            catch (Exception) { return null; }
        }

        /// <summary>Vuelve a calcular las filas mostradas si el origen o el orden o el filtro cambiaron.</summary>
        internal void AsegurarMapa()
        {
            if (_Reconstruyendo) return;
            int cuenta = _Lista == null ? 0 : _Lista.Count;
            if (!_Sucio && cuenta == _CuentaAnterior) return;
            _Reconstruyendo = true;
            try
            {
                int anterior = _FilaEnfocada;
                _Mapa = CalcularMapa(cuenta);
                _Inverso = null;
                _CuentaAnterior = cuenta;
                _Sucio = false;
                SincronizarFilasRejilla();
                // La fila enfocada sigue al mismo elemento del origen, si aún se muestra.
                int nueva;
                if (anterior == GridControl.AutoFilterRowHandle && OptionsView.ShowAutoFilterRow) nueva = anterior;
                else
                {
                    nueva = _ClaveEnfocada == null ? -1 : BuscarClave(_ClaveEnfocada);
                    if (nueva < 0) nueva = _Mapa.Count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(anterior < 0 ? 0 : anterior, _Mapa.Count - 1));
                }
                _Reconstruyendo = false;
                EnfocarFila(nueva, false, false);
            }
            finally
            {
                _Reconstruyendo = false;
            }
            GridControl?.ActualizarNavegador();
        }

        private int BuscarClave(object clave)
        {
            for (int i = 0; i < _Mapa.Count; i++)
            {
                if (Equals(Clave(ElementoEn(_Mapa[i])), clave)) return i;
            }
            return -1;
        }

        /// <summary>Posiciones del origen en el orden mostrado, tras aplicar el filtro y el orden.</summary>
        private List<int> CalcularMapa(int cuenta)
        {
            string filtro = RowFilter;
            var orden = SortedColumns.ToList();
            var mapa = new List<int>(cuenta);
            if (string.IsNullOrEmpty(filtro) && orden.Count == 0)
            {
                for (int i = 0; i < cuenta; i++) mapa.Add(i);
                return mapa;
            }
            // Tabla auxiliar con los campos que usan el filtro y el orden: el filtro se evalúa con
            // la sintaxis de DataView.RowFilter, que lee los campos entre corchetes.
            var campos = new List<string>();
            foreach (Match m in Regex.Matches(filtro, @"\[((?:[^\]\\]|\\.)+)\]"))
            {
                string campo = m.Groups[1].Value.Replace("\\]", "]");
                if (!campos.Contains(campo)) campos.Add(campo);
            }
            foreach (GridColumn c in orden)
                if (!string.IsNullOrEmpty(c.FieldName) && !campos.Contains(c.FieldName)) campos.Add(c.FieldName);
            // Primero con los tipos de los campos; si la expresión no casa con ellos (LIKE sobre un
            // número), con todos los campos como texto; si tampoco, sin filtro.
            List<int> resultado = FiltrarYOrdenar(cuenta, campos, orden, filtro, false)
                                  ?? FiltrarYOrdenar(cuenta, campos, orden, filtro, true)
                                  ?? FiltrarYOrdenar(cuenta, campos, orden, string.Empty, false);
            if (resultado != null) return resultado;
            for (int i = 0; i < cuenta; i++) mapa.Add(i);
            return mapa;
        }

        /// <summary>Aplica filtro y orden con una tabla auxiliar; nulo si la expresión no se puede evaluar.</summary>
        private List<int> FiltrarYOrdenar(int cuenta, List<string> campos, List<GridColumn> orden, string filtro, bool todoTexto)
        {
            var sombra = new DataTable { Locale = CultureInfo.CurrentCulture };
            sombra.Columns.Add("__indice", typeof(int));
            var tipos = new List<Type>();
            foreach (string campo in campos)
            {
                GridColumn col = Columns.ColumnByFieldName(campo);
                Type t = TipoDelCampo(campo) ?? (col != null ? col.ColumnType : typeof(string));
                if (todoTexto || !(t.IsPrimitive || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(TimeSpan))) t = typeof(string);
                tipos.Add(t);
                sombra.Columns.Add(campo, t);
            }
            sombra.BeginLoadData();
            for (int i = 0; i < cuenta; i++)
            {
                var valores = new object[campos.Count + 1];
                valores[0] = i;
                for (int k = 0; k < campos.Count; k++)
                {
                    object v = ValorDeCampo(i, campos[k]);
                    if (v == null || v == DBNull.Value) { valores[k + 1] = DBNull.Value; continue; }
                    try { valores[k + 1] = tipos[k] == typeof(string) ? Convert.ToString(v) : Convert.ChangeType(v, tipos[k]); }
                    catch (Exception) { valores[k + 1] = DBNull.Value; }
                }
                sombra.Rows.Add(valores);
            }
            sombra.EndLoadData();
            var claves = orden.Where(c => sombra.Columns.Contains(c.FieldName))
                              .Select(c => "[" + c.FieldName.Replace("]", "\\]") + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC")).ToList();
            claves.Add("__indice ASC");
            try
            {
                var vista = new DataView(sombra, filtro, string.Join(", ", claves), DataViewRowState.CurrentRows);
                var mapa = new List<int>(vista.Count);
                foreach (DataRowView fila in vista) mapa.Add((int)fila["__indice"]);
                return mapa;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private int Desplazamiento { get { return OptionsView.ShowAutoFilterRow ? 1 : 0; } }

        #endregion

        #region Valores de las celdas

        /// <summary>Valor del campo <paramref name="campo"/> del elemento del origen en <paramref name="indiceOrigen"/>.</summary>
        private object ValorDeCampo(int indiceOrigen, string campo)
        {
            object elemento = ElementoEn(indiceOrigen);
            if (elemento == null || string.IsNullOrEmpty(campo)) return null;
            var drv = elemento as DataRowView;
            if (drv != null && drv.Row.Table.Columns.Contains(campo))
            {
                DataRow fila = drv.Row;
                if (fila.RowState == DataRowState.Detached || fila.RowState == DataRowState.Deleted) return null;
                return fila[campo];
            }
            PropertyDescriptor pd = _Propiedades.Find(campo, true);
            if (pd != null)
            {
                try { return pd.GetValue(elemento); }
                catch (Exception) { return null; }
            }
            Dictionary<string, object> valores;
            object v;
            if (_SinEnlazar.TryGetValue(Clave(elemento), out valores) && valores.TryGetValue(campo, out v)) return v;
            return null;
        }

        /// <summary>Escribe el valor de un campo en el elemento del origen (o en los valores sin enlazar).</summary>
        private void FijarValorDeCampo(int indiceOrigen, GridColumn columna, object valor)
        {
            object elemento = ElementoEn(indiceOrigen);
            if (elemento == null || columna == null) return;
            string campo = columna.FieldName;
            var drv = elemento as DataRowView;
            if (drv != null && drv.Row.Table.Columns.Contains(campo))
            {
                DataColumn dc = drv.Row.Table.Columns[campo];
                drv.Row[campo] = Convertir(valor, dc.DataType) ?? DBNull.Value;
                return;
            }
            PropertyDescriptor pd = _Propiedades.Find(campo, true);
            if (pd != null && !pd.IsReadOnly)
            {
                Type t = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
                pd.SetValue(elemento, Convertir(valor, t));
                return;
            }
            // A field that is neither a table column nor an item property is kept in _SinEnlazar
            // under the item's key. An unbound column therefore shows only what was written
            // through the view, and EnlazarOrigen clears it on every rebind. DevExpress instead
            // raises CustomUnboundColumnData to get and set such values, and this view has no such
            // event.
            object clave = Clave(elemento);
            Dictionary<string, object> valores;
            if (!_SinEnlazar.TryGetValue(clave, out valores)) _SinEnlazar[clave] = valores = new Dictionary<string, object>();
            valores[campo] = valor;
        }

        private static object Convertir(object valor, Type tipo)
        {
            if (valor == null || valor == DBNull.Value) return null;
            if (tipo.IsInstanceOfType(valor)) return valor;
            string s = valor as string;
            if (s != null && s.Length == 0 && tipo != typeof(string)) return null;
            try
            {
                if (tipo == typeof(bool) && s != null) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.StartsWith("s", StringComparison.OrdinalIgnoreCase);
                return Convert.ChangeType(valor, tipo, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return tipo == typeof(string) ? Convert.ToString(valor) : valor;
            }
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null || !IsValidRowHandle(rowHandle)) return null;
            return ValorDeCampo(_Mapa[rowHandle], column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            if (!IsValidRowHandle(rowHandle)) return null;
            return ValorDeCampo(_Mapa[rowHandle], fieldName);
        }

        /// <summary>Texto de la celda, con el formato de presentación de la columna.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null) return string.Empty;
            if (rowHandle == GridControl.AutoFilterRowHandle) return Convert.ToString(column.FilterInfo.Value);
            return TextoDe(GetRowCellValue(rowHandle, column), column);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            return GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName));
        }

        private static string TextoDe(object valor, GridColumn columna)
        {
            if (valor == null || valor == DBNull.Value) return string.Empty;
            if (columna.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(columna.DisplayFormat.FormatString))
                return columna.DisplayFormat.Formatear(valor);
            if (valor is DateTime)
            {
                DateTime f = (DateTime)valor;
                return f.TimeOfDay == TimeSpan.Zero ? f.ToString("d") : f.ToString("g");
            }
            if (valor is byte[] || valor is Image) return string.Empty;
            return Convert.ToString(valor);
        }

        /// <summary>Escribe un valor en una celda y lanza <see cref="CellValueChanged"/>.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null || !IsValidRowHandle(rowHandle)) return;
            FijarValorDeCampo(_Mapa[rowHandle], column, value);
            _FilaModificada = true;
            RefreshRow(rowHandle);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName), value);
        }

        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            SetRowCellValue(FocusedRowHandle, column, value);
        }

        #endregion

        #region Filas

        public bool IsValidRowHandle(int rowHandle)
        {
            AsegurarMapa();
            return rowHandle >= 0 && rowHandle < _Mapa.Count;
        }

        public bool IsFilterRow(int rowHandle)
        {
            return rowHandle == GridControl.AutoFilterRowHandle;
        }

        public bool IsDataRow(int rowHandle) { return IsValidRowHandle(rowHandle); }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == GridControl.NewItemRowHandle; }

        /// <summary>La fila de datos (DataRow) de la fila, si el origen es una tabla.</summary>
        public DataRow GetDataRow(int rowHandle)
        {
            object o = GetRow(rowHandle);
            var drv = o as DataRowView;
            if (drv != null) return drv.Row;
            return o as DataRow;
        }

        /// <summary>El elemento del origen de la fila.</summary>
        public object GetRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return null;
            return ElementoEn(_Mapa[rowHandle]);
        }

        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

        /// <summary>Posición en el origen de datos de la fila.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return GridControl.InvalidRowHandle;
            return _Mapa[rowHandle];
        }

        /// <summary>Fila que muestra la posición <paramref name="dataSourceIndex"/> del origen.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            AsegurarMapa();
            if (_Inverso == null)
            {
                _Inverso = new Dictionary<int, int>(_Mapa.Count);
                for (int i = 0; i < _Mapa.Count; i++) _Inverso[_Mapa[i]] = i;
            }
            int fila;
            return _Inverso.TryGetValue(dataSourceIndex, out fila) ? fila : GridControl.InvalidRowHandle;
        }

        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return IsValidRowHandle(rowVisibleIndex) ? rowVisibleIndex : GridControl.InvalidRowHandle;
        }

        public int GetVisibleIndex(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? rowHandle : -1;
        }

        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { if (FocusedRowHandle < RowCount - 1) FocusedRowHandle = FocusedRowHandle + 1; }
        public void MovePrev() { if (FocusedRowHandle > 0) FocusedRowHandle = FocusedRowHandle - 1; }
        public void MoveBy(int delta) { FocusedRowHandle = Math.Max(0, Math.Min(RowCount - 1, FocusedRowHandle + delta)); }

        /// <summary>Si la fila se ve entera, en parte o nada en la rejilla.</summary>
        public RowVisibleState IsRowVisible(int rowHandle)
        {
            Actualizar();
            int r = FilaRejilla(rowHandle);
            if (_Rejilla == null || !_Rejilla.IsHandleCreated || r < 0 || r >= _Rejilla.RowCount) return RowVisibleState.Hidden;
            Rectangle visible = _Rejilla.GetRowDisplayRectangle(r, true);
            if (visible.Height <= 0) return RowVisibleState.Hidden;
            return visible.Height < _Rejilla.Rows.SharedRow(r).Height ? RowVisibleState.Partially : RowVisibleState.Visible;
        }

        /// <summary>Desplaza la rejilla hasta que se vea la fila.</summary>
        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            if (IsRowVisible(rowHandle) == RowVisibleState.Visible) return;
            int r = FilaRejilla(rowHandle);
            if (_Rejilla == null || r < 0 || r >= _Rejilla.RowCount) return;
            try
            {
                int visibles = Math.Max(1, _Rejilla.DisplayedRowCount(false));
                int primera = _Rejilla.FirstDisplayedScrollingRowIndex;
                _Rejilla.FirstDisplayedScrollingRowIndex = r < primera ? r : Math.Max(0, r - visibles + 1);
            }
            catch (InvalidOperationException) { }
        }

        public void RefreshRow(int rowHandle)
        {
            int r = FilaRejilla(rowHandle);
            if (_Rejilla != null && r >= 0 && r < _Rejilla.RowCount) _Rejilla.InvalidateRow(r);
        }

        /// <summary>Vuelve a leer el origen de datos y a aplicar orden y filtro.</summary>
        public override void RefreshData()
        {
            _Sucio = true;
            Actualizar();
            _Rejilla?.Invalidate();
        }

        public void LayoutChanged()
        {
            _ColumnasSucias = true;
            Actualizar();
        }

        /// <summary>Enfoca <paramref name="fila"/>; lanza <see cref="FocusedRowChanged"/> si cambia.</summary>
        private void EnfocarFila(int fila, bool moverCelda, bool ajustarSeleccion)
        {
            int anterior = _FilaEnfocada;
            object claveAnterior = _ClaveEnfocada;
            if (anterior != fila && !_Reconstruyendo && IsEditing) CloseEditor();
            if (anterior != fila && _FilaModificada && IsValidRowHandle(anterior) && !ValidarFila(anterior)) 
            {
                SincronizarCeldaActual();
                return;
            }
            _FilaEnfocada = fila;
            _ClaveEnfocada = IsValidRowHandle(fila) ? Clave(GetRow(fila)) : null;
            if (ajustarSeleccion && IsValidRowHandle(fila))
            {
                if (!OptionsSelection.MultiSelect) _Seleccion.Clear();
            }
            if (moverCelda) SincronizarCeldaActual();
            if (anterior != fila || !Equals(claveAnterior, _ClaveEnfocada))
            {
                _Rejilla?.Invalidate();
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(anterior, fila));
                GridControl?.ActualizarNavegador();
            }
        }

        /// <summary>Lanza <see cref="ValidateRow"/> para la fila modificada; falso si el manejador la rechaza.</summary>
        private bool ValidarFila(int fila)
        {
            _FilaModificada = false;
            if (ValidateRow == null) return true;
            var e = new ValidateRowEventArgs(fila, GetRow(fila));
            ValidateRow(this, e);
            if (e.Valid) return true;
            string mensaje = (string.IsNullOrEmpty(e.ErrorText) ? string.Empty : e.ErrorText + "\n")
                             + GridLocalizer.Active.GetLocalizedString(GridStringId.ColumnViewExceptionMessage);
            // A rejected row goes straight to this message box. DevExpress first raises
            // InvalidRowException, whose handler can suppress the message or discard the changes,
            // and no such event exists here.
            if (MessageBox.Show(mensaje, Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                _FilaModificada = true;
                return false;
            }
            return true;
        }

        /// <summary>Posición en el DataGridView de la fila <paramref name="fila"/>.</summary>
        private int FilaRejilla(int fila)
        {
            if (fila == GridControl.AutoFilterRowHandle) return OptionsView.ShowAutoFilterRow ? 0 : -1;
            return fila < 0 ? -1 : fila + Desplazamiento;
        }

        /// <summary>Fila de la vista que pinta la posición <paramref name="r"/> del DataGridView.</summary>
        private int FilaVista(int r)
        {
            if (OptionsView.ShowAutoFilterRow && r == 0) return GridControl.AutoFilterRowHandle;
            int f = r - Desplazamiento;
            return f >= 0 && f < _Mapa.Count ? f : GridControl.InvalidRowHandle;
        }

        #endregion

        #region Selección

        /// <summary>Filas seleccionadas, en el orden mostrado.</summary>
        public int[] GetSelectedRows()
        {
            AsegurarMapa();
            if (!OptionsSelection.MultiSelect)
                return IsValidRowHandle(_FilaEnfocada) ? new[] { _FilaEnfocada } : new int[0];
            var filas = new List<int>();
            if (_Seleccion.Count == 0) return filas.ToArray();
            for (int i = 0; i < _Mapa.Count; i++)
                if (_Seleccion.Contains(Clave(ElementoEn(_Mapa[i])))) filas.Add(i);
            return filas.ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return false;
            if (!OptionsSelection.MultiSelect) return rowHandle == _FilaEnfocada;
            return _Seleccion.Contains(Clave(GetRow(rowHandle)));
        }

        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || !OptionsSelection.MultiSelect) return;
            if (_Seleccion.Add(Clave(GetRow(rowHandle)))) SeleccionCambiada();
        }

        public void UnselectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            if (_Seleccion.Remove(Clave(GetRow(rowHandle)))) SeleccionCambiada();
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            if (!OptionsSelection.MultiSelect) return;
            bool cambio = false;
            for (int i = Math.Min(startRowHandle, endRowHandle); i <= Math.Max(startRowHandle, endRowHandle); i++)
                if (IsValidRowHandle(i)) cambio |= _Seleccion.Add(Clave(GetRow(i)));
            if (cambio) SeleccionCambiada();
        }

        public void SelectAll()
        {
            SelectRange(0, RowCount - 1);
        }

        public void ClearSelection()
        {
            if (_Seleccion.Count == 0) return;
            _Seleccion.Clear();
            SeleccionCambiada();
        }

        private void SeleccionCambiada()
        {
            _Rejilla?.Invalidate();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        #endregion

        #region Edición en celda

        private static bool EsCasilla(GridColumn c)
        {
            if (c.ColumnEdit is RepositoryItemCheckEdit) return true;
            if (c.ColumnEdit != null) return false;
            return c.ColumnType == typeof(bool);
        }

        private static bool EsImagen(GridColumn c)
        {
            if (c.ColumnEdit is RepositoryItemPictureEdit) return true;
            Type t = c.ColumnType;
            return typeof(Image).IsAssignableFrom(t) || t == typeof(byte[]);
        }

        /// <summary>Abre el editor en la celda enfocada, encima de ella.</summary>
        public void ShowEditor()
        {
            if (IsEditing || !CanShowEditor) return;
            Actualizar();
            GridColumn columna = FocusedColumn;
            int fila = FocusedRowHandle;
            RepositoryItem elemento;
            object valor;
            if (fila == GridControl.AutoFilterRowHandle)
            {
                elemento = new RepositoryItemTextEdit();
                valor = Convert.ToString(columna.FilterInfo.Value);
            }
            else
            {
                elemento = columna.ColumnEdit ?? new RepositoryItemTextEdit();
                if (CustomRowCellEdit != null)
                {
                    var e = new CustomRowCellEditEventArgs(fila, columna, elemento);
                    CustomRowCellEdit(this, e);
                    if (e.RepositoryItem != null) elemento = e.RepositoryItem;
                }
                valor = GetRowCellValue(fila, columna);
                if (valor == DBNull.Value) valor = null;
            }
            BaseEdit editor = elemento.CrearEditor();
            if (columna.OptionsColumn.ReadOnly && fila != GridControl.AutoFilterRowHandle) editor.Properties.ReadOnly = true;
            editor.EditValue = valor;
            editor.IsModified = false;
            _Editor = editor;
            _ColumnaEditor = columna;
            _FilaEditor = fila;
            ColocarEditor();
            editor.KeyDown += EditorKeyDown;
            editor.EditValueChanged += EditorValorCambiado;
            editor.Leave += EditorLeave;
            editor.Focus();
            editor.SelectAll();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        private void ColocarEditor()
        {
            if (_Editor == null || _Rejilla == null) return;
            int c = IndiceColumnaRejilla(_ColumnaEditor);
            int r = FilaRejilla(_FilaEditor);
            if (c >= 0 && r >= 0 && r < _Rejilla.RowCount)
            {
                Rectangle celda = _Rejilla.GetCellDisplayRectangle(c, r, false);
                _Editor.Bounds = celda;
            }
            if (_Editor.Parent != _Rejilla) _Rejilla.Controls.Add(_Editor);
            _Editor.BringToFront();
        }

        /// <summary>Guarda el valor del editor en la celda y cierra el editor.</summary>
        public void CloseEditor()
        {
            if (_Editor == null || _CerrandoEditor) return;
            PostEditor();
            HideEditor();
        }

        /// <summary>Guarda el valor del editor en la celda sin cerrarlo.</summary>
        public bool PostEditor()
        {
            if (_Editor == null || !_Editor.IsModified) return true;
            object valor = _Editor.EditValue;
            _Editor.IsModified = false;
            if (_FilaEditor == GridControl.AutoFilterRowHandle)
            {
                AplicarFiltroAutomatico(_ColumnaEditor, Convert.ToString(valor));
                return true;
            }
            if (!IsValidRowHandle(_FilaEditor)) return false;
            FijarValorDeCampo(_Mapa[_FilaEditor], _ColumnaEditor, valor);
            _FilaModificada = true;
            RefreshRow(_FilaEditor);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(_FilaEditor, _ColumnaEditor, valor));
            return true;
        }

        /// <summary>Cierra el editor sin guardar su valor.</summary>
        public void HideEditor()
        {
            if (_Editor == null || _CerrandoEditor) return;
            _CerrandoEditor = true;
            try
            {
                BaseEdit editor = _Editor;
                bool teniaFoco = editor.Focused;
                editor.KeyDown -= EditorKeyDown;
                editor.EditValueChanged -= EditorValorCambiado;
                editor.Leave -= EditorLeave;
                _Editor = null;
                _ColumnaEditor = null;
                editor.Parent?.Controls.Remove(editor);
                if (teniaFoco && _Rejilla != null && _Rejilla.CanFocus) _Rejilla.Focus();
                editor.Dispose();
                RefreshRow(_FilaEditor);
            }
            finally
            {
                _CerrandoEditor = false;
            }
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        public void CancelUpdateCurrentRow()
        {
            HideEditor();
            _FilaModificada = false;
        }

        public bool UpdateCurrentRow()
        {
            CloseEditor();
            if (_FilaModificada && IsValidRowHandle(_FilaEnfocada)) return ValidarFila(_FilaEnfocada);
            return true;
        }

        private void EditorValorCambiado(object sender, EventArgs e)
        {
            if (_Editor == null) return;
            if (_FilaEditor == GridControl.AutoFilterRowHandle)
            {
                // La fila de filtro filtra mientras se escribe.
                AplicarFiltroAutomatico(_ColumnaEditor, _Editor.Text);
                return;
            }
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(_FilaEditor, _ColumnaEditor, _Editor.EditValue));
        }

        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            GridControl?.AvisarTeclaEditor(e);
            if (e.Handled || e.SuppressKeyPress || _Editor == null) return;
            switch (e.KeyCode)
            {
                case Keys.Return:
                    e.SuppressKeyPress = true;
                    CloseEditor();
                    break;
                case Keys.Escape:
                    e.SuppressKeyPress = true;
                    HideEditor();
                    break;
                case Keys.Up:
                case Keys.Down:
                    if (_Editor is ComboBoxEdit) return;
                    e.SuppressKeyPress = true;
                    int destino = _FilaEditor == GridControl.AutoFilterRowHandle ? (e.KeyCode == Keys.Down ? 0 : -1) : _FilaEditor + (e.KeyCode == Keys.Down ? 1 : -1);
                    CloseEditor();
                    if (IsValidRowHandle(destino)) FocusedRowHandle = destino;
                    break;
                case Keys.Tab:
                    e.SuppressKeyPress = true;
                    CloseEditor();
                    MoverColumna(e.Shift ? -1 : 1);
                    break;
            }
        }

        private void EditorLeave(object sender, EventArgs e)
        {
            BaseEdit editor = sender as BaseEdit;
            if (_Rejilla == null || !_Rejilla.IsHandleCreated) { CloseEditor(); return; }
            _Rejilla.BeginInvoke((MethodInvoker)delegate
            {
                if (_Editor == editor && !editor.Focused) CloseEditor();
            });
        }

        /// <summary>Cambia el valor de una casilla de verificación de la celda, como un clic.</summary>
        private void AlternarCasilla(int fila, GridColumn columna)
        {
            if (!IsValidRowHandle(fila) || !OptionsBehavior.Editable || !columna.OptionsColumn.AllowEdit || columna.OptionsColumn.ReadOnly) return;
            object actual = GetRowCellValue(fila, columna);
            bool nuevo = !(actual != null && actual != DBNull.Value && Convert.ToBoolean(actual));
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(fila, columna, nuevo));
            FijarValorDeCampo(_Mapa[fila], columna, nuevo);
            _FilaModificada = true;
            RefreshRow(fila);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(fila, columna, nuevo));
        }

        private void MoverColumna(int delta)
        {
            var visibles = ColumnasVisibles().Where(c => c.OptionsColumn.AllowFocus).ToList();
            if (visibles.Count == 0) return;
            int i = visibles.IndexOf(FocusedColumn) + delta;
            if (i >= visibles.Count)
            {
                if (FocusedRowHandle < RowCount - 1) { FocusedRowHandle = FocusedRowHandle + 1; i = 0; }
                else i = visibles.Count - 1;
            }
            else if (i < 0)
            {
                if (FocusedRowHandle > 0) { FocusedRowHandle = FocusedRowHandle - 1; i = visibles.Count - 1; }
                else i = 0;
            }
            FocusedColumn = visibles[i];
        }

        #endregion

        #region Pintado en el DataGridView

        internal override void Conectar(RejillaDatos rejilla)
        {
            if (_Rejilla == rejilla) return;
            Desconectar();
            _Rejilla = rejilla;
            rejilla.Vista = this;
            rejilla.CellValueNeeded += RejillaCellValueNeeded;
            rejilla.CellFormatting += RejillaCellFormatting;
            rejilla.CellPainting += RejillaCellPainting;
            rejilla.CurrentCellChanged += RejillaCurrentCellChanged;
            rejilla.CellMouseDown += RejillaCellMouseDown;
            rejilla.CellMouseClick += RejillaCellMouseClick;
            rejilla.CellDoubleClick += RejillaCellDoubleClick;
            rejilla.ColumnHeaderMouseClick += RejillaColumnHeaderMouseClick;
            rejilla.ColumnWidthChanged += RejillaColumnWidthChanged;
            rejilla.Scroll += RejillaScroll;
            rejilla.KeyDown += RejillaKeyDown;
            rejilla.KeyUp += RejillaKeyUp;
            rejilla.KeyPress += RejillaKeyPress;
            rejilla.DobleClic += RejillaDoubleClick;
            rejilla.Click += RejillaClick;
            rejilla.MouseDown += RejillaMouseDown;
            rejilla.MouseUp += RejillaMouseUp;
            rejilla.GotFocus += RejillaGotFocus;
            rejilla.LostFocus += RejillaLostFocus;
            rejilla.Resize += RejillaResize;
            _ColumnasSucias = true;
            _Sucio = true;
        }

        internal override void Desconectar()
        {
            if (_Rejilla == null) return;
            HideEditor();
            RejillaDatos rejilla = _Rejilla;
            rejilla.CellValueNeeded -= RejillaCellValueNeeded;
            rejilla.CellFormatting -= RejillaCellFormatting;
            rejilla.CellPainting -= RejillaCellPainting;
            rejilla.CurrentCellChanged -= RejillaCurrentCellChanged;
            rejilla.CellMouseDown -= RejillaCellMouseDown;
            rejilla.CellMouseClick -= RejillaCellMouseClick;
            rejilla.CellDoubleClick -= RejillaCellDoubleClick;
            rejilla.ColumnHeaderMouseClick -= RejillaColumnHeaderMouseClick;
            rejilla.ColumnWidthChanged -= RejillaColumnWidthChanged;
            rejilla.Scroll -= RejillaScroll;
            rejilla.KeyDown -= RejillaKeyDown;
            rejilla.KeyUp -= RejillaKeyUp;
            rejilla.KeyPress -= RejillaKeyPress;
            rejilla.DobleClic -= RejillaDoubleClick;
            rejilla.Click -= RejillaClick;
            rejilla.MouseDown -= RejillaMouseDown;
            rejilla.MouseUp -= RejillaMouseUp;
            rejilla.GotFocus -= RejillaGotFocus;
            rejilla.LostFocus -= RejillaLostFocus;
            rejilla.Resize -= RejillaResize;
            if (rejilla.Vista == this) rejilla.Vista = null;
            _Rejilla = null;
        }

        /// <summary>Pone al día filas y columnas del DataGridView.</summary>
        internal void Actualizar()
        {
            if (_Inicializando > 0) return;
            AsegurarMapa();
            if (_ColumnasSucias) ReconstruirColumnas();
        }

        private bool _ActualizacionProgramada;

        /// <summary>Pone al día la rejilla en cuanto el bucle de mensajes quede libre.</summary>
        private void ProgramarActualizacion()
        {
            if (_Inicializando > 0 || _Rejilla == null) return;
            if (!_Rejilla.IsHandleCreated)
            {
                return;
            }
            if (_ActualizacionProgramada) return;
            _ActualizacionProgramada = true;
            _Rejilla.BeginInvoke((MethodInvoker)delegate
            {
                _ActualizacionProgramada = false;
                Actualizar();
                _Rejilla?.Invalidate();
            });
        }

        private void SincronizarFilasRejilla()
        {
            if (_Rejilla == null) return;
            int total = _Mapa.Count + Desplazamiento;
            if (_Rejilla.ColumnCount == 0)
            {
                _ColumnasSucias = true;
                return;
            }
            _MoviendoCelda = true;
            try
            {
                if (_Rejilla.RowCount != total)
                {
                    if (total < _Rejilla.RowCount && _Rejilla.CurrentCell != null && _Rejilla.CurrentCell.RowIndex >= total)
                    {
                        try { _Rejilla.CurrentCell = null; } catch (InvalidOperationException) { }
                    }
                    _Rejilla.RowCount = total;
                }
                if (OptionsView.ShowAutoFilterRow && total > 0)
                {
                    DataGridViewRow filtro = _Rejilla.Rows[0];
                    filtro.Frozen = true;
                    filtro.DefaultCellStyle.BackColor = SystemColors.Info;
                }
            }
            catch (InvalidOperationException) { }
            finally
            {
                _MoviendoCelda = false;
            }
            _Rejilla.Invalidate();
        }

        /// <summary>Vuelve a crear las columnas del DataGridView a partir de las columnas visibles.</summary>
        private void ReconstruirColumnas()
        {
            if (_Rejilla == null) return;
            _ColumnasSucias = false;
            _MoviendoCelda = true;
            try
            {
                _Rejilla.SuspendLayout();
                try { _Rejilla.CurrentCell = null; } catch (InvalidOperationException) { }
                _Rejilla.RowCount = 0;
                _Rejilla.Columns.Clear();
                _Rejilla.MultiSelect = false;
                _Rejilla.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
                _Rejilla.RowHeadersVisible = OptionsView.ShowIndicator;
                _Rejilla.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
                AplicarBarras();
                var cabecera = new DataGridViewCellStyle(_Rejilla.ColumnHeadersDefaultCellStyle);
                Appearance.HeaderPanel.AplicarA(cabecera);
                _Rejilla.ColumnHeadersDefaultCellStyle = cabecera;
                var estiloFilas = new DataGridViewCellStyle(_Rejilla.DefaultCellStyle);
                Appearance.Row.AplicarA(estiloFilas);
                _Rejilla.DefaultCellStyle = estiloFilas;
                int alto = _RowHeight > 0 ? _RowHeight : Math.Max(18, (estiloFilas.Font ?? Control.DefaultFont).Height + 6);
                _Rejilla.RowTemplate.Height = alto;
                _Rejilla.ColumnHeadersHeight = Math.Max(20, (cabecera.Font ?? Control.DefaultFont).Height + 8);
                foreach (GridColumn c in ColumnasVisibles())
                {
                    DataGridViewColumn dc;
                    if (EsCasilla(c)) dc = new DataGridViewCheckBoxColumn { ThreeState = false };
                    else if (EsImagen(c)) dc = new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Normal };
                    else dc = new DataGridViewTextBoxColumn();
                    dc.Tag = c;
                    dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                    dc.HeaderText = c.GetTextCaption();
                    dc.ToolTipText = AyudaCabecera(c) ?? string.Empty;
                    dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    dc.ReadOnly = true;
                    dc.MinimumWidth = Math.Max(2, c.MinWidth);
                    dc.Resizable = c.OptionsColumn.AllowSize && !c.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                    if (OptionsView.ColumnAutoWidth && !c.OptionsColumn.FixedWidth)
                    {
                        dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        dc.FillWeight = Math.Max(1, c.Width);
                    }
                    else
                    {
                        dc.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        dc.Width = Math.Max(dc.MinimumWidth, c.Width);
                    }
                    var estiloCabecera = new DataGridViewCellStyle();
                    c.AppearanceHeader.AplicarA(estiloCabecera);
                    dc.HeaderCell.Style = estiloCabecera;
                    var estiloCelda = new DataGridViewCellStyle();
                    c.AppearanceCell.AplicarA(estiloCelda);
                    if (dc is DataGridViewImageColumn) estiloCelda.NullValue = null;
                    dc.DefaultCellStyle = estiloCelda;
                    if (c.SortOrder != ColumnSortOrder.None)
                        dc.HeaderCell.SortGlyphDirection = c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                    _Rejilla.Columns.Add(dc);
                }
            }
            finally
            {
                _Rejilla.ResumeLayout();
                _MoviendoCelda = false;
            }
            SincronizarFilasRejilla();
            SincronizarCeldaActual();
            if (_Editor != null) ColocarEditor();
        }

        private void AplicarBarras()
        {
            if (_Rejilla == null) return;
            // Every value other than Never, Always included, turns on DataGridView scroll bars,
            // which appear only when the content overflows. In DevExpress, Always keeps the bar on
            // screen even when nothing needs scrolling.
            bool h = _Horz != ScrollVisibility.Never, v = _Vert != ScrollVisibility.Never;
            _Rejilla.ScrollBars = h && v ? ScrollBars.Both : h ? ScrollBars.Horizontal : v ? ScrollBars.Vertical : ScrollBars.None;
        }

        private int IndiceColumnaRejilla(GridColumn columna)
        {
            if (_Rejilla == null || columna == null) return -1;
            foreach (DataGridViewColumn dc in _Rejilla.Columns)
                if (dc.Tag == columna) return dc.Index;
            return -1;
        }

        private GridColumn ColumnaDe(int indice)
        {
            if (_Rejilla == null || indice < 0 || indice >= _Rejilla.ColumnCount) return null;
            return _Rejilla.Columns[indice].Tag as GridColumn;
        }

        /// <summary>Lleva la celda actual del DataGridView a la fila y columna enfocadas.</summary>
        private void SincronizarCeldaActual()
        {
            if (_Rejilla == null || _Rejilla.ColumnCount == 0) return;
            int r = FilaRejilla(_FilaEnfocada);
            int c = IndiceColumnaRejilla(FocusedColumn);
            if (c < 0) c = 0;
            _MoviendoCelda = true;
            try
            {
                if (r < 0 || r >= _Rejilla.RowCount) _Rejilla.CurrentCell = null;
                else if (_Rejilla.CurrentCell == null || _Rejilla.CurrentCell.RowIndex != r || _Rejilla.CurrentCell.ColumnIndex != c)
                    _Rejilla.CurrentCell = _Rejilla[c, r];
            }
            catch (InvalidOperationException) { }
            catch (ArgumentException) { }
            finally
            {
                _MoviendoCelda = false;
            }
            _Rejilla.Invalidate();
        }

        private void RejillaCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn columna = ColumnaDe(e.ColumnIndex);
            if (columna == null) return;
            int fila = FilaVista(e.RowIndex);
            if (fila == GridControl.AutoFilterRowHandle)
            {
                e.Value = EsCasilla(columna) || EsImagen(columna) ? null : (object)Convert.ToString(columna.FilterInfo.Value);
                return;
            }
            if (fila < 0) return;
            object valor = ValorDeCampo(_Mapa[fila], columna.FieldName);
            if (EsCasilla(columna))
                e.Value = valor != null && valor != DBNull.Value && Convert.ToBoolean(valor);
            else if (EsImagen(columna))
                e.Value = valor is byte[] ? new ImageConverter().ConvertFrom(valor) : valor as Image;
            else
                e.Value = TextoDe(valor, columna);
        }

        /// <summary>Colores y fuente de cada celda: apariencias, reglas de estilo, sucesos y selección.</summary>
        private void RejillaCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn columna = ColumnaDe(e.ColumnIndex);
            if (columna == null || e.RowIndex < 0) return;
            int fila = FilaVista(e.RowIndex);
            if (fila == GridControl.AutoFilterRowHandle)
            {
                e.CellStyle.BackColor = SystemColors.Info;
                e.CellStyle.SelectionBackColor = SystemColors.Info;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                return;
            }
            if (fila < 0) return;
            var apariencia = new AppearanceObject();
            Combinar(apariencia, Appearance.Row);
            if (OptionsView.EnableAppearanceEvenRow && fila % 2 == 0) Combinar(apariencia, Appearance.EvenRow);
            if (OptionsView.EnableAppearanceOddRow && fila % 2 == 1) Combinar(apariencia, Appearance.OddRow);
            Combinar(apariencia, columna.AppearanceCell);
            AppearanceObject prioritaria = null;
            foreach (StyleFormatCondition regla in FormatConditions)
            {
                if (regla.Column == null || (!regla.ApplyToRow && regla.Column != columna)) continue;
                if (!regla.Cumple(ValorDeCampo(_Mapa[fila], regla.Column.FieldName))) continue;
                Combinar(apariencia, regla.Appearance);
                if (regla.Appearance.Options.HighPriority) prioritaria = regla.Appearance;
            }
            if (RowStyle != null)
            {
                var args = new RowStyleEventArgs(fila, apariencia);
                RowStyle(this, args);
            }
            if (RowCellStyle != null)
            {
                var args = new RowCellStyleEventArgs(fila, columna, GetRowCellValue(fila, columna), apariencia);
                RowCellStyle(this, args);
            }
            bool enfocada = fila == _FilaEnfocada;
            bool seleccionada = IsRowSelected(fila);
            bool conFoco = GridControl != null && GridControl.Focused;
            if (enfocada || seleccionada)
            {
                if (!conFoco) Combinar(apariencia, Appearance.HideSelectionRow);
                else if (enfocada) Combinar(apariencia, Appearance.FocusedRow.Options.UseBackColor ? Appearance.FocusedRow : Appearance.SelectedRow);
                else Combinar(apariencia, Appearance.SelectedRow);
                if (enfocada && conFoco && columna == FocusedColumn && OptionsSelection.EnableAppearanceFocusedCell) Combinar(apariencia, Appearance.FocusedCell);
                if (!apariencia.Options.UseBackColor && conFoco) apariencia.BackColor = SystemColors.Highlight;
                if (!apariencia.Options.UseForeColor && conFoco && !Appearance.FocusedRow.Options.UseBackColor) apariencia.ForeColor = SystemColors.HighlightText;
                if (prioritaria != null) Combinar(apariencia, prioritaria);
            }
            apariencia.AplicarA(e.CellStyle);
            e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
            e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
        }

        private static void Combinar(AppearanceObject destino, AppearanceObject origen)
        {
            if (origen.Options.UseBackColor && !origen.ColorFondo.IsEmpty) destino.BackColor = origen.ColorFondo;
            if (origen.Options.UseForeColor && !origen.ForeColor.IsEmpty) destino.ForeColor = origen.ForeColor;
            if (origen.TieneFuente) destino.Font = origen.Font;
            if (origen.Options.UseTextOptions)
            {
                destino.TextOptions.HAlignment = origen.TextOptions.HAlignment;
                destino.Options.UseTextOptions = true;
            }
        }

        /// <summary>Deja a <see cref="CustomDrawCell"/> dibujar sobre el fondo de la celda antes del texto.</summary>
        private void RejillaCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (CustomDrawCell == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn columna = ColumnaDe(e.ColumnIndex);
            int fila = FilaVista(e.RowIndex);
            // Check box and image cells never reach CustomDrawCell here and keep the
            // DataGridView's own drawing, while DevExpress raises the event for every cell it
            // draws.
            if (columna == null || fila < 0 || EsCasilla(columna) || EsImagen(columna)) return;
            e.PaintBackground(e.ClipBounds, false);
            var apariencia = new AppearanceObject { BackColor = e.CellStyle.BackColor, ForeColor = e.CellStyle.ForeColor, Font = e.CellStyle.Font };
            var args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, columna, fila, GetRowCellValue(fila, columna), Convert.ToString(e.FormattedValue), apariencia);
            CustomDrawCell(this, args);
            if (!args.Handled)
            {
                TextFormatFlags alineacion = e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight ? TextFormatFlags.Right
                                           : e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
                Rectangle texto = new Rectangle(e.CellBounds.X + 2, e.CellBounds.Y, e.CellBounds.Width - 4, e.CellBounds.Height);
                TextRenderer.DrawText(e.Graphics, args.DisplayText, e.CellStyle.Font, texto, e.CellStyle.ForeColor,
                                      alineacion | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
            e.Paint(e.ClipBounds, DataGridViewPaintParts.Border);
            e.Handled = true;
        }

        private void RejillaCurrentCellChanged(object sender, EventArgs e)
        {
            if (_MoviendoCelda || _Rejilla == null || _Rejilla.CurrentCell == null) return;
            int fila = FilaVista(_Rejilla.CurrentCell.RowIndex);
            GridColumn columna = ColumnaDe(_Rejilla.CurrentCell.ColumnIndex);
            if (columna != null && columna != _ColumnaEnfocada)
            {
                if (IsEditing) CloseEditor();
                _ColumnaEnfocada = columna;
            }
            if (fila == GridControl.InvalidRowHandle) return;
            int anterior = _FilaEnfocada;
            EnfocarFila(fila, false, false);
            if (_FilaEnfocada != fila) return;
            if (!_SeleccionPorRaton && OptionsSelection.MultiSelect && IsValidRowHandle(fila) && anterior != fila)
            {
                Keys mod = Control.ModifierKeys;
                if ((mod & Keys.Shift) == Keys.Shift && IsValidRowHandle(_Ancla))
                {
                    _Seleccion.Clear();
                    SelectRange(_Ancla, fila);
                }
                else if ((mod & Keys.Control) != Keys.Control)
                {
                    _Seleccion.Clear();
                    _Ancla = fila;
                    SelectRow(fila);
                }
            }
        }

        private void RejillaCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.Button != MouseButtons.Left) return;
            int fila = FilaVista(e.RowIndex);
            if (!IsValidRowHandle(fila) || !OptionsSelection.MultiSelect) return;
            Keys mod = Control.ModifierKeys;
            _SeleccionPorRaton = true;
            if ((mod & Keys.Control) == Keys.Control)
            {
                if (IsRowSelected(fila)) UnselectRow(fila); else SelectRow(fila);
                _Ancla = fila;
            }
            else if ((mod & Keys.Shift) == Keys.Shift && IsValidRowHandle(_Ancla))
            {
                _Seleccion.Clear();
                SelectRange(_Ancla, fila);
            }
            else
            {
                bool cambia = _Seleccion.Count != 1 || !IsRowSelected(fila);
                _Seleccion.Clear();
                _Seleccion.Add(Clave(GetRow(fila)));
                _Ancla = fila;
                if (cambia) SeleccionCambiada();
            }
            _Rejilla.BeginInvoke((MethodInvoker)delegate { _SeleccionPorRaton = false; });
        }

        private void RejillaCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left) return;
            GridColumn columna = ColumnaDe(e.ColumnIndex);
            int fila = FilaVista(e.RowIndex);
            if (columna == null) return;
            if (fila != GridControl.AutoFilterRowHandle && EsCasilla(columna))
            {
                AlternarCasilla(fila, columna);
                return;
            }
            if (fila == _FilaEnfocada && columna == FocusedColumn && (fila == GridControl.AutoFilterRowHandle || Control.ModifierKeys == Keys.None))
                ShowEditor();
        }

        private void RejillaCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && FilaVista(e.RowIndex) == _FilaEnfocada) ShowEditor();
        }

        /// <summary>Un clic en la cabecera ordena por esa columna (otra vez: al revés).</summary>
        private void RejillaColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn columna = ColumnaDe(e.ColumnIndex);
            if (columna == null || e.Button != MouseButtons.Left) return;
            bool permitido = columna.OptionsColumn.AllowSort == DefaultBoolean.True
                             || (columna.OptionsColumn.AllowSort == DefaultBoolean.Default && OptionsCustomization.AllowSort);
            if (!permitido) return;
            ColumnSortOrder nuevo = columna.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginSort();
            try
            {
                // Only Shift changes what a header click does: it keeps the other sorted columns.
                // A Ctrl-click sorts like a plain click instead of clearing that column's sort as
                // it does in DevExpress.
                if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift)
                    foreach (GridColumn c in Columns) if (c != columna) c.SortOrder = ColumnSortOrder.None;
                columna.SortOrder = nuevo;
            }
            finally { EndSort(); }
            foreach (DataGridViewColumn dc in _Rejilla.Columns)
            {
                var c = dc.Tag as GridColumn;
                dc.HeaderCell.SortGlyphDirection = c == null || c.SortOrder == ColumnSortOrder.None ? SortOrder.None
                                                 : c.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            }
        }

        private void RejillaColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (_Editor != null) ColocarEditor();
        }

        private void RejillaScroll(object sender, ScrollEventArgs e)
        {
            if (IsEditing) CloseEditor();
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll) return;
            int superior = TopRowIndex;
            if (superior != _FilaSuperior)
            {
                _FilaSuperior = superior;
                TopRowChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void RejillaResize(object sender, EventArgs e)
        {
            if (_Editor != null) ColocarEditor();
        }

        /// <summary>Teclas de la rejilla: F2 e Intro abren el editor, Espacio cambia una casilla.</summary>
        /// <remarks>Intro sin editor no mueve de fila (se queda para los manejadores de KeyDown); en el
        /// proceso de teclas de diálogo sólo se toma si abre el editor, para no quitársela al formulario.</remarks>
        internal bool ProcesarTecla(Keys teclas, bool dialogo)
        {
            if (IsEditing) return false;
            Keys tecla = teclas & Keys.KeyCode;
            if (tecla == Keys.F2 || (tecla == Keys.Return && (teclas & Keys.Modifiers) == Keys.None))
            {
                if (CanShowEditor)
                {
                    ShowEditor();
                    return true;
                }
                return tecla == Keys.Return && !dialogo;
            }
            if (tecla == Keys.Space && (teclas & Keys.Modifiers) == Keys.None && FocusedColumn != null && EsCasilla(FocusedColumn) && IsValidRowHandle(FocusedRowHandle))
            {
                AlternarCasilla(FocusedRowHandle, FocusedColumn);
                return true;
            }
            return false;
        }

        private void RejillaKeyDown(object sender, KeyEventArgs e)
        {
            RaiseKeyDown(e);
        }

        private void RejillaKeyUp(object sender, KeyEventArgs e)
        {
            RaiseKeyUp(e);
        }

        /// <summary>Una tecla escrita abre el editor con ella, o busca en la columna (búsqueda incremental).</summary>
        private void RejillaKeyPress(object sender, KeyPressEventArgs e)
        {
            RaiseKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar) || IsEditing) return;
            if (CanShowEditor)
            {
                ShowEditor();
                if (_Editor is TextEdit || _Editor is ComboBoxEdit)
                {
                    _Editor.Text = e.KeyChar.ToString();
                    var t = _Editor as TextEdit;
                    if (t != null) { t.SelectionStart = t.Text.Length; t.SelectionLength = 0; }
                }
                e.Handled = true;
                return;
            }
            if (OptionsBehavior.AllowIncrementalSearch && FocusedColumn != null && FocusedColumn.OptionsColumn.AllowIncrementalSearch)
            {
                if ((DateTime.Now - _UltimaTeclaBusqueda).TotalMilliseconds > 1500) _Busqueda = string.Empty;
                _UltimaTeclaBusqueda = DateTime.Now;
                _Busqueda += e.KeyChar;
                for (int i = 0; i < RowCount; i++)
                {
                    if (GetRowCellDisplayText(i, FocusedColumn).StartsWith(_Busqueda, StringComparison.CurrentCultureIgnoreCase))
                    {
                        FocusedRowHandle = i;
                        MakeRowVisible(i, false);
                        break;
                    }
                }
                e.Handled = true;
            }
        }

        private void RejillaDoubleClick(object sender, EventArgs e) { RaiseDoubleClick(e); }
        private void RejillaClick(object sender, EventArgs e) { RaiseClick(e); }
        private void RejillaMouseDown(object sender, MouseEventArgs e) { RaiseMouseDown(e); }
        private void RejillaMouseUp(object sender, MouseEventArgs e) { RaiseMouseUp(e); }

        private void RejillaGotFocus(object sender, EventArgs e)
        {
            _Rejilla?.Invalidate();
            RaiseGotFocus(e);
        }

        private void RejillaLostFocus(object sender, EventArgs e)
        {
            _Rejilla?.Invalidate();
            RaiseLostFocus(e);
        }

        #endregion

        #region Posición del ratón

        /// <summary>Fila y columna bajo el punto <paramref name="pt"/> (coordenadas de la rejilla).</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            if (_Rejilla == null) return new GridHitInfo(pt, GridHitTest.None, GridControl.InvalidRowHandle, null);
            Point p = GridControl != null ? _Rejilla.PointToClient(GridControl.PointToScreen(pt)) : pt;
            DataGridView.HitTestInfo hit = _Rejilla.HitTest(p.X, p.Y);
            GridColumn columna = ColumnaDe(hit.ColumnIndex);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    int fila = FilaVista(hit.RowIndex);
                    return new GridHitInfo(pt, fila == GridControl.AutoFilterRowHandle ? GridHitTest.FilterRow : GridHitTest.RowCell, fila, columna);
                case DataGridViewHitTestType.ColumnHeader:
                    return new GridHitInfo(pt, GridHitTest.Column, GridControl.InvalidRowHandle, columna);
                case DataGridViewHitTestType.RowHeader:
                    return new GridHitInfo(pt, GridHitTest.RowIndicator, FilaVista(hit.RowIndex), null);
                default:
                    return new GridHitInfo(pt, GridHitTest.None, GridControl.InvalidRowHandle, null);
            }
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        #endregion

        #region Exportación

        /// <summary>Filas y columnas visibles con el texto de cada celda.</summary>
        private List<string[]> TablaVisible(out List<GridColumn> columnas)
        {
            Actualizar();
            columnas = ColumnasVisibles().Where(c => !EsImagen(c)).ToList();
            var filas = new List<string[]>();
            for (int i = 0; i < RowCount; i++)
            {
                var celdas = new string[columnas.Count];
                for (int k = 0; k < columnas.Count; k++) celdas[k] = GetRowCellDisplayText(i, columnas[k]);
                filas.Add(celdas);
            }
            return filas;
        }

        /// <summary>Escribe las filas visibles en un fichero de texto separado por tabuladores.</summary>
        public override void ExportToText(string filePath)
        {
            List<GridColumn> columnas;
            List<string[]> filas = TablaVisible(out columnas);
            var sb = new StringBuilder();
            sb.AppendLine(string.Join("\t", columnas.Select(c => c.GetTextCaption())));
            foreach (string[] f in filas) sb.AppendLine(string.Join("\t", f.Select(t => t.Replace("\t", " ").Replace("\r", " ").Replace("\n", " "))));
            File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>Escribe las filas visibles en una tabla HTML.</summary>
        public override void ExportToHtml(string filePath)
        {
            File.WriteAllText(filePath, TablaHtml(false), Encoding.UTF8);
        }

        /// <summary>Escribe las filas visibles en una hoja que abre Excel (tabla HTML con extensión .xls).</summary>
        public override void ExportToXls(string filePath)
        {
            // DevExpress writes a binary Excel workbook from this call. Here the HTML table from
            // TablaHtml is written under whatever name is given, so only programs that accept HTML
            // can read the file.
            File.WriteAllText(filePath, TablaHtml(true), Encoding.UTF8);
        }

        /// <summary>
        /// Writes the same HTML table as ExportToXls despite the .xlsx name, whereas DevExpress
        /// writes an Office Open XML workbook here.
        /// </summary>
        public void ExportToXlsx(string filePath) { ExportToXls(filePath); }

        private string TablaHtml(bool hoja)
        {
            List<GridColumn> columnas;
            List<string[]> filas = TablaVisible(out columnas);
            var sb = new StringBuilder();
            sb.Append(hoja ? "<html xmlns:o=\"urn:schemas-microsoft-com:office:office\" xmlns:x=\"urn:schemas-microsoft-com:office:excel\">" : "<html>");
            sb.Append("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><title>")
              .Append(WebUtility.HtmlEncode(Name)).Append("</title></head><body><table border=\"1\" cellspacing=\"0\" cellpadding=\"2\">");
            sb.Append("<tr>");
            foreach (GridColumn c in columnas) sb.Append("<th>").Append(WebUtility.HtmlEncode(c.GetTextCaption())).Append("</th>");
            sb.AppendLine("</tr>");
            foreach (string[] f in filas)
            {
                sb.Append("<tr>");
                foreach (string t in f) sb.Append("<td>").Append(WebUtility.HtmlEncode(t)).Append("</td>");
                sb.AppendLine("</tr>");
            }
            sb.Append("</table></body></html>");
            return sb.ToString();
        }

        #endregion

        public override void BeginInit()
        {
            _Inicializando++;
        }

        public override void EndInit()
        {
            if (_Inicializando > 0) _Inicializando--;
            if (_Inicializando == 0)
            {
                _ColumnasSucias = true;
                _Sucio = true;
                Actualizar();
            }
        }
    }
}
