/*
 * Shows a read-only dialog that lays out one prescription's extended data, taken from a
 * tipoPrescripcionInfoAdicional object. The constructor only stores the session context and the
 * data. The Load handler first restores the window position saved in the registry, then calls
 * InitializeGeneral. InitializeGeneral fills the value labels and the instructions box, and shows
 * only those posology tab pages whose data is present. FormClosing writes the position, size and
 * window state back to the registry and clears the instructions box, so InfoAdicional must be set
 * before the form is shown.
 */
using System;
using System.Windows.Forms;
using eRGenForms;
using eRGenFunctions;
using qualeRex.Classes;
using valsaVia.Configuracion;

namespace qualeRex.View.Forms
{
    /// <summary>
    ///     Formulario que muestra la información adicional de la prescripción. Esta información es suministrada por el
    ///     objeto de tipo tipoPrescripcionInfoAdicional visualizándose cada parte de la prescripción de forma independiente.
    /// </summary>
    public partial class FrmExtendedReport : Form
    {
        private SessionContext Context;
        /// <summary>
        /// Prescription data read by InitializeGeneral; it is assigned only in the constructor.
        /// </summary>
        private Beans.Ncd.API_NCD_ComunV3.tipoPrescripcionInfoAdicional InfoAdicional;
        /// <summary>
        /// Created in the Load handler. It stays null if the CPosition constructor throws, which is
        /// why FormClosing checks it before saving.
        /// </summary>
        private valsaVia.Configuracion.CPosition formPosition;

        #region CONSTRUCTOR

        /// <summary>
        /// Constructor que recibe como parámetro la información de la prescripción obtenida del Servicio de NCD.
        /// </summary>
        /// <param name="sessionContext"> Variable de contexto de la sesión actual.</param>
        /// <param name="prescripcion"> Objeto de tipo tipoPrescripcionInfoAdicional con la información de la prescripción.</param>
        public FrmExtendedReport(SessionContext sessionContext,
            Beans.Ncd.API_NCD_ComunV3.tipoPrescripcionInfoAdicional prescripcion)
        {
            InitializeComponent();
            Context = sessionContext;
            InfoAdicional = prescripcion;
        }

        #endregion

        #region MÉTODOS PRIVADOS

