// Sustituto de DevExpress WinForms (DevExpress.XtraEditors.Repository, .Controls y .Mask): las
// propiedades de los editores y los editores de celda de las rejillas, sobre Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Estilo del borde de un editor o panel.</summary>
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003
    }

    /// <summary>Tipos predefinidos de botón de un editor.</summary>
    public enum ButtonPredefines
    {
        Ellipsis,
        Glyph,
        Combo,
        DropDown,
        OK,
        Close,
        Delete
    }

    /// <summary>Cómo guarda la imagen un editor de imagen.</summary>
    public enum PictureStoreMode
    {
        Default,
        Image,
        ByteArray
    }

    /// <summary>Botón de un editor con botones (fecha, lista desplegable).</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Visible = true;
            Enabled = true;
            Width = -1;
        }

        public EditorButton(ButtonPredefines kind, Image image, SuperToolTip superTip) : this(kind)
        {
            Image = image;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
                            HorzAlignment imageAlignment, Image image) : this(kind)
        {
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = image;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool IsLeft { get; set; }
        public Image Image { get; set; }
    }

    /// <summary>Botones de un editor.</summary>
    public class EditorButtonCollection : List<EditorButton>
    {
    }

    /// <summary>
    /// Elementos de una lista (de un <see cref="ListBoxControl"/> o de un desplegable) sobre la
    /// colección de elementos del control de Windows Forms que la muestra.
    /// </summary>
    public class ListBoxItemCollection : IEnumerable
    {
        private IList _Elementos;

        internal ListBoxItemCollection(IList elementos)
        {
            _Elementos = elementos;
        }

        /// <summary>Cambia la lista de apoyo y conserva los elementos que ya había.</summary>
        internal void Enlazar(IList elementos)
        {
            foreach (object o in _Elementos) elementos.Add(o);
            _Elementos = elementos;
        }

        public int Count { get { return _Elementos.Count; } }

        public object this[int index]
        {
            get { return _Elementos[index]; }
            set { _Elementos[index] = value; }
        }

        public int Add(object item) { return _Elementos.Add(item); }

        public void AddRange(object[] items)
        {
            foreach (object o in items) _Elementos.Add(o);
        }

        public void Remove(object item) { _Elementos.Remove(item); }
        public void RemoveAt(int index) { _Elementos.RemoveAt(index); }
        public int IndexOf(object item) { return _Elementos.IndexOf(item); }
        public bool Contains(object item) { return _Elementos.Contains(item); }
        public void Insert(int index, object item) { _Elementos.Insert(index, item); }
        public void Clear() { _Elementos.Clear(); }
        public IEnumerator GetEnumerator() { return _Elementos.GetEnumerator(); }
    }

    /// <summary>Elementos de un desplegable.</summary>
    public class ComboBoxItemCollection : ListBoxItemCollection
    {
        internal ComboBoxItemCollection(IList elementos) : base(elementos) { }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>Tipo de máscara de entrada.</summary>
    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx,
        Regular,
        Simple,
        Custom
    }

    /// <summary>Máscara de entrada de un editor de texto.</summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = string.Empty;
        public char PlaceHolder { get; set; } = '_';
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Propiedades de un editor. El mismo objeto sirve de editor de celda en las rejillas: cada
    /// clase sabe crear el editor que le corresponde (<see cref="CrearEditor"/>).
    /// </summary>
    public class RepositoryItem : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        private BorderStyles _BorderStyle = BorderStyles.Default;
        private bool _ReadOnly;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { Cambiado(); };
            AutoHeight = true;
        }

        /// <summary>El editor al que pertenecen estas propiedades (ninguno en un repositorio de rejilla).</summary>
        internal BaseEdit Propietario { get; set; }

        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public AppearanceObject Appearance { get; private set; }

        public BorderStyles BorderStyle
        {
            get { return _BorderStyle; }
            set { _BorderStyle = value; Cambiado(); }
        }

        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set { _ReadOnly = value; Cambiado(); }
        }

        public void BeginInit() { }
        public void EndInit() { Cambiado(); }

        /// <summary>Avisa al editor dueño de que debe volver a aplicar las propiedades.</summary>
        protected void Cambiado()
        {
            Propietario?.AplicarPropiedades();
        }

        /// <summary>Crea un editor suelto con una copia de estas propiedades (para editar una celda).</summary>
        internal virtual BaseEdit CrearEditor()
        {
            var editor = new TextEdit();
            CopiarEn(editor.Properties);
            return editor;
        }

        /// <summary>Copia las propiedades comunes en <paramref name="destino"/>.</summary>
        internal virtual void CopiarEn(RepositoryItem destino)
        {
            destino.BorderStyle = BorderStyle;
            destino.ReadOnly = ReadOnly;
            if (Appearance.Options.UseBackColor) destino.Appearance.BackColor = Appearance.BackColor;
            if (Appearance.Options.UseForeColor) destino.Appearance.ForeColor = Appearance.ForeColor;
            if (Appearance.TieneFuente) destino.Appearance.Font = Appearance.Font;
        }
    }

    /// <summary>Propiedades de un editor de texto.</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int _MaxLength;
        private CharacterCasing _CharacterCasing = CharacterCasing.Normal;
        private string _NullText = string.Empty;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            AllowNullInput = DefaultBoolean.Default;
        }

        public MaskProperties Mask { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public DefaultBoolean AllowNullInput { get; set; }

        public int MaxLength
        {
            get { return _MaxLength; }
            set { _MaxLength = value; Cambiado(); }
        }

        public CharacterCasing CharacterCasing
        {
            get { return _CharacterCasing; }
            set { _CharacterCasing = value; Cambiado(); }
        }

        /// <summary>Texto que se ve en gris cuando el editor está vacío y sin foco.</summary>
        public string NullText
        {
            get { return _NullText; }
            set { _NullText = value ?? string.Empty; Cambiado(); }
        }

        internal override BaseEdit CrearEditor()
        {
            var editor = new TextEdit();
            CopiarEn(editor.Properties);
            return editor;
        }

        internal override void CopiarEn(RepositoryItem destino)
        {
            base.CopiarEn(destino);
            var t = destino as RepositoryItemTextEdit;
            if (t == null) return;
            t.MaxLength = MaxLength;
            t.CharacterCasing = CharacterCasing;
            t.NullText = NullText;
            t.Mask.MaskType = Mask.MaskType;
            t.Mask.EditMask = Mask.EditMask;
        }
    }

    /// <summary>Propiedades de un editor de texto de varias líneas.</summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    /// <summary>Propiedades de un editor de texto con botones.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
        }

        public EditorButtonCollection Buttons { get; private set; }
    }

    /// <summary>Propiedades de un editor de fecha.</summary>
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit()
        {
            VistaTimeProperties = new RepositoryItemButtonEdit();
        }

        /// <summary>Propiedades del editor de la hora del calendario desplegable.</summary>
        public RepositoryItemButtonEdit VistaTimeProperties { get; private set; }

        internal override BaseEdit CrearEditor()
        {
            var editor = new DateEdit();
            CopiarEn(editor.Properties);
            return editor;
        }
    }

    /// <summary>Propiedades de un desplegable editable.</summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection(new ArrayList());
        }

        public ComboBoxItemCollection Items { get; private set; }

        internal void EnlazarElementos(IList lista)
        {
            Items.Enlazar(lista);
        }

        internal override BaseEdit CrearEditor()
        {
            var editor = new ComboBoxEdit();
            CopiarEn(editor.Properties);
            foreach (object o in Items) editor.Properties.Items.Add(o);
            return editor;
        }
    }

    /// <summary>Propiedades de una casilla de verificación.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _Caption = string.Empty;

        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value ?? string.Empty; Cambiado(); }
        }

        internal override BaseEdit CrearEditor()
        {
            var editor = new CheckEdit();
            CopiarEn(editor.Properties);
            return editor;
        }
    }

    /// <summary>Propiedades de un editor de imagen (en las rejillas, columnas de iconos).</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureStoreMode PictureStoreMode { get; set; }
        public string NullText { get; set; }
    }

    /// <summary>Editores de celda de una rejilla.</summary>
    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public new void AddRange(IEnumerable<RepositoryItem> items)
        {
            base.AddRange(items);
        }
    }
}
