// Sustituto de DevExpress WinForms (DevExpress.XtraGrid): enumeraciones, datos de sucesos, reglas de
// estilo, información de posición y ayudas de las rejillas, escritos a partir de sus llamadas.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>Comparación de una regla de estilo.</summary>
    public enum FormatConditionEnum
    {
        None,
        Equal,
        NotEqual,
        Between,
        NotBetween,
        Less,
        Greater,
        GreaterOrEqual,
        LessOrEqual,
        Expression
    }

    /// <summary>
    /// Regla de estilo: si el valor de <see cref="Column"/> cumple <see cref="Condition"/> frente a
    /// <see cref="Value1"/> (y <see cref="Value2"/>), la celda o la fila toman <see cref="Appearance"/>.
    /// </summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition()
        {
            Appearance = new AppearanceObject();
        }

        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object val1) : this()
        {
            Condition = condition;
            Column = column;
            Tag = tag;
            Value1 = val1;
        }

        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object val1, object val2, bool applyToRow)
            : this(condition, column, tag, val1)
        {
            Value2 = val2;
            ApplyToRow = applyToRow;
        }

        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Tag { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; } = true;
        public AppearanceObject Appearance { get; private set; }

        /// <summary>Dice si <paramref name="valor"/> cumple la regla.</summary>
        internal bool Cumple(object valor)
        {
            if (!Enabled) return false;
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return Comparar(valor, Value1) == 0;
                case FormatConditionEnum.NotEqual: return Comparar(valor, Value1) != 0;
                case FormatConditionEnum.Greater: return Comparar(valor, Value1) > 0;
                case FormatConditionEnum.GreaterOrEqual: return Comparar(valor, Value1) >= 0;
                case FormatConditionEnum.Less: return Comparar(valor, Value1) < 0 && Comparar(valor, Value1) != int.MinValue;
                case FormatConditionEnum.LessOrEqual: return Comparar(valor, Value1) <= 0 && Comparar(valor, Value1) != int.MinValue;
                case FormatConditionEnum.Between: return Comparar(valor, Value1) >= 0 && Comparar(valor, Value2) <= 0 && Comparar(valor, Value1) != int.MinValue;
                case FormatConditionEnum.NotBetween: return !(Comparar(valor, Value1) >= 0 && Comparar(valor, Value2) <= 0);
                default: return false;
            }
        }

        /// <summary>Compara como números si ambos lo son, como lógicos o como texto; int.MinValue si no se puede.</summary>
        internal static int Comparar(object a, object b)
        {
            if (a == DBNull.Value) a = null;
            if (b == DBNull.Value) b = null;
            if (a == null || b == null) return a == null && b == null ? 0 : int.MinValue;
            decimal da, db;
            if (ANumero(a, out da) && ANumero(b, out db)) return da.CompareTo(db);
            if (a is bool || b is bool)
            {
                bool ba, bb;
                if (bool.TryParse(Convert.ToString(a, CultureInfo.InvariantCulture), out ba) && bool.TryParse(Convert.ToString(b, CultureInfo.InvariantCulture), out bb))
                    return ba.CompareTo(bb);
            }
            if (a is DateTime && b is DateTime) return ((DateTime)a).CompareTo((DateTime)b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
        }

        private static bool ANumero(object o, out decimal d)
        {
            d = 0;
            if (o is bool || o is DateTime) return false;
            if (o is IConvertible && !(o is string))
            {
                try { d = Convert.ToDecimal(o); return true; }
                catch (Exception) { return false; }
            }
            string s = o as string;
            return s != null && decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out d);
        }
    }

    /// <summary>Reglas de estilo de una vista.</summary>
    public class StyleFormatConditionCollection : List<StyleFormatCondition>
    {
        internal event EventHandler Cambio;

        public new void Add(StyleFormatCondition condition)
        {
            base.Add(condition);
            Cambio?.Invoke(this, EventArgs.Empty);
        }

        public void AddRange(StyleFormatCondition[] conditions)
        {
            base.AddRange(conditions);
            Cambio?.Invoke(this, EventArgs.Empty);
        }

        public new void Clear()
        {
            base.Clear();
            Cambio?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Ayuda de una celda de una vista, para <see cref="ToolTipController.ShowHint(ToolTipControllerShowEventArgs)"/>.</summary>
    public class GridToolTipInfo
    {
        public GridToolTipInfo(GridView view, CellToolTipInfo cellInfo)
        {
            View = view;
            CellInfo = cellInfo;
        }

        public GridView View { get; private set; }
        public CellToolTipInfo CellInfo { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Cuándo se ven los botones del editor de una columna.</summary>
    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways,
        ShowForFocusedRow,
        ShowForFocusedCell,
        ShowOnlyInEditor
    }

    /// <summary>Visibilidad de una barra de desplazamiento.</summary>
    public enum ScrollVisibility
    {
        Never,
        Always,
        Auto
    }

    /// <summary>Celda a la que se refiere una ayuda.</summary>
    public class CellToolTipInfo
    {
        public CellToolTipInfo(int rowHandle, GridColumn column, object cellObject)
        {
            RowHandle = rowHandle;
            Column = column;
            CellObject = cellObject;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellObject { get; private set; }

        public override bool Equals(object obj)
        {
            var o = obj as CellToolTipInfo;
            return o != null && o.RowHandle == RowHandle && o.Column == Column && Equals(o.CellObject, CellObject);
        }

        public override int GetHashCode()
        {
            return RowHandle ^ (Column == null ? 0 : Column.GetHashCode());
        }
    }

    /// <summary>Cambio del valor de una celda.</summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Cambio de la fila enfocada.</summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>Validación de una fila al dejarla: el manejador pone <see cref="Valid"/> a falso para quedarse.</summary>
    public class ValidateRowEventArgs : EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
            Valid = true;
            ErrorText = string.Empty;
        }

        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    /// <summary>Dibujo propio de una celda.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GridColumn column, int rowHandle, object cellValue, string displayText, AppearanceObject appearance)
        {
            Graphics = graphics;
            Bounds = bounds;
            Column = column;
            RowHandle = rowHandle;
            CellValue = cellValue;
            DisplayText = displayText;
            Appearance = appearance;
        }

        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    // Espacio de nombres que sólo se nombra en directivas using.
    internal static class EspacioVistaBase { }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Cuándo se ven los pies de grupo.</summary>
    public enum GroupFooterShowMode
    {
        Hidden,
        VisibleIfExpanded,
        VisibleAlways
    }

    /// <summary>Si una fila se ve en la rejilla.</summary>
    public enum RowVisibleState
    {
        Hidden,
        Visible,
        Partially
    }

    /// <summary>Estilo de una fila, que el manejador puede cambiar.</summary>
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    /// <summary>Estilo de una celda, que el manejador puede cambiar.</summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>Elección del editor de una celda concreta.</summary>
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>Qué hay en un punto de la rejilla.</summary>
    public enum GridHitTest
    {
        None,
        RowCell,
        RowIndicator,
        Column,
        EmptyRow,
        FilterRow
    }

    /// <summary>Fila y columna bajo un punto (<see cref="ColumnView.CalcHitInfo(Point)"/>).</summary>
    public class GridHitInfo
    {
        internal GridHitInfo(Point hitPoint, GridHitTest hitTest, int rowHandle, GridColumn column)
        {
            HitPoint = hitPoint;
            HitTest = hitTest;
            RowHandle = rowHandle;
            Column = column;
        }

        public Point HitPoint { get; private set; }
        public GridHitTest HitTest { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }

        public bool InRowCell { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.FilterRow; } }
        public bool InRow { get { return InRowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column; } }
        public bool IsValid { get { return HitTest != GridHitTest.None; } }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    // Espacio de nombres que sólo se nombra en directivas using.
    internal static class EspacioVistaFichas { }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    // Espacio de nombres que sólo se nombra en directivas using.
    internal static class EspacioVistaFichasInfo { }
}

namespace DevExpress.XtraGrid.Views.Card
{
    // Espacio de nombres que sólo se nombra en directivas using.
    internal static class EspacioVistaTarjetas { }
}

namespace DevExpress.XtraGrid.Views.Card.ViewInfo
{
    // Espacio de nombres que sólo se nombra en directivas using.
    internal static class EspacioVistaTarjetasInfo { }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    // Espacio de nombres que sólo se nombra en directivas using.
    internal static class EspacioEditoresInfo { }
}
