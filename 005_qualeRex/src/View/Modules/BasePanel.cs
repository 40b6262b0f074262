using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using qualeRex.Classes;

namespace qualeRex.View.Modules
{
    /// <summary>
    /// Implementa el panel básico de módulo por defecto.
    /// 
    /// Ambos paneles laterales derecho e izquierdo pueden mostrarse u ocultarse. 
    /// El usuario puede intercambiar, y para poderlo hacer, se requiere de una
    /// referencia al sessioncontext para que asegure cuál es el paciente actual.
    /// Sin embargo, en la versión 8.2, sólo se puede atender a 1 paciente y por
    /// lo tanto el sessioncontext sólo puede tener una sesión.
    /// 
    /// </summary>
    /// 

    public class BasePanel : UserControl
    {
        /// <summary>
        /// Dimensiones: Ancho del panel lateral izquierdo.
        /// </summary>
        private static int SidePanelWidth = 170;
        private bool _SuspendResizeEvent = false;

        /// <summary>
        /// Read-only; only the show/hide methods change it.
        /// </summary>
        public bool SuspendResizeEvent
        {
            get { return _SuspendResizeEvent; }
        }
     
        /// <summary>
        /// Almacena la referencia al contexto de sesión actual.
        /// </summary>
        private SessionContext _context;
        public SessionContext Context
        {
            // CONTEXTO
            get { return _context; }
            set { _context = value; }
        }

        /// <summary>
        /// False when no session is set; otherwise the session patient is checked by CtrlCPaciente.
        /// </summary>
        public bool ValidarIdentificacion()
        {
            if (Context == null) return false;
            return qualeRex.Controller.CtrlCPaciente.PacienteValido(Context.Paciente);
        }