        /// <summary>
        /// Método que inicializa el contenido de la pestaña de información general.
        /// </summary>
        private void InitializeGeneral()
        {
            var infoProf = InfoAdicional.profesionalCreador;
            // centroCreacion.Item holds one object, and each `as` cast yields null for a type that
            // does not match. So at most one of centPri and centEsp is non-null, and the label for
            // the missing one gets STR_NOINFO_TEXT.
            var centPri = InfoAdicional.centroCreacion.Item as Beans.Ncd.API_NCD_ComunV3.tipoCentroPrimaria;
            var centEsp = InfoAdicional.centroCreacion.Item as Beans.Ncd.API_NCD_ComunV3.tipoCentroEspecializada;
            string contSuperior = string.Empty;
            // Builds the prescriber line in the form "numeroColegiado - nombre, apellido1
            // apellido2"; the parts are joined exactly as received.
            contSuperior = infoProf.numeroColegiado + " - " + infoProf.nombre + ", " + infoProf.apellido1 + " " + infoProf.apellido2;
            // estado is an enum, so ToString puts the member name in the label, not a translated
            // text.
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxEstado, InfoAdicional.estado.ToString());
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxInicioTratamiento, InfoAdicional.fechaInicioTratamiento);
            // Shows "codigo - descripcion" when an administration route is present; otherwise it
            // shows the shared no-information text.
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxViaAdministracion,
                InfoAdicional.viaAdministracionPrescrita != null
                    ? InfoAdicional.viaAdministracionPrescrita.codigo + " - " +
                      InfoAdicional.viaAdministracionPrescrita.descripcion
                    : GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPrescDomiciliaria, InfoAdicional.domiciliaria);
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxVisado, InfoAdicional.informacionVisado.fechaUltimoEstado);
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDuracionEnvase, InfoAdicional.duracionEnvase);
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxCentroPrimaria, centPri != null ? centPri.descripcion : GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxCentroEspecializada, centEsp != null ? centEsp.centro + " - " + centEsp.organizacion + ", " + centEsp.seccion + ", " + centEsp.servicio : GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxProfesional, contSuperior);
            // SelectionFont is set before each AppendText so the appended text takes that style.
            // The header goes in bold, then the font is switched back to regular before the
            // instruction lines are appended, one per line.
            if (InfoAdicional.instruccionesVDM != null && InfoAdicional.instruccionesVDM.Count > 0)
            {
                richTextBoxInstruc.SelectionFont =
                    new System.Drawing.Font(richTextBoxInstruc.SelectionFont.FontFamily,
                        richTextBoxInstruc.SelectionFont.Size, System.Drawing.FontStyle.Bold);
                richTextBoxInstruc.AppendText("Instrucciones VDM:\n");
                richTextBoxInstruc.SelectionFont =
                    new System.Drawing.Font(richTextBoxInstruc.SelectionFont.FontFamily,
                        richTextBoxInstruc.SelectionFont.Size, System.Drawing.FontStyle.Regular);
                foreach (string t in InfoAdicional.instruccionesVDM)
                {
                    richTextBoxInstruc.AppendText(t + "\n");
                }
            }
            if (!string.IsNullOrEmpty(InfoAdicional.instruccionesAdicionales))
            {
                // Adds a blank separator line only when the VDM block above has already written
                // text, so the additional block never starts with an empty line.
                if (!string.IsNullOrEmpty(richTextBoxInstruc.Text))
                {
                    richTextBoxInstruc.AppendText("\n");
                }
                richTextBoxInstruc.SelectionFont =
                    new System.Drawing.Font(richTextBoxInstruc.SelectionFont.FontFamily,
                        richTextBoxInstruc.SelectionFont.Size, System.Drawing.FontStyle.Bold);
                richTextBoxInstruc.AppendText("Instrucciones Adicionales:\n");
                richTextBoxInstruc.SelectionFont =
                    new System.Drawing.Font(richTextBoxInstruc.SelectionFont.FontFamily,
                        richTextBoxInstruc.SelectionFont.Size, System.Drawing.FontStyle.Regular);
                richTextBoxInstruc.AppendText(InfoAdicional.instruccionesAdicionales);
            }
            // For a fixed dose the caption drops the word "Variable" set in the designer. Then the
            // value label that matches imprimiblePaciente is made bold; an enum value outside the
            // three cases leaves all three labels regular.
            if (InfoAdicional.posologia.dosisToma.Item is Beans.Ncd.API_NCD_ComunV3.tipoDosisTomaFija)
            {
                var dosisTomaFija = (Beans.Ncd.API_NCD_ComunV3.tipoDosisTomaFija)InfoAdicional.posologia.dosisToma.Item;
                lalelDosisXToma.Text = "Dosis Por Toma:";
                switch (dosisTomaFija.imprimiblePaciente)
                {
                    case Beans.Ncd.API_NCD_ComunV3.tipoImprimiblePaciente.POSOLOGICA:
                        // The posology and solution labels start hidden. Bold is applied here even
                        // if the label stays hidden because its string below turns out to be
                        // empty.
                        lblxPosologia.Font = new System.Drawing.Font(lblxPosologia.Font.FontFamily, lblxPosologia.Font.Size, System.Drawing.FontStyle.Bold);
                        break;
                    case Beans.Ncd.API_NCD_ComunV3.tipoImprimiblePaciente.PRINCIPAL:
                        lblxDosisXToma.Font = new System.Drawing.Font(lblxDosisXToma.Font.FontFamily, lblxDosisXToma.Font.Size, System.Drawing.FontStyle.Bold);
                        break;
                    case Beans.Ncd.API_NCD_ComunV3.tipoImprimiblePaciente.SOLUCION:
                        lblxSolucion.Font = new System.Drawing.Font(lblxSolucion.Font.FontFamily, lblxSolucion.Font.Size, System.Drawing.FontStyle.Bold);
                        break;
                }
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDosisXToma, dosisTomaFija.dosisPrincipal);
                // Each optional pair (caption and value) becomes visible only when its string is
                // non-empty, so absent parts leave no empty "---" on the General tab.
                if (!string.IsNullOrEmpty(dosisTomaFija.dosisPosologica))
                {
                    lblPosologia.Visible = true;
                    lblxPosologia.Visible = true;
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPosologia, dosisTomaFija.dosisPosologica);
                }
                if (!string.IsNullOrEmpty(dosisTomaFija.dosisSolucion))
                {
                    lblSolucion.Visible = true;
                    lblxSolucion.Visible = true;
                    CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxSolucion, dosisTomaFija.dosisSolucion);
                }
            }
            else if (InfoAdicional.posologia.dosisToma.Item is Beans.Ncd.API_NCD_ComunV3.tipoDosisTomaVariable)
            {
                // A variable dose shows only its dose unit; the caption is set again so it matches
                // the dose type actually present.
                var dosisTomaFija = (Beans.Ncd.API_NCD_ComunV3.tipoDosisTomaVariable)InfoAdicional.posologia.dosisToma.Item;
                lalelDosisXToma.Text = "Dosis Por Toma Variable:";
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDosisXToma,
                    dosisTomaFija.unidadDosis);
            }
            // The weekly grid is bound to a one-element list, so it shows exactly one row. Its
            // Boolean columns read the properties named by their FieldName, lunes through domingo,
            // on the bound object.
            if (InfoAdicional.posologia.pauta.distribucionSemana != null)
            {
                xtraPosologiaSemanal.PageVisible = true;
                var posologiaSemanal = new System.Collections.Generic.List<Beans.Ncd.API_NCD_ComunV3.tipoDistribucionSemanal>();
                posologiaSemanal.Add(InfoAdicional.posologia.pauta.distribucionSemana);
                gControlSemanal.DataSource = posologiaSemanal;
            }
            // A fixed schedule carries either an intake plan, shown in the meals grid, or an
            // hourly plan, shown in the 24 columns named h1 to h24. The bound type must expose
            // properties with those FieldNames for the cells to fill.
            if (InfoAdicional.posologia.pauta.Item != null &&
                InfoAdicional.posologia.pauta.Item is Beans.Ncd.API_NCD_ComunV3.tipoDistribucionFija)
            {
                if (((Beans.Ncd.API_NCD_ComunV3.tipoDistribucionFija)InfoAdicional.posologia.pauta.Item).Item is Beans.Ncd.API_NCD_ComunV3.tipoIngestaFija)
                {
                    var posologiaIngestaFija = (Beans.Ncd.API_NCD_ComunV3.tipoIngestaFija)((Beans.Ncd.API_NCD_ComunV3.tipoDistribucionFija)InfoAdicional.posologia.pauta.Item).Item;
                    // An intake plan without tomas leaves the Ingestas page hidden rather than
                    // showing an empty grid.
                    if (posologiaIngestaFija.tomas != null)
                    {
                        xtraPosologiaIngestas.PageVisible = true;
                        var posologiaIngestaFijaList =
                            new System.Collections.Generic.List<Beans.Ncd.API_NCD_ComunV3.tipoIngestasFijas>();
                        posologiaIngestaFijaList.Add(posologiaIngestaFija.tomas);
                        gControlIngestas.DataSource = posologiaIngestaFijaList;
                    }
                }
                if (((Beans.Ncd.API_NCD_ComunV3.tipoDistribucionFija)InfoAdicional.posologia.pauta.Item).Item is Beans.Ncd.API_NCD_ComunV3.tipoHorariaFija)
                {
                    var posologiaHorariaFija = (Beans.Ncd.API_NCD_ComunV3.tipoHorariaFija)((Beans.Ncd.API_NCD_ComunV3.tipoDistribucionFija)InfoAdicional.posologia.pauta.Item).Item;
                    xtraPosologiaHoraria.PageVisible = true;
                    var posologiaHorariaFijaList =
                        new System.Collections.Generic.List<Beans.Ncd.API_NCD_ComunV3.tipoHorariaFija>();
                    posologiaHorariaFijaList.Add(posologiaHorariaFija);
                    gControlHoraria.DataSource = posologiaHorariaFijaList;
                }
            }
            // Mirrors the fixed branch using the variable types and the same two grids. Because
            // pauta.Item is a single object, at most one of the two branches binds data.
            if (InfoAdicional.posologia.pauta.Item != null &&
                InfoAdicional.posologia.pauta.Item is Beans.Ncd.API_NCD_ComunV3.tipoDistribucionVariable)
            {
                if (((Beans.Ncd.API_NCD_ComunV3.tipoDistribucionVariable)InfoAdicional.posologia.pauta.Item).Item is
                    Beans.Ncd.API_NCD_ComunV3.tipoIngestaVariable)
                {
                    var posologiaIngestaFija = (Beans.Ncd.API_NCD_ComunV3.tipoIngestaVariable)((Beans.Ncd.API_NCD_ComunV3.tipoDistribucionVariable)InfoAdicional.posologia.pauta.Item).Item;
                    if (posologiaIngestaFija.tomas != null)
                    {
                        xtraPosologiaIngestas.PageVisible = true;
                        var posologiaIngestaFijaList =
                            new System.Collections.Generic.List
                                <Beans.Ncd.API_NCD_ComunV3.tipoIngestasVariables>();
                        posologiaIngestaFijaList.Add(posologiaIngestaFija.tomas);
                        gControlIngestas.DataSource = posologiaIngestaFijaList;
                    }
                }
                if (((Beans.Ncd.API_NCD_ComunV3.tipoDistribucionVariable)InfoAdicional.posologia.pauta.Item).Item is Beans.Ncd.API_NCD_ComunV3.tipoHorariaVariable)
                {
                    var posologiaHorariaFija = (Beans.Ncd.API_NCD_ComunV3.tipoHorariaVariable)((Beans.Ncd.API_NCD_ComunV3.tipoDistribucionVariable)InfoAdicional.posologia.pauta.Item).Item;
                    xtraPosologiaHoraria.PageVisible = true;
                    var posologiaHorariaFijaList =
                        new System.Collections.Generic.List<Beans.Ncd.API_NCD_ComunV3.tipoHorariaVariable>();
                    posologiaHorariaFijaList.Add(posologiaHorariaFija);
                    gControlHoraria.DataSource = posologiaHorariaFijaList;
                }
            }
            // Checks only for null, so an empty string still reveals the "Otra Pauta" caption with
            // an empty value.
            if (InfoAdicional.posologia.pauta.otraPauta != null)
            {
                CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxOtraPauta, InfoAdicional.posologia.pauta.otraPauta);
                lblxOtraPauta.Visible = true;
                labelOtraPauta.Visible = true;
            }
        }

        #endregion

        #region MANEJADORES DE EVENTOS WINDOWS FORMS

        /// <summary>
        ///     Método que cierra el formulario
        /// </summary>
        /// <param name="sender"> Objetre que genera del evento.</param>
        /// <param name="e"> Parámetros del evento.</param>
        private void BtnCerrar_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which saves the window position before the form goes away.
            Close();
        }

        /// <summary>
        ///     Método que se ejecuta justo después de cargar el formulario.
        /// </summary>
        /// <param name="sender"> Objeto que genera del evento.</param>
        /// <param name="e"> Parámetros del evento.</param>
        private void FrmExtendedReport_Load(object sender, EventArgs e)
        {
            try
            {
                // The saved position is keyed by the form's Name, "FrmExtendedReport". When
                // LoadFromRegistry returns false, the designer's CenterScreen start position is
                // kept.
                formPosition = new valsaVia.Configuracion.CPosition(this.Name);
                if (formPosition.LoadFromRegistry())
                {
                    // Top and Left are applied only for the Normal state. For a maximized or
                    // minimized state, only WindowState is set.
                    if (formPosition.State == System.Windows.Forms.FormWindowState.Normal)
                    {
                        Top = formPosition.Top;
                        Left = formPosition.Left;
                    }
                    this.WindowState = formPosition.State;
                }
            }
            catch { }
            // Runs outside the try block, after the position is restored, so an exception while
            // reading the prescription data is not swallowed here.
            InitializeGeneral();
        }
        /// <summary>
        /// Método para guardar el estado del formulario antes de cerrarlo.
        /// </summary>
        /// <param name="sender"> Objeto que genera del evento.</param>
        /// <param name="e"> Parámetros del evento.</param>
        private void FrmExtendedReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Height and Width are saved together with the position, though Load reads back
                // only Top, Left and State. Any failure while saving is ignored so that closing
                // still goes ahead.
                if (formPosition != null)
                {
                    formPosition.Top = this.Top;
                    formPosition.Left = this.Left;
                    formPosition.Height = this.Height;
                    formPosition.Width = this.Width;
                    formPosition.State = this.WindowState;
                    formPosition.SaveToRegistry();
                }
            } catch
            { }

            // The box is cleared after the position is saved, whether or not the save succeeded.
            richTextBoxInstruc.Clear();
        }
        private void LblMainSubInfo_Click(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
