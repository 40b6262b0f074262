/*
 * Holds the disposal logic, two ticket-length constants, the control fields and a few state flags
 * of the pending-prescriptions panel, a partial class derived from BasePanel. When the panel is
 * disposed with disposing set to true, Dispose walks every field by reflection and calls a public
 * Dispose method on each value that has one, then hands over to BasePanel. The controls declared
 * below are therefore released by that sweep, in addition to whatever BasePanel does with them.
 * The state flags at the end are plain per-instance values: the sweep reads them but never
 * disposes them.
 */
namespace qualeRex.View.Modules
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraTab;
    using qualeRex.Model;
    using qualeRex.Properties;
    using System.ComponentModel;
    using System.Data;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class ModPrescripcionesPendientes : BasePanel
    {
        #region IDispose

        /// <summary>
        /// Follows the standard Dispose pattern: managed cleanup runs only when disposing is true,
        /// which means an explicit Dispose call rather than the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Skipped on the finalizer path (disposing false) because the referenced controls may
            // already have been finalized, and the pattern avoids touching other managed objects
            // from a finalizer.
            if (disposing)
            {
                // Passes the panel itself, so the sweep covers the fields of the runtime type
                // ModPrescripcionesPendientes before BasePanel tears down its own state.
                DisposeObject(this);
            }
            // Runs whichever branch was taken, so BasePanel always gets its own cleanup call, on
            // the finalizer path too.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Disposes fields by reflection instead of naming each control. It reads every field of
        /// the given instance and forwards each value to DisposeField, so a control field added
        /// later is released without extra code here.
        /// </summary>
        private void DisposeObject(object instance)
        {
            // The flags ask for public and non-public, static and instance fields, so constants
            // and the bool, int and long flags are returned too. Value-typed entries come back
            // boxed, and DisposeField ignores them because they have no Dispose method. Private
            // fields declared only on BasePanel are not returned by GetFields on the derived type.
            FieldInfo[] infos = instance.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public);

            // Fields are handled one at a time in the order GetFields returns them. Nothing here
            // records which objects were already disposed, so an object that a parent control has
            // already released, or that two fields point to, receives another Dispose call.
            foreach (FieldInfo info in infos)
            {
                // GetValue with the panel as target reads instance fields; for static and constant
                // fields the target is ignored and the shared value is returned.
                DisposeField(info.GetValue(instance));
            }
        }

        /// <summary>
        /// Disposes one value by late binding. It looks up a public method named Dispose on the
        /// value's runtime type and invokes it with no arguments, so any object with such a method
        /// is released without a cast to IDisposable.
        /// </summary>
        private void DisposeField(object o)
        {
            // Fields that were never assigned hold null and are skipped.
            if (o == null)
            {
                return;
            }
            // GetMethod with only a name searches public methods. A type that implements
            // IDisposable only explicitly has no public Dispose, so it is left alone.
            MethodInfo mi = o.GetType().GetMethod("Dispose");
            // Strings, boxed numbers and booleans have no Dispose method. Values such as the
            // constants, LastTickGrid or RepeticionesGrid stop here.
            if (mi == null)
            {
                return;
            }
            // The empty argument array matches a parameterless Dispose(). An exception thrown
            // inside that Dispose reaches the caller wrapped in a TargetInvocationException, so
            // the loop in DisposeObject does not reach the remaining fields.
            mi.Invoke(o, new object[] { });
        }


        #endregion


        #region Constantes

        /// <summary>
        /// longitud maxima del campo de descripcion para impresion de pagos de ticket
        /// </summary>
        private const int MAXLENGTH_TICKET_DESCRIPTION = 18;
        /// <summary>
        /// Companion limit for the longer description text on the ticket: 27 characters against 18
        /// for the short field, so the long form allows 9 more characters. Being a constant, the
        /// reflection sweep returns it as a boxed int and skips it.
        /// </summary>
        private const int MAXLENGTH_TICKET_LONG_DESCRIPTION = 27;

        #endregion


        #region Controles

        /// <summary>
        /// The controls in this region come from the designer. Every one of them with a public
        /// Dispose is also released by the reflection sweep in DisposeObject when the panel is
        /// disposed.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.SimpleButton sBtnLimpiarRP;
        /// <summary>
        /// Declared internal, like several controls below, so other code in the same assembly can
        /// reach this group box directly; narrowing the visibility changes what that code can
        /// access.
        /// </summary>
        internal DevExpress.XtraEditors.GroupControl gControlCarga;
        private eRGenComponents.DXTextBoxLector txtBoxLectorCarga;
        private System.Windows.Forms.PictureBox picBoxBarCode;
        private System.Windows.Forms.Panel PanelGrid;
        private DevExpress.XtraEditors.SimpleButton sBtnShowHideActions;
        /// <summary>
        /// Grid control holding the pending prescriptions, exposed as internal like its banded view
        /// gViewPrescPendientes.
        /// </summary>
        internal DevExpress.XtraGrid.GridControl gridControlPendientes;
        /// <summary>
        /// GridBand fields group the BandedGridColumn fields under shared headers in the banded
        /// view. Bands and columns are components with a public Dispose, so the sweep visits each
        /// of them individually.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand7;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColIsReadyForDispensing;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColCodigoPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDescripcionPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColUnidadesPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColOrderColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColCodigoDispensado;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDescripcionDispensado;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColUnidadesDispensado;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColMarcas;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColIdPrescripcion;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColIdGrupoGenPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColStockPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColCaducidadPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColPVPPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColIdGrupoGenDispensado;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColStockDispensado;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColCaducidadDispensado;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColPVPDispensado;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColCodigoGrupo;
        /// <summary>
        /// Button together with the label and panel fields that follow. None of them carries logic
        /// in this class; they only enter the disposal sweep like the other controls.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton sBtnDispensarTodas;
        private System.Windows.Forms.Label lblInfoCount;
        private DevExpress.XtraEditors.PanelControl pControlLinSelect;
        private System.Windows.Forms.Label lblInfoSel08;
        private System.Windows.Forms.Label lblInfoSel07;
        private System.Windows.Forms.Label lblInfoSel06;
        private System.Windows.Forms.Label lblInfoSel05;
        private System.Windows.Forms.Label lblInfoSel04;
        private System.Windows.Forms.Label lblInfoSel03;
        private System.Windows.Forms.Label lblInfoSel02;
        private System.Windows.Forms.Label lblInfoSel01;
        private System.Windows.Forms.Panel PanelPropiedades;
        private DevExpress.XtraTab.XtraTabControl xTabInfoPrescripcion;
        private DevExpress.XtraTab.XtraTabPage xTabGeneral;
        private DevExpress.XtraEditors.PanelControl panelPropExt01;
        private System.Windows.Forms.Label lblxPGVisada;
        private System.Windows.Forms.Label lblInfoPG09;
        private System.Windows.Forms.Label lblxDescVisado;
        private System.Windows.Forms.Label lblInfoP04;
        private System.Windows.Forms.Label lblxPVPMenor;
        private System.Windows.Forms.Label lblInfoP07;
        private System.Windows.Forms.Label lblxPVPFacturacion;
        private System.Windows.Forms.Label lblInfoP06;
        private System.Windows.Forms.Label lblxDescRegimenReceta;
        private System.Windows.Forms.Label lblInfoP05;
        private System.Windows.Forms.Label lblxDescTipoPrescripcion;
        private System.Windows.Forms.Label lblInfoP03;
        private System.Windows.Forms.Label lblxDescIDPrescripcion;
        private System.Windows.Forms.Label lblInfoP01;
        private DevExpress.XtraTab.XtraTabPage xTabPrescripcion;
        private DevExpress.XtraEditors.PanelControl panelPropExt02;
        private System.Windows.Forms.Label lblxDescPRegimenReceta;
        private System.Windows.Forms.Label lblInfoP13;
        private System.Windows.Forms.Label lblxDescPUnidadesPrescritas;
        private System.Windows.Forms.Label lblInfoP12;
        private System.Windows.Forms.Label lblxDescPMedicamentoPrescrito;
        private System.Windows.Forms.Label lblInfoP11;
        private System.Windows.Forms.Label lblxDescPIDPrescripcion;
        private System.Windows.Forms.Label lblInfoP08;
        private DevExpress.XtraTab.XtraTabPage xTabDispensacion;
        private DevExpress.XtraEditors.PanelControl panelPropExt03;
        private System.Windows.Forms.Label lblxDescDAportacion;
        private System.Windows.Forms.Label lblInfoP19;
        private System.Windows.Forms.Label lblxDescDImporte;
        private System.Windows.Forms.Label lblInfoP18;
        private System.Windows.Forms.Label lblxDescDRegimenReceta;
        private System.Windows.Forms.Label lblInfoP17;
        private System.Windows.Forms.Label lblxDescDUnidadesDispensadas;
        private System.Windows.Forms.Label lblInfoP16;
        private System.Windows.Forms.Label lblxDescDMedicamentoDispensado;
        private System.Windows.Forms.Label lblInfoP15;
        private DevExpress.XtraTab.XtraTabPage xTabErrores;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton sBtnCleanErrors;
        private DevExpress.XtraEditors.PanelControl panelErroresServicio;
        private System.Windows.Forms.RichTextBox richTxtBoxErrores;
        private System.Windows.Forms.Label lblInfoErroresServicio;
        /// <summary>
        /// WinForms ToolTip component; it exposes a public Dispose and is released by the sweep,
        /// just like toolTipController1 further down.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// Component container field. It has a public Dispose of its own, so the sweep disposes it
        /// as one more field, independently of the controls that are also listed one by one here.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Advanced banded view for the pending-prescriptions grid, declared internal so code
        /// outside this class in the assembly can read or change it.
        /// </summary>
        internal DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gViewPrescPendientes;
        internal DevExpress.XtraEditors.SimpleButton sBtnAdd;
        internal DevExpress.XtraEditors.SplitContainerControl PendientesSubSplitContainerControl;
        internal DevExpress.XtraEditors.SimpleButton sBtnShowHideProperties;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColIconosPresc;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColIconosCred;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        /// <summary>
        /// Internal split containers, this one and PendientesSubSplitContainerControl above, let
        /// other code in the assembly reach the panel layout directly.
        /// </summary>
        internal DevExpress.XtraEditors.SplitContainerControl PendientesMainSplitContainerControl;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColFecha;
        /// <summary>
        /// DevExpress tooltip controller kept alongside the WinForms toolTip field; both have
        /// public Dispose methods and are swept.
        /// </summary>
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.CheckEdit checkEditFirmar;
        private System.Windows.Forms.Label lblxCampSan;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraTab.XtraTabPage xTabMedico;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Label lblxApellidosColegiado;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblxNombreColegiado;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblxNColegiado;
        private System.Windows.Forms.Label label21;
        private DevExpress.XtraTab.XtraTabPage xTabAdvertencias;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private System.Windows.Forms.RichTextBox richTextBoxAlertas;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblxPGArticulo;
        private System.Windows.Forms.Label lblInfoPG10;
        private DevExpress.XtraTab.XtraTabPage xTabCredito;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private System.Windows.Forms.Label lblxTipoCredito;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lblxFinanciacionCredito;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblxEnvasesCredito;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lblxIdCredito;
        private System.Windows.Forms.Label label32;
        private DevExpress.XtraTab.XtraTabPage xTabUltimaDispensacion;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private System.Windows.Forms.Label lblxUDFinanciado;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label lblxUD_IDVDM;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label lblxUDProducto;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label lblxDescFechaCredito;
        private System.Windows.Forms.Label lblInfoP02;
        private System.Windows.Forms.Label lblxFRecogida;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label lblxFFinalizacion;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label lblxFRevision;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label lblxPrescAport;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label lblxPrescImporte;
        private System.Windows.Forms.Label label49;
        private DevExpress.XtraEditors.SimpleButton sbtExtendedInfo;
        private DevExpress.XtraEditors.SimpleButton sbtnPDF;
        /// <summary>
        /// Robot component from eRGenComponents.Robot, declared internal. As a field it also gets
        /// its public Dispose called when the panel is disposed, if its type exposes one.
        /// </summary>
        internal eRGenComponents.Robot.FarmaRobot fRobot;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColIconos;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;
        private DevExpress.XtraTab.XtraTabPage xTabPaciente;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private System.Windows.Forms.Label lblxPacNSS;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblxPacNac;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblxPacDocumento;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblxPacSexo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblxPacNombre;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblxPacApell;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblxPacFarmacia;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblxPTipo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblxPMaxDemanda;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblxPFinanciado;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblxUDEsProd;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label lblxUDEsCI;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label lblxUDEstu;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lblxUDPsico;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblxUDFinTrat;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblxUDIniTrat;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblxUDPVPMenor;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblxUDPVPFact;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblxUDTipo;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraTab.XtraTabPage xTabDiligencia;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Internal combo boxes and the memo edit below are reachable from elsewhere in the
        /// assembly, unlike most labels, which stay private.
        /// </summary>
        internal System.Windows.Forms.ComboBox comboBoxTipo;
        internal System.Windows.Forms.ComboBox comboBoxMotivo;
        private System.Windows.Forms.Label label16;
        internal DevExpress.XtraEditors.MemoEdit memoEditObservaciones;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private System.Windows.Forms.Label lblTotalAPagar;
        private System.Windows.Forms.Label lblTotal;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        internal DevExpress.XtraEditors.SimpleButton sBtnPrinter;
        private DevExpress.XtraTab.XtraTabPage xTabPreciosMenores;
        private System.Windows.Forms.ListBox lstBoxPPrecioMenor;
        private DevExpress.XtraEditors.PanelControl panelControl12;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label27;
        internal System.Windows.Forms.ComboBox comboBox1;
        internal System.Windows.Forms.ComboBox comboBox2;
        private DevExpress.XtraEditors.PanelControl panelControl11;
        private System.Windows.Forms.Label lblInfoSelPMenor;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label lblxPacSaldoRestante;
        private System.Windows.Forms.Label lblPacSaldoRestante;
        private System.Windows.Forms.Label lblxPacTopeMensual;
        private System.Windows.Forms.Label lblPacTopeMensual;
        private System.Windows.Forms.Label lblxPacTsi;
        private System.Windows.Forms.Label lblPacTsi;
        private System.Windows.Forms.Label lblxPacPorcentaje;
        private System.Windows.Forms.Label lblPacPorcentaje;
        private DevExpress.XtraTab.XtraTabPage xTabImportes;
        private DevExpress.XtraEditors.PanelControl panelControl21;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblxImpTotalDispensado;
        private System.Windows.Forms.Label lblImpTotalDisp;
        private System.Windows.Forms.Label lblxImpTotalEntidad;
        private System.Windows.Forms.Label lblImpTotalEntidad;
        private System.Windows.Forms.Label lblxImpTope;
        private System.Windows.Forms.Label lblImpTope;
        private System.Windows.Forms.Label lblxImpTsi;
        private System.Windows.Forms.Label lblImpTsi;
        private System.Windows.Forms.Label lblxImpSaldo;
        private System.Windows.Forms.Label lblImpSaldo;
        private System.Windows.Forms.Label lblImpTotalPacienteReal;
        private System.Windows.Forms.Label lblxImpTotalPacienteReal;
        private System.Windows.Forms.Label lblxImpTotalPacienteTeo;
        private System.Windows.Forms.Label lblImpTotalPacienteTeo;
        private System.Windows.Forms.Label lblxPVPMenorServidor;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lblxPVPFacturacionServidor;
        private System.Windows.Forms.Label label39;
        private DevExpress.XtraEditors.SimpleButton sBtnDispensacionesPrescripcion;
        /// <summary>
        /// Both Windows Forms timers, this one and timerRobotF5, expose a public Dispose, so the
        /// sweep releases them together with the controls when the panel is disposed.
        /// </summary>
        private System.Windows.Forms.Timer TimerGridDelay;
        /// <summary>
        /// These binding sources are internal and bsPrescripcionesDispensables is public, so code
        /// outside the panel can bind to or read their data. BindingSource has a public Dispose and
        /// is swept like the controls.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsMotivos;
        internal System.Windows.Forms.BindingSource bsTipos;
        private System.Windows.Forms.Timer timerRobotF5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColIconosTipoReceta;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit4;
        private System.Windows.Forms.Label lblInfoSelSituacion;
        private System.Windows.Forms.Label label31;
        /// <summary>
        /// Public binding source; with sbtnHTA it is one of the two most widely visible members
        /// declared here.
        /// </summary>
        public System.Windows.Forms.BindingSource bsPrescripcionesDispensables;
        private System.Windows.Forms.Label lblInfo04;
        /// <summary>
        /// Public button, visible outside the assembly, unlike the internal and private buttons
        /// above.
        /// </summary>
        public DevExpress.XtraEditors.SimpleButton sbtnHTA;
        private System.Windows.Forms.Label lblxVisadoIndicacion;
        private System.Windows.Forms.Label label43;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColEsUltimoCreditoCronico;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gcolFechaInicioTratamiento;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColFechaProximaRecogida;
        /// <summary>
        /// Last control field. The per-instance state flags that follow are bool, int and long
        /// values, which the sweep reads but never disposes.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ordenacion;

        #endregion


        #region Atributos

        /// <summary>
        /// Último tick de la cesión del foco al grid de prescripciones
        /// </summary>
        private long LastTickGrid;

        /// <summary>
        /// Repeticiones del botón intro
        /// </summary>
        private int RepeticionesGrid;

        /// <summary>
        /// Variable para controlar si llega lectura de lector de código de barras al grid
        /// </summary>
        private bool LecturaLectorGrid;

        /// <summary>
        /// Estado del módulo relativo al robot
        /// </summary>
        private bool estadoRobot;
        /// <summary>
        /// ESTADO DEL ROBOT PARA EL F5
        /// </summary>
        private bool estadoRobotF5;

        #endregion
    }
}
