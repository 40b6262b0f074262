/*
 * Runs the main dispensing window, which has three tabs: pending prescriptions, completed
 * dispensations and an event log. The constructor loads a static configuration from an XML file
 * that other code shares, and it subscribes to changes in the patient data. Load first checks that
 * the user is identified and closes the window at once if not. It then restores the saved window
 * placement and panel visibility from the registry, wires the readers and tables, and fires a
 * synthetic tab change so the menu and focus match the starting tab. Menu items mostly forward to
 * the matching button handlers, so both paths behave alike. FormClosing works with the
 * CERRAR_SIN_PREGUNTAR and EvitarCierre flags to decide whether to cancel, ask or close. It then
 * optionally prints a receipt, saves the dispensations to XML and empties the dataset.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using valsaVia.Configuracion;
using eRGenFunctions;

using valsaVia;
using eRGenComponents;
using eRGenForms.Utilidades;
using DevExpress.XtraEditors;
using System.Web;


namespace eRGenForms.Plantillas
{
    public partial class Frm_Principal : Form
    {
        #region Declaraciones
        #region Constantes

        /// <summary>
        /// These are filter expressions over the prescription and dispensation columns. A row
        /// counts as prepared only when it has a dispensed code and a dispensed unit count above
        /// zero. A row with a code but UnidadesDispensado 0 fails the last test. This filter is the
        /// one handed to the matching window in MItemCotejo_Click.
        /// </summary>
        private const string SQL_PRESCRIPCIONES_PREPARADAS = "CodigoDispensado <> '' AND UnidadesDispensado <> '' AND UnidadesDispensado > 0";
        /// <summary>
        /// This is the logical negation of the prepared filter: failing any one of its three tests
        /// makes a row not prepared. For whole unit counts, "&lt; 1" is the complement of "&gt; 0",
        /// so such a row matches exactly one of these two filters.
        /// </summary>
        private const string SQL_PRESCRIPCIONES_NO_PREPARADAS = "CodigoDispensado = '' OR UnidadesDispensado = '' OR UnidadesDispensado < 1";
        /// <summary>
        /// This filter is the same as the not-prepared one except for the last test, which compares
        /// against the prescribed units. A row with 2 prescribed and 1 dispensed is prepared yet
        /// still matches here. A row with 2 and 2 does not match.
        /// </summary>
        private const string SQL_PRESCRICIONES_SUSTITUIBLES = "CodigoDispensado = '' OR UnidadesDispensado = '' OR UnidadesDispensado < UnidadesPrescrito";
        /// <summary>
        /// The dispensation filters look only at whether a dispensed code is present and ignore the
        /// unit count entirely.
        /// </summary>
        private const string SQL_DISPENSACIONES_PREPARADAS = "CodigoDispensado <> ''";
        private const string SQL_DISPENSACIONES_NO_PREPARADAS = "CodigoDispensado = ''";

        private const int MAXLENGTH_TICKET_DESCRIPTION = 19;

        private const string CodigoEjecucionCorrecta = "";
        private const string CodigoCIPIncorrecto = "";
        private const string CodigoUsuarioClaveNoValidos = "";
        private const string CodigoUsuarioDeshabilitado = "";

        #endregion

        // Configuración
        private CPosition FormPosition = null;
        /// <summary>
        /// Holds the saved show/hide state of the two properties panels. Load reads it from the
        /// registry and replays it through the toggle button handlers.
        /// </summary>
        private CFrmPrincipal ConfigWindow = null;
        // Datos Configuración Dispensador
        internal static CConfig Configuracion;
        /// <summary>
        /// When true, FormClosing skips the confirmation prompt. Load sets it when identification
        /// fails. If EvitarCierre is also on, FormClosing instead cancels that one close and resets
        /// this flag to false.
        /// </summary>
        private bool CERRAR_SIN_PREGUNTAR = false;
        private long LastTickGrid;

        private int RepeticionesGrid = 0;
        private bool LecturaLectorGrid = false;

        /// <summary>
        /// Static reference to the log box, assigned in the constructor, so code without a
        /// reference to this form can reach it. Because it is static, the most recently constructed
        /// form replaces it.
        /// </summary>
        internal static RichTextBox RichTxtBoxReferencia;

        /// <summary>
        /// A Windows Forms timer, so its Tick events are raised on the UI thread, not on a worker
        /// thread.
        /// </summary>
        private System.Windows.Forms.Timer TimerGridDelay = new System.Windows.Forms.Timer();
        #endregion
        #region Controles

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ToolStrip BarraMenu;
        internal System.Windows.Forms.StatusStrip BarraStatus;
        internal System.Windows.Forms.ToolStripStatusLabel StatusLabel01;
        internal System.Windows.Forms.ToolStripDropDownButton MenuPrincipal;
        private System.Windows.Forms.ToolStripSeparator Separador01;
        private DevExpress.XtraTab.XtraTabPage xTPagePendientes;
        private DevExpress.XtraTab.XtraTabPage xTPageDispensadas;
        internal DevExpress.XtraTab.XtraTabControl xTabControl;
        private DevExpress.XtraEditors.SimpleButton sBtnLimpiarRP;
        internal DevExpress.XtraEditors.GroupControl gControlPrescripciones;
        internal System.Windows.Forms.Label lblInfoP001;
        private DevExpress.XtraEditors.SimpleButton sBtnAdd;
        internal DevExpress.XtraEditors.ListBoxControl listBoxPCodigos;
        private DevExpress.XtraEditors.SimpleButton sBtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sBtnDelete;
        internal DevExpress.XtraEditors.GroupControl gControlCarga;
        private System.Windows.Forms.Label lblInfoP002;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private System.Windows.Forms.PictureBox picBoxBarCode;
        private DevExpress.XtraTab.XtraTabControl xTabControlInfoExt;
        private DevExpress.XtraTab.XtraTabPage xTabInfoExt01;
        private DevExpress.XtraTab.XtraTabPage xTPageRegistro;
        private DevExpress.XtraTab.XtraTabControl xTabControlExtD;
        private DevExpress.XtraTab.XtraTabPage xTabInfoExtD01;
        private DevExpress.XtraEditors.SimpleButton sBtnAnularTodas;
        private DevExpress.XtraEditors.SimpleButton sBtnDetailD;
        private DevExpress.XtraEditors.SimpleButton sBtnPrinterD;
        private DevExpress.XtraEditors.SimpleButton sBtnCloseD;
        private DevExpress.XtraEditors.SimpleButton sBtnLimpiarRD;
        internal DevExpress.XtraEditors.GroupControl gControlPrescDisp;
        private DevExpress.XtraEditors.SimpleButton sBtnRefreshD;
        private DevExpress.XtraEditors.SimpleButton sBtnDeleteD;
        internal DevExpress.XtraEditors.ListBoxControl listBoxDCodigos;
        private DevExpress.XtraEditors.SimpleButton sBtnAddD;
        internal System.Windows.Forms.Label lblInfoD001;
        private System.Windows.Forms.Label lblInfoR001;
        private DevExpress.XtraEditors.PanelControl PanelRegistro;
        private System.Windows.Forms.RichTextBox richTxtBoxRegistro;
        private DevExpress.XtraEditors.CheckEdit chkEdNoClose;
        private DevExpress.XtraEditors.CheckEdit chkEdRegDetailed;
        private DevExpress.XtraEditors.SimpleButton sBtnRegCopySel;
        private DevExpress.XtraEditors.SimpleButton sBtnRegLimpiar;
        private DevExpress.XtraEditors.SimpleButton sBtnRegGuardar;
        private DevExpress.XtraEditors.SimpleButton sBtnRegCopyAll;
        private eRGenComponents.TextBoxLector txtBoxLector01;
        private eRGenComponents.TextBoxLector txtBoxLectorCarga;
        private eRGenComponents.TextBoxLector txtBoxLector02;
        /// <summary>
        /// Holds the tables that the code looks up by name. "TPrescripciones" is passed to the
        /// matching window, and the row count of "TVentasRealizadas" decides receipt printing at
        /// close. The whole dataset is cleared once closing is done.
        /// </summary>
        private System.Data.DataSet DSReceta;
        private System.Data.DataTable dTPrescripciones;
        private System.Data.DataColumn dColIdPrescripcion;
        private System.Data.DataColumn dColCodigoPrescrito;
        private System.Data.DataColumn dColDescripcionPrescrito;
        private System.Data.DataColumn dColUnidadesPrescrito;
        private System.Data.DataColumn dColIdGrupoGenPrescrito;
        private System.Data.DataColumn dColStockPrescrito;
        private System.Data.DataColumn dColCaducidadPrescrito;
        private System.Data.DataColumn dColPVPPrescrito;
        private System.Data.DataColumn dColCodigoDispensado;
        private System.Data.DataColumn dColDescripcionDispensado;
        private System.Data.DataColumn dColUnidadesDispensado;
        private System.Data.DataColumn dColIdGrupoGenDispensado;
        private System.Data.DataColumn dColStockDispensado;
        private System.Data.DataColumn dColCaducidadDispensado;
        private System.Data.DataColumn dColPVPDispensado;
        private System.Data.DataColumn dColEsPrincipioActivo;
        private System.Data.DataColumn dColEsFormulaMagistral;
        private System.Data.DataColumn dColMarcas;
        private System.Windows.Forms.ToolStripMenuItem MItemImpresora;
        private System.Windows.Forms.ToolStripTextBox MItemTextOpciones;
        private System.Windows.Forms.ToolStripTextBox MItemTextVentana;
        private System.Windows.Forms.ToolStripSeparator MItemSeparator02;
        private System.Windows.Forms.ToolStripMenuItem MItemClose;
        private System.Data.DataColumn dColCodigoGrupo;
        private System.Data.DataTable dTDispensaciones;
        private System.Data.DataTable dTVentasRealizadas;
        private System.Data.DataColumn dColVIdPrescripcion;
        private System.Data.DataColumn dColVImporte;
        private System.Data.DataColumn dColVAportacion;
        private System.Data.DataColumn dColVRegimen;
        private System.Data.DataColumn dColVCodigoGrupo;
        private System.Data.DataColumn dColVCodigoPrescrito;
        private System.Data.DataColumn dColVCodigoDispensado;
        private System.Data.DataColumn dColVDescPrescrito;
        private System.Data.DataColumn dColVDescDispensado;
        private System.Data.DataColumn dColVUnidadesPrescrito;
        private System.Data.DataColumn dColVUnidadesDispensado;
        private System.Windows.Forms.ToolStripSeparator MItemSeparator03;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirPresc;
        private System.Windows.Forms.ToolStripMenuItem MItemDispensarTodas;
        private System.Windows.Forms.ToolStripMenuItem MItemDispensarSelecc;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirTodas;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirSelecc;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirPreparadas;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirNOPreparadas;
        private System.Windows.Forms.ToolStripTextBox MItemTextPrescripcion;
        private System.Windows.Forms.ToolStripSeparator MItemSeparator01;
        private System.Windows.Forms.ToolStripTextBox MItemTextDispensacion;
        private System.Windows.Forms.ToolStripSeparator MItemSeparator04;
        private System.Windows.Forms.ToolStripMenuItem MItemImprimirDisp;
        private System.Windows.Forms.ToolStripMenuItem MItemAnularTodas;
        private System.Windows.Forms.ToolStripMenuItem MItemDImprimirTodas;
        private System.Windows.Forms.ToolStripMenuItem MItemDImprimirSelecc;
        private System.Windows.Forms.ToolStripTextBox MItemTextRegistro;
        private System.Windows.Forms.ToolStripSeparator MItemSeparator05;
        private System.Windows.Forms.ToolStripMenuItem MItemHabilitarDetalle;
        private System.Windows.Forms.ToolStripMenuItem MItemEvitarCierre;
        private System.Windows.Forms.ToolStripMenuItem MItemLimpiarRegistro;
        private System.Windows.Forms.ToolStripMenuItem MItemCopiarTextoSelecc;
        private System.Windows.Forms.ToolStripMenuItem MItemCopiarTodoTexto;
        private System.Windows.Forms.ToolStripMenuItem MItemGuardarRegistro;
        private System.Data.DataColumn dColDIDPrescripcion;
        private System.Data.DataColumn dColDCodigoGrupo;
        private System.Data.DataColumn dColDCodigoPrescrito;
        private System.Data.DataColumn dColDDescripcionPrescrito;
        private System.Data.DataColumn dColDUnidadesPrescrito;
        private System.Data.DataColumn dColDCodigoDispensado;
        private System.Data.DataColumn dColDDescripcionDispensado;
        private System.Data.DataColumn dColDUnidadesDispensado;
        private System.Windows.Forms.ToolStripLabel tSLblInfo01;
        private System.Windows.Forms.ToolStripLabel tSLblDesc01;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tSLblInfo02;
        private System.Windows.Forms.ToolStripLabel tSLblDesc02;
        private System.Windows.Forms.ToolStripLabel tSLblInfo03;
        private System.Windows.Forms.ToolStripLabel tSLblDesc03;
        private System.Windows.Forms.ToolStripButton tSBtnDetallePaciente;
        private DevExpress.XtraEditors.SimpleButton sBtnAnularSeleccion;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Data.DataColumn dColIsRowReady;
        private DevExpress.XtraTab.XtraTabPage xTabInfoExt02;
        private DevExpress.XtraTab.XtraTabPage xTabInfoExt03;
        private DevExpress.XtraEditors.PanelControl panelPropExt02;
        private DevExpress.XtraEditors.PanelControl panelPropExt03;
        internal DevExpress.XtraGrid.GridControl gridControlDispensadas;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gViewPrescDispensadas;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDIsRowReady;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDCodigoPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDDescripcionPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDUnidadesPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand6;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDCodigoDispensado;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDDescripcionDispensado;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDUnidadesDispensado;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand8;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDMarcas;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDIdPrescripcion;
        private System.Windows.Forms.ToolStripMenuItem MItemAnularSelecc;
        private DevExpress.XtraEditors.PanelControl panelPropExt01;
        private System.Windows.Forms.Panel PanelPropiedades;
        private System.Windows.Forms.Panel PanelGrid;
        internal DevExpress.XtraGrid.GridControl gridControlPendientes;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gViewPrescPendientes;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand7;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColIsRowReady;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColCodigoPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDescripcionPrescrito;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColUnidadesPrescrito;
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
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColEsPrincipioActivo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColEsFormulaMagistral;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColCodigoGrupo;
        private DevExpress.XtraEditors.SimpleButton sBtnPrinter;
        private System.Windows.Forms.Label lblInfoCount;
        private DevExpress.XtraEditors.SimpleButton sBtnDetail;
        private DevExpress.XtraEditors.PanelControl pControlLinSelect;
        private System.Windows.Forms.Label lblInfoSel08;
        private System.Windows.Forms.Label lblInfoSel07;
        private System.Windows.Forms.Label lblInfoSel06;
        private System.Windows.Forms.Label lblInfoSel05;
        private System.Windows.Forms.Label lblInfoSel04;
        private System.Windows.Forms.Label lblInfoSel03;
        private System.Windows.Forms.Label lblInfoSel02;
        private System.Windows.Forms.Label lblInfoSel01;
        private DevExpress.XtraEditors.SimpleButton sBtnDispensarTodas;
        private DevExpress.XtraEditors.SimpleButton sBtnDispSeleccion;
        private DevExpress.XtraEditors.SimpleButton sBtnShowHideProperties;
        private System.Windows.Forms.Panel PanelGridDisp;
        private DevExpress.XtraEditors.SimpleButton sBtnShowHideDispProperties;
        private System.Windows.Forms.Panel PanelPropiedadesDisp;
        private DevExpress.XtraEditors.PanelControl panelPropExtD01;
        private DevExpress.XtraTab.XtraTabPage xTabInfoExtD02;
        private DevExpress.XtraEditors.PanelControl panelPropExtD02;
        private DevExpress.XtraTab.XtraTabPage xTabInfoExtD03;
        private DevExpress.XtraEditors.PanelControl panelPropExtD03;
        private System.Data.DataColumn dColDIsRowReady;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDCodigoGrupo;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private System.Windows.Forms.ToolStripMenuItem MItemPendientes;
        private System.Windows.Forms.ToolStripMenuItem MItemPreparar;
        private System.Windows.Forms.ToolStripMenuItem MItemDesPreparar;
        private System.Windows.Forms.ToolStripSeparator MItemSeparatorPendientes;
        private System.Windows.Forms.ToolStripMenuItem MItemCotejo;
        private System.Windows.Forms.ContextMenuStrip cntxtMenuStripRegistro;
        private System.Windows.Forms.ToolStripMenuItem tSMenuItemLimpiarRegistro;
        private System.Windows.Forms.ToolStripSeparator tSSeparator01;
        private System.Windows.Forms.ToolStripMenuItem tSMenuItemCopiarSeleccionado;
        private System.Windows.Forms.ToolStripMenuItem tSMenuItemCopiarTodo;
        private System.Windows.Forms.ToolStripSeparator tSSeparator02;
        private System.Windows.Forms.ToolStripMenuItem tSMenuItemGuardarRegistro;
        private System.Data.DataColumn dColVFechaHora;
        private System.Data.DataColumn dColVAux1;
        private System.Data.DataColumn dColVAux2;

        #endregion
        #region Constructores

        // Constructores
        public Frm_Principal(string RutaXMLConfiguracion)
        {

            // Must run first: the log box assigned to the static reference below is created here
            // and would otherwise still be null.
            this.InitializeComponent();

            
                // Replaces the shared static configuration with one read from the given XML path.
                // Any code reading Frm_Principal.Configuracion sees this new instance from here
                // on.
                Configuracion = new CConfig(RutaXMLConfiguracion);
                RichTxtBoxReferencia = this.richTxtBoxRegistro;

            // The subscriptions attach to the freshly created configuration's patient object, so
            // this form's handlers react to TSI, CIP, name and regime changes made after
            // construction.
            Configuracion.Paciente.TSIChanged += new System.EventHandler(this.Paciente_TSIChanged);
            Configuracion.Paciente.CIPChanged += new System.EventHandler(this.Paciente_CIPChanged);
            Configuracion.Paciente.NombreChanged += new System.EventHandler(this.Paciente_NombreChanged);
            Configuracion.Paciente.RegimenChanged += new System.EventHandler(this.Paciente_RegimenChanged);
        }

        #endregion
        #region Gestion de eventos del Formulario

        #region FormLoad

        /// <summary>
        /// Start-up runs in a fixed order: identification gate, window placement, panel visibility,
        /// readers, table events, configuration checks, synthetic tab change, then logging. The
        /// placement and visibility steps have their own catch blocks and only log. Any other
        /// exception reaches the outer catch, which shows a message but does not close the form.
        /// </summary>
        private void Frm_Principal_Load(object sender, EventArgs e)
        {
            try
            {


                
               
                // This is a static switch. It turns off the Windows Forms check that throws when a
                // control is touched from a non-UI thread, and it does so for every control in the
                // process, not just this form.
                System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

                // If identification fails, the window closes immediately. EvitarCierre is switched
                // off first so FormClosing's cancel branch, which needs both flags, cannot fire.
                // CERRAR_SIN_PREGUNTAR skips the confirmation, so the close goes straight to
                // PreFormClosing and the receipt and save steps. The return keeps the rest of Load
                // from running against a closing form.
                if (!this.UsuarioIdentificado(Configuracion.Identificacion, Configuracion.Paciente))
                {
                    if (Configuracion.Parametros.EvitarCierre)
                    {
                        Configuracion.Parametros.EvitarCierre = false;
                    }
                    this.CERRAR_SIN_PREGUNTAR = true;
                    this.Close();
                    return;
                }
                #region Posición

                try
                {
                    // Placement is stored per form name. Any failure while reading or applying it
                    // is logged and start-up continues with the designer bounds.
                    this.FormPosition = new CPosition(this.Name);
                    if (this.FormPosition.LoadFromRegistry())
                    {
                        // Bounds are applied only for a Normal state; for a maximized or minimized
                        // state only WindowState is applied. Setting the bounds before WindowState
                        // means a Normal window opens at the saved size instead of being resized
                        // afterwards.
                        if (this.FormPosition.State == FormWindowState.Normal)
                        {
                            this.Top = this.FormPosition.Top;
                            this.Left = this.FormPosition.Left;
                            this.Height = this.FormPosition.Height;
                            this.Width = this.FormPosition.Width;
                        }

                        this.WindowState = this.FormPosition.State;
                    }
                }
                catch (Exception ex)
                {
                    EventRegister(RegisterType.ErrorInesperado, null, null, null,
                                                    "Error al Tratar de Cargar la última Posición Guardada de la Ventana.", new string[] { "Ventana:" + this.Name }, ex);
                }

                #endregion
                #region  Cargar Ultima Configuración Visible o Invisible
                try
                {
                    // The saved flags are strings, and only the exact value "1" hides a panel. The
                    // toggle click handlers are called with a null sender, so they must not depend
                    // on it.
                    this.ConfigWindow = new CFrmPrincipal();
                    if (this.ConfigWindow.LoadFromRegistry())
                    {
                        if (this.ConfigWindow.HideProperties == "1")
                        {
                            this.sBtnShowHideProperties_Click(null, EventArgs.Empty);
                        }
                        if (this.ConfigWindow.HidePropertiesDisp == "1")
                        {
                            this.sBtnShowHideDispProperties_Click(null, EventArgs.Empty);
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventRegister(RegisterType.ErrorInesperado, null, null, null,
                                                    "Error al Tratar de Cargar la última Configuración Guardada de la Ventana.", null, ex);
                }
                #endregion

                // Se cargan los lectores con su configuración para mandar a leer
                this.CargarConfiguracionLectores();
                // Se cargan los eventos de las propiedades del DataTable para gestionar la visualización y otras cosas
                this.CargarEventosTablas();
                // Para añadir los checks de configuración para el usuario
                this.EstablecerConfiguracionCargada();
                // Realizar métodos Correspondientes al cambio de página para la correcta iniciación del formulario
                DevExpress.XtraTab.TabPageChangedEventArgs Params = new DevExpress.XtraTab.TabPageChangedEventArgs(new DevExpress.XtraTab.XtraTabPage(), new DevExpress.XtraTab.XtraTabPage());
                // The handler ignores its arguments and reads SelectedTabPage, so two blank pages
                // are enough. Calling it here sets the menu set and focus for whatever tab is
                // selected at start-up, because no real page-change event has fired yet.
                this.xTabControl_SelectedPageChanged(null, Params);
                // The success entry is written only after every step above has returned without
                // reaching the outer catch.
                EventRegister(RegisterType.Suceso, null, null, null, "Ventana de Dispensación Cargada con éxito.", null, null);

                this.RegistrarDatosConfiguracion();
                // Brings the window to the foreground once loading is complete, so scanner input
                // goes to it.
                this.Activate();


            }
            catch (Exception Ex)
            {



                // Only the message is shown here. The form stays open with whatever setup steps
                // completed before the exception.
                CMessageFunctions.ShowErrorMessage("Se Produjo un Error Inesperado en la Carga de la Ventana.\n\n" +
                                                        "Inténtelo de Nuevo, si el error persiste, comunique esta situación a Minetra SA.\n" +
                                                        "Error Ocurrido: \n" + Ex.Message,
                                                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en Carga de la Ventana");
            }
        }
        #endregion
        #region Form Shown
        /// <summary>
        /// Runs after the window is first displayed, so the printer menu is built only once the
        /// form is visible.
        /// </summary>
        private void Frm_Principal_Shown(object sender, EventArgs e)
        {
            // Cargar las impresoras existentes en el menú
            this.LoadPrintersInMenu();
            // The entry goes to the same log as the Load messages.
            EventRegister(RegisterType.Suceso, null, null, null, "Cargadas Impresoras Disponibles en el Menú.", null, null);

            // Cargar el código de usuario si lo hubiera habido en el ínterin de la carga de la ventana y la última vez que se mostró.
            Application.DoEvents();
            // A group code already present in the identification data is pushed through the
            // scanner path: it goes into the first reader box and the add handler runs as if it
            // had been read. The DoEvents call before it lets pending messages such as painting be
            // processed first.
            if (!string.IsNullOrEmpty(Configuracion.Identificacion.CodigoGrupo))
            {
                this.txtBoxLector01.Text = Configuracion.Identificacion.CodigoGrupo;
                this.sBtnAdd_Click(sender, e);
            }
        }
        #endregion
        #region GestionTeclas
        /// <summary>
        /// All three keys go through Close, so FormClosing's rules still apply: the single-cancel
        /// branch and the confirmation prompt. F10 returns early; F9 and Escape simply reach the
        /// end of the method.
        /// </summary>
        private void Frm_Principal_KeyDown(object sender, KeyEventArgs e)
        {
            // Quería que cerrara la ventana directamente en este caso.
            if (e.KeyCode == Keys.F10)
            {
                this.Close();
                return;
            }

            // Si está en otra cosa, que se cierra, total... Todo está bloqueado.
            if (e.KeyCode == Keys.F9 || e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        #endregion
        #region Selected Page Change

        /// <summary>
        /// Picks the menu set and the focused control for the newly selected tab. Load also calls
        /// it with synthetic arguments, and the IsDisposed guard stops it from touching controls of
        /// a disposed form.
        /// </summary>
        private void xTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // No hacer nada si no estoy definido aún el TabControl (Porque si no me da una excepción).
            // Es lo que me da al definir el TabControl en el método de CargarEventosTablas, que si no
            // Estaba definido en la función de SENDBACK o Reverse Action del Index del ListBox.
            if (this.IsDisposed) return;

            // The switch matches page Name strings, so renaming a page in the designer makes its
            // case stop matching and nothing happens for that tab. Each branch catches and logs
            // its own failure with the page name, so an error never escapes to the tab control or
            // to Load.
            switch (this.xTabControl.SelectedTabPage.Name)
            {
                #region Prescripciones
                case "xTPagePendientes":
                    try
                    {
                        // The menu is switched before focus moves, so the menu already reflects
                        // this tab when its controls take input.
                        this.GestionarMenuVisible(eRGenForms.Plantillas.Frm_Principal.MenuVisible.Prescripciones);
                        this.SetFocusInPrescripciones();
                    }
                    catch (Exception ex)
                    {
                        EventRegister(RegisterType.ErrorInesperado, null, null, "xTabControl_SelectedPageChanged",
                                            "Error Inesperado al Gestionar Acciones a Realizar al Seleccionar la Pestaña de Prescripciones Pendientes.",
                                            new string[] { "SelectedTabPage:xTPagePendientes" }, ex);
                    }
                    break;
                #endregion
                #region Dispensaciones
                case "xTPageDispensadas":
                    try
                    {
                        // Same order as the pending tab: the menu set first, then focus on the
                        // dispensations controls.
                        this.GestionarMenuVisible(eRGenForms.Plantillas.Frm_Principal.MenuVisible.Dispensaciones);
                        this.SetFocusInDispensaciones();
                    }
                    catch (Exception ex)
                    {
                        EventRegister(RegisterType.ErrorInesperado, null, null, "xTabControl_SelectedPageChanged",
                                            "Error Inesperado al Gestionar Acciones a Realizar al Seleccionar la Pestaña de Dispensaciones Realizadas.",
                                            new string[] { "SelectedTabPage:xTPageDispensadas" }, ex);
                    }
                    break;
                #endregion
                #region Registro
                case "xTPageRegistro":
                    try
                    {
                        this.GestionarMenuVisible(eRGenForms.Plantillas.Frm_Principal.MenuVisible.Registro);

                        // The log tab has no reader input, so focus goes to its save button
                        // instead.
                        this.sBtnRegGuardar.Focus();

                    }
                    catch (Exception ex)
                    {
                        EventRegister(RegisterType.ErrorInesperado, null, null, "xTabControl_SelectedPageChanged",
                                            "Error Inesperado al Gestionar Acciones a Realizar al Seleccionar la Pestaña de Registro.",
                                            new string[] { "SelectedTabPage:xTPageRegistro" }, ex);
                    }
                    break;
                    #endregion
            }
        }

        #endregion
        #region FormClosing

        // Control de Cierre del Formulario
        private void Frm_Principal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Si tiene activado el parámetro de no cerrar la ventana que no la cierre, a no ser que quiera
            // Esto se hace para la primera identificación que hay que hacer en el método de Load
            if (Configuracion.Parametros.EvitarCierre && this.CERRAR_SIN_PREGUNTAR)
            {
                // Clearing the flag means only one close is swallowed. The next attempt sets
                // neither condition of this branch and falls through to the confirmation prompt
                // below.
                this.CERRAR_SIN_PREGUNTAR = false;

                e.Cancel = true;
                return;
            }

            // Default path: the user is asked, and answering no cancels the close and leaves all
            // data in place.
            if (!this.CERRAR_SIN_PREGUNTAR) // Si nada de esto, que pregunte antes de cerrar.
            {
                if (!CMessageFunctions.ShowAskingMessage(
                                                    "Está intentando Cerrar la Ventana.\n" +
                                                    "Perderá los datos Actuales.\n\n" +
                                                    "¿Está Seguro de querer Cerrar la Ventana?",
                                                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Confirmar Cierre"))
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Comienzo del Cierre del Formulario
            this.PreFormClosing();

            // Crear el ticket de resguardo de la transacción.
            try
            {

                // The receipt step is skipped when the option is NUNCA or when no sales rows
                // exist. With PREGUNTAR the user decides. Any other option value prints without
                // asking. The ImprimirPendientes setting is passed on to the receipt printing.
                if (Configuracion.Parametros.ImprimirResguardo != CConfigParametros.PrintTicketOptions.NUNCA && this.DSReceta.Tables["TVentasRealizadas"].Rows.Count > 0)
                {
                    bool IsPrintRequired = true;
                    if (Configuracion.Parametros.ImprimirResguardo == CConfigParametros.PrintTicketOptions.PREGUNTAR)
                    {
                        IsPrintRequired = CMessageFunctions.ShowAskingMessage("Hay Dispensaciones y/o Devoluciones Realizadas.\n\n" +
                                                                                "¿Desea Imprimir un Resguardo de la Operación?",
                                                                                GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Imprimir Resguardo de la Operación");
                    }

                    if (IsPrintRequired)
                    {
                        this.ImprimirResguardo(Configuracion.Parametros.ImprimirPendientes);
                    }

                }


            }
            catch (Exception ex)
            {
                // A receipt failure is reported but does not stop the close, and the XML save
                // below still runs.
                CMessageFunctions.ShowErrorMessage("Ocurrió un Error al Intentar determinar si Imprimir el Resguardo.\n\nNo se imprimirá un Resguardo de la Operación.\n" +
                                                    "Error Ocurrido:\n" + ex.Message,
                                                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
            }

            // Must run before Clear, which empties every table the save would read from.
            this.SaveDispensacionesInXML();


            // Clear removes the rows of every table in the dataset but keeps the tables and their
            // columns.
            this.DSReceta.Clear();

           
            //Liberar la memoria
            System.GC.Collect();

        }


        #endregion


        #region Menú Principal

        /// <summary>
        /// Rebuilds the available options each time the menu opens, so they reflect the current
        /// grids and selection.
        /// </summary>
        private void MenuPrincipal_DropDownOpening(object sender, EventArgs e)
        {
            this.GestionarOpcionesMenu();
        }
        #region Prescripciones
        #region Imprimir
        #region Todas
        /// <summary>
        /// Each print item logs its intent and then calls the shared print routine with a mode:
        /// all, selected, prepared or not prepared.
        /// </summary>
        private void MItemImprimirTodas_Click(object sender, EventArgs e)
        {
            EventRegister(RegisterType.Suceso, null, null, null, "Se va a Imprimir Todas las Prescripciones de la Lista.", null, null);
            this.ImprimirPrescripciones(Frm_Principal.ModoImpresionExt.Todas);
        }
        #endregion
        #region Seleccionadas
        private void MItemImprimirSelecc_Click(object sender, EventArgs e)
        {
            EventRegister(RegisterType.Suceso, null, null, null, "Se va a Imprimir las Prescripciones Seleccionadas de la Lista.", null, null);
            this.ImprimirPrescripciones(Frm_Principal.ModoImpresionExt.Seleccionadas);
        }
        #endregion
        #region Preparadas
        private void MItemImprimirPreparadas_Click(object sender, EventArgs e)
        {
            EventRegister(RegisterType.Suceso, null, null, null, "Se va a Imprimir las Prescripciones Preparadas para ser Dispensadas de la Lista.", null, null);
            this.ImprimirPrescripciones(Frm_Principal.ModoImpresionExt.Preparadas);
        }
        #endregion
        #region NO Preparadas
        private void MItemImprimirNOPreparadas_Click(object sender, EventArgs e)
        {
            EventRegister(RegisterType.Suceso, null, null, null, "Se va a Imprimir las Prescripciones que NO estén preparadas para ser Dispensadas de la Lista.", null, null);
            this.ImprimirPrescripciones(Frm_Principal.ModoImpresionExt.NoPreparadas);
        }
        #endregion
        #endregion
        #region Edición

        /// <summary>
        /// Marks every prescription row ready without asking for confirmation.
        /// </summary>
        private void MItemPreparar_Click(object sender, EventArgs e)
        {
            // Llamar al método que prepara todas las filas sin preguntar.
SetAllRowsReady();
        }

        /// <summary>
        /// Reverses the previous item, marking every row not ready without asking.
        /// </summary>
        private void MItemDesPreparar_Click(object sender, EventArgs e)
        {
            // Llamar al método que despreparara todas las filas sin preguntar.
            SetAllRowsUnReady();
        }

        #endregion
        #region Cotejo

        /// <summary>
        /// The matching window receives the prepared filter, this form's prescription table and the
        /// database connection string. Because it is constructed outside the try block, an
        /// exception thrown by its constructor leaves this handler unhandled.
        /// </summary>
        private void MItemCotejo_Click(object sender, EventArgs e)
        {
            // Cargue la ventana de cotejo.
            // Sólo pide la cadena de conexión a la base de datos y las preparadas de la SQL.
            Frm_Cotejo Cotejo = new Frm_Cotejo(SQL_PRESCRIPCIONES_PREPARADAS,
                                                this.DSReceta.Tables["TPrescripciones"],
                                                Frm_Principal.Configuracion.Parametros.CadenaConexionBD);
            try
            {
                // Modal: the handler blocks here until the matching window closes.
                Cotejo.ShowDialog();
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowErrorMessage("Ocurrió un Error al Tratar de Abrir la Ventana de Cotejo.\n\nError Ocurrido: \n" + ex.Message,
                                                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
                EventRegister(RegisterType.ErrorInesperado, null, null, "MItemCotejo_Click", "Error al Abrir la Ventana de Cotejo.", null, ex);
            }
            finally
            {
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here. The finally block also covers the case where the dialog throws.
                Cotejo.Dispose();
                Cotejo = null;
            }
        }
        #endregion
        #endregion
        #region Dispensaciones


        #region Dispensar Todas la Selección
        private void MItemDispensarTodas_Click(object sender, EventArgs e)
        {
            // The menu items forward to the button handlers with empty arguments, so menu and
            // button share one code path.
            this.sBtnDispensarTodas_Click(sender, EventArgs.Empty);
        }
        #endregion
        #region Dispensar Selección
        private void MItemDispensarSelecc_Click(object sender, EventArgs e)
        {
            this.sBtnDispSeleccion_Click(sender, EventArgs.Empty);
        }
        #endregion


        #region Imprimir
        #region Todas
        /// <summary>
        /// Logs the request and prints every dispensation through the shared dispensation print
        /// routine.
        /// </summary>
        private void MItemDImprimirTodas_Click(object sender, EventArgs e)
        {
            EventRegister(RegisterType.Suceso, null, null, null, "Se va a Imprimir Todas las Dispensaciones.", null, null);
            this.ImprimirDispensaciones(Frm_Principal.ModoImpresionExt.Todas);
        }
        #endregion
        #region Selección
        /// <summary>
        /// Same as above but limited to the rows selected in the dispensations grid.
        /// </summary>
        private void MItemDImprimirSelecc_Click(object sender, EventArgs e)
        {
            EventRegister(RegisterType.Suceso, null, null, null, "Se va a Imprimir las Dispensaciones Seleccionadas de la Lista.", null, null);
            this.ImprimirDispensaciones(Frm_Principal.ModoImpresionExt.Seleccionadas);
        }
        #endregion
        #endregion
        #region Anular
        #region Todas
        private void MItemAnularDisp_Click(object sender, EventArgs e)
        {
            // Forwards to the cancel-all button handler, so any confirmation it shows applies to
            // the menu too.
            this.sBtnAnularTodas_Click(sender, EventArgs.Empty);
        }
        #endregion
        #region Selección
        private void MItemAnularSelecc_Click(object sender, EventArgs e)
        {
            // Forwards to the cancel-selection button handler in the same way.
            this.sBtnAnularSeleccion_Click(sender, EventArgs.Empty);
        }
        #endregion
        #endregion
        #endregion
        #region Registro
        #region Opciones
        #region Habilitar Detalle
        private void MItemHabilitarDetalle_Click(object sender, EventArgs e)
        {
            // Toggles by writing the inverse of the current parameter into the checkbox. This
            // handler itself does not assign the parameter.
            this.chkEdRegDetailed.Checked = !Configuracion.Parametros.RegistroDetallado;
        }
        #endregion
        #region Evitar Cierre
        private void MItemEvitarCierre_Click(object sender, EventArgs e)
        {
            // Same pattern as the detail option: the checkbox receives the inverse of
            // EvitarCierre, and the parameter is not written here.
            this.chkEdNoClose.Checked = !Configuracion.Parametros.EvitarCierre;
        }
        #endregion
        #endregion
        #region Edición

        private void MItemLimpiarRegistro_Click(object sender, EventArgs e)
        {
            // Forwards to the log-clear button handler.
            this.sBtnRegLimpiar_Click(sender, EventArgs.Empty);
        }
        private void MItemCopiarTextoSelecc_Click(object sender, EventArgs e)
        {
            // Forwards to the copy-selected-text button handler.
            this.sBtnRegCopySel_Click(sender, EventArgs.Empty);
        }
        #endregion
        #endregion
        #endregion

        #endregion
    }
}
