// Sustituto de DevExpress WinForms (DevExpress.XtraEditors.SplitContainerControl): contenedor de dos
// paneles con divisor movible, escrito sobre Windows Forms a partir de sus llamadas.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    /// <summary>Qué paneles de un <see cref="SplitContainerControl"/> se ven.</summary>
    public enum SplitPanelVisibility
    {
        Both,
        Panel1,
        Panel2
    }

    /// <summary>Panel que guarda su tamaño cuando cambia el del contenedor.</summary>
    public enum SplitFixedPanel
    {
        None,
        Panel1,
        Panel2
    }

    /// <summary>Uno de los dos paneles de un <see cref="SplitContainerControl"/>.</summary>
    public class SplitGroupPanel : GroupControl
    {
        internal SplitGroupPanel()
        {
            ShowCaption = false;
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        }

        /// <summary>Tamaño mínimo (ancho o alto, según la orientación) del panel.</summary>
        public int MinSize { get; set; } = 10;
    }

    /// <summary>
    /// Contenedor de dos paneles (<see cref="Panel1"/> y <see cref="Panel2"/>) separados por un divisor
    /// que se arrastra con el ratón. <see cref="SplitterPosition"/> es el tamaño del panel fijo.
    /// </summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private const int AnchoDivisor = 6;

        private bool _Horizontal = true;
        private int _SplitterPosition = 100;
        private SplitPanelVisibility _PanelVisibility = SplitPanelVisibility.Both;
        private SplitFixedPanel _FixedPanel = SplitFixedPanel.Panel1;
        private bool _Arrastrando;
        private int _OrigenArrastre;
        private int _PosicionInicial;

        public SplitContainerControl()
        {
            LookAndFeel = new UserLookAndFeel();
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel();
            Controls.Add(Panel1);
            Controls.Add(Panel2);
            SetStyle(ControlStyles.ResizeRedraw, true);
            Size = new Size(200, 100);
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
        public SplitGroupPanel Panel1 { get; private set; }
        public SplitGroupPanel Panel2 { get; private set; }

        /// <summary>Verdadero: paneles a izquierda y derecha; falso: arriba y abajo.</summary>
        public bool Horizontal
        {
            get { return _Horizontal; }
            set { _Horizontal = value; Recolocar(); }
        }

        /// <summary>Tamaño del panel fijo (<see cref="FixedPanel"/>; el primero si no hay ninguno).</summary>
        public int SplitterPosition
        {
            get { return _SplitterPosition; }
            set { _SplitterPosition = Math.Max(0, value); Recolocar(); }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return _PanelVisibility; }
            set { _PanelVisibility = value; Recolocar(); }
        }

        public SplitFixedPanel FixedPanel
        {
            get { return _FixedPanel; }
            set { _FixedPanel = value; Recolocar(); }
        }

        public bool IsSplitterFixed { get; set; }

        private int Extension { get { return _Horizontal ? ClientSize.Width : ClientSize.Height; } }

        private bool PosicionDesdeElFinal { get { return _FixedPanel == SplitFixedPanel.Panel2; } }

        /// <summary>
        /// Coloca los paneles según la orientación, la visibilidad y la posición del divisor; también entre
        /// BeginInit y EndInit, porque el diseñador pone después la posición y el tamaño de los controles anclados
        /// de cada panel, que toman sus márgenes del panel en ese momento.
        /// </summary>
        private void Recolocar()
        {
            Rectangle r = ClientRectangle;
            if (_PanelVisibility != SplitPanelVisibility.Both)
            {
                SplitGroupPanel visible = _PanelVisibility == SplitPanelVisibility.Panel1 ? Panel1 : Panel2;
                SplitGroupPanel oculto = visible == Panel1 ? Panel2 : Panel1;
                oculto.Visible = false;
                visible.Visible = true;
                visible.Bounds = r;
                Invalidate();
                return;
            }
            Panel1.Visible = true;
            Panel2.Visible = true;
            int total = Extension;
            int tam1 = PosicionDesdeElFinal ? total - _SplitterPosition - AnchoDivisor : _SplitterPosition;
            tam1 = Math.Max(0, Math.Min(tam1, total - AnchoDivisor));
            int tam2 = Math.Max(0, total - tam1 - AnchoDivisor);
            if (_Horizontal)
            {
                Panel1.Bounds = new Rectangle(r.X, r.Y, tam1, r.Height);
                Panel2.Bounds = new Rectangle(r.X + tam1 + AnchoDivisor, r.Y, tam2, r.Height);
            }
            else
            {
                Panel1.Bounds = new Rectangle(r.X, r.Y, r.Width, tam1);
                Panel2.Bounds = new Rectangle(r.X, r.Y + tam1 + AnchoDivisor, r.Width, tam2);
            }
            Invalidate();
        }

        private Rectangle ZonaDivisor
        {
            get
            {
                if (_PanelVisibility != SplitPanelVisibility.Both) return Rectangle.Empty;
                return _Horizontal ? new Rectangle(Panel1.Right, 0, AnchoDivisor, ClientSize.Height)
                                   : new Rectangle(0, Panel1.Bottom, ClientSize.Width, AnchoDivisor);
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            Recolocar();
            base.OnLayout(levent);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_Arrastrando)
            {
                int delta = (_Horizontal ? e.X : e.Y) - _OrigenArrastre;
                int nueva = PosicionDesdeElFinal ? _PosicionInicial - delta : _PosicionInicial + delta;
                int minimo = PosicionDesdeElFinal ? Panel2.MinSize : Panel1.MinSize;
                int maximo = Extension - AnchoDivisor - (PosicionDesdeElFinal ? Panel1.MinSize : Panel2.MinSize);
                SplitterPosition = Math.Max(minimo, Math.Min(nueva, maximo));
            }
            else if (!IsSplitterFixed)
            {
                Cursor = ZonaDivisor.Contains(e.Location) ? (_Horizontal ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && !IsSplitterFixed && ZonaDivisor.Contains(e.Location))
            {
                _Arrastrando = true;
                _OrigenArrastre = _Horizontal ? e.X : e.Y;
                _PosicionInicial = _SplitterPosition;
                Capture = true;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _Arrastrando = false;
            Capture = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle d = ZonaDivisor;
            if (!d.IsEmpty) ControlPaint.DrawBorder3D(e.Graphics, d, Border3DStyle.Raised);
        }

        public void BeginInit() { }

        public void EndInit()
        {
            Recolocar();
        }
    }
}
