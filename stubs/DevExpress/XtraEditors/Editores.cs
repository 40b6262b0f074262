// Sustituto de DevExpress WinForms (DevExpress.XtraEditors): editores, botones y paneles, cada uno
// sobre el control de Windows Forms equivalente, con los miembros que usan los formularios.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    #region Enumeraciones

    /// <summary>Posición de la imagen de un botón.</summary>
    public enum ImageLocation
    {
        Default,
        TopCenter,
        TopLeft,
        TopRight,
        MiddleCenter,
        MiddleLeft,
        MiddleRight,
        BottomCenter,
        BottomLeft,
        BottomRight
    }

    #endregion

    #region Ayuda común

    /// <summary>Ayuda emergente compartida por todos los controles del sustituto.</summary>
    internal static class AyudaComun
    {
        private static ToolTip _Ayuda;

        internal static void Asignar(Control control, string texto)
        {
            if (_Ayuda == null)
            {
                if (string.IsNullOrEmpty(texto)) return;
                _Ayuda = new ToolTip();
            }
            _Ayuda.SetToolTip(control, texto ?? string.Empty);
        }
    }

    #endregion

    #region BaseControl / BaseEdit

    /// <summary>Control base: ayuda emergente y estilo visual.</summary>
    public class BaseControl : Control, ISupportInitialize
    {
        private string _ToolTip = string.Empty;

        public BaseControl()
        {
            // No control in this stub reads LookAndFeel, so skin or style settings never change
            // how anything is drawn. In DevExpress, LookAndFeel decides how the control is
            // painted.
            LookAndFeel = new UserLookAndFeel();
        }

        public UserLookAndFeel LookAndFeel { get; private set; }

        /// <summary>Texto de la ayuda emergente del control.</summary>
        public virtual string ToolTip
        {
            get { return _ToolTip; }
            set
            {
                _ToolTip = value ?? string.Empty;
                AyudaComun.Asignar(this, _ToolTip);
                foreach (Control c in Controls) AyudaComun.Asignar(c, _ToolTip);
            }
        }

        /// <summary>
        /// Ajusta a mano los hijos que llenan el control: Mono no siempre da el alto completo a una
        /// caja de texto de varias líneas acoplada dentro de un Control simple.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Rectangle r = DisplayRectangle;
            foreach (Control c in Controls)
                if (c.Dock == DockStyle.Fill && c.Visible) c.SetBounds(r.X, r.Y, r.Width, r.Height, BoundsSpecified.All);
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>
    /// Editor: un control de Windows Forms interior (caja de texto, casilla, lista…) que ocupa todo
    /// el editor. Los sucesos de teclado, texto y foco del control interior llegan a los métodos
    /// On* de este control, para que las clases derivadas los puedan sobrescribir.
    /// </summary>
    public abstract class BaseEdit : BaseControl
    {
        private bool _Aplicando;
        private Color _ColorFondo = Color.Empty;

        protected BaseEdit()
        {
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>El control de Windows Forms que edita el valor.</summary>
        protected Control ControlInterno { get; private set; }

        /// <summary>Propiedades del editor.</summary>
        public RepositoryItem Properties { get { return PropiedadesBase; } }

        internal abstract RepositoryItem PropiedadesBase { get; }

        /// <summary>Se lanza cuando cambia el valor editado.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>El valor editado.</summary>
        [Bindable(true)]
        public virtual object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        /// <summary>El valor cambió desde que se mostró el editor.</summary>
        public bool IsModified { get; set; }

        /// <summary>Al pulsar Intro se pasa al control siguiente.</summary>
        public bool EnterMoveNextControl { get; set; }

        /// <summary>Pone el control interior, que ocupa todo el editor.</summary>
        protected void PonerControlInterno(Control interno)
        {
            ControlInterno = interno;
            interno.Dock = DockStyle.Fill;
            interno.KeyDown += (s, e) => OnKeyDown(e);
            interno.KeyPress += (s, e) => OnKeyPress(e);
            interno.KeyUp += (s, e) => OnKeyUp(e);
            interno.Click += (s, e) => OnClick(e);
            interno.DoubleClick += (s, e) => OnDoubleClick(e);
            interno.MouseDown += (s, e) => OnMouseDown(e);
            interno.MouseUp += (s, e) => OnMouseUp(e);
            interno.MouseMove += (s, e) => OnMouseMove(e);
            Controls.Add(interno);
            if (!string.IsNullOrEmpty(ToolTip)) AyudaComun.Asignar(interno, ToolTip);
        }

        /// <summary>Lanza <see cref="EditValueChanged"/>.</summary>
        protected virtual void OnEditValueChanged()
        {
            // Here IsModified turns true on every value change, including values set from code
            // through Text or EditValue. In DevExpress it is set by end-user edits.
            IsModified = true;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (EnterMoveNextControl && !e.Handled && !e.SuppressKeyPress && e.KeyCode == Keys.Return && Parent != null)
            {
                e.SuppressKeyPress = true;
                Parent.SelectNextControl(this, !e.Shift, true, true, true);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (ControlInterno != null && ControlInterno.CanFocus) ControlInterno.Focus();
        }

        /// <summary>Da el foco al control interior.</summary>
        public new void Select()
        {
            if (ControlInterno != null) ControlInterno.Select();
            else base.Select();
        }

        public new bool Focus()
        {
            return ControlInterno != null ? ControlInterno.Focus() : base.Focus();
        }

        public override bool Focused
        {
            get { return base.Focused || (ControlInterno != null && ControlInterno.Focused); }
        }

        /// <summary>Selecciona todo el texto, si el control interior lo tiene.</summary>
        public virtual void SelectAll()
        {
            var t = ControlInterno as TextBoxBase;
            if (t != null) t.SelectAll();
            var c = ControlInterno as ComboBox;
            if (c != null) c.SelectAll();
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                _ColorFondo = value;
                base.BackColor = value;
                if (ControlInterno != null) ControlInterno.BackColor = value;
            }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                if (ControlInterno != null) ControlInterno.ForeColor = value;
            }
        }

        public override string ToolTip
        {
            get { return base.ToolTip; }
            set { base.ToolTip = value; }
        }

        /// <summary>Aplica las propiedades (<see cref="Properties"/>) al control interior.</summary>
        internal void AplicarPropiedades()
        {
            if (_Aplicando || ControlInterno == null) return;
            _Aplicando = true;
            try
            {
                RepositoryItem p = PropiedadesBase;
                p.Appearance.AplicarA(ControlInterno);
                if (!p.Appearance.Options.UseBackColor && !_ColorFondo.IsEmpty) ControlInterno.BackColor = _ColorFondo;
                AplicarPropiedadesPropias();
            }
            finally
            {
                _Aplicando = false;
            }
        }

        /// <summary>Aplica las propiedades propias de cada editor.</summary>
        protected virtual void AplicarPropiedadesPropias() { }

        public override void EndInit()
        {
            AplicarPropiedades();
        }
    }

    #endregion

    #region TextEdit / MemoEdit

    /// <summary>
    /// Editor de texto sobre una <see cref="TextBox"/>, con máscara de entrada (expresión regular o
    /// numérica), formato de presentación, longitud máxima y texto para el valor vacío.
    /// </summary>
    public class TextEdit : BaseEdit
    {
        private readonly RepositoryItemTextEdit _Properties;
        private readonly Label _Presentacion;
        private bool _CambiandoTexto;

        public TextEdit()
        {
            _Properties = CrearPropiedades();
            _Properties.Propietario = this;
            TextBox caja = CrearCaja();
            caja.TextChanged += CajaTextChanged;
            caja.KeyPress += CajaKeyPress;
            caja.KeyDown += CajaKeyDown;
            caja.Enter += delegate { ActualizarPresentacion(); };
            caja.Leave += CajaLeave;
            PonerControlInterno(caja);
            // Texto vacío (NullText) o con formato (DisplayFormat) mientras el editor no tiene el foco.
            _Presentacion = new Label { Dock = DockStyle.Fill, Visible = false, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.Window };
            _Presentacion.Click += delegate { Caja.Focus(); };
            Controls.Add(_Presentacion);
            _Presentacion.BringToFront();
            Size = new Size(100, 20);
        }

        /// <summary>Crea la caja de texto interior.</summary>
        internal virtual TextBox CrearCaja()
        {
            return new TextBox();
        }

        /// <summary>Crea el objeto de propiedades de esta clase de editor.</summary>
        internal virtual RepositoryItemTextEdit CrearPropiedades()
        {
            return new RepositoryItemTextEdit();
        }

        public new RepositoryItemTextEdit Properties { get { return _Properties; } }

        internal override RepositoryItem PropiedadesBase { get { return _Properties; } }

        /// <summary>La caja de texto interior.</summary>
        protected TextBox Caja { get { return (TextBox)ControlInterno; } }

        public override string Text
        {
            get { return Caja.Text; }
            set { Caja.Text = value ?? string.Empty; }
        }

        public override object EditValue
        {
            get
            {
                string texto = Caja.Text;
                if (texto.Length == 0 && Properties.AllowNullInput == DefaultBoolean.True) return null;
                if (Properties.Mask.MaskType == MaskType.Numeric)
                {
                    decimal d;
                    if (decimal.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) return d;
                    return texto.Length == 0 ? null : (object)texto;
                }
                return texto;
            }
            set
            {
                if (Properties.Mask.MaskType == MaskType.Numeric && value is IFormattable && !string.IsNullOrEmpty(Properties.Mask.EditMask))
                    Text = ((IFormattable)value).ToString(Properties.Mask.EditMask, CultureInfo.CurrentCulture);
                else
                    Text = Convert.ToString(value);
            }
        }

        public int SelectionStart
        {
            get { return Caja.SelectionStart; }
            set { Caja.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return Caja.SelectionLength; }
            set { Caja.SelectionLength = value; }
        }

        public override ContextMenu ContextMenu
        {
            get { return Caja.ContextMenu; }
            set { Caja.ContextMenu = value; }
        }

        protected override void AplicarPropiedadesPropias()
        {
            Caja.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            Caja.CharacterCasing = Properties.CharacterCasing;
            Caja.ReadOnly = Properties.ReadOnly;
            Caja.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            if (Properties.Appearance.Options.UseTextOptions)
            {
                switch (Properties.Appearance.TextOptions.HAlignment)
                {
                    case HorzAlignment.Center: Caja.TextAlign = HorizontalAlignment.Center; break;
                    case HorzAlignment.Far: Caja.TextAlign = HorizontalAlignment.Right; break;
                    default: Caja.TextAlign = HorizontalAlignment.Left; break;
                }
            }
            ActualizarPresentacion();
        }

        private void CajaTextChanged(object sender, EventArgs e)
        {
            if (_CambiandoTexto) return;
            OnTextChanged(EventArgs.Empty);
            OnEditValueChanged();
            ActualizarPresentacion();
        }

        /// <summary>Filtra las teclas que la máscara no admite.</summary>
        private void CajaKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b' && RechazaBorrado(true)) e.Handled = true;
            if (char.IsControl(e.KeyChar) || Properties.ReadOnly) return;
            MaskProperties mascara = Properties.Mask;
            string antes = Caja.Text;
            string despues = antes.Substring(0, Caja.SelectionStart) + e.KeyChar + antes.Substring(Caja.SelectionStart + Caja.SelectionLength);
            // Masks here only accept or reject single keystrokes, and a fixed leading literal is
            // inserted automatically. A numeric mask formats only when focus leaves the box. The
            // DevExpress mask engine goes further: it shows placeholders, auto-completes RegEx
            // input and formats numbers while typing. None of that is reproduced here.
            switch (mascara.MaskType)
            {
                case MaskType.Numeric:
                    string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    if (e.KeyChar == '.' || e.KeyChar == ',')
                    {
                        bool sinDecimales = mascara.EditMask.Length > 0 && (mascara.EditMask.EndsWith("0") || mascara.EditMask == "d" || mascara.EditMask == "n0" || mascara.EditMask == "f0");
                        if (antes.Contains(sep) || sinDecimales) e.Handled = true;
                        else if (e.KeyChar.ToString() != sep)
                        {
                            e.Handled = true;
                            Caja.SelectedText = sep;
                        }
                    }
                    else if (e.KeyChar == '-')
                    {
                        if (Caja.SelectionStart != 0 || antes.Contains("-")) e.Handled = true;
                    }
                    else if (!char.IsDigit(e.KeyChar))
                    {
                        e.Handled = true;
                    }
                    break;
                case MaskType.RegEx:
                case MaskType.Regular:
                    if (string.IsNullOrEmpty(mascara.EditMask)) break;
                    // Un literal fijo al principio de la expresión (como "[+]") se pone solo delante de lo escrito.
                    Match fijo = Regex.Match(mascara.EditMask, @"^(?:\[(?<c>[^\\\]^])\]|\\(?<c>\W))(?![?*{])");
                    string literal = fijo.Success && Caja.SelectionStart == 0 && !despues.StartsWith(fijo.Groups["c"].Value) ? fijo.Groups["c"].Value : "";
                    // Se rechaza la tecla que deja fuera de la expresión un texto que empezaba como ella.
                    if (EmpiezaMascara(antes) && !EmpiezaMascara(literal + despues))
                        e.Handled = true;
                    else if (literal.Length > 0)
                    {
                        e.Handled = true;
                        Caja.SelectedText = literal + e.KeyChar;
                    }
                    break;
            }
        }

        /// <summary>Supr que deja el texto fuera de la máscara no borra.</summary>
        private void CajaKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && RechazaBorrado(false)) e.SuppressKeyPress = true;
        }

        /// <summary>
        /// El borrado (Retroceso o Supr) deja fuera de la máscara RegEx un texto que empezaba como ella
        /// (como el "+" fijo de "[+][0-9]+" quitado delante de las cifras).
        /// </summary>
        private bool RechazaBorrado(bool atras)
        {
            MaskType tipo = Properties.Mask.MaskType;
            if ((tipo != MaskType.RegEx && tipo != MaskType.Regular) || string.IsNullOrEmpty(Properties.Mask.EditMask)) return false;
            string antes = Caja.Text;
            int inicio = Caja.SelectionStart, largo = Caja.SelectionLength;
            if (largo == 0)
            {
                if (atras ? inicio == 0 : inicio == antes.Length) return false;
                if (atras) inicio--;
                largo = 1;
            }
            return EmpiezaMascara(antes) && !EmpiezaMascara(antes.Remove(inicio, largo));
        }

        /// <summary>El texto es el principio de alguno que cumple la expresión (lo que falta se escribe después).</summary>
        private bool EmpiezaMascara(string texto)
        {
            try
            {
                int i = 0;
                string entera;
                return Regex.IsMatch(texto, "^(?:" + Principios(Properties.Mask.EditMask, ref i, out entera) + ")$");
            }
            catch (ArgumentException)
            {
                return true;
            }
        }

        /// <summary>
        /// Lee la expresión desde <paramref name="i"/> hasta un ")" o el final y da otra que acepta los principios
        /// de lo que ella acepta: en cada alternativa, las piezas enteras y los principios de la siguiente.
        /// </summary>
        private static string Principios(string m, ref int i, out string entera)
        {
            string principios = null;
            entera = null;
            while (true)
            {
                string piezas = "", principio = "";
                while (i < m.Length && m[i] != '|' && m[i] != ')')
                {
                    string pieza, suyo;
                    int desde = i;
                    if (m[i] == '(')
                    {
                        i += i + 1 < m.Length && m[i + 1] == '?' ? 3 : 1;
                        suyo = "(?:" + Principios(m, ref i, out pieza) + ")";
                        pieza = "(?:" + pieza + ")";
                        i++;
                    }
                    else
                    {
                        if (m[i] == '[')
                        {
                            int j = i + 1;
                            if (j < m.Length && m[j] == '^') j++;
                            if (j < m.Length && m[j] == ']') j++;
                            while (j < m.Length && m[j] != ']') j += m[j] == '\\' ? 2 : 1;
                            i = j + 1;
                        }
                        else i += m[i] == '\\' ? 2 : 1;
                        pieza = m.Substring(desde, Math.Min(i, m.Length) - desde);
                        suyo = "(?:" + pieza + ")?";
                    }
                    // Repetida hasta "maximo" veces (-1 sin límite): las enteras anteriores y el principio de otra.
                    int maximo = 1, cuantificador = i;
                    if (i < m.Length && (m[i] == '*' || m[i] == '+')) { maximo = -1; i++; }
                    else if (i < m.Length && m[i] == '?') i++;
                    else if (i < m.Length && m[i] == '{' && m.IndexOf('}', i) > 0)
                    {
                        string[] limites = m.Substring(i + 1, m.IndexOf('}', i) - i - 1).Split(',');
                        maximo = limites.Length == 1 ? int.Parse(limites[0]) : limites[1].Length == 0 ? -1 : int.Parse(limites[1]);
                        i = m.IndexOf('}', i) + 1;
                    }
                    if (i > cuantificador && i < m.Length && m[i] == '?') i++;
                    if (maximo != 1) suyo = maximo < 0 ? pieza + "*" + suyo : maximo > 1 ? pieza + "{0," + (maximo - 1) + "}" + suyo : "";
                    principio = "(?:" + principio + "|" + piezas + suyo + ")";
                    piezas += pieza + m.Substring(cuantificador, i - cuantificador);
                }
                principios = principios == null ? principio : principios + "|" + principio;
                entera = entera == null ? piezas : entera + "|" + piezas;
                if (i >= m.Length || m[i] != '|') return principios;
                i++;
            }
        }

        /// <summary>Al salir, la máscara numérica da su formato al número escrito.</summary>
        private void CajaLeave(object sender, EventArgs e)
        {
            MaskProperties mascara = Properties.Mask;
            if (mascara.MaskType == MaskType.Numeric && !string.IsNullOrEmpty(mascara.EditMask))
            {
                decimal d;
                if (decimal.TryParse(Caja.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
                {
                    string formateado = d.ToString(mascara.EditMask, CultureInfo.CurrentCulture);
                    if (formateado != Caja.Text) Caja.Text = formateado;
                }
            }
            ActualizarPresentacion();
        }

        /// <summary>Muestra el texto vacío o el valor con formato cuando el editor no tiene el foco.</summary>
        private void ActualizarPresentacion()
        {
            if (_Presentacion == null) return;
            string texto = null;
            if (!Caja.Focused && !Caja.Multiline)
            {
                if (Caja.Text.Length == 0)
                {
                    if (!string.IsNullOrEmpty(Properties.NullText)) texto = Properties.NullText;
                }
                else if (Properties.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(Properties.DisplayFormat.FormatString))
                {
                    object valor = Caja.Text;
                    decimal d;
                    DateTime f;
                    if (decimal.TryParse(Caja.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) valor = d;
                    else if (DateTime.TryParse(Caja.Text, out f)) valor = f;
                    texto = Properties.DisplayFormat.Formatear(valor);
                }
            }
            if (texto == null)
            {
                _Presentacion.Visible = false;
                return;
            }
            _Presentacion.Text = texto;
            _Presentacion.ForeColor = Caja.Text.Length == 0 ? SystemColors.GrayText : Caja.ForeColor;
            _Presentacion.BackColor = Caja.BackColor;
            _Presentacion.Font = Caja.Font;
            _Presentacion.TextAlign = Caja.TextAlign == HorizontalAlignment.Right ? ContentAlignment.MiddleRight
                                    : Caja.TextAlign == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            _Presentacion.Visible = true;
        }

        /// <summary>Color de fondo de la caja de texto.</summary>
        public override Color BackColor
        {
            get { return Caja.BackColor; }
            set
            {
                base.BackColor = value;
                ActualizarPresentacion();
            }
        }
    }

    /// <summary>Editor de texto de varias líneas.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Size = new Size(100, 96);
        }

        internal override TextBox CrearCaja()
        {
            return new TextBox { Multiline = true, AutoSize = false, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, WordWrap = true };
        }

        internal override RepositoryItemTextEdit CrearPropiedades()
        {
            return new RepositoryItemMemoEdit();
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    #endregion

    #region CheckEdit

    /// <summary>Casilla de verificación sobre una <see cref="CheckBox"/>.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly RepositoryItemCheckEdit _Properties = new RepositoryItemCheckEdit();

        public CheckEdit()
        {
            _Properties.Propietario = this;
            var casilla = new CheckBox { AutoSize = false, UseVisualStyleBackColor = true };
            casilla.CheckedChanged += delegate
            {
                OnCheckedChanged(EventArgs.Empty);
                OnEditValueChanged();
            };
            PonerControlInterno(casilla);
            Size = new Size(75, 19);
        }

        private CheckBox Casilla { get { return (CheckBox)ControlInterno; } }

        public new RepositoryItemCheckEdit Properties { get { return _Properties; } }

        internal override RepositoryItem PropiedadesBase { get { return _Properties; } }

        public event EventHandler CheckedChanged;

        [Bindable(true)]
        public bool Checked
        {
            get { return Casilla.Checked; }
            set { Casilla.Checked = value; }
        }

        public CheckState CheckState
        {
            get { return Casilla.CheckState; }
            set { Casilla.CheckState = value; }
        }

        /// <summary>
        /// EditValue here is always a bool, and any value is reduced with Convert.ToBoolean, so
        /// null and DBNull give unchecked. In DevExpress, EditValue maps to the objects in
        /// Properties.ValueChecked, ValueUnchecked and ValueGrayed, which need not be booleans.
        /// </summary>
        public override object EditValue
        {
            get { return Casilla.Checked; }
            set { Casilla.Checked = value != null && value != DBNull.Value && Convert.ToBoolean(value); }
        }

        public override string Text
        {
            get { return Casilla.Text; }
            set { Properties.Caption = value; }
        }

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            CheckedChanged?.Invoke(this, e);
        }

        protected override void AplicarPropiedadesPropias()
        {
            Casilla.Text = Properties.Caption;
            // A read-only CheckEdit here only stops the box from toggling on click. Setting
            // Checked from code still changes it.
            Casilla.AutoCheck = !Properties.ReadOnly;
        }
    }

    #endregion

    #region DateEdit

    /// <summary>Editor de fecha sobre un <see cref="DateTimePicker"/>.</summary>
    public class DateEdit : BaseEdit
    {
        private readonly RepositoryItemDateEdit _Properties = new RepositoryItemDateEdit();

        public DateEdit()
        {
            _Properties.Propietario = this;
            var selector = new DateTimePicker { Format = DateTimePickerFormat.Short };
            selector.ValueChanged += delegate
            {
                OnTextChanged(EventArgs.Empty);
                OnEditValueChanged();
            };
            PonerControlInterno(selector);
            Size = new Size(100, 20);
        }

        private DateTimePicker Selector { get { return (DateTimePicker)ControlInterno; } }

        public new RepositoryItemDateEdit Properties { get { return _Properties; } }

        internal override RepositoryItem PropiedadesBase { get { return _Properties; } }

        /// <summary>La fecha elegida (limitada al intervalo que admite el selector).</summary>
        public DateTime DateTime
        {
            get { return Selector.Value; }
            set
            {
                // Dates are clamped to the DateTimePicker range, so DateTime.MinValue becomes the
                // picker's minimum date instead of meaning "no date" as it does in DevExpress.
                if (value < DateTimePicker.MinimumDateTime) value = DateTimePicker.MinimumDateTime;
                if (value > DateTimePicker.MaximumDateTime) value = DateTimePicker.MaximumDateTime;
                Selector.Value = value;
            }
        }

        /// <summary>
        /// The getter here never returns null, and setting null or DBNull is ignored, so the
        /// previous date stays shown. In DevExpress a null EditValue clears the editor, and
        /// DateTime then gives DateTime.MinValue.
        /// </summary>
        public override object EditValue
        {
            get { return Selector.Value; }
            set
            {
                if (value is DateTime) DateTime = (DateTime)value;
                else if (value != null && value != DBNull.Value) DateTime = Convert.ToDateTime(value);
            }
        }

        public override string Text
        {
            get { return Selector.Text; }
            set
            {
                DateTime f;
                if (DateTime.TryParse(value, out f)) DateTime = f;
            }
        }

        protected override void AplicarPropiedadesPropias()
        {
            // ReadOnly here disables the whole picker, so it is greyed out and cannot take focus.
            // DevExpress read-only editors stay enabled and focusable; they only block edits.
            Selector.Enabled = !Properties.ReadOnly;
        }
    }

    #endregion

    #region ComboBoxEdit

    /// <summary>Desplegable editable sobre un <see cref="ComboBox"/>.</summary>
    public class ComboBoxEdit : BaseEdit
    {
        private readonly RepositoryItemComboBox _Properties = new RepositoryItemComboBox();

        public ComboBoxEdit()
        {
            _Properties.Propietario = this;
            var lista = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
            _Properties.EnlazarElementos(lista.Items);
            lista.TextChanged += delegate
            {
                OnTextChanged(EventArgs.Empty);
                OnEditValueChanged();
            };
            lista.SelectedIndexChanged += delegate { OnSelectedIndexChanged(EventArgs.Empty); };
            PonerControlInterno(lista);
            Size = new Size(100, 20);
        }

        private ComboBox Lista { get { return (ComboBox)ControlInterno; } }

        public new RepositoryItemComboBox Properties { get { return _Properties; } }

        internal override RepositoryItem PropiedadesBase { get { return _Properties; } }

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return Lista.SelectedIndex; }
            set { Lista.SelectedIndex = value; }
        }

        public object SelectedItem
        {
            get { return Lista.SelectedItem; }
            set { Lista.SelectedItem = value; }
        }

        public override string Text
        {
            get { return Lista.Text; }
            set { Lista.Text = value ?? string.Empty; }
        }

        public override object EditValue
        {
            get { return Lista.SelectedItem ?? (object)Lista.Text; }
            set
            {
                int i = value == null ? -1 : Lista.Items.IndexOf(value);
                if (i >= 0) Lista.SelectedIndex = i;
                else Lista.Text = Convert.ToString(value);
            }
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
        }

        protected override void AplicarPropiedadesPropias()
        {
            // As in DateEdit, ReadOnly disables the whole ComboBox here. DevExpress keeps a
            // read-only ComboBoxEdit enabled, so its text can still be focused and selected.
            Lista.Enabled = !Properties.ReadOnly;
        }
    }

    #endregion

    #region ListBoxControl

    /// <summary>Lista sobre una <see cref="ListBox"/>.</summary>
    public class ListBoxControl : BaseControl
    {
        private readonly ListBox _Lista = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public ListBoxControl()
        {
            Items = new ListBoxItemCollection(_Lista.Items);
            _Lista.SelectedIndexChanged += (s, e) => OnSelectedIndexChanged(e);
            _Lista.DoubleClick += (s, e) => OnDoubleClick(e);
            _Lista.Click += (s, e) => OnClick(e);
            _Lista.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(_Lista);
            Size = new Size(120, 95);
        }

        public event EventHandler SelectedIndexChanged;

        public ListBoxItemCollection Items { get; private set; }

        public int ItemCount { get { return _Lista.Items.Count; } }

        public object SelectedItem
        {
            get { return _Lista.SelectedItem; }
            set { _Lista.SelectedItem = value; }
        }

        public int SelectedIndex
        {
            get { return _Lista.SelectedIndex; }
            set { _Lista.SelectedIndex = value; }
        }

        public SelectionMode SelectionMode
        {
            get { return _Lista.SelectionMode; }
            set { _Lista.SelectionMode = value; }
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _Lista.Focus();
        }
    }

    #endregion

    #region SimpleButton

    /// <summary>Botón sobre un <see cref="Button"/>, con ayuda emergente y posición de la imagen.</summary>
    public class SimpleButton : Button, ISupportInitialize
    {
        private string _ToolTip = string.Empty;
        private BorderStyles _ButtonStyle = BorderStyles.Default;
        private ImageLocation _ImageLocation = ImageLocation.Default;

        public SimpleButton()
        {
            LookAndFeel = new UserLookAndFeel();
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { AplicarApariencia(); };
            UseVisualStyleBackColor = true;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// ToolTipIconType and ToolTipTitle are only stored here, because AyudaComun shows just the
        /// plain text. DevExpress shows the title and icon in the button's tooltip.
        /// </summary>
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTipTitle { get; set; }

        public string ToolTip
        {
            get { return _ToolTip; }
            set
            {
                _ToolTip = value ?? string.Empty;
                AyudaComun.Asignar(this, _ToolTip);
            }
        }

        public BorderStyles ButtonStyle
        {
            get { return _ButtonStyle; }
            set
            {
                _ButtonStyle = value;
                switch (value)
                {
                    case BorderStyles.Simple:
                    case BorderStyles.Flat:
                    case BorderStyles.UltraFlat:
                        FlatStyle = FlatStyle.Flat;
                        break;
                    case BorderStyles.HotFlat:
                        FlatStyle = FlatStyle.Popup;
                        break;
                    default:
                        FlatStyle = FlatStyle.Standard;
                        break;
                }
            }
        }

        public ImageLocation ImageLocation
        {
            get { return _ImageLocation; }
            set
            {
                _ImageLocation = value;
                // Only five of the ten ImageLocation values are mapped here. Default and the four
                // corner values leave the previous ImageAlign and TextImageRelation unchanged,
                // whereas DevExpress places the image at each of those positions.
                switch (value)
                {
                    case ImageLocation.MiddleLeft: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                    case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                    case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case ImageLocation.BottomCenter: ImageAlign = ContentAlignment.BottomCenter; TextImageRelation = TextImageRelation.TextAboveImage; break;
                    case ImageLocation.MiddleCenter: ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; break;
                }
            }
        }

        private void AplicarApariencia()
        {
            Appearance.AplicarA(this);
            if (Appearance.Options.UseTextOptions)
            {
                switch (Appearance.TextOptions.HAlignment)
                {
                    case HorzAlignment.Near: TextAlign = ContentAlignment.MiddleLeft; break;
                    case HorzAlignment.Far: TextAlign = ContentAlignment.MiddleRight; break;
                    default: TextAlign = ContentAlignment.MiddleCenter; break;
                }
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    #endregion

    #region Paneles

    /// <summary>Panel con desplazamiento, apariencia (fondo, borde) y estilo visual.</summary>
    public class XtraScrollableControl : Panel, ISupportInitialize
    {
        public XtraScrollableControl()
        {
            LookAndFeel = new UserLookAndFeel();
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate
            {
                Appearance.AplicarA(this);
                Invalidate();
            };
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Panel con borde configurable, dibujado con el color de borde de su apariencia.</summary>
    public class PanelControl : XtraScrollableControl
    {
        private BorderStyles _BorderStyle = BorderStyles.Default;

        public PanelControl()
        {
            AutoScroll = false;
        }

        public new BorderStyles BorderStyle
        {
            get { return _BorderStyle; }
            set
            {
                _BorderStyle = value;
                PerformLayout();
                Invalidate();
            }
        }

        /// <summary>Ancho del borde que se dibuja.</summary>
        protected int AnchoBorde { get { return _BorderStyle == BorderStyles.NoBorder ? 0 : (_BorderStyle == BorderStyles.Simple || _BorderStyle == BorderStyles.Flat || _BorderStyle == BorderStyles.UltraFlat ? 1 : 2); } }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                int b = AnchoBorde;
                return new Rectangle(r.X + b, r.Y + b, Math.Max(0, r.Width - 2 * b), Math.Max(0, r.Height - 2 * b));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (AnchoBorde == 0) return;
            Color borde = Appearance.Options.UseBorderColor && !Appearance.BorderColor.IsEmpty ? Appearance.BorderColor : SystemColors.ControlDark;
            Rectangle r = ClientRectangle;
            if (AnchoBorde == 1)
            {
                using (var p = new Pen(borde)) e.Graphics.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
            else
            {
                ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Etched);
            }
        }
    }

    /// <summary>Panel con título en una franja superior.</summary>
    public class GroupControl : PanelControl
    {
        public GroupControl()
        {
            AppearanceCaption = new AppearanceObject();
            AppearanceCaption.Changed += delegate { PerformLayout(); Invalidate(); };
            base.BorderStyle = BorderStyles.Simple;
        }

        public AppearanceObject AppearanceCaption { get; private set; }

        public bool ShowCaption { get; set; } = true;

        private int AltoTitulo
        {
            get { return ShowCaption ? AppearanceCaption.Font.Height + 6 : 0; }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                int t = AltoTitulo;
                return new Rectangle(r.X, r.Y + t, r.Width, Math.Max(0, r.Height - t));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowCaption) return;
            var franja = new Rectangle(1, 1, Math.Max(0, Width - 2), AltoTitulo - 1);
            // The caption strip is always filled with SystemColors.ControlLight and ignores
            // AppearanceCaption's back color. DevExpress paints the caption from the skin or from
            // the appearance back color.
            using (var fondo = new SolidBrush(SystemColors.ControlLight)) e.Graphics.FillRectangle(fondo, franja);
            Color texto = AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : SystemColors.ControlText;
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Font, new Rectangle(franja.X + 4, franja.Y, franja.Width - 8, franja.Height), texto,
                                  TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    #endregion
}
