// Sustituto de DevExpress WinForms (DevExpress.XtraTab): control de pestañas sobre el TabControl de
// Windows Forms, con páginas que se ocultan de verdad (PageVisible) y el suceso de cambio de página.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>Apariencias de una página: la del área de contenido y la de su pestaña.</summary>
    public class PageAppearance
    {
        public PageAppearance()
        {
            PageClient = new AppearanceObject();
            Header = new AppearanceObject();
            HeaderActive = new AppearanceObject();
        }

        public AppearanceObject PageClient { get; private set; }
        public AppearanceObject Header { get; private set; }
        public AppearanceObject HeaderActive { get; private set; }
    }

    /// <summary>Página de un <see cref="XtraTabControl"/>.</summary>
    public class XtraTabPage : TabPage
    {
        private bool _PageVisible = true;
        private Image _Image;

        public XtraTabPage()
        {
            Appearance = new PageAppearance();
            Appearance.PageClient.Changed += delegate
            {
                if (Appearance.PageClient.Options.UseBackColor && !Appearance.PageClient.ColorFondo.IsEmpty)
                {
                    UseVisualStyleBackColor = false;
                    BackColor = Appearance.PageClient.ColorFondo;
                }
            };
        }

        public PageAppearance Appearance { get; private set; }

        /// <summary>El control de pestañas dueño de la página (aunque esté oculta).</summary>
        public XtraTabControl TabControl { get; internal set; }

        /// <summary>Falso: la pestaña se quita del control hasta que vuelva a ser visible.</summary>
        public bool PageVisible
        {
            get { return _PageVisible; }
            set
            {
                if (_PageVisible == value) return;
                _PageVisible = value;
                TabControl?.SincronizarPaginas();
            }
        }

        public bool PageEnabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        /// <summary>Imagen de la pestaña.</summary>
        public Image Image
        {
            get { return _Image; }
            set
            {
                _Image = value;
                TabControl?.SincronizarImagen(this);
            }
        }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }
    }

    /// <summary>Páginas de un <see cref="XtraTabControl"/>, visibles u ocultas, en su orden.</summary>
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly List<XtraTabPage> _Paginas = new List<XtraTabPage>();
        private readonly XtraTabControl _Dueno;

        internal XtraTabPageCollection(XtraTabControl dueno)
        {
            _Dueno = dueno;
        }

        public int Count { get { return _Paginas.Count; } }

        public XtraTabPage this[int index] { get { return _Paginas[index]; } }

        public XtraTabPage Add(XtraTabPage page)
        {
            Insert(_Paginas.Count, page);
            return page;
        }

        public XtraTabPage Add(string text)
        {
            return Add(new XtraTabPage { Text = text });
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage p in pages) Insert(_Paginas.Count, p);
        }

        public void Insert(int index, XtraTabPage page)
        {
            if (_Paginas.Contains(page)) return;
            _Paginas.Insert(index, page);
            page.TabControl = _Dueno;
            _Dueno.SincronizarImagen(page);
            _Dueno.SincronizarPaginas();
        }

        public void Remove(XtraTabPage page)
        {
            if (!_Paginas.Remove(page)) return;
            page.TabControl = null;
            _Dueno.SincronizarPaginas();
        }

        public void RemoveAt(int index)
        {
            Remove(_Paginas[index]);
        }

        public void Clear()
        {
            foreach (XtraTabPage p in _Paginas.ToArray()) Remove(p);
        }

        public int IndexOf(XtraTabPage page) { return _Paginas.IndexOf(page); }
        public bool Contains(XtraTabPage page) { return _Paginas.Contains(page); }

        public IEnumerator<XtraTabPage> GetEnumerator() { return _Paginas.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _Paginas.GetEnumerator(); }
    }

    /// <summary>Datos del cambio de página: la anterior y la nueva.</summary>
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>
    /// Control de pestañas: guarda todas sus páginas en <see cref="TabPages"/> y muestra en el
    /// <see cref="TabControl"/> de Windows Forms sólo las que tienen <c>PageVisible</c>.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage _PaginaAnterior;
        private bool _Sincronizando;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            LookAndFeel = new UserLookAndFeel();
            Appearance = new AppearanceObject();
            AppearancePage = new PageAppearance();
            ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
        }

        public new XtraTabPageCollection TabPages { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public new AppearanceObject Appearance { get; private set; }
        public PageAppearance AppearancePage { get; private set; }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return base.SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && !value.PageVisible) return;
                // El TabControl de Mono se lleva el foco al cambiar de página; se devuelve al control que lo tenía.
                Control foco = FindForm();
                while (foco is ContainerControl && ((ContainerControl)foco).ActiveControl != null) foco = ((ContainerControl)foco).ActiveControl;
                bool fuera = !ContainsFocus;
                base.SelectedTab = value;
                if (fuera && ContainsFocus && foco != null && !Contains(foco)) foco.Focus();
            }
        }

        /// <summary>Posición de la página elegida entre todas las páginas.</summary>
        public int SelectedTabPageIndex
        {
            get { return SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage); }
            set
            {
                if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value];
            }
        }

        /// <summary>Deja en el control de Windows Forms sólo las páginas visibles, en su orden.</summary>
        internal void SincronizarPaginas()
        {
            XtraTabPage elegida = SelectedTabPage;
            _Sincronizando = true;
            try
            {
                int pos = 0;
                foreach (XtraTabPage p in TabPages)
                {
                    if (!p.PageVisible)
                    {
                        if (base.TabPages.Contains(p)) base.TabPages.Remove(p);
                        continue;
                    }
                    int actual = base.TabPages.IndexOf(p);
                    if (actual != pos)
                    {
                        if (actual >= 0) base.TabPages.Remove(p);
                        base.TabPages.Insert(pos, p);
                    }
                    pos++;
                }
                while (base.TabPages.Count > pos) base.TabPages.RemoveAt(pos);
                if (elegida != null && elegida.PageVisible && base.SelectedTab != elegida) base.SelectedTab = elegida;
            }
            finally
            {
                _Sincronizando = false;
            }
            AvisarCambio();
        }

        /// <summary>Pone la imagen de la página en la lista de imágenes del control.</summary>
        internal void SincronizarImagen(XtraTabPage pagina)
        {
            if (pagina.Image == null)
            {
                pagina.ImageKey = string.Empty;
                return;
            }
            string clave = "img" + pagina.Image.GetHashCode();
            if (!ImageList.Images.ContainsKey(clave)) ImageList.Images.Add(clave, pagina.Image);
            pagina.ImageKey = clave;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_Sincronizando) AvisarCambio();
        }

        /// <summary>Lanza <see cref="SelectedPageChanged"/> si la página elegida ya no es la anterior.</summary>
        private void AvisarCambio()
        {
            XtraTabPage actual = SelectedTabPage;
            if (actual == _PaginaAnterior) return;
            XtraTabPage anterior = _PaginaAnterior;
            _PaginaAnterior = actual;
            OnSelectedPageChanged(new TabPageChangedEventArgs(anterior, actual));
        }

        protected virtual void OnSelectedPageChanged(TabPageChangedEventArgs e)
        {
            SelectedPageChanged?.Invoke(this, e);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
