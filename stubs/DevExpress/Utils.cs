// Sustituto de DevExpress WinForms (DevExpress.Utils): enumeraciones, apariencias y controlador de
// ayudas emergentes que usan los formularios, escritos sobre Windows Forms a partir de sus llamadas.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    #region Enumeraciones

    /// <summary>Valor lógico con un tercer estado "por defecto".</summary>
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    /// <summary>Alineación horizontal del texto.</summary>
    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    /// <summary>Tipo de formato de un <see cref="FormatInfo"/>.</summary>
    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    /// <summary>Icono de la ayuda emergente de un botón.</summary>
    public enum ToolTipIconType
    {
        None,
        Information,
        Hand,
        Warning,
        Error,
        Question
    }

    #endregion

    #region Apariencia

    /// <summary>
    /// Qué propiedades de un <see cref="AppearanceObject"/> se aplican.
    /// </summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
        /// <summary>La apariencia se impone a la de la fila enfocada o seleccionada.</summary>
        public bool HighPriority { get; set; }
    }

    /// <summary>Opciones del texto de una apariencia.</summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>
    /// Colores, fuente y alineación de una parte de un control. Cada propiedad asignada marca su
    /// opción <c>Use*</c>, como hace el diseñador.
    /// </summary>
    public class AppearanceObject
    {
        private Color _BackColor = Color.Empty;
        private Color _BackColor2 = Color.Empty;
        private Color _ForeColor = Color.Empty;
        private Color _BorderColor = Color.Empty;
        private Font _Font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        /// <summary>Se lanza cuando cambia cualquier valor, para repintar al dueño.</summary>
        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        public Color BackColor
        {
            get { return _BackColor; }
            set { _BackColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); }
        }
        public Color BackColor2
        {
            get { return _BackColor2; }
            set { _BackColor2 = value; OnChanged(); }
        }
        public Color ForeColor
        {
            get { return _ForeColor; }
            set { _ForeColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); }
        }
        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); }
        }
        public Font Font
        {
            get { return _Font ?? Control.DefaultFont; }
            set { _Font = value; Options.UseFont = value != null; OnChanged(); }
        }

        /// <summary>Color de fondo efectivo (el inicial, o la media con el segundo si lo hay).</summary>
        internal Color ColorFondo
        {
            get
            {
                if (_BackColor.IsEmpty || _BackColor == Color.Transparent)
                    return Color.Empty;
                return _BackColor;
            }
        }

        internal bool TieneFuente { get { return _Font != null && Options.UseFont; } }

        /// <summary>Copia sobre <paramref name="destino"/> las propiedades marcadas como usadas.</summary>
        internal void AplicarA(DataGridViewCellStyle destino)
        {
            if (Options.UseBackColor && !ColorFondo.IsEmpty) destino.BackColor = ColorFondo;
            if (Options.UseForeColor && !_ForeColor.IsEmpty) destino.ForeColor = _ForeColor;
            if (TieneFuente) destino.Font = _Font;
            if (Options.UseTextOptions)
            {
                switch (TextOptions.HAlignment)
                {
                    case HorzAlignment.Center: destino.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
                    case HorzAlignment.Far: destino.Alignment = DataGridViewContentAlignment.MiddleRight; break;
                    case HorzAlignment.Near: destino.Alignment = DataGridViewContentAlignment.MiddleLeft; break;
                }
            }
        }

        /// <summary>Aplica los colores y la fuente usados a un control.</summary>
        internal void AplicarA(Control destino)
        {
            if (Options.UseBackColor && !ColorFondo.IsEmpty) destino.BackColor = ColorFondo;
            if (Options.UseForeColor && !_ForeColor.IsEmpty) destino.ForeColor = _ForeColor;
            if (TieneFuente) destino.Font = _Font;
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Formato de presentación de un valor (cadena de formato .NET).</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;

        /// <summary>Texto de <paramref name="valor"/> con este formato.</summary>
        public string Formatear(object valor)
        {
            if (valor == null || valor == DBNull.Value) return string.Empty;
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(valor);
            string formato = FormatString.Trim('"');
            try
            {
                if (formato.Contains("{0"))
                    return string.Format(formato, valor);
                IFormattable f = valor as IFormattable;
                if (f == null && valor is string && FormatType == FormatType.Numeric)
                {
                    decimal d;
                    if (decimal.TryParse((string)valor, out d)) f = d;
                }
                return f != null ? f.ToString(formato, null) : Convert.ToString(valor);
            }
            catch (FormatException)
            {
                return Convert.ToString(valor);
            }
        }
    }

    #endregion

    #region Ayudas emergentes

    /// <summary>Ayuda emergente enriquecida (sólo se usa como valor nulo de un botón).</summary>
    public class SuperToolTip
    {
    }

    /// <summary>Objeto y texto de la ayuda que toca mostrar.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }

        public ToolTipControlInfo(object @object, string text)
        {
            Object = @object;
            Text = text;
        }

        public object Object { get; set; }
        public string Text { get; set; }
    }

    /// <summary>Datos de una ayuda mostrada a mano con <see cref="ToolTipController.ShowHint(ToolTipControllerShowEventArgs)"/>.</summary>
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs() { }

        public ToolTipControllerShowEventArgs(Control control, object @object)
        {
            SelectedControl = control;
            SelectedObject = @object;
        }

        public Control SelectedControl { get; set; }
        public object SelectedObject { get; set; }
        public string ToolTip { get; set; }
        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }
    }

    /// <summary>Petición de la ayuda para la posición del ratón sobre un control.</summary>
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control;
            ControlMousePosition = position;
        }

        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Controlador de ayudas emergentes: los controles que lo usan le piden la ayuda del objeto bajo
    /// el ratón (<see cref="GetActiveObjectInfo"/>) y la muestra una <see cref="ToolTip"/> de Windows Forms.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip _Ayuda = new ToolTip();
        private object _UltimoObjeto;
        private Control _UltimoControl;

        public ToolTipController() { }

        public ToolTipController(IContainer container) : this()
        {
            container?.Add(this);
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Muestra la ayuda de <paramref name="e"/> junto al puntero.</summary>
        public void ShowHint(ToolTipControllerShowEventArgs e)
        {
            Control c = e.SelectedControl;
            if (c == null || string.IsNullOrEmpty(e.ToolTip)) return;
            Point p = c.PointToClient(Control.MousePosition);
            _Ayuda.Show(e.ToolTip, c, p.X + 12, p.Y + 18, 5000);
        }

        public void HideHint()
        {
            if (_UltimoControl != null) _Ayuda.Hide(_UltimoControl);
            _UltimoObjeto = null;
        }

        /// <summary>Pide la ayuda del punto <paramref name="p"/> de <paramref name="c"/> y la muestra o la oculta.</summary>
        internal void ProcesarRaton(Control c, Point p)
        {
            if (GetActiveObjectInfo == null) return;
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(c, p);
            GetActiveObjectInfo(this, e);
            object objeto = e.Info == null ? null : (e.Info.Object ?? e.Info.Text);
            if (e.Info == null || string.IsNullOrEmpty(e.Info.Text))
            {
                if (_UltimoObjeto != null) HideHint();
                return;
            }
            if (Equals(objeto, _UltimoObjeto) && _UltimoControl == c) return;
            _UltimoObjeto = objeto;
            _UltimoControl = c;
            _Ayuda.Show(e.Info.Text, c, p.X + 12, p.Y + 18, 5000);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _Ayuda.Dispose();
            base.Dispose(disposing);
        }
    }

    #endregion
}

