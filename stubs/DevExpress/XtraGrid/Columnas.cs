// Sustituto de DevExpress WinForms (DevExpress.XtraGrid.Columns y bandas): columnas de rejilla con su
// campo, título, visibilidad, orden, filtro, formato y apariencias, escritas a partir de sus llamadas.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    #region Enumeraciones y opciones

    /// <summary>Origen del filtro de una columna.</summary>
    public enum ColumnFilterType
    {
        None,
        Value,
        Custom,
        AutoFilter
    }

    /// <summary>Comparación que aplica la fila de filtro automático.</summary>
    public enum AutoFilterCondition
    {
        Default,
        Like,
        Equals,
        Contains
    }

    /// <summary>Opciones de comportamiento de una columna.</summary>
    public class OptionsColumn
    {
        /// <summary>
        /// Of these options the view reads only AllowEdit, ReadOnly, FixedWidth, AllowSize,
        /// AllowFocus, AllowIncrementalSearch and AllowSort. AllowMove, AllowGroup, AllowMerge and
        /// ShowInCustomizationForm are only stored and change nothing here. In DevExpress they
        /// control header dragging, grouping, cell merging and the customization form.
        /// </summary>
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool FixedWidth { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        /// <summary>
        /// AllowFocus is checked only when Tab moves between columns, so a mouse click can still
        /// focus such a column. DevExpress keeps focus out of a column with AllowFocus off.
        /// </summary>
        public bool AllowFocus { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>Opciones de filtro de una columna.</summary>
    public class OptionsColumnFilter
    {
        /// <summary>
        /// AllowFilter and AllowAutoFilter are read only to decide whether the cell of the auto
        /// filter row can be edited. No filter button is ever drawn in a header, whereas DevExpress
        /// shows one when AllowFilter is on.
        /// </summary>
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public AutoFilterCondition AutoFilterCondition { get; set; } = AutoFilterCondition.Default;
    }

    #endregion

    #region ColumnFilterInfo

    /// <summary>
    /// Filtro de una columna. <see cref="FilterString"/> es una expresión con los campos entre
    /// corchetes (<c>[Campo] LIKE 'ab%'</c>) que la vista aplica a sus filas.
    /// </summary>
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo()
        {
            Type = ColumnFilterType.None;
            FilterString = string.Empty;
            DisplayText = string.Empty;
            ValueDisplayText = string.Empty;
        }

        public ColumnFilterInfo(string filterString) : this()
        {
            FilterString = filterString ?? string.Empty;
            DisplayText = FilterString;
            Type = string.IsNullOrEmpty(FilterString) ? ColumnFilterType.None : ColumnFilterType.Custom;
        }

        public ColumnFilterInfo(ColumnFilterType type, object value, string filterString, string displayText, string valueDisplayText)
        {
            Type = type;
            Value = value;
            FilterString = filterString ?? string.Empty;
            DisplayText = displayText ?? string.Empty;
            ValueDisplayText = valueDisplayText ?? string.Empty;
        }

        public ColumnFilterType Type { get; private set; }
        public object Value { get; private set; }
        public string FilterString { get; private set; }
        public string DisplayText { get; private set; }
        public string ValueDisplayText { get; private set; }

        /// <summary>Un filtro vacío.</summary>
        public static ColumnFilterInfo Empty { get { return new ColumnFilterInfo(); } }
    }

    #endregion

    #region GridColumn

    /// <summary>Columna de una vista de rejilla.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class GridColumn : Component
    {
        private string _FieldName = string.Empty;
        private string _Caption = string.Empty;
        private bool _Visible;
        private int _VisibleIndex = -1;
        private int _Width = 75;
        private int _MinWidth = 20;
        private ColumnSortOrder _SortOrder = ColumnSortOrder.None;
        private ColumnFilterInfo _FilterInfo = new ColumnFilterInfo();
        private RepositoryItem _ColumnEdit;
        private UnboundColumnType _UnboundType = UnboundColumnType.Bound;
        private string _ToolTip = string.Empty;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            AppearanceCell.Changed += delegate { Cambiado(false); };
            AppearanceHeader.Changed += delegate { Cambiado(false); };
        }

        /// <summary>La vista dueña de la columna.</summary>
        public ColumnView View { get; internal set; }

        public string Name { get; set; } = string.Empty;

        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value ?? string.Empty; Cambiado(true); }
        }

        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value ?? string.Empty; Cambiado(false); }
        }

        /// <summary>Texto que se muestra en la cabecera (el título, o el campo si no lo hay).</summary>
        public string GetTextCaption()
        {
            return string.IsNullOrEmpty(_Caption) ? _FieldName : _Caption;
        }

        public bool Visible
        {
            get { return _Visible; }
            set
            {
                if (_Visible == value) return;
                _Visible = value;
                if (value && _VisibleIndex < 0) _VisibleIndex = View == null ? 0 : View.SiguienteIndiceVisible(this);
                if (!value) _VisibleIndex = -1;
                Cambiado(true);
            }
        }

        /// <summary>Posición entre las columnas visibles; -1 oculta la columna.</summary>
        public int VisibleIndex
        {
            get { return _Visible ? _VisibleIndex : -1; }
            set
            {
                _VisibleIndex = value;
                _Visible = value >= 0;
                Cambiado(true);
            }
        }

        internal int IndiceVisibleGuardado { get { return _VisibleIndex; } }

        public int Width
        {
            get { return _Width; }
            set { _Width = Math.Max(value, 1); Cambiado(true); }
        }

        public int MinWidth
        {
            get { return _MinWidth; }
            set { _MinWidth = Math.Max(value, 0); Cambiado(true); }
        }

        public string ToolTip
        {
            get { return _ToolTip; }
            set { _ToolTip = value ?? string.Empty; Cambiado(false); }
        }

        /// <summary>Posición de la columna en la colección de columnas de la vista.</summary>
        public int AbsoluteIndex
        {
            get { return View == null ? -1 : View.Columns.IndexOf(this); }
        }

        /// <summary>Tipo de los valores de la columna (del campo enlazado o del tipo sin enlazar).</summary>
        public Type ColumnType
        {
            get
            {
                Type t = View?.TipoDelCampo(_FieldName);
                if (t != null) return t;
                switch (_UnboundType)
                {
                    case UnboundColumnType.Boolean: return typeof(bool);
                    case UnboundColumnType.DateTime: return typeof(DateTime);
                    case UnboundColumnType.Decimal: return typeof(decimal);
                    case UnboundColumnType.Integer: return typeof(int);
                    case UnboundColumnType.String: return typeof(string);
                    default: return typeof(object);
                }
            }
        }

        public UnboundColumnType UnboundType
        {
            get { return _UnboundType; }
            set { _UnboundType = value; Cambiado(true); }
        }

        public RepositoryItem ColumnEdit
        {
            get { return _ColumnEdit; }
            set { _ColumnEdit = value; Cambiado(true); }
        }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public ColumnSortOrder SortOrder
        {
            get { return _SortOrder; }
            set
            {
                if (_SortOrder == value) return;
                _SortOrder = value;
                if (value == ColumnSortOrder.None) SortIndex = -1;
                else if (SortIndex < 0) SortIndex = View == null ? 0 : View.SiguienteIndiceOrden();
                View?.OrdenCambiado();
            }
        }

        /// <summary>Posición de la columna entre las columnas ordenadas.</summary>
        public int SortIndex { get; internal set; } = -1;

        public ColumnFilterInfo FilterInfo
        {
            get { return _FilterInfo; }
            set
            {
                _FilterInfo = value ?? new ColumnFilterInfo();
                View?.FiltroCambiado();
            }
        }

        public FormatInfo DisplayFormat { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }

        /// <summary>Avisa a la vista; <paramref name="estructura"/> indica que cambian las columnas mostradas.</summary>
        private void Cambiado(bool estructura)
        {
            View?.ColumnaCambiada(this, estructura);
        }

        public override string ToString()
        {
            return GetTextCaption();
        }
    }

    /// <summary>Columnas de una vista, accesibles por posición, por campo o por nombre.</summary>
    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        private readonly ColumnView _Vista;

        internal GridColumnCollection(ColumnView vista)
        {
            _Vista = vista;
        }

        private IEnumerable<GridColumn> Todas { get { return InnerList.Cast<GridColumn>(); } }

        public GridColumn this[int index] { get { return (GridColumn)InnerList[index]; } }

        /// <summary>La columna del campo <paramref name="fieldName"/> (o, si no hay, la de ese nombre).</summary>
        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return Todas.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.Ordinal))
                ?? Todas.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
        }

        public GridColumn ColumnByName(string columnName)
        {
            return Todas.FirstOrDefault(c => string.Equals(c.Name, columnName, StringComparison.Ordinal));
        }

        public GridColumn Add()
        {
            var c = _Vista.CrearColumna();
            Add(c);
            return c;
        }

        public void Add(GridColumn column)
        {
            if (column == null || InnerList.Contains(column)) return;
            List.Add(column);
        }

        public GridColumn AddField(string fieldName)
        {
            var c = _Vista.CrearColumna();
            c.FieldName = fieldName;
            Add(c);
            return c;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns) Add(c);
        }

        public void Remove(GridColumn column)
        {
            if (InnerList.Contains(column)) List.Remove(column);
        }

        public int IndexOf(GridColumn column) { return InnerList.IndexOf(column); }
        public bool Contains(GridColumn column) { return InnerList.Contains(column); }

        protected override void OnInsertComplete(int index, object value)
        {
            var c = (GridColumn)value;
            c.View = _Vista;
            _Vista.ColumnaCambiada(c, true);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((GridColumn)value).View = null;
            _Vista.ColumnaCambiada((GridColumn)value, true);
        }

        protected override void OnClear()
        {
            foreach (GridColumn c in InnerList) c.View = null;
        }

        protected override void OnClearComplete()
        {
            _Vista.ColumnaCambiada(null, true);
        }

        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator() { return Todas.GetEnumerator(); }
    }

    /// <summary>Lista de sólo lectura de columnas (visibles u ordenadas).</summary>
    public class GridColumnReadOnlyCollection : IEnumerable<GridColumn>, IEnumerable
    {
        private readonly List<GridColumn> _Columnas;

        internal GridColumnReadOnlyCollection(IEnumerable<GridColumn> columnas)
        {
            _Columnas = columnas.ToList();
        }

        public int Count { get { return _Columnas.Count; } }
        public GridColumn this[int index] { get { return _Columnas[index]; } }
        public GridColumn this[string fieldName] { get { return _Columnas.FirstOrDefault(c => c.FieldName == fieldName); } }
        public int IndexOf(GridColumn column) { return _Columnas.IndexOf(column); }
        public bool Contains(GridColumn column) { return _Columnas.Contains(column); }
        public IEnumerator<GridColumn> GetEnumerator() { return _Columnas.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _Columnas.GetEnumerator(); }
    }

    /// <summary>Una columna y su sentido de orden.</summary>
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>Orden de la vista: las columnas ordenadas, por prioridad.</summary>
    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        private readonly ColumnView _Vista;

        internal GridColumnSortInfoCollection(ColumnView vista)
        {
            _Vista = vista;
        }

        private List<GridColumnSortInfo> Actual
        {
            get { return _Vista.SortedColumns.Select(c => new GridColumnSortInfo(c, c.SortOrder)).ToList(); }
        }

        public int Count { get { return Actual.Count; } }
        public GridColumnSortInfo this[int index] { get { return Actual[index]; } }

        public void Add(GridColumnSortInfo info)
        {
            _Vista.BeginSort();
            try { info.Column.SortOrder = info.SortOrder; }
            finally { _Vista.EndSort(); }
        }

        public void Add(GridColumn column, ColumnSortOrder sortOrder)
        {
            Add(new GridColumnSortInfo(column, sortOrder));
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            _Vista.BeginSort();
            try
            {
                foreach (GridColumnSortInfo i in infos) i.Column.SortOrder = i.SortOrder;
            }
            finally { _Vista.EndSort(); }
        }

        public void Clear()
        {
            _Vista.ClearSorting();
        }

        public IEnumerator<GridColumnSortInfo> GetEnumerator() { return Actual.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Actual.GetEnumerator(); }
    }

    #endregion
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    using DevExpress.XtraGrid.Columns;

    /// <summary>Columna de una vista con bandas: sabe a qué banda pertenece.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class BandedGridColumn : GridColumn
    {
        /// <summary>La banda que contiene la columna.</summary>
        public GridBand OwnerBand { get; internal set; }

        /// <summary>
        /// ColVIndex, RowIndex and AutoFillDown are only stored, and no view here reads them.
        /// Columns therefore never stack or span header rows, which DevExpress's advanced banded
        /// view does with these values.
        /// </summary>
        public int ColVIndex { get; set; }
        public int RowIndex { get; set; }
        public bool AutoFillDown { get; set; }
    }

    /// <summary>Opciones de una banda.</summary>
    public class OptionsBand
    {
        public bool FixedWidth { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }

    /// <summary>
    /// Banda: título común sobre un grupo de columnas. En este sustituto la banda fija el orden de
    /// sus columnas y su título se muestra como prefijo en la ayuda de la cabecera.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class GridBand : Component
    {
        public GridBand()
        {
            Columns = new GridBandColumnCollection(this);
            AppearanceHeader = new AppearanceObject();
            OptionsBand = new OptionsBand();
            Visible = true;
        }

        public string Caption { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public bool AutoFillDown { get; set; } = true;
        /// <summary>
        /// Visible is only stored, and BandedGridView orders columns by band without checking it. A
        /// hidden band's columns stay on screen here, unlike DevExpress, which hides them with
        /// their band.
        /// </summary>
        public bool Visible { get; set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public OptionsBand OptionsBand { get; private set; }
        public GridBandColumnCollection Columns { get; private set; }

        /// <summary>La vista dueña de la banda.</summary>
        public BandedGridView View { get; internal set; }

        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>Columnas de una banda, en su orden.</summary>
    public class GridBandColumnCollection : IEnumerable<BandedGridColumn>
    {
        private readonly List<BandedGridColumn> _Columnas = new List<BandedGridColumn>();
        private readonly GridBand _Banda;

        internal GridBandColumnCollection(GridBand banda)
        {
            _Banda = banda;
        }

        public int Count { get { return _Columnas.Count; } }
        public BandedGridColumn this[int index] { get { return _Columnas[index]; } }

        public void Add(BandedGridColumn column)
        {
            if (column.OwnerBand != null && column.OwnerBand != _Banda) column.OwnerBand.Columns.Remove(column);
            if (!_Columnas.Contains(column)) _Columnas.Add(column);
            column.OwnerBand = _Banda;
            _Banda.View?.ColumnaCambiada(column, true);
        }

        public void AddRange(BandedGridColumn[] columns)
        {
            foreach (BandedGridColumn c in columns) Add(c);
        }

        public void Remove(BandedGridColumn column)
        {
            if (_Columnas.Remove(column)) column.OwnerBand = null;
        }

        public int IndexOf(BandedGridColumn column) { return _Columnas.IndexOf(column); }

        public IEnumerator<BandedGridColumn> GetEnumerator() { return _Columnas.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _Columnas.GetEnumerator(); }
    }

    /// <summary>Bandas de una vista.</summary>
    public class GridBandCollection : IEnumerable<GridBand>
    {
        private readonly List<GridBand> _Bandas = new List<GridBand>();
        private readonly BandedGridView _Vista;

        internal GridBandCollection(BandedGridView vista)
        {
            _Vista = vista;
        }

        public int Count { get { return _Bandas.Count; } }
        public GridBand this[int index] { get { return _Bandas[index]; } }
        public GridBand this[string name] { get { return _Bandas.FirstOrDefault(b => b.Name == name); } }

        public GridBand Add(GridBand band)
        {
            if (!_Bandas.Contains(band)) _Bandas.Add(band);
            band.View = _Vista;
            _Vista.ColumnaCambiada(null, true);
            return band;
        }

        public GridBand AddBand(string caption)
        {
            return Add(new GridBand { Caption = caption });
        }

        public void AddRange(GridBand[] bands)
        {
            foreach (GridBand b in bands) Add(b);
        }

        public void Remove(GridBand band)
        {
            _Bandas.Remove(band);
            _Vista.ColumnaCambiada(null, true);
        }

        public int IndexOf(GridBand band) { return _Bandas.IndexOf(band); }

        public IEnumerator<GridBand> GetEnumerator() { return _Bandas.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _Bandas.GetEnumerator(); }
    }
}