        public event EventHandler NecesitaIdentificacion;
        /// <summary>
        /// Raises NecesitaIdentificacion only when someone has subscribed, so calling it with no
        /// handlers does nothing.
        /// </summary>
        public void OnNecesitaIdentificacion() 
        {
            if (NecesitaIdentificacion != null) 
                NecesitaIdentificacion(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Permite centrar un control en el panel principal.
        /// CONTROLES
        /// </summary>
        /// <param name="ControlToCenter"></param>
        /// <returns></returns>
        private Point GetCenterLocation(Control ControlToCenter)
        {
            int W, H, X, Y;
            // Both reads use the current panel size, so the result is only valid until the next
            // resize.
            Size s = Size;
            W = s.Width;
            H = Size.Height;
            // Half of each size is truncated separately, so a 101-wide panel and a 50-wide control
            // give 50 - 25 = 25. A control larger than the panel gets a negative coordinate.
            X = W / 2 - ControlToCenter.Width / 2;
            Y = H / 2 - ControlToCenter.Height / 2;
            return new Point(X, Y);
        }

     
        /// <summary>
        /// Se ejecuta cuando cambia el paciente o la identificación del paciente en el sistema.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void LoggedPaciente_CambioPaciente(object sender, EventArgs e)
        {
        }
        
       
        /// <summary>
        /// Permite poner a disposición las teclas de función.
        /// Sólo funcional en los derivados de la clase, no hace mucho.
        /// TECLAS
        /// </summary>
        /// <param name="e"></param>
        public virtual void PreviewKey(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Esta propiedad se usa en conjunto con la propiedad IsDockedMainLayout. 
        /// Devuelve el control que se encuentra en el layout del panel central y que
        /// se puede desplegar como fill con la otra propiedad.
        /// PANELES
        /// </summary>
        internal virtual Control getMainLayout
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Esta propiedad ajusta el getMainLayout al Dock = Fill del panel principal.
        /// PANELES
        /// </summary>
        public bool IsDockedMainLayout
        {
            // Without a main layout control this reads false and writing it is ignored. Setting
            // false gives DockStyle.None, not the control's earlier dock style.
            get { if (getMainLayout != null) return getMainLayout.Dock == DockStyle.Fill; else return false; }
            set { if (getMainLayout != null) getMainLayout.Dock = value ? DockStyle.Fill : DockStyle.None; }
        }

        /// <summary>
        /// Inicializa los componentes en runtime de la clase del panel básico.
        /// INICIALIZACION
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.Name = "BasePanel";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// CONTENEDORES
        /// </summary>
        /// <param name="Contenedor"></param>
        public void ShowHideLateralBar(object sender, SplitContainerControl Contenedor)
        {

            // The flag stays set only while the visibility change runs, so handlers that read
            // SuspendResizeEvent can ignore the resizes this toggle causes. If PanelVisibility
            // throws, the flag is left true.
            _SuspendResizeEvent = true;
            // Both panels visible means the side panel is showing, so it is hidden by leaving only
            // Panel2; any other state shows both again. The button then offers the opposite
            // action.
            if (Contenedor.PanelVisibility == DevExpress.XtraEditors.SplitPanelVisibility.Both)
            {
                (sender as SimpleButton).Image = qualeRex.Properties.Resources.x16NavRight;
                (sender as SimpleButton).ToolTip = "Mostrar Panel Lateral";
                Contenedor.PanelVisibility = SplitPanelVisibility.Panel2;
            }
            else
            {
                (sender as SimpleButton).Image = qualeRex.Properties.Resources.x16NavLeft;
                (sender as SimpleButton).ToolTip = "Ocultar Panel Lateral";
                Contenedor.PanelVisibility = SplitPanelVisibility.Both;
            }
            _SuspendResizeEvent = false;
        }


        private static int DetailPanelDefaultHeight = 200;

        private int detailPanelHeight;

        public int DetailPanelHeight
        {
            // Zero means no height was ever stored, so the 200 default is returned; setting 0
            // later also falls back to 200, while negative values pass through unchanged.
            get { if (detailPanelHeight == 0) return DetailPanelDefaultHeight; else return detailPanelHeight; }
            set { detailPanelHeight = value; }
        }

        public void ShowHideDetailPanel(object sender, DevExpress.XtraEditors.SplitContainerControl splitControl)
        {
            _SuspendResizeEvent = true;
            // Same toggle as the side bar but for the detail panel, which is Panel2 here: hiding
            // it keeps Panel1 only.
            if (splitControl.PanelVisibility.Equals(SplitPanelVisibility.Both))
            {
                (sender as SimpleButton).Image = qualeRex.Properties.Resources.x16NavUp;
                (sender as SimpleButton).ToolTip = "Mostrar Panel de Detalles";
                (sender as SimpleButton).Tag = "1";
                splitControl.PanelVisibility = SplitPanelVisibility.Panel1;
            }
            else
            {
                (sender as SimpleButton).Image = qualeRex.Properties.Resources.x16NavDown;
                (sender as SimpleButton).ToolTip = "Ocultar Panel de Detalles";
                (sender as SimpleButton).Tag = "0";
                splitControl.PanelVisibility = SplitPanelVisibility.Both;
            }
            _SuspendResizeEvent = false;
        }

        /// <summary>
        /// Sets the state explicitly instead of toggling: false hides the detail panel, true shows
        /// it, whatever the current visibility.
        /// </summary>
        public void ShowHideDetailPanel(object sender, DevExpress.XtraEditors.SplitContainerControl splitControl, bool forcedValue)
        {
            _SuspendResizeEvent = true;
            if (forcedValue == false)
            {
                (sender as SimpleButton).Image = qualeRex.Properties.Resources.x16NavUp;
                (sender as SimpleButton).ToolTip = "Mostrar Panel de Detalles";
                splitControl.PanelVisibility = SplitPanelVisibility.Panel1;
            }
            else
            {
                (sender as SimpleButton).Image = qualeRex.Properties.Resources.x16NavDown;
                (sender as SimpleButton).ToolTip = "Ocultar Panel de Detalles";
                splitControl.PanelVisibility = SplitPanelVisibility.Both;
            }
            _SuspendResizeEvent = false;
        }

        /// <summary>
        /// Columna de solo lectura de la parrilla, visible en la posición indicada.
        /// </summary>
        protected static DevExpress.XtraGrid.Columns.GridColumn Columna(string campo, string titulo, int posicion)
        {
            DevExpress.XtraGrid.Columns.GridColumn columna = new DevExpress.XtraGrid.Columns.GridColumn();
            columna.FieldName = campo;
            columna.Caption = titulo;
            columna.Name = "gCol" + campo;
            columna.Visible = true;
            columna.VisibleIndex = posicion;
            return columna;
        }
    }
}