namespace DevExpress.Utils.Drawing
{
    // Espacio de nombres que sólo se nombra en directivas using.
    internal static class EspacioDibujo { }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Estilo visual de un control.</summary>
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Office2003,
        Skin
    }

    /// <summary>
    /// Estilo visual (plano, 3D…) de un control. En este sustituto el dibujo es siempre el de
    /// Windows Forms; los valores sólo se guardan.
    /// </summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel _Default = new UserLookAndFeel();

        /// <summary>El estilo común a toda la aplicación.</summary>
        public static UserLookAndFeel Default { get { return _Default; } }

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Flat;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }

        /// <summary>Pide el tema del sistema (en este sustituto sólo queda anotado: el dibujo es el de Windows Forms).</summary>
        public void SetWindowsXPStyle()
        {
            UseWindowsXPTheme = true;
            Style = LookAndFeelStyle.Style3D;
        }
    }
}

namespace DevExpress.Data
{
    /// <summary>Orden de una columna.</summary>
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    /// <summary>Tipo de los valores de una columna sin enlazar.</summary>
    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() { }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>Ajustes comunes del acceso a datos de las rejillas.</summary>
    public static class CurrencyDataController
    {
        /// <summary>
        /// Sin efecto aquí: las rejillas de este sustituto no vigilan desde qué hilo cambian los datos.
        /// </summary>
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}

namespace DevExpress.Data.Filtering
{
    // Espacio de nombres que sólo se nombra en directivas using.
    internal static class EspacioFiltros { }
}

namespace DevExpress.XtraPrinting
{
    // Espacio de nombres que sólo se nombra en directivas using.
    internal static class EspacioImpresion { }
}

namespace DevExpress.XtraReports.UI
{
    // Espacio de nombres que sólo se nombra en directivas using.
    internal static class EspacioInformes { }
}
