/*
 * Main dispensing window. The constructor ties one shared SessionContext to the robot form, every
 * tab module and a service object, and CustomInit then prepares the XML configuration file and two
 * database config keys. Load restores the saved window layout, upgrades the database schema and
 * hooks the splitter handlers. Shown asks for patient identification and closes the form silently
 * if that is cancelled. Tab changes rebuild the Opciones drop-down by removing and reinserting
 * groups of items. Closing confirms, may print a receipt, writes the session's sales to the XML
 * file at Configuracion.RutaXML, ends the patient session on the server and closes the database
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Minetra.eRGenCommons;
using eRGenForms;
using eRGenFunctions;
using valsaVia;
using valsaVia.Configuracion;
using DevExpress.XtraGrid.Columns;
using eRGenForms.Utilidades;
using qualeRex.Properties;
using qualeRex.Beans.Ncd;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using qualeRex.Model;
using qualeRex.Classes;
using static qualeRex.Classes.Printer;
using qualeRex.Services.CustomException;
using System.Data.SqlClient;
using System.Xml.Serialization;
using qualeRex.View.Forms;

namespace qualeRex
{
    public partial class Frm_Principal : Form
    {
        /// <summary>
        /// True until Shown finishes with an identified patient. ManageSelectedPage only requests
        /// prescriptions automatically while this is true and the pending grid is empty. Both the
        /// call from Load and the first call from Shown can therefore fetch, and later tab switches
        /// never do.
        /// </summary>
        internal bool IsFirstLaunch = true;

        /// <summary>
        /// Row filter passed to Frm_Cotejo by MItemCotejo_Click. A row counts as prepared when it
        /// has a dispensed code, a price and a unit count above zero. The column names must match
        /// the DataTable built in that handler.
        /// </summary>
        const string SQL_PRESCRIPCIONES_PREPARADAS = "CodigoDispensado <> '' AND UnidadesDispensado <> '' AND UnidadesDispensado > 0 AND PVPDispensado <> ''";
        const string SQL_PRESCRIPCIONES_NO_PREPARADAS = "CodigoDispensado = '' OR UnidadesDispensado = '' OR UnidadesDispensado < 1 OR PVPDispensado = ''";

        /// <summary>
        /// Value of CFrmPrincipal.HideProperties meaning "detail panel hidden". PreFormClosing
        /// stores the Tag of sBtnShowHideProperties into that property. Load calls the show/hide
        /// toggle once when it reads this value back.
        /// </summary>
        const string c_CONFIG_HIDEPROPERTIES = "1";

        /// <summary>
        /// Environment identifier passed to the parameter configuration dialog.
        /// </summary>
        const string IDENTORNO = "VAS";
        /// <summary>
        /// Fixed prefix of the window caption. AddTitle appends the file version and an optional
        /// suffix to it.
        /// </summary>
        const string TITLEFORM = "Minetra - Dispensación de Recetas Electrónicas del País Vasco";

        /// <summary>
        /// Session shared with every tab module, the robot form and the service layer. It is
        /// assigned once in the constructor. Every handler reads configuration, patient, sales,
        /// printers and the SQL connection from it.
        /// </summary>
        private qualeRex.Classes.SessionContext Context;
        /// <summary>
        /// Window position persisted in the registry. It is created and loaded in Load and written
        /// back in PreFormClosing. It stays null if creating it throws, and PreFormClosing checks
        /// for that.
        /// </summary>
        private CPosition _FormPosition;
        /// <summary>
        /// Layout settings persisted in the registry (only HideProperties is used here). They are
        /// loaded in Load and saved in PreFormClosing, with the same null guard as the position.
        /// </summary>
        private CFrmPrincipal _ConfigWindow;
        /// <summary>
        /// When true, FormClosing skips the confirmation question. If EvitarCierre is also on,
        /// FormClosing cancels that one close and resets this flag, so the next close asks again.
        /// WndProc re-enables a disabled window for WM_CLOSE only while this is true.
        /// </summary>
        internal bool CERRAR_SIN_PREGUNTAR;
        /// <summary>
        /// Character offset in the log text reached by the current print job. BeginPrint resets it
        /// to 0 and each PrintPage advances it.
        /// </summary>
        private int checkPrint;

        /// <summary>
        /// Selects which tab-specific group of Opciones items GestionarMenuVisible shows. Ninguno
        /// hides all three groups and leaves only the general options.
        /// </summary>
        private enum MenuVisible : int
        {
            Prescripciones = 0,
            Registro = 1,
            Facturacion = 2,
            Ninguno = 3,
        }

        /// <summary>
        /// Construction order matters. InitializeComponent creates the modules the following lines
        /// use. The robot is set up before ComponenteRobot is built around the pending grid. The
        /// log box is attached to the session before CustomInit. Context.Service is created last.
        /// </summary>
        public Frm_Principal(qualeRex.Classes.SessionContext sessionContext)
        {
            InitializeComponent();

            Context = sessionContext;
            // The robot form gets a logger wrapping the session's general logger before LoadRobot
            // reads its setup from the master connection.
            modPrescripcionesPendientes.fRobot.Logger = new valsaVia.Log.RegisterLog(Context.oGenLogger);
            modPrescripcionesPendientes.fRobot.LoadRobot(Context.MasterConn);
            // LoadRobot may leave Robot null. The seller id is copied only when a robot instance
            // exists.
            if (modPrescripcionesPendientes.fRobot != null && modPrescripcionesPendientes.fRobot.Robot != null)
            {
                modPrescripcionesPendientes.fRobot.Robot.IdVendedor = Context.Configuracion.Vendedor.IDVendedor;
            }
            Context.ProductVersion = ProductVersion;
            // ComponenteRobot receives the model type and the names of its properties as plain
            // strings: readiness flag, dispensed code, units, icons, spool id and in-robot flag.
            // It also gets the connection string and the pending grid. Renaming any of those
            // CreditoPrescripcion properties requires changing these strings too.
            Context.ComponenteRobot = new qualeRex.Classes.ComponenteRobot(typeof(qualeRex.Model.CreditoPrescripcion), "IsReadyForDispensing", "CodigoDispensado",
                "UnidadesDispensado", "Iconos", "IdSpool", "EnRobot", Context.Configuracion.Parametros.CadenaConexionBD, modPrescripcionesPendientes.gridControlPendientes);

            // With a null suffix, string.Format renders the third placeholder as empty. The
            // caption becomes title plus version plus a trailing space.
            AddTitle(null);

            // The Registro tab's RichTextBox becomes the session log. Printing, clearing and the
            // log save at close all go through Context.LogRtf, so they act on this same control.
            Context.LogRtf = modRegistro.richTxtBoxRegistro;

            // Context.Service is assigned only after CustomInit returns.
            CustomInit();

            // The service object gets this form and the session. Cotejo, Histórico, billing-date
            // checks and prescription counts reach the server or database through Context.Service.
            Context.Service = new qualeRex.Services.BaseService(this, Context);

            // Assigns a static property of the shared message library, so it takes effect for
            // every later use in the process, not only for this form.
            GlobalProperties.COLOR_TEXTO_NOERROR = System.Drawing.Color.Maroon;
        }

        
        /// <summary>
        /// Initialisation run once from the constructor. It hooks the patient change events, gives
        /// each module the session, makes sure the configuration XML has current sections, reads
        /// the offline flag, reads the port, and finally ensures the language and DNI keys exist in
        /// the database.
        /// </summary>
        private void CustomInit()
        {
            //Control de eventos que propagan al qualeRex
            ControlEventosInternos();

            //Carga de la información inicial de los páneles
            InitPanels();

            //Carga del XML de configuración.
            InitXML();

            // The offline flag decides whether FinSesionPaciente replays a stored result instead
            // of calling the server. It also decides whether ComprobarMargenCierreFacturacion runs
            // at all, and it drives the red status label.
            try
            {
                // Offline mode is switched on by a file named qualeRex.off in the current working
                // directory, which need not be the executable's folder. Any error while checking
                // leaves the form online.
                Context.Offline = File.Exists(@".\eRGallania.off");
            }
            catch
            {
                Context.Offline = false;
            }
            CUtilReceta.GetPort(Context);
            
            CheckDataBase();            
        }

        /// <summary>
        /// Makes sure two configuration keys exist in the database: Idioma with value ES, and
        /// DNIPsicotropos as a boolean with value Sí. A key counts as missing when GetConfig
        /// returns null or an empty string, so NewConfig is also called for a key stored with an
        /// empty value. An exception on the first key skips the second. Any failure shows a single
        /// alert and construction continues.
        /// </summary>
        private void CheckDataBase()
        {
            string aux = string.Empty;
            string aux2 = string.Empty;
            try
            {
                aux = DBGateway.GetConfig(Context, "Idioma");
                if (string.IsNullOrEmpty(aux))
                {
                    // The last argument is the description stored with the key, and it lists the
                    // two accepted values ES and EU.
                    DBGateway.NewConfig(Context, "Idioma", 3,
                        (float)1, "ES", "Idioma:\"ES\",\"EU\"");
                }
                aux2 = DBGateway.GetConfig(Context, "DNIPsicotropos");
                if (string.IsNullOrEmpty(aux2))
                {
                    DBGateway.NewConfig(Context, "DNIPsicotropos", (int)Minetra.eRGenCommons.CConfigBase.enDataTypeParam.TParamTipoBooleano,
                        (float)1, "Sí", "Solicitar el DNI al dispensar productos psicótropos");
                }
            }
            catch
            {
                CMessageFunctions.ShowAlertMessage("Error Insertando clave de idioma en la Base de Datos.\nPóngase en contacto con Minetra para resolverlo.",
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error Insertando clave de idioma en la Base de Datos", this);
            }
        }

        /// <summary>
        /// Creates a skeleton configuration file at SessionContext.XMLCONF when none exists, then
        /// loads it and brings its sections up to the running assembly version. The regimenes and
        /// parametros sections are replaced whole whenever their version attribute differs, so hand
        /// edits inside them are lost on any version change. Printer sections are only added when
        /// missing and never changed. The file is saved once, at the end, only if something
        /// changed. XML, IO and other errors are each shown and logged, and loading continues.
        /// </summary>
        private void InitXML()
        {
            // Set by any section that is added, replaced or restamped. It is the only trigger for
            // the final Save.
            bool bGuardar = false;
            try
            {
                if (!File.Exists(SessionContext.XMLCONF))
                {
                    StringBuilder xmlConf = new StringBuilder();

                    xmlConf.Append("<?xml version='1.0' encoding='UTF-8'?>\r\n");
                    xmlConf.Append("<configuracion version='" + CUtilReceta.AssemblyVersion + "'>\r\n");
                    #region<parametros>
                    xmlConf.Append("<parametros>\r\n");
                    // This skeleton parametros element has no version attribute. The check further
                    // down therefore replaces it on the same run with the full list of parameters.
                    xmlConf.Append(" <parametro clave='URL' valor='' comentario='Direccion del servidor de receta electronica' tipodato='0'>\r\n");
                    xmlConf.Append("</parametro>\r\n");
                    xmlConf.Append("</parametros>\r\n");
                    #endregion
                    #region<appSettings>
                    xmlConf.Append("<appSettings>\r\n");
                    xmlConf.Append("<CryptographicServiceProvider valor='SafeSign Standard Cryptographic Service Provider' />\r\n");
                    xmlConf.Append(" <UsarUltimoCertificado valor='1' />\r\n");
                    xmlConf.Append("<UsarUltimoPin valor='1' />\r\n");
                    xmlConf.Append("</appSettings>\r\n");
                    #endregion
                    #region<CertificadoFarmacia>
                    xmlConf.Append("<CertificadoFarmacia>\r\n");
                    xmlConf.Append("<Nombre valor='' />\r\n");
                    xmlConf.Append(" <Huella valor='' />\r\n");
                    xmlConf.Append("<Pin valor='' />\r\n");
                    xmlConf.Append("</CertificadoFarmacia>\r\n");
                    #endregion
                    #region<CertificadoFirma>
                    xmlConf.Append("<CertificadoFirma>\r\n");
                    xmlConf.Append("<Nombre valor='' />\r\n");
                    xmlConf.Append("<Huella valor='' />\r\n");
                    xmlConf.Append("<Pin valor='' />\r\n");
                    xmlConf.Append("</CertificadoFirma>\r\n");
                    #endregion
                    #region<Usuarios>
                    xmlConf.Append("<Usuarios>\r\n");
                    xmlConf.Append("</Usuarios>\r\n");
                    #endregion
                    xmlConf.Append("</configuracion>\r\n");

                    // Written as UTF-8 to match the declaration written just above.
                    File.WriteAllText(qualeRex.Classes.SessionContext.XMLCONF, xmlConf.ToString(), Encoding.UTF8);
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch any external DTD or entity the file
                // might reference.
                doc.XmlResolver = null;
                doc.Load(SessionContext.XMLCONF);

                // Rebuilt sections are appended to this element. If the file has no configuracion
                // root, this is null and the first AppendChild throws, which the general handler
                // reports.
                XmlElement root = (XmlElement)doc.SelectSingleNode("configuracion");

                // Template version attribute. Each rebuilt section gets its own Clone because one
                // attribute node cannot belong to two elements.
                XmlAttribute version = doc.CreateAttribute("version");
                version.InnerText = CUtilReceta.AssemblyVersion;

                #region<regimenes>
                XmlNode childNode = doc.SelectSingleNode("configuracion/regimenes");
                // Rebuild when the section is missing, has no version attribute, or carries a
                // version other than the assembly's. A file stamped by an older build therefore
                // has its régimen table removed and written again.
                if (childNode == null || childNode.Attributes.GetNamedItem("version") == null
                    || childNode.Attributes.GetNamedItem("version").InnerText != CUtilReceta.AssemblyVersion)
                {
                    bGuardar = true;
                    if (childNode != null)
                    {
                        childNode.ParentNode.RemoveChild(childNode);
                    }

                    XmlNode newnode;
                    newnode = doc.CreateNode(XmlNodeType.Element, "regimenes", string.Empty);
                    newnode.Attributes.Append((XmlAttribute)version.Clone());

                    // 36 entries: four product groups (Medicamentos, Dietoterápicos, Efectos y
                    // Accesorios, Fórmulas), each with the same nine régimen types. The tipo key
                    // joins group and type with a pipe.
                    StringBuilder nonXML = new StringBuilder();

                    nonXML.Append("<regimen>\r\n<tipo>M|B</tipo>\r\n<descripcion>Medicamentos - Blanca</descripcion>\r\n<aportacion>100</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>M|T1</tipo>\r\n<descripcion>Medicamentos - TSI 001</descripcion>\r\n<aportacion>0</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>M|T2</tipo>\r\n<descripcion>Medicamentos - TSI 002</descripcion>\r\n<aportacion>10</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>M|T3</tipo>\r\n<descripcion>Medicamentos - TSI 003</descripcion>\r\n<aportacion>40</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>M|T4</tipo>\r\n<descripcion>Medicamentos - TSI 004</descripcion>\r\n<aportacion>50</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>M|T5</tipo>\r\n<descripcion>Medicamentos - TSI 005</descripcion>\r\n<aportacion>60</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>M|T6</tipo>\r\n<descripcion>Medicamentos - TSI 006 Mutualistas</descripcion>\r\n<aportacion>0</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>M|ST|R</tipo>\r\n<descripcion>Medicamentos - SIN TSI - Roja</descripcion>\r\n<aportacion>10</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>M|ST|V</tipo>\r\n<descripcion>Medicamentos - SIN TSI - Verde</descripcion>\r\n<aportacion>50</aportacion>\r\n</regimen>\r\n");

                    nonXML.Append("<regimen>\r\n<tipo>D|B</tipo>\r\n<descripcion>Dietoterápicos - Blanca</descripcion>\r\n<aportacion>100</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>D|T1</tipo>\r\n<descripcion>Dietoterápicos - TSI 001</descripcion>\r\n<aportacion>0</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>D|T2</tipo>\r\n<descripcion>Dietoterápicos - TSI 002</descripcion>\r\n<aportacion>10</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>D|T3</tipo>\r\n<descripcion>Dietoterápicos - TSI 003</descripcion>\r\n<aportacion>40</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>D|T4</tipo>\r\n<descripcion>Dietoterápicos - TSI 004</descripcion>\r\n<aportacion>50</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>D|T5</tipo>\r\n<descripcion>Dietoterápicos - TSI 005</descripcion>\r\n<aportacion>60</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>D|T6</tipo>\r\n<descripcion>Dietoterápicos - TSI 006 Mutualistas</descripcion>\r\n<aportacion>30</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>D|ST|R</tipo>\r\n<descripcion>Dietoterápicos - SIN TSI - Roja</descripcion>\r\n<aportacion>10</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>D|ST|V</tipo>\r\n<descripcion>Dietoterápicos - SIN TSI - Verde</descripcion>\r\n<aportacion>50</aportacion>\r\n</regimen>\r\n");

                    nonXML.Append("<regimen>\r\n<tipo>E|B</tipo>\r\n<descripcion>Efectos y Accesorios - Blanca</descripcion>\r\n<aportacion>100</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>E|T1</tipo>\r\n<descripcion>Efectos y Accesorios - TSI 001</descripcion>\r\n<aportacion>0</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>E|T2</tipo>\r\n<descripcion>Efectos y Accesorios - TSI 002</descripcion>\r\n<aportacion>10</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>E|T3</tipo>\r\n<descripcion>Efectos y Accesorios - TSI 003</descripcion>\r\n<aportacion>40</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>E|T4</tipo>\r\n<descripcion>Efectos y Accesorios - TSI 004</descripcion>\r\n<aportacion>50</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>E|T5</tipo>\r\n<descripcion>Efectos y Accesorios - TSI 005</descripcion>\r\n<aportacion>60</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>E|T6</tipo>\r\n<descripcion>Efectos y Accesorios - TSI 006 Mutualistas</descripcion>\r\n<aportacion>30</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>E|ST|R</tipo>\r\n<descripcion>Efectos y Accesorios - SIN TSI - Roja</descripcion>\r\n<aportacion>10</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>E|ST|V</tipo>\r\n<descripcion>Efectos y Accesorios - SIN TSI - Verde</descripcion>\r\n<aportacion>50</aportacion>\r\n</regimen>\r\n");

                    nonXML.Append("<regimen>\r\n<tipo>F|B</tipo>\r\n<descripcion>Fórmulas - Blanca</descripcion>\r\n<aportacion>100</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>F|T1</tipo>\r\n<descripcion>Fórmulas - TSI 001</descripcion>\r\n<aportacion>0</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>F|T2</tipo>\r\n<descripcion>Fórmulas - TSI 002</descripcion>\r\n<aportacion>10</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>F|T3</tipo>\r\n<descripcion>Fórmulas - TSI 003</descripcion>\r\n<aportacion>40</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>F|T4</tipo>\r\n<descripcion>Fórmulas - TSI 004</descripcion>\r\n<aportacion>50</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>F|T5</tipo>\r\n<descripcion>Fórmulas - TSI 005</descripcion>\r\n<aportacion>60</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>F|T6</tipo>\r\n<descripcion>Fórmulas - TSI 006 Mutualistas</descripcion>\r\n<aportacion>30</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>F|ST|R</tipo>\r\n<descripcion>Fórmulas - SIN TSI - Roja</descripcion>\r\n<aportacion>10</aportacion>\r\n</regimen>\r\n");
                    nonXML.Append("<regimen>\r\n<tipo>F|ST|V</tipo>\r\n<descripcion>Fórmulas - SIN TSI - Verde</descripcion>\r\n<aportacion>50</aportacion>\r\n</regimen>\r\n");

                    // InnerXml parses the fragment. Malformed text here would raise an
                    // XmlException, reported by the first catch.
                    newnode.InnerXml = nonXML.ToString();

                    root.AppendChild(newnode);
                }
                #endregion

                #region <parametros>
                childNode = doc.SelectSingleNode("configuracion/parametros");
                if (childNode == null || childNode.Attributes.GetNamedItem("version") == null
                    || childNode.Attributes.GetNamedItem("version").InnerText != CUtilReceta.AssemblyVersion)
                {
                    bGuardar = true;
                    if (childNode != null)
                    {
                        childNode.ParentNode.RemoveChild(childNode);
                    }
                    XmlNode newparams;
                    newparams = doc.CreateNode(XmlNodeType.Element, "parametros", string.Empty);
                    newparams.Attributes.Append((XmlAttribute)version.Clone());

                    // Fourteen parameters with default values. Booleans are written through
                    // DBGateway's boolean helper so they use the same text form as the database.
                    // Because the whole block is replaced, values edited in the file go back to
                    // these defaults whenever the version stamp changes.
                    newparams.InnerXml = "<parametro clave=\"Idioma\" valor=\"\" comentario=\"Idioma\" tipodato=\"0\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"Provincia\" valor=\"\" comentario=\"Provincia:'Álava','Bizkaia','Guipúzcoa'\" tipodato=\"3\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"DNIPsicotropos\" valor=\"" + DBGateway.GetBooleanFarmatic(true) + "\" comentario=\"Solicitar el DNI al dispensar productos psicótropos\" tipodato=\"4\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"TimeOut\" valor=\"" + 0 + "\" comentario=\"Tiempo máximo entre petición y respuesta del servidor en milisegundos (0 Desactiva tiempo máximo)\" tipodato=\"6\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"PrintTicket\" valor=\"" + DBGateway.GetBooleanFarmatic(false) + "\" comentario=\"Imprimir en el ticket de venta la fecha de la próxima recogida para prescripciones sin crédito\" tipodato=\"4\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"IdiomaHTA\" valor=\"" + DBGateway.GetBooleanFarmatic(true) + "\" comentario=\"Seleccionar Idioma por defecto al solicitar HTA\" tipodato=\"4\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"CopagoIntegrado\" valor=\"" + DBGateway.GetBooleanFarmatic(true) + "\" comentario=\"Utilizar nuevas llamadas que integran el copago y la dispensación en bloque\" tipodato=\"4\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"NuevoFlujoDisp\" valor=\"" + DBGateway.GetBooleanFarmatic(true) + "\" comentario=\"Utilizar el nuevo flujo de comprobaciones al cargar para dispensar.\" tipodato=\"4\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"MultiplesUniDisp\" valor=\"" + DBGateway.GetBooleanFarmatic(false) + "\" comentario=\"Mostrar un aviso si existe más unidades dispensables en la prescripción\" tipodato=\"4\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"NuevoFlujoDispEs\" valor=\"" + DBGateway.GetBooleanFarmatic(false) + "\" comentario=\"Utilizar de forma estricta el nuevo flujo de comprobaciones al cargar para dispensar.\" tipodato=\"4\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"PaciResidApor\" valor=\"" + DBGateway.GetBooleanFarmatic(true) + "\" comentario=\"Utilizar versión con Paciente Residenciado y Aportación voluntaria del 100%.\" tipodato=\"4\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"MargenAvisoReno\" valor=\"28\" comentario=\"Margen de días para avisar antes fecha renovación tratamientos crónicos.\" tipodato=\"0\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"OrdenPrescFechaIni\" valor=\"" + DBGateway.GetBooleanFarmatic(false) + "\" comentario=\"Ordenar prescripciones por Fecha de Inicio de Tratamiento.\" tipodato=\"4\"> </parametro>" + Environment.NewLine +
                        "<parametro clave=\"DiasAvisoFacturacion\" valor=\"0\" comentario=\"Margen de días para avisar antes fecha cierre de facturación.\" tipodato=\"0\"> </parametro>" + Environment.NewLine;
                    root.AppendChild(newparams);
                }
                #endregion

                #region <version>
                string versiondoc;
                // The root's own version attribute is updated in place when present, or added when
                // absent. Either way the document is marked for saving.
                if (doc.SelectSingleNode("/configuracion/@version") != null)
                {
                    versiondoc = doc.SelectSingleNode("/configuracion/@version").Value;
                    if (!versiondoc.Equals(CUtilReceta.AssemblyVersion))
                    {
                        bGuardar = true;
                        doc.SelectSingleNode("/configuracion/@version").Value = CUtilReceta.AssemblyVersion;
                    }
                }
                else
                {
                    XmlNode versionNode = doc.SelectSingleNode("/configuracion");
                    if (versionNode != null)
                    {
                        bGuardar = true;
                        XmlAttribute newVersionNode = doc.CreateAttribute("version");
                        newVersionNode.Value = CUtilReceta.AssemblyVersion;
                        versionNode.Attributes.Append(newVersionNode);
                    }
                }
                #endregion

                #region Impresora
                // Printer sections are filled only when absent. An existing entry keeps its
                // printer name even if that printer has since been removed from the system.
                XmlElement prnDCPElement = (XmlElement)doc.SelectSingleNode("configuracion/ImpresoraDCP");
                if (prnDCPElement == null)
                {
                    bGuardar = true; 
                    XmlNode parentNode = doc.CreateNode(XmlNodeType.Element, "ImpresoraDCP", string.Empty);
                    XmlNode childNodeImpDCP = doc.CreateNode(XmlNodeType.Element, "Nombre", string.Empty);
                    XmlAttribute childAttrimpDCP = doc.CreateAttribute("valor");
                    // The DCP printer entry defaults to the system default printer.
                    childAttrimpDCP.Value = CPrinterUtils.DefaultPrinter();
                    childNodeImpDCP.Attributes.Append(childAttrimpDCP);
                    XmlElement rootImpDCP = (XmlElement)doc.SelectSingleNode("configuracion");
                    parentNode.AppendChild(childNodeImpDCP);
                    rootImpDCP.AppendChild(parentNode);
                }
                XmlElement prnElement = (XmlElement)doc.SelectSingleNode("configuracion/ImpresoraGenerica");
                if (prnElement == null)
                {
                    string sImpUnidosis = string.Empty; 
                    bGuardar = true;
                    XmlNode parentNode = doc.CreateNode(XmlNodeType.Element, "ImpresoraGenerica", string.Empty);
                    XmlNode childNodeGen = doc.CreateNode(XmlNodeType.Element, "Nombre", string.Empty);
                    XmlAttribute childAttr = doc.CreateAttribute("valor");
                    // The generic printer starts from the unidosis printer stored in the database.
                    // If no printer with that name is installed, the system default printer is
                    // used instead.
                    sImpUnidosis = CBDPrinting.GetPrinter(CBDPrinting.PrinterType.UnidosisPrinter, Context.Configuracion.Parametros.CadenaConexionBD);
                    if (!CPrinterUtils.PrinterExists(sImpUnidosis))
                    {
                        sImpUnidosis = CPrinterUtils.DefaultPrinter();
                    }
                    childAttr.Value = sImpUnidosis;
                    childNodeGen.Attributes.Append(childAttr);
                    XmlElement rootGen = (XmlElement)doc.SelectSingleNode("configuracion");
                    parentNode.AppendChild(childNodeGen);
                    rootGen.AppendChild(parentNode);
                }

                #region ImpresorasTickets
                XmlElement prnTicket = (XmlElement)doc.SelectSingleNode("configuracion/ImpresoraTickets");
                if (prnTicket == null)
                {
                    string sImpUnidosis = string.Empty;
                    bGuardar = true;
                    XmlNode parentNodeTicket = doc.CreateNode(XmlNodeType.Element, "ImpresoraTickets", string.Empty);
                    XmlNode childNodeTicket = doc.CreateNode(XmlNodeType.Element, "Nombre", string.Empty);
                    XmlAttribute childAttrTicket = doc.CreateAttribute("valor");
                    // Same fallback as the generic printer, starting from the ticket printer
                    // stored in the database.
                    sImpUnidosis = CBDPrinting.GetPrinter(CBDPrinting.PrinterType.TicketPrinter, Context.Configuracion.Parametros.CadenaConexionBD);
                    if (!CPrinterUtils.PrinterExists(sImpUnidosis))
                    {
                        sImpUnidosis = CPrinterUtils.DefaultPrinter();
                    }
                    childAttrTicket.Value = sImpUnidosis;
                    childNodeTicket.Attributes.Append(childAttrTicket);
                    XmlElement rootTicket = (XmlElement)doc.SelectSingleNode("configuracion");
                    parentNodeTicket.AppendChild(childNodeTicket);
                    rootTicket.AppendChild(parentNodeTicket);
                }
                #endregion
                #endregion

                // One write covers every change made above. When nothing changed, the file is left
                // untouched.
                if (bGuardar)
                {
                    doc.Save(SessionContext.XMLCONF);
                }
            }
            catch (XmlException xmlExc)
            {
                CMessageFunctions.ShowErrorMessage("Error al modificar la estructura del XML de configuración.\n\nOcurrió un Error al modificar la estructura del XML de configuración.\r\nConsulte el registro.",
                    "Error", this);
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "Frm_Principal", "InitXML", "Ocurrió un Error al modificar la estructura del XML de configuración.", xmlExc);
            }
            catch (IOException ioExc)
            {
                CMessageFunctions.ShowErrorMessage("Error al intentar leer o guardar el XML de configuración.\n\nOcurrió un Error al intentar leer o guardar el XML de configuración.\r\nConsulte el registro.",
                    "Error", this);
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "Frm_Principal", "InitXML", "Ocurrió un Error al intentar leer o guardar el XML de configuración.", ioExc);
            }
            catch (Exception exc)
            {
                CMessageFunctions.ShowErrorMessage("Error al inicializar el XML de configuración.\n\nOcurrió un Error al inicializar el XML de configuración.\r\nConsulte el registro.",
                    "Error", this);
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "Frm_Principal", "InitXML", "Ocurrió un Error al inicializar el XML de configuración.", exc);
            }
        }

        /// <summary>
        /// Most modules receive the session through their Context property.
        /// modConsultaDispensaciones and modCotejo are initialised through Inicializar instead.
        /// DoEvents processes pending window messages before the constructor continues.
        /// </summary>
        private void InitPanels()
        {
            modRegistro.Context = Context;
            modPrescripcionesPendientes.Context = Context;
            modDispensaciones.Context = Context;
            modDispensacionesAnulables.Context = Context;
            modPendientesFirma.Context = Context;
            modConsultaDispensaciones.Inicializar(Context);
            modFacturacion.Context = Context;
            modHistorico.Context = Context;
            modCotejo.Inicializar(Context);
            Application.DoEvents();
        }

        /// <summary>
        /// The handlers keep this form referenced from the session's patient object. CustomDispose
        /// removes them on FormClosed, so changes to any of these three subscriptions must be
        /// mirrored there.
        /// </summary>
        private void ControlEventosInternos()
        {
            Context.Configuracion.Paciente.CIPChanged += new EventHandler(Paciente_CIPChanged);
            Context.Configuracion.Paciente.NombreChanged += new EventHandler(Paciente_NombreChanged);
            Context.Configuracion.Paciente.RegimenChanged += new EventHandler(Paciente_RegimenChanged);
        }

        /// <summary>
        /// Example: with file version 3.2.1 and suffix "X", the caption becomes the title followed
        /// by "v3.2.1 X".
        /// </summary>
        public void AddTitle(string pt_Title)
        {
            Text = string.Format("{0} {1} {2}", TITLEFORM, VersionProd, pt_Title);
        }

        /// <summary>
        /// Uses the file version of the running assembly, not its assembly version. It reads only
        /// major, minor and build, so the revision never appears in the caption.
        /// </summary>
        public static string VersionProd
        {
            get { return string.Format("v{0}.{1}.{2}", FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileMajorPart,
                FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileMinorPart, 
                FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileBuildPart); }
        }

        /// <summary>
        /// Detailed logging is switched on for the duration of loading, so the configuration dump
        /// and load steps are recorded in full. It is switched back off at the end only if this
        /// method turned it on. Load also restores window position and panel layout, hooks the
        /// splitter resize handlers, upgrades the database schema and handles the initial tab. Any
        /// uncaught exception ends Load early with a message, and in that case detailed logging
        /// stays on.
        /// </summary>
        private void Frm_Principal_Load(object sender, EventArgs e)
        {
            try
            {
                // This static setting turns off the WinForms check for cross-thread control access
                // for every control in the process, not just this form.
                CheckForIllegalCrossThreadCalls = false;
                // The port configuration item is visible only inside a terminal server session.
                MItemTerminalServer.Visible = SystemInformation.TerminalServerSession;

                // Records that this method, not the user, turned detailed logging on, so the end
                // of Load knows to undo it.
                bool LoadedParamDetailed = false;
                if (!Context.Configuracion.Parametros.RegistroDetallado)
                {
                    Context.Configuracion.Parametros.RegistroDetallado = true;
                    LoadedParamDetailed = true;
                }
                RegistrarDatosConfiguracion();

                //CARGO LA POSICIÓN Y TAMAÑO DE LA ÚLTIMA VEZ QUE SE MOVIÓ ESTA VENTANA
                try
                {
                    _FormPosition = new CPosition(Name);
                    // LoadFromRegistry returning false means no saved position exists, and the
                    // designer size is kept. Coordinates are applied only for a saved Normal
                    // state. For a saved maximised state only WindowState is set.
                    if (_FormPosition.LoadFromRegistry())
                    {
                        if (_FormPosition.State == FormWindowState.Normal)
                        {
                            Top = _FormPosition.Top;
                            Left = _FormPosition.Left;
                            Height = _FormPosition.Height;
                            Width = _FormPosition.Width;
                        }
                        WindowState = _FormPosition.State;
                    }
                }
                catch(Exception exc)
                {
                    CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "Frm_Principal", "Frm_Principal_Load", "Error al tratar de cargar la última posición guardada de la ventana principal.", new string[] { "Ventana:" + Name }, exc);
                }

                //CARGO LA CONFIGURACIÓN DE LA PANTALLA Y TAMAÑO DE POSICIÓN DEL SPLIT ENTRE EL PANEL MAESTRO Y DETALLE DE PRESCRIPCIONES
                try
                {
                    _ConfigWindow = new CFrmPrincipal();
                    if (_ConfigWindow.LoadFromRegistry())
                    {
                        // A saved "hidden" value calls the toggle once. Any other saved value
                        // leaves the panel as the designer created it.
                        if (_ConfigWindow.HideProperties.Equals(c_CONFIG_HIDEPROPERTIES))
                        {
                            modPrescripcionesPendientes.ShowHideDetailPanel(modPrescripcionesPendientes.sBtnShowHideProperties, modPrescripcionesPendientes.PendientesSubSplitContainerControl);
                        }
                    }
                }
                catch (Exception exc)
                {
                    CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "Frm_Principal", "Frm_Principal_Load", "Error al tratar de cargar la última configuración guardada de la ventana principal.", exc);
                }

                //Control del splitter pendientes de una página
                modPrescripcionesPendientes.PendientesMainSplitContainerControl.Panel1.SizeChanged += new EventHandler(modPrescripcionesPendientes.PendientesMainSplitContainerControl_Panel1_SizeChanged);
                // Every += in this block has a matching -= in CustomDispose. A new module splitter
                // hooked here needs its removal added there. A new delegate instance unsubscribes
                // correctly because delegates compare equal by target and method.
                modPrescripcionesPendientes.PendientesSubSplitContainerControl.Panel1.SizeChanged += new EventHandler(modPrescripcionesPendientes.PendientesSubSplitContainerControl_Panel1_SizeChanged);
                //Control del splitter dispensaciones pendientes firmar de una página
                modDispensaciones.DispensacionesMainSplitContainerControl.Panel1.SizeChanged += new EventHandler(modDispensaciones.DispensacionesMainSplitContainerControl_Panel1_SizeChanged);
                modDispensaciones.DispensacionesSubSplitContainerControl.Panel1.SizeChanged += new EventHandler(modDispensaciones.DispensacionesSubSplitContainerControl_Panel1_SizeChanged);
                //Control del splitter dispensaciones anulables
                modDispensacionesAnulables.AnulablesMainSplitContainerControl.Panel1.SizeChanged += new EventHandler(modDispensacionesAnulables.AnulablesMainSplitContainerControl_Panel1_SizeChanged);
                modDispensacionesAnulables.AnulablesSubSplitContainerControl.Panel1.SizeChanged += new EventHandler(modDispensacionesAnulables.AnulablesSubSplitContainerControl_Panel1_SizeChanged);
                //Control del splitter pendientes firmar
                modPendientesFirma.PFMainSplitContainerControl.Panel1.SizeChanged += new EventHandler(modPendientesFirma.PFMainSplitContainerControl_Panel1_SizeChanged);
                modPendientesFirma.PFSubSplitContainerControl.Panel1.SizeChanged += new EventHandler(modPendientesFirma.PFSubSplitContainerControl_Panel1_SizeChanged);
                //Control del splitter dispensaciones de una página
                modConsultaDispensaciones.DispensacionesMainSplitContainerControl.Panel1.SizeChanged += new EventHandler(modConsultaDispensaciones.MainSplitContainerControl_Panel1_SizeChanged);
                modConsultaDispensaciones.DispensacionesSubSplitContainerControl.Panel1.SizeChanged += new EventHandler(modConsultaDispensaciones.SubSplitContainerControl_Panel1_SizeChanged);
                //Control del splitter facturación
                modFacturacion.FactMainSplitContainerControl.Panel1.SizeChanged += new EventHandler(modFacturacion.FactMainSplitContainerControl_Panel1_SizeChanged);
                modFacturacion.subSplitContainerControl.Panel1.SizeChanged += new EventHandler(modFacturacion.subSplitContainerControl_Panel1_SizeChanged);
                //Control del splitter 2.0
                modHistorico.MainSplitContainer.Panel1.SizeChanged += new EventHandler(modHistorico.MainSplitContainer_SizeChanged);
                modHistorico.SubSplitContainer.Panel1.SizeChanged += new EventHandler(modHistorico.SubSplitContainer_SizeChanged);                
                //Control del splitter Cotejo
                modCotejo.MainSplitContainerControl.Panel1.SizeChanged += new EventHandler(modCotejo.MainSplitContainerControl_Panel1_SizeChanged);
                modCotejo.SubSplitContainerControl.Panel1.SizeChanged += new EventHandler(modCotejo.SubSplitContainerControl_Panel1_SizeChanged);
                modPrescripcionesPendientes.CargarConfiguracionLectores();

                // First fill of the top labels and status bar, before any patient exists. Shown
                // calls this again after identification.
                EstablecerConfiguracionCargada();
                // Hands the robot's status list to the session's ComponenteRobot.
                Context.ComponenteRobot.EstadoRecetas = modPrescripcionesPendientes.fRobot.ListaEstados;

                // Forces this robot setting off on every load, whatever LoadRobot read.
                modPrescripcionesPendientes.fRobot.UnEnvasePorOrden = false;

                // The schema upgrade runs before ManageSelectedPage, so the first tab handling
                // sees the upgraded schema. An exception from it reaches the catch at the end of
                // this method.
                CheckDataBaseVersion();
                // The Pendientes tab is selected in the designer and IsFirstLaunch is still true.
                // If the grid is empty, this call can request prescriptions before any patient is
                // identified.
                ManageSelectedPage();

                if (Context != null)
                {
                    CUtilReceta.EventRegister(Context, RegisterType.Suceso, "Frm_Principal", "Frm_Principal_Load", "Ventana principal de dispensación de recetas electrónicas cargada con éxito.");

                    // Restores the flag only after the success line has been logged in detail. The
                    // check box is updated too, so the Registro tab shows the restored value.
                    if (LoadedParamDetailed)
                    {
                        Context.Configuracion.Parametros.RegistroDetallado = false;
                        modRegistro.chkEdRegDetailed.Checked = Context.Configuracion.Parametros.RegistroDetallado;
                    }
                    Activate();
                }
            }
            catch (Exception exc)
            {
                // Shown without an owner window, unlike most other messages in this form. The form
                // still opens after this message.
                CMessageFunctions.ShowExtErrorMessage("Se produjo un error inesperado en la carga de la ventana principal de la Receta Electrónica.", 
                    "Al tratar de cargar la ventana de dispensación de recetas electrónicas ocurrió el siguiente error:\n" + exc.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en la carga de la ventana");
            }
        }

        /// <summary>
        /// Shows a warning in the status bar when the billing close date falls within the
        /// configured margin of days from today. It runs only online and only with a positive
        /// margin. The label is cleared first, so an old warning disappears. Example with margin 5
        /// and today as day 10: a close on day 13 warns (15 ≥ 13 and 10 ≤ 13), while a close on day
        /// 20 or day 9 does not. Only ProcessingException is caught here; other exceptions
        /// propagate to Shown.
        /// </summary>
        private void ComprobarMargenCierreFacturacion()
        {
            if (!Context.Offline)
            {
                DateTime fecha = DateTime.Today;
                toolStripStatusLabel1.Text = "";
                if (Context.MargenAvisoCierreFacturacion > 0)
                {
                    qualeRex.Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion DatosFac = null;
                    try
                    {
                        // The closing date is cached in QualeRex_Fechas for the current day. The
                        // service is asked only when the cache is missing, stale or unreadable,
                        // and its answer is written back to the table.
                        if (!ConsultadaFecha(ref fecha))
                        {
                            // The service is called only when the cached date is missing or older
                            // than today.
                            DatosFac = Context.Service.FacturarService.ConsultaFechaCierreFacturacion();
                            fecha = DatosFac.Fecha;
                            // Writes the fresh date back with today's stamp, so later calls on the
                            // same day skip the service.
                            ActualizaRegistroFecha(fecha);                            
                        }
                        DateTime hoy = DateTime.Today;
                        DateTime fechaAvisoCierre = hoy.AddDays(Context.MargenAvisoCierreFacturacion);
                        if (fechaAvisoCierre >= fecha && hoy <= fecha)
                        {
                            toolStripStatusLabel1.Text = "|El cierre de facturación es el " + fecha.ToString("dd/MM/yyyy") + ". Para cambiarlo, utilice =>Cambiar Fecha Cierre Facturación, del menú Opciones, en la pestaña Dispens. Servidor";
                        }
                    }
                    catch (qualeRex.Services.CustomException.ProcessingException exc)
                    {
                        exc.Show();
                    }
                }
            }
        }

       

        /// <summary>
        /// Cache lookup for the billing close date, stored in table QualeRex_Fechas, which is
        /// created here if it does not exist. Only the first row returned is read. If its Fecha
        /// stamp is earlier than today, the method returns false. Otherwise fechafac receives
        /// FechaFac and the method returns true. An empty table gets a seed row and false is
        /// returned. Any error is swallowed and returns false, leaving fechafac at the caller's
        /// value. MasterConn is opened if needed and left open.
        /// </summary>
        private bool ConsultadaFecha(ref DateTime fechafac)
        {
            bool retorno = false;

            StringBuilder strHist = new StringBuilder();
            strHist.AppendLine("IF NOT EXISTS(SELECT * FROM sysobjects WHERE id = OBJECT_ID(N'[dbo].[QualeRex_Fechas]') AND type in (N'U'))");
            strHist.AppendLine("CREATE TABLE QualeRex_Fechas (");
            strHist.AppendLine("Fecha   DATE NOT NULL,");
            strHist.AppendLine("FechaFac   DATE NOT NULL ) ON [PRIMARY]");
            // The table-creation command runs on every call. The IF NOT EXISTS guard makes it do
            // nothing after the first time.
            DbConnection.ExecuteNonQueryCommand(Context, strHist.ToString());

            DateTime fecha = DateTime.Today;
            DateTime fechaC = DateTime.Today;
            string SQLSelect = "Select Fecha, FechaFac from dbo.QualeRex_Fechas";
            SqlCommand Consulta = new SqlCommand(SQLSelect, Context.MasterConn);
            try
            {
                if (Context.MasterConn.State != ConnectionState.Open)
                {
                    Context.MasterConn.Open();
                }

                using (SqlDataReader objResult = Consulta.ExecuteReader())
                {
                    if (objResult.Read())
                    {
                        // Both dates go through their string form and back under the current
                        // culture, and the DATE columns carry no time part. They are therefore
                        // compared with DateTime.Today on day granularity: a row stamped today
                        // counts as fresh, one stamped yesterday does not.
                        fechaC = Convert.ToDateTime(objResult[0].ToString());
                        if (fechaC < fecha)
                        {
                            retorno = false;
                        }
                        else
                        {
                            fechafac = Convert.ToDateTime(objResult[1].ToString());
                            retorno = true;
                        }
                    }
                    else
                    {
                        objResult.Close();
                        Consulta.Dispose();                        
                        // Seeds the single row with today in both columns. The method still
                        // returns false, so the caller fetches the real date and
                        // ActualizaRegistroFecha overwrites this row.
                        InsertaRegistroFecha();
                    }
                }

            }
            catch (Exception ex)
            {
                String psErrorMessage = ex.Message;
            }
            finally
            {
                Consulta.Dispose();
            }
            return retorno;
        }

        /// <summary>
        /// getdate() includes the time of day, which is dropped when stored in the DATE columns.
        /// </summary>
        private void InsertaRegistroFecha()
        {
            StringBuilder strHist = new StringBuilder();
            strHist.AppendLine("Insert into dbo.QualeRex_Fechas (Fecha, FechaFac) Values(getdate(),getdate())");
            DbConnection.ExecuteNonQueryCommand(Context, strHist.ToString());
        }

        /// <summary>
        /// The update has no WHERE clause, so every row is changed; normally that is the single row
        /// seeded by InsertaRegistroFecha. Fecha is restamped to today. Errors are swallowed, so a
        /// failed write only means the service is asked again on the next check.
        /// </summary>
        private void ActualizaRegistroFecha(DateTime fecha)
        {            
            string SQLUdpate = "update dbo.QualeRex_Fechas set Fecha=getdate(), FechaFac=@fecha";
            SqlCommand Consulta = new SqlCommand(SQLUdpate, Context.MasterConn);
            try
            {
                if (Context.MasterConn.State != ConnectionState.Open)
                {
                    Context.MasterConn.Open();
                }

                Consulta.Parameters.AddWithValue("fecha", fecha);
                Consulta.ExecuteNonQuery();                
            }
            catch (Exception ex)
            {
                String psErrorMessage = ex.Message;
            }
            finally
            {
                Consulta.Dispose();
            }            
        }

        /// <summary>
        /// Runs after Load. It fills the printer submenu, prepares the diligence combos in the
        /// pending module, then opens the identification dialog. If identification is cancelled,
        /// the form closes itself. Otherwise labels and the current tab are refreshed,
        /// IsFirstLaunch is cleared and the billing-date warning is checked.
        /// </summary>
        private void Frm_Principal_Shown(object sender, EventArgs e)
        {
            LoadPrintersInMenu();
            CUtilReceta.EventRegister(Context, RegisterType.Suceso, "Frm_Principal", "Frm_Principal_Shown", 
                "Cargadas las impresoras disponibles del Sistema en el menú de la ventana principal.");
            Application.DoEvents();

            // DropDownList makes both combos pick-only. Binding them to the module's sources and
            // setting SelectedIndex to -1 leaves Tipo empty until the user chooses.
            modPrescripcionesPendientes.comboBoxMotivo.DropDownStyle = ComboBoxStyle.DropDownList;
            modPrescripcionesPendientes.comboBoxTipo.DropDownStyle = ComboBoxStyle.DropDownList;
            modPrescripcionesPendientes.comboBoxMotivo.DataSource = modPrescripcionesPendientes.bsMotivos;
            modPrescripcionesPendientes.comboBoxTipo.DataSource = modPrescripcionesPendientes.bsTipos;
            modPrescripcionesPendientes.comboBoxTipo.SelectedIndex = -1;
            modPrescripcionesPendientes.limpiarPestanyaDiligencia();
            WinAPI.SetActiveHandle();
            if (!PacienteIdentificado())
            {
                // EvitarCierre must be off here: with it on, FormClosing would cancel a close that
                // has CERRAR_SIN_PREGUNTAR set, and the window would stay open without a patient.
                if (Context.Configuracion.Parametros.EvitarCierre)
                {
                    Context.Configuracion.Parametros.EvitarCierre = false;
                }
                CERRAR_SIN_PREGUNTAR = true;
                // This close goes through the full FormClosing path, including receipt printing,
                // the sales XML and ending the patient session.
                Close();
            }
            else
            {
                EstablecerConfiguracionCargada();

                ManageSelectedPage();

                IsFirstLaunch = false;
                ComprobarMargenCierreFacturacion();
            }
        }

        /// <summary>
        /// KeyPreview is on in the designer, so these keys reach the form before the focused
        /// control. F10, F9 and Escape close with the usual confirmation. The other shortcuts act
        /// only on the Pendientes tab. Ctrl+P clicks the module's print button. Pause and F4 drive
        /// the robot while its form is visible. Ctrl+F8 requests an order when the robot form is
        /// not visible. Only some branches set Handled, so Ctrl+P, Pause and F4 may also reach the
        /// focused control.
        /// </summary>
        private void Frm_Principal_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
            {
                e.Handled = true;
                Close();
                return;
            }

            if (e.KeyCode == Keys.F9 || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Close();
                return;
            }

            if (xTabControl.SelectedTabPage == xTPagePendientes)
            {
                if (e.Control && e.KeyCode == Keys.P)
                {
                    modPrescripcionesPendientes.sBtnPrinter.PerformClick();
                    return;
                }

                // Ctrl+T imprime el resguardo: el KeyDown del módulo no llega con el foco en uno de sus controles.
                if (e.Control && e.KeyCode == Keys.T)
                {
                    modPrescripcionesPendientes.ImprimirResguardo(Context.Configuracion.Parametros.ImprimirPendientes);
                    e.Handled = true;
                    return;
                }

                if (modPrescripcionesPendientes.fRobot != null && modPrescripcionesPendientes.fRobot.Visible)
                {
                    if (e.KeyCode == Keys.Pause)
                    {
                        // The current stand-by state picks the opposite action, so Pause works as
                        // a toggle.
                        if (modPrescripcionesPendientes.fRobot.Robot.RobotStandBy)
                        {
                            modPrescripcionesPendientes.fRobot.Play();
                        }
                        else
                        {
                            modPrescripcionesPendientes.fRobot.Pause();
                        }
                        return;
                    }

                    if (e.KeyCode == Keys.F4)
                    {
                        // F4 dispenses through the robot only when the robot is managed, its form
                        // is enabled and at least one prescription is prepared. Otherwise the key
                        // is consumed with no effect.
                        if (modPrescripcionesPendientes.fRobot.Robot != null && modPrescripcionesPendientes.fRobot.Robot.GestionRobot && modPrescripcionesPendientes.fRobot.Enabled)
                        {
                            if (Context.Service.PrescripcionService.GetNumPrescripcionesPreparadas() > 0)
                            {
                                modPrescripcionesPendientes.fRobot.Dispensar(true);
                            }
                        }
                        return;
                    }
                }
                else if (e.Control && e.KeyCode == Keys.F8)
                {
                    if (Context.Configuracion.Parametros.GestionarEncargos)
                    {
                        SolicitarEncargo();
                        e.Handled = true;
                    }
                }
            }
        }

        private void SolicitarEncargo()
        {
            modPrescripcionesPendientes.SolicitarEncargo();
        }

        private void xTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            ManageSelectedPage();
        }

        private void ManageSelectedPage()
        {
            // Returns without touching any control once the form is disposed.
            if (this.IsDisposed) return;

            // Matches on the page Name string set in the designer. A renamed page falls to the
            // default branch, which hides all tab menu groups. Only the Pendientes, Registro and
            // Histórico branches catch and log errors.
            switch (xTabControl.SelectedTabPage.Name)
            {
                case "xTPagePendientes":
                    try
                    {
                        GestionarMenuVisible(MenuVisible.Prescripciones);

                        // Both conditions are needed: the request fires only while the grid is
                        // empty and the form is still on its first launch. Returning to this tab
                        // later never refetches.
                        if (modPrescripcionesPendientes.gViewPrescPendientes.IsEmpty && IsFirstLaunch)
                        {
                            modPrescripcionesPendientes.SolicitarPrescripciones();
                        }
                        modPrescripcionesPendientes.SetFocusInPrescripciones();
                    }
                    catch (Exception exc)
                    {
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "xTabControl_SelectedPageChanged", "Error al tratar de gestionar las acciones a realizar al seleccionar la pestaña 'Prescripciones Pendientes'.", new string[] { "SelectedTabPage:xTPagePendientes" }, exc);
                    }
                    break;

                case "xTPageRegistro":
                    try
                    {
                        GestionarMenuVisible(MenuVisible.Registro);
                        modRegistro.sBtnRegGuardar.Focus();
                    }
                    catch (Exception exc)
                    {
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "xTabControl_SelectedPageChanged", "Error al tratar de gestionar las acciones a realizar al seleccionar la pestaña 'Registro'.", new string[] { "SelectedTabPage:xTPageRegistro" }, exc);
                    }
                    break;

                case "xTPageHistorico":
                    try
                    {
                        // The TSI list is reloaded on every visit, with an empty first entry so
                        // the filter can be cleared. A null or empty result leaves the previous
                        // items in place.
                        List<string> lista =  Context.Service.HistoricoService.ObtenerTsiValidas();
                        if (lista != null && lista.Count > 0)
                        {
                            lista.Insert(0, string.Empty);
                            modHistorico.cBoxTsi.Items.Clear();
                            modHistorico.cBoxTsi.Items.AddRange(lista.ToArray());
                        }
                        GestionarMenuVisible(MenuVisible.Ninguno);                        
                    }
                    catch (Exception exc)
                    {
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "xTabControl_SelectedPageChanged", "Error al tratar de gestionar las acciones a realizar al seleccionar la pestaña 'Histórico'.", new string[] { "SelectedTabPage:xTPageHistorico" }, exc);
                    }
                    break;

                case "xTPageCotejo":
                    // The Cotejo date range is reset on every visit to the tab.
                    modCotejo.InicializarFechas();
                    GestionarMenuVisible(MenuVisible.Ninguno);
                    break;

                // Both the server dispensations page and the billing page show the billing-date
                // menu group.
                case "xTPageDispServidor":
                case "xTPageFacturacion":
                    GestionarMenuVisible(MenuVisible.Facturacion);
                    break;
                default:
                    GestionarMenuVisible(MenuVisible.Ninguno);
                    break;
            }
        }

        /// <summary>
        /// En Mono la espera modal de otro hilo (que se cierra medio segundo después de pedirlo) deshabilita esta
        /// ventana, y una ventana deshabilitada no atiende WM_CLOSE: el cierre que pide el propio programa (tras
        /// dispensar todas) se atiende igualmente, como en Windows.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_CLOSE = 0x0010;
            // Only a program-requested silent close is affected. While the window is disabled, a
            // close that would ask the user still goes unanswered.
            if (m.Msg == WM_CLOSE && CERRAR_SIN_PREGUNTAR && !this.Enabled)
                this.Enabled = true;
            base.WndProc(ref m);
        }

        /// <summary>
        /// Decision order. With EvitarCierre and a silent close requested, that one close is
        /// cancelled and the flag reset. When no silent close was requested, the user must confirm.
        /// A silent close without EvitarCierre goes straight on. After that, every step runs in
        /// sequence: HTA request, layout save, optional receipt, sales XML, end of patient session,
        /// log save, robot disposal and closing the connection.
        /// </summary>
        private void Frm_Principal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Context.Configuracion.Parametros.EvitarCierre && CERRAR_SIN_PREGUNTAR)
            {
                CERRAR_SIN_PREGUNTAR = false;
                e.Cancel = true;
                return;
            }
            else if (!CERRAR_SIN_PREGUNTAR)
            {
                if (!CMessageFunctions.ShowAskingMessage("¿Está seguro de querer cerrar la ventana?", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Confirmación", MessageBoxDefaultButton.Button1, this))
                {
                    e.Cancel = true;
                    return;
                }
            }
            
            // Triggers the HTA button handler directly, with this form as sender, when the session
            // asks for it.
            if (Context.ShowAskingHta == true)
            {
                CUtilReceta.EventRegister(Context, RegisterType.Suceso, "FrmPrincipal", "FormClosing", "Se va a realizar la solicitud del HTA.");
                modPrescripcionesPendientes.sbtnHTA_Click(this, new EventArgs());
            }

            // Commits any open grid edit and stores window position and layout before anything
            // else can fail.
            PreFormClosing();

            try
            {
                // A receipt is offered only when the setting is not NUNCA and there are
                // sales. PREGUNTAR asks first, and the other settings print directly. Errors
                // are shown and the close continues.
                if (Context.Configuracion.Parametros.ImprimirResguardo != CConfigParametros.PrintTicketOptions.NUNCA && Context.Ventas.Count > 0)
                {
                    bool prnTicket = true;
                    if (Context.Configuracion.Parametros.ImprimirResguardo == CConfigParametros.PrintTicketOptions.PREGUNTAR)
                    {
                        prnTicket = CMessageFunctions.ShowAskingMessage("Hay dispensaciones y/o devoluciones realizadas.\n\n¿Desea imprimir un resguardo de la operación?",
                            GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Imprimir resguardo de la operación", MessageBoxDefaultButton.Button1, this);
                    }
                    if (prnTicket)
                    {
                        CUtilReceta.EventRegister(Context, RegisterType.Suceso, "FrmPrincipal", "FormClosing", "Se va a enviar a imprimir el resguardo de las dispensaciones realizadas.");
                        modPrescripcionesPendientes.ImprimirResguardo(Context.Configuracion.Parametros.ImprimirPendientes);
                    }
                }
            }
            catch (Exception exc)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de determinar si imprimir el resguardo de las ventas realizadas.", 
                    "No se imprimirá un resguardo de la operación.\nAl tratar de determinar si imprimir el resguardo de las ventas realizadas, ocurrió el siguiente error:\n" + exc.Message,
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
            }

            // The sales file is written even when receipt printing failed, because that error was
            // caught above.
            SaveDispensacionesInXML();
            FinSesionPaciente();

            // The whole RTF content of the log box is saved as a manual entry.
            Context.oGenLogger.Save(Context.LogRtf.Rtf, valsaVia.Log.RegisterType.Manual);

            if (modPrescripcionesPendientes.fRobot != null)
            {
                modPrescripcionesPendientes.fRobot.Dispose();
            }
            // The field is nulled even when it was already null, so KeyDown's null check and later
            // code see no robot.
            modPrescripcionesPendientes.fRobot = null;

            //Cerrar la conexión de la base de datos si estuviera abierta.
            if (Context != null && Context.MasterConn != null && Context.MasterConn.State != ConnectionState.Closed)
            {
                Context.MasterConn.Close();
            }
            GC.Collect();
        }

        /// <summary>
        /// Upgrades the schema one step at a time by falling through with goto case: "" → 1.0 → 2.0
        /// → 3.0. Each step continues only if the previous update returned true. A database at
        /// "1.0" runs the 2.0 update and, if that succeeds, the 3.0 update. A database at "2.0"
        /// runs only the 3.0 update. Any other value skips all updates. MismaCantidadAportaciones
        /// runs in every case. Exceptions go back to Load.
        /// </summary>
        private void CheckDataBaseVersion()
        {
            string dBVersion = string.Empty;

            try
            {
                dBVersion = DBGateway.GetDBVersion(Context);

                switch (dBVersion)
                {
                    case "":
                        if (DBGateway.UpdateDataBaseTov10(Context))
                            goto case "1.0";
                        break;

                    case "1.0":
                        if (DBGateway.UpdateDataBaseTov20(Context))
                            goto case "2.0";
                        break;

                    case "2.0":
                        DBGateway.UpdateDataBaseTov30(Context);
                        break;
                }
                DBGateway.MismaCantidadAportaciones(Context);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Menu item states are recomputed each time the drop-down opens, so they reflect the
        /// current grid and printers.
        /// </summary>
        private void MenuPrincipal_DropDownOpening(object sender, EventArgs e)
        {
            GestionarOpcionesMenu();
        }

        /// <summary>
        /// All the print handlers below follow one pattern: log the request, then call
        /// ImprimirPrescripciones with a mode. Any exception is swallowed with no message.
        /// </summary>
        private void MItemImprimirTodas_Click(object sender, EventArgs e)
        {
            try
            {
                CUtilReceta.EventRegister(Context, RegisterType.Suceso, "Frm_Principal", "MItemImprimirTodas_Click", "Se va a imprimir todas las Prescripciones de la lista.");
                modPrescripcionesPendientes.ImprimirPrescripciones(ModoImpresionExt.Todas);
            }
            catch { }
        }

        private void MItemImprimirSelecc_Click(object sender, EventArgs e)
        {
            try
            {
                CUtilReceta.EventRegister(Context, RegisterType.Suceso, "Frm_Principal", "MItemImprimirSelecc_Click", "Se va a imprimir las Prescripciones que están seleccionadas en la lista.");
                modPrescripcionesPendientes.ImprimirPrescripciones(ModoImpresionExt.Seleccionadas);
            }
            catch { }
        }

        private void MItemImprimirPreparadas_Click(object sender, EventArgs e)
        {
            try
            {
                CUtilReceta.EventRegister(Context, RegisterType.Suceso, "Frm_Principal", "MItemImprimirPreparadas_Click", "Se va a imprimir las Prescripciones de la lista que están preparadas para ser dispensadas.");
                modPrescripcionesPendientes.ImprimirPrescripciones(ModoImpresionExt.Preparadas);
            }
            catch { }
        }

        private void MItemImprimirNOPreparadas_Click(object sender, EventArgs e)
        {
            try
            {
                CUtilReceta.EventRegister(Context, RegisterType.Suceso, "Frm_Principal", "MItemImprimirNOPreparadas_Click", "Se va a imprimir las Prescripciones de la lista que NO están preparadas para ser dispensadas.");
                modPrescripcionesPendientes.ImprimirPrescripciones(ModoImpresionExt.NoPreparadas);
            }
            catch { }
        }

        /// <summary>
        /// Wired in the designer to the "Próximas Dispensaciones" item. It prints in SinCredito
        /// mode.
        /// </summary>
        private void MItemImprimirSinCredito_Click(object sender, EventArgs e)
        {
            try
            {
                CUtilReceta.EventRegister(Context, RegisterType.Suceso, "Frm_Principal", "MItemImprimirSinCredito_Click", "Se va a imprimir las Prescripciones de la lista sin crédito (Próximas Dispensaciones) para mostrar la fecha de la próxima recogida.");
                modPrescripcionesPendientes.ImprimirPrescripciones(ModoImpresionExt.SinCredito);
            }
            catch { }
        }

        private void MItemImprimirPendientesDisp_Click(object sender, EventArgs e)
        {
            try
            {
                CUtilReceta.EventRegister(Context, RegisterType.Suceso, "Frm_Principal", "MItemImprimirPendientesDisp_Click", "Se va a imprimir las Prescripciones pendientes de finalizar (crédito Amarillo: no se pueden dispensar en la fecha actual pero en un futuro sí, crédito verde: son dispensables actualmente.");
                modPrescripcionesPendientes.ImprimirPrescripciones(ModoImpresionExt.PendientesDisp);
            }
            catch { }
        }

        /// <summary>
        /// Builds a DataTable pairing prescribed and dispensed product data for each prepared
        /// prescription. It opens Frm_Cotejo modally with that table, the preparadas filter and the
        /// connection string. Only opening the dialog is guarded. Errors while building the table
        /// propagate out of the click handler.
        /// </summary>
        private void MItemCotejo_Click(object sender, EventArgs e)
        {
            List<CreditoPrescripcion> lstPreparadas = Context.Service.PrescripcionService.GetPrescripcionesPreparadas();

            DataTable dtCotejo = new DataTable();
            dtCotejo.Columns.Add("CodigoPrescrito", typeof(string));
            dtCotejo.Columns.Add("DescripcionPrescrito", typeof(string));
            dtCotejo.Columns.Add("UnidadesPrescrito", typeof(string));
            dtCotejo.Columns.Add("IdGrupoGenPrescrito", typeof(string));
            dtCotejo.Columns.Add("StockPrescrito", typeof(string));
            dtCotejo.Columns.Add("CaducidadPrescrito", typeof(DateTime));
            dtCotejo.Columns.Add("PVPPrescrito", typeof(string));
            dtCotejo.Columns.Add("CodigoDispensado", typeof(string));
            dtCotejo.Columns.Add("DescripcionDispensado", typeof(string));
            dtCotejo.Columns.Add("UnidadesDispensado", typeof(string));
            dtCotejo.Columns.Add("IdGrupoGenDispensado", typeof(string));
            dtCotejo.Columns.Add("StockDispensado", typeof(string));
            dtCotejo.Columns.Add("CaducidadDispensado", typeof(DateTime));
            dtCotejo.Columns.Add("PVPDispensado", typeof(string));

            foreach (CreditoPrescripcion presc in lstPreparadas)
            {
                DataRow fila = dtCotejo.NewRow();
                DateTime caducidad;

                CMedicineBasicInfo infoPrescrito = presc.MedicamentoPRESCRITO.ExtendedInfo;
                fila["CodigoPrescrito"] = presc.CodigoPrescrito;
                fila["DescripcionPrescrito"] = presc.DescripcionPrescrito;
                fila["UnidadesPrescrito"] = presc.UnidadesPrescrito;
                fila["IdGrupoGenPrescrito"] = infoPrescrito.Grupo_Generico;
                fila["StockPrescrito"] = infoPrescrito.Stock;
                // Parsed with the current culture. An empty or unreadable expiry leaves the
                // DateTime column as DBNull.
                if (DateTime.TryParse(infoPrescrito.Fecha_Caducidad, out caducidad))
                {
                    fila["CaducidadPrescrito"] = caducidad;
                }
                // Prices are stored as text in the current culture's format. The filter only tests
                // PVPDispensado against the empty string, so the format does not affect it.
                fila["PVPPrescrito"] = presc.PvpComerPrescrito.ToString();

                CMedicineBasicInfo infoDispensado = presc.MedicamentoDISPENSADO.ExtendedInfo;
                fila["CodigoDispensado"] = presc.CodigoDispensado;
                fila["DescripcionDispensado"] = presc.DescripcionDispensado;
                fila["UnidadesDispensado"] = presc.UnidadesDispensado;
                fila["IdGrupoGenDispensado"] = infoDispensado.Grupo_Generico;
                fila["StockDispensado"] = infoDispensado.Stock;
                if (DateTime.TryParse(infoDispensado.Fecha_Caducidad, out caducidad))
                {
                    fila["CaducidadDispensado"] = caducidad;
                }
                fila["PVPDispensado"] = presc.PvpComerDispensado.ToString();

                dtCotejo.Rows.Add(fila);
            }

            Frm_Cotejo fCotejo = null;
            try
            {
                fCotejo = new Frm_Cotejo(SQL_PRESCRIPCIONES_PREPARADAS, dtCotejo, Context.Configuracion.Parametros.CadenaConexionBD);
                fCotejo.ShowDialog(this);
            }
            catch (Exception exc)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error al tratar de abrir la ventana de Cotejo de medicamentos.", "Al tratar de abrir la ventana para cotejar medicamentos ocurrió el siguiente error:\n" + exc.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "MItemCotejo_Click", "Error al tratar de abrir la ventana de Cotejo de medicamentos.", exc);
            }
            finally
            {
                // The dialog is disposed whether it closed normally or failed to open.
                if (fCotejo != null) fCotejo.Dispose();
                fCotejo = null;
            }
        }

        private void MItemSolicitarEncargo_Click(object sender, EventArgs e)
        {
            SolicitarEncargo();
        }

        private void MItemImprimirPlantillaCupones_Click(object sender, EventArgs e)
        {
            FrmImprimirHojaCupones fCupones = new FrmImprimirHojaCupones(Context);
            fCupones.ShowDialog(this);
        }

        /// <summary>
        /// Sets the Registro check box to the opposite of the current parameter. The parameter
        /// itself changes only through whatever the check box does in ModRegistro.
        /// </summary>
        private void MItemHabilitarDetalle_Click(object sender, EventArgs e)
        {
            try
            {
                modRegistro.chkEdRegDetailed.Checked = !Context.Configuracion.Parametros.RegistroDetallado;
            }
            catch { }
        }

        /// <summary>
        /// Same pattern as the detailed-log toggle, through the no-close check box.
        /// </summary>
        private void MItemEvitarCierre_Click(object sender, EventArgs e)
        {
            try
            {
                modRegistro.chkEdNoClose.Checked = !Context.Configuracion.Parametros.EvitarCierre;
            }
            catch { }
        }

        private void MItemPaciente_Click(object sender, EventArgs e)
        {
            CambiarPaciente();
        }

        /// <summary>
        /// Clears both tabs, ends the server session for the current patient, empties the patient
        /// and copay data, then starts identification. The old patient is already cleared before
        /// AsignarPaciente asks about pending sales. If the user declines there, no patient remains
        /// assigned.
        /// </summary>
        private void CambiarPaciente()
        {
            modDispensaciones.LimpiarTabDispensaciones();
            modPrescripcionesPendientes.CleanTabPrescripciones();
            FinSesionPaciente();
            Context.Paciente.Clear();
            Context.DatosCopago = null;
            AsignarPaciente();
        }

        /// <summary>
        /// With sales still pending, the user must agree that they move to the new patient.
        /// Declining returns without identification. On successful identification the labels are
        /// refreshed, the TIS and read mode are logged, and prescriptions are requested.
        /// </summary>
        private void AsignarPaciente()
        {
            try
            {
                if (Context.Ventas.Count > 0 && !CMessageFunctions.ShowExtAskingMessage("¿Desea asignar al nuevo Paciente las ventas y/o anulaciones que hay realizadas?",
                    "Existen ventas y/o anulaciones que todavía no se han pasado a la pantalla de ventas de Farmatic, si cambia de Paciente, estas operaciones serán asignadas a este nuevo Paciente.\n¿Desea continuar con el cambio de Paciente?",
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Existen Dispensaciones y/o Anulaciones"))
                {
                    return;
                }

                if (PacienteIdentificado())
                {
                    EstablecerConfiguracionCargada();
                    CUtilReceta.EventRegister(Context, RegisterType.Suceso, "Frm_Principal", "AsignarPaciente", "Se ha asignado un nuevo Paciente.",
                        new string[] { "TIS:" + Context.Paciente.TIS, "Modo Lectura:" + Context.Paciente.TipoIdPaciente.ToString() }, null);
                    modPrescripcionesPendientes.SolicitarPrescripciones();
                }
            }
            catch (Exception exc)
            {
                // Messages about a disposed object, in either Spanish wording, are not shown to
                // the user. Every exception is still logged.
                if (!exc.Message.Contains("No se puede tener acceso al objeto eliminado.") && !exc.Message.Contains("No se puede obtener acceso al objeto eliminado."))
                {
                    CMessageFunctions.ShowExtErrorMessage("Ocurrió un error al tratar de abrir la ventana de asignación de Paciente.", "Al tratar de abrir la ventana de asignación de Paciente ocurrió el siguiente error:\n" + exc.Message,
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
                }
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "AsignarPaciente", "Error al abrir la ventana de asignación de Paciente.", exc);
            }
        }

        private void desautorizarAuxiliarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DesautorizarAuxiliares();
        }

        private void autorizarAuxiliaresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutorizarAuxiliares();
        }

        /// <summary>
        /// Opens the parameter dialog on the same XML file as both source and target. Afterwards it
        /// reloads the language from the database and clears several session values, so they no
        /// longer hold settings read before the change. The dialog's Error text is captured before
        /// Dispose.
        /// </summary>
        private void configuraciónDeParámetrosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Error = string.Empty;
            try
            {
                eRGenForms.Plantillas.Frm_ConfiguracionEReceta fconfig = new eRGenForms.Plantillas.Frm_ConfiguracionEReceta(SessionContext.XMLCONF,
                    SessionContext.XMLCONF, IDENTORNO, Context.Configuracion.Parametros.CadenaConexionBD, (float)1);
                fconfig.CreacionAportacionesRDLVisible = true;
                fconfig.ExeNuevasAportaciones = "NuevasAportacionesPaisVascoRE.exe";
                fconfig.TablaNuevasAportaciones = "NuevasAportacionesPVRE";
                fconfig.ShowDialog(this);
                Error = fconfig.Error;
                fconfig.Dispose();
                qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoIdioma anteriorIdioma = Context.AGF.idioma;
                try
                {
                    // Enum.Parse is case-sensitive and needs the exact member name of tipoIdioma.
                    // A null, empty or unknown value throws and keeps the previous language.
                    Context.AGF.idioma = (qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoIdioma)Enum.Parse(typeof(qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoIdioma), DBGateway.GetConfig(Context, "Idioma"));
                }
                catch
                {
                    Context.AGF.idioma = anteriorIdioma;
                }
                // These session values and the static timeout are reset to null after the dialog
                // closes.
                Context.DNI_en_Psicotropo = null;
                Context.SeleccionarIdiomaHta = null;
                Context.MostrarAvisoMasDeUnaUnidadDispensable = null;
                Context.ImprimirFechaProximaRecogida = null;
                SessionContext.TimeOut = null;
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "Frm_Principal", "configuraciónDeParámetrosToolStripMenuItem_Click", "Error en configuración de eReceta", exc);
            }
        }

        private void informeDeErroresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Frm_SendLog selfrm = new Frm_SendLog(CUtilReceta.AssemblyName, CUtilReceta.AssemblyVersion);
            selfrm.ShowDialog(this);
            // A failed send is only logged; the user sees whatever the dialog showed.
            if (!string.IsNullOrEmpty(selfrm.Error))
            {
                CUtilReceta.EventRegisterStringMsg(Context, RegisterType.ErrorInesperado, "qualeRex " + Context.AppVersion, "Frm_Principal", "informeDeErroresToolStripMenuItem_Click", 
                    "Error enviando informe de errores.", null, selfrm.Error);
            }
        }

        private void contactoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmContacto f = new FrmContacto();
            f.ShowDialog(this);
        }

        private void MItemAbout_Click(object sender, EventArgs e)
        {
            FrmAbout f = null;
            try
            {
                f = new FrmAbout();
                f.ShowDialog(this);
            }
            catch (Exception exc)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error al tratar de abrir la ventana 'Acerca de...'.", "Al tratar de abrir la ventana 'Acerca de...' ocurrió el siguiente error:\n" + exc.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "MItemAbout_Click", "Error al tratar de abrir la ventana 'Acerca de...'.", exc);
            }
            finally
            {
                f = null;
            }
        }

        private void MItemClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// At most one of the three groups is shown, since only one comparison can be true. Hiding
        /// removes items from the drop-down, and showing inserts them at index 0, so the shown
        /// group ends up above the general options.
        /// </summary>
        private void GestionarMenuVisible(MenuVisible p_MenuVisible)
        {
            try
            {
                ShowMenuPrescripciones(p_MenuVisible == MenuVisible.Prescripciones);
                ShowMenuRegistro(p_MenuVisible == MenuVisible.Registro);
                ShowMenuFacturacion(p_MenuVisible == MenuVisible.Facturacion);
                // The order item is only ever removed here. No path in this class puts it back.
                if (!Context.Configuracion.Parametros.GestionarEncargos)
                {
                    MenuPrincipal.DropDownItems.Remove(MItemSolicitarEncargo);
                }
            }
            catch { }
        }

        private void ShowMenuPrescripciones(bool p_MostrarMenu)
        {
            try
            {
                if (!p_MostrarMenu)
                {
                    MenuPrincipal.DropDownItems.Remove(MItemTextPrescripcion);
                    MenuPrincipal.DropDownItems.Remove(MItemSeparator01);
                    MenuPrincipal.DropDownItems.Remove(MItemImprimirPresc);
                    MenuPrincipal.DropDownItems.Remove(MItemPendientes);
                    MenuPrincipal.DropDownItems.Remove(MItemDispensarTodas);
                    MenuPrincipal.DropDownItems.Remove(MItemImprimirPlantillaCupones);
                }
                else
                {
                    // Inserting at index 0 in reverse order leaves the group at the top in the
                    // order title, separator, print, pending, dispense all, coupon template.
                    MenuPrincipal.DropDownItems.Insert(0, MItemImprimirPlantillaCupones);
                    MenuPrincipal.DropDownItems.Insert(0, MItemDispensarTodas);
                    MenuPrincipal.DropDownItems.Insert(0, MItemPendientes);
                    MenuPrincipal.DropDownItems.Insert(0, MItemImprimirPresc);
                    MenuPrincipal.DropDownItems.Insert(0, MItemSeparator01);
                    MenuPrincipal.DropDownItems.Insert(0, MItemTextPrescripcion);
                }
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "ShowMenuPrescripciones", "Error al tratar de gestionar la visibilidad del menú de la pestaña 'Prescripciones Pendientes'.", new string[] { "Mostrar menú:" + p_MostrarMenu.ToString() }, exc);
            }
        }

        private void ShowMenuRegistro(bool p_MostrarMenu)
        {
            try
            {
                if (!p_MostrarMenu)
                {
                    MenuPrincipal.DropDownItems.Remove(MItemTextRegistro);
                    MenuPrincipal.DropDownItems.Remove(MItemSeparator04);
                    MenuPrincipal.DropDownItems.Remove(MItemHabilitarDetalle);
                    MenuPrincipal.DropDownItems.Remove(MItemEvitarCierre);
                    MenuPrincipal.DropDownItems.Remove(MItemLimpiarRegistro);
                    MenuPrincipal.DropDownItems.Remove(MItemCopiarTextoSelecc);
                    MenuPrincipal.DropDownItems.Remove(MItemCopiarTodoTexto);
                    MenuPrincipal.DropDownItems.Remove(MItemGuardarRegistro);
                    MenuPrincipal.DropDownItems.Remove(MItemImprimirRegistro);
                }
                else
                {
                    // Items are inserted in reverse for the same reason, leaving the log section
                    // at the top in the order title, separator, detailed log, avoid close, clear,
                    // copy selection, copy all, save, print.
                    MenuPrincipal.DropDownItems.Insert(0, MItemImprimirRegistro);
                    MenuPrincipal.DropDownItems.Insert(0, MItemGuardarRegistro);
                    MenuPrincipal.DropDownItems.Insert(0, MItemCopiarTodoTexto);
                    MenuPrincipal.DropDownItems.Insert(0, MItemCopiarTextoSelecc);
                    MenuPrincipal.DropDownItems.Insert(0, MItemLimpiarRegistro);
                    MenuPrincipal.DropDownItems.Insert(0, MItemEvitarCierre);
                    MenuPrincipal.DropDownItems.Insert(0, MItemHabilitarDetalle);
                    MenuPrincipal.DropDownItems.Insert(0, MItemSeparator04);
                    MenuPrincipal.DropDownItems.Insert(0, MItemTextRegistro);
                }
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "ShowMenuRegistro", "Error al tratar de gestionar la visibilidad del menú de la pestaña 'Registro'.", new string[] { "Mostrar menú:" + p_MostrarMenu.ToString() }, exc);
            }
        }

        private void ShowMenuFacturacion(bool p_MostrarMenu)
        {
            try
            {
                if (!p_MostrarMenu)
                {
                    MenuPrincipal.DropDownItems.Remove(MItemTextFacturacion);
                    MenuPrincipal.DropDownItems.Remove(MItemSeparator06);
                    MenuPrincipal.DropDownItems.Remove(MItemConsultaCierreFacturacion);
                    MenuPrincipal.DropDownItems.Remove(MItemEstablecerCierreFacturacion);
                }
                else
                {
                    // Reverse insertion again gives title, separator, consult date, change date at
                    // the top.
                    MenuPrincipal.DropDownItems.Insert(0, MItemEstablecerCierreFacturacion);
                    MenuPrincipal.DropDownItems.Insert(0, MItemConsultaCierreFacturacion);
                    MenuPrincipal.DropDownItems.Insert(0, MItemSeparator06);
                    MenuPrincipal.DropDownItems.Insert(0, MItemTextFacturacion);
                }
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "ShowMenuFacturacion", "Error al tratar de gestionar la visibilidad del menú de la pestaña 'Facturación'.", new string[] { "Mostrar menú:" + p_MostrarMenu.ToString() }, exc);
            }
        }

        /// <summary>
        /// The printer submenu is enabled only when it has entries. On the Pendientes tab, all
        /// print items share one condition: a printer is installed, the generic printer exists and
        /// the grid has rows. Cotejo is enabled when at least one prescription is ready. On the
        /// Registro tab, the check marks mirror the two parameters.
        /// </summary>
        private void GestionarOpcionesMenu()
        {
            try
            {
                MItemImpresora.Enabled = MItemImpresora.HasDropDownItems;
                if (xTabControl.SelectedTabPage == xTPagePendientes)
                {
                    MItemImprimirPresc.Enabled = CPrinterUtils.SystemHaveInstalledPrinters() && CPrinterUtils.PrinterExists(Context.ImpresoraGenerica)
                        && !modPrescripcionesPendientes.gViewPrescPendientes.IsEmpty;
                    MItemImprimirNOPreparadas.Enabled = MItemImprimirPresc.Enabled;
                    MItemImprimirPreparadas.Enabled = MItemImprimirPresc.Enabled;
                    MItemImprimirTodas.Enabled = MItemImprimirPresc.Enabled;
                    MItemImprimirSelecc.Enabled = MItemImprimirPresc.Enabled;
                    MItemImprimirProxDisp.Enabled = MItemImprimirPresc.Enabled;
                    MItemImprimirPendientesDisp.Enabled = MItemImprimirPresc.Enabled;
                    List<qualeRex.Model.CreditoPrescripcion> lstPrescPreparadas = Context.Service.PrescripcionService.GetPrescripciones().FindAll(P => P.IsReadyForDispensing == true);
                    List<qualeRex.Model.CreditoPrescripcion> lstPrescNoPreparadas = Context.Service.PrescripcionService.GetPrescripciones().FindAll(P => P.IsReadyForDispensing == false);
                    bool CotejoHabilitado = lstPrescPreparadas.Count > 0;//Habilitado al menos una prescripción para cotejar
                    int NumAnomPendientes = lstPrescNoPreparadas.Count;
                    // Cotejo needs at least one prepared prescription, the same set
                    // MItemCotejo_Click loads.
                    MItemCotejo.Enabled = CotejoHabilitado;
                }
                else if (xTabControl.SelectedTabPage == xTPageRegistro)
                {
                    MItemHabilitarDetalle.Checked = Context.Configuracion.Parametros.RegistroDetallado;
                    MItemEvitarCierre.Checked = Context.Configuracion.Parametros.EvitarCierre;
                }
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "GestionarOpcionesMenu", "Error al tratar de gestionar las opciones visibles en el menú de la ventana principal.", exc);
            }
        }

        /// <summary>
        /// Sends the end-of-session request for the current TIS. Offline, a stored result is
        /// replayed instead. Online, the call is made only when requests are allowed and the
        /// authentication flag is set; otherwise the return code stays -1 and nothing is parsed. A
        /// response code of "0" clears the bound prescriptions. Errors are logged under the
        /// FormClosing name, whichever method called this.
        /// </summary>
        private void FinSesionPaciente()
        {
            try
            {
                qualeRex.Beans.Ncd.FinalizarSesionPaciente.FinalizarSesionPaciente oFSP = new qualeRex.Beans.Ncd.FinalizarSesionPaciente.FinalizarSesionPaciente();
                oFSP.tis = Context.Paciente.TIS;
                string sMessageSend = string.Empty;
                string sMessageRetorno = string.Empty;
                int iRetorno = -1;

                sMessageSend = Serializer.Serializar(oFSP);
                CUtilReceta.EventRegister(Context, RegisterType.Informacion, "Frm_Principal", "FinalizarSessionPaciente", string.Empty);
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Enviar, sMessageSend, DateTime.Now);
                if (Context.Offline)
                {
                    iRetorno = Offline.LoadOfflineResult_FinalizarSesionPaciente(ref sMessageRetorno);
                }
                else
                {
                    if (Context.RealizarPeticiones && Context.AGFAutentificado)
                    {
                        iRetorno = APIGateway.PerformCall(sMessageSend, ref sMessageRetorno, Context.Ip, Context.Puerto, Context);    
                    }
                }
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Recibir, sMessageRetorno, DateTime.Now);

                // A return code of 0 means the call itself succeeded. Any other value skips
                // parsing, leaving the prescriptions in place.
                object oRespuesta = iRetorno == 0 ? APIGateway.processBasicResponse(Context, sMessageRetorno, APIGateway.tipoDatos.FinalizarSesionPaciente) : null;
                if (oRespuesta != null && oRespuesta is qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType &&
                    ((qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType)oRespuesta).RespuestaOperacion.CodigoRespuesta == "0")
                {
                    //Eliminamos las prescripciones una vez finalizada la sesión del paciente
                    Context.Binding.Prescripciones.Clear();
                }
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "Frm_Principal", "Frm_Principal_FormClosing", "Error cerrando la sesión del paciente.", exc);
            }
        }

        /// <summary>
        /// Shows the identification dialog modally and returns true unless it was cancelled. On
        /// cancel, the static FrmDispensacion field is cleared. An exception while showing the
        /// dialog is reported and returns false, and Shown then closes the form.
        /// </summary>
        private bool PacienteIdentificado()
        {
            bool retorno = false;

            Frm_Identificacion fIdentificacion = null;
            try
            {
                fIdentificacion = new Frm_Identificacion(Context);
                fIdentificacion.ShowDialog(this);
                if (!fIdentificacion.OperacionCancelada)
                {
                    retorno = true;
                }
                else
                {
                    //Si durante el login o identificación de usuario se ha cancelado la petición ponemos la variable a estático "FrmDispensacion" = null.
                    eReceta_Gallania.FrmDispensacion = null;
                }
            }
            catch (Exception exc)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error al tratar de mostrar la ventana de solicitud de identificación.", "Al tratar de mostrar la ventana de solicitud de identificación del usuario, ocurrió el siguiente error:\n" + exc.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al solicitar la identificación");
            }
            finally
            {
                fIdentificacion = null;
            }

            return retorno;
        }

        /// <summary>
        /// Returns false when a patient is required but not yet read, after optionally warning the
        /// user and starting a patient change. It still returns false even if that change succeeds.
        /// Exceptions are swallowed and count as satisfied.
        /// </summary>
        private bool PreRequisitosCompletos(bool bRequierePaciente, bool bComunicarAlUsuario)
        {
            try
            {
                if (bRequierePaciente && !Context.Paciente.IsReaded())
                {
                    if (bComunicarAlUsuario)
                    {
                        CMessageFunctions.ShowExtAlertMessage("No se ha asignado el Paciente sobre el que se realizarán las operaciones en Receta Electrónica.",
                             "Para poder utilizar ciertas funcionalidades de la Receta Electrónica, es necesario especificar el Paciente sobre el que se realizarán las gestiones.",
                              GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay asignado un Paciente");
                        CambiarPaciente();
                    }
                    return false;
                }
            }
            catch { }

            return true;
        }

        /// <summary>
        /// Adds one item per installed printer to the Impresora submenu and checks the one whose
        /// name equals ImpresoraGenerica exactly. An empty ImpresoraGenerica is first set to the
        /// system default printer. Shown is raised only once per form, so the items are not
        /// duplicated.
        /// </summary>
        private void LoadPrintersInMenu()
        {
            try
            {
                if (!CPrinterUtils.SystemHaveInstalledPrinters())
                {
                    MItemImpresora.Enabled = false;
                    CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, string.Empty, "LoadPrintersInMenu", "Cancelada la carga de impresoras en el menú de la ventana. El Sistema no tiene impresoras instaladas.");
                    return;
                }

                if (string.IsNullOrEmpty(Context.ImpresoraGenerica))
                {
                    Context.ImpresoraGenerica = CPrinterUtils.DefaultPrinter();
                }

                int NumPrinters = PrinterSettings.InstalledPrinters.Count;
                bool printerFound = false;
                for (int i = 0; i < NumPrinters; i++)
                {
                    string prnName = PrinterSettings.InstalledPrinters[i];

                    ToolStripMenuItem menuItem = new ToolStripMenuItem();
                    try
                    {
                        // Items are named by their index. EstablecerImpresora identifies the
                        // clicked item by this Name.
                        menuItem.Name = "MItemPrint" + i.ToString();
                        menuItem.Text = prnName;
                        menuItem.Click += new EventHandler(EstablecerImpresora);
                        if (prnName.Equals(Context.ImpresoraGenerica))
                        {
                            printerFound = true;
                            menuItem.Checked = true;
                        }
                        MItemImpresora.DropDownItems.Add(menuItem);
                    }
                    catch (Exception exc)
                    {
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "LoadPrintersInMenu", "Error al intentar añadir la impresora '" + prnName + "' al menú de la ventana principal.", exc);
                    }
                    finally
                    {
                        menuItem = null;
                    }
                }

                // When no installed printer matched the generic printer, the item whose text
                // equals the Parametros.Impresora setting is checked instead.
                if (!printerFound)
                {
                    for (int i = 0; i < this.MItemImpresora.DropDownItems.Count; i++)
                    {
                        ToolStripMenuItem menuItem = (ToolStripMenuItem)this.MItemImpresora.DropDownItems[i];
                        try
                        {
                            if (menuItem.Text.Equals(Context.Configuracion.Parametros.Impresora))
                            {
                                menuItem.Checked = true;
                            }
                            MItemImpresora.DropDownItems.Add(menuItem);
                        }
                        catch (Exception exc)
                        {
                            CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "LoadPrintersInMenu", "Error al intentar cargar la impresora configurada para receta electronica al menú de la ventana principal.", exc);
                        }
                        finally
                        {
                            menuItem = null;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "LoadPrintersInMenu", "Error al tratar de añadir al menú de la ventana principal las impresoras instaladas en el Sistema.", exc);
            }
        }

        /// <summary>
        /// Radio-style selection: only the clicked item stays checked. The chosen name is stored in
        /// the session only; nothing here writes it to the configuration file.
        /// </summary>
        private void EstablecerImpresora(Object sender, EventArgs e)
        {
            ToolStripMenuItem sItem = (ToolStripMenuItem)sender;
            try
            {
                foreach (ToolStripMenuItem currentItem in MItemImpresora.DropDownItems)
                {
                    if (currentItem.Name == sItem.Name)
                    {
                        currentItem.Checked = true;
                    }
                    else
                    {
                        if (currentItem.Checked) currentItem.Checked = false;
                    }
                }
                Context.ImpresoraGenerica = sItem.Text;
            }
            catch (Exception exc)
            {
                CMessageFunctions.ShowExtErrorMessage("Error al tratar de establecer la impresora escogida como predeterminada.", 
                    "Al tratar de establecer la impresora escogida como impresora predeterminada de impresión, ocurrió el siguiente error:\n" + exc.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "EstablecerImpresora", "Error al tratar de establecer la impresora '" + sItem.Text + "' como la impresora predeterminada para impresión.", exc);
            }
            finally
            {
                sItem = null;
            }
        }

        /// <summary>
        /// Writes the session's sales for the sales window, as an ISO-8859-1 XML built by string
        /// concatenation. Values are escaped with ReemplazarCaracteresEspecialesXML. The sections
        /// are identification, patient, an empty médico block, optional Encargos, one venta element
        /// per sale, and extra fields. LoadXml checks the text is well-formed before saving, and
        /// failures end in a message while closing continues.
        /// </summary>
        private void SaveDispensacionesInXML()
        {
            XmlDocument doc = new XmlDocument();

            List<qualeRex.Beans.Ncd.API_NCD_C.tipoPrescripcion> lstPrescripcionesC = null;
            List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion> lstPrescripcion = null;
            try
            {
                StringBuilder strMinetra = new StringBuilder();
                strMinetra.Append("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>");
                strMinetra.Append("<CONFIGURACION>");
                strMinetra.Append("<eRECETA>");
                strMinetra.Append("<identificacion>");
                // doc.Save(path) writes using the encoding named in this declaration, so the file
                // comes out as ISO-8859-1.
                strMinetra.Append("<farmacia valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Context.Configuracion.Identificacion.Farmacia) + "\"/>");
                strMinetra.Append("<usuario valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Context.Configuracion.Identificacion.Usuario) + "\"/>");
                strMinetra.Append("<clave valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Context.Configuracion.Identificacion.Clave) + "\"/>");
                strMinetra.Append("<codigogrupo valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Context.Configuracion.Identificacion.ListaCodigoGrupo) + "\"/>");
                strMinetra.Append("<cippaciente valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Context.Configuracion.Paciente.CIP) + "\"/>");
                strMinetra.Append("<farmaceutico valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Context.Configuracion.Identificacion.Farmaceutico) + "\"/>");
                strMinetra.Append("<provincia valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Context.Configuracion.Identificacion.Provincia) + "\"/>");
                strMinetra.Append("</identificacion>");

                strMinetra.Append("<paciente>");
                // The first sale that has a patient decides whether the patient block is filled.
                // Its TSI and CIP still come from Configuracion.Paciente. The name is written only
                // when that sale has API patient data.
                FarmaticSale venta = Context.Ventas.Find(f => f.Paciente != null);
                if (venta != null && venta.Paciente != null)
                {
                    strMinetra.Append("<tsi valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Context.Configuracion.Paciente.TSI) + "\"/>");
                    strMinetra.Append("<cip valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Context.Configuracion.Paciente.CIP) + "\"/>");
                    if (venta.Paciente.PacienteAPI != null)
                    {
                        strMinetra.Append("<nombre valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(venta.Paciente.PacienteAPI.nombre) + " " +
                            CVarias.ReemplazarCaracteresEspecialesXML(venta.Paciente.PacienteAPI.apellido1) + " " + CVarias.ReemplazarCaracteresEspecialesXML(venta.Paciente.PacienteAPI.apellido2) + "\"/>");
                    }
                }
                else
                {
                    strMinetra.Append("<tsi valor=\"\"/>");
                    strMinetra.Append("<cip valor=\"\"/>");
                    strMinetra.Append("<nombre valor=\"\"/>");
                }
                strMinetra.Append("</paciente>");

                strMinetra.Append("<medico>");
                strMinetra.Append("<numcolegiado valor=\"\"/>");
                strMinetra.Append("<nombre valor=\"\"/>");
                strMinetra.Append("</medico>");

                // Appended without escaping, so Context.Encargos must already be well-formed XML
                // or LoadXml below will throw.
                if (!string.IsNullOrEmpty(Context.Encargos))
                {
                    strMinetra.Append("<Encargos>");
                    strMinetra.Append(Context.Encargos);
                    strMinetra.Append("</Encargos>");
                }

                strMinetra.Append("<ventas>");
                foreach (FarmaticSale vent in Context.Ventas)
                {
                    strMinetra.Append("<venta>");
                    strMinetra.Append("<idprescripcion valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.idDispensable.ToString()) + "\"/>");
                    strMinetra.Append("<IdSpool valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.IdSpool) + "\"/>");
                    strMinetra.Append("<numeroreceta valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.IdCredito) + "\"/>");
                    strMinetra.Append("<codigoprescrito valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.CodigoNacionalPrescrito) + "\"/>");
                    strMinetra.Append("<descripcionprescrito valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.DescripcionPrescrito) + "\"/>");
                    strMinetra.Append("<descdispensado valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.DescripcionDispensado) + "\"/>");
                    strMinetra.Append("<codigoproducto valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.CodigoNacionalDispensado) + "\"/>");
                    strMinetra.Append("<unidades valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.UnidadesDispensado.ToString()) + "\"/>");
                    strMinetra.Append("<aportacion valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.TipoAportacion) + "\"/>");
                    if (vent.AportRdImporte.HasValue)
                    {
                        // Culture-dependent format. With Spanish settings 1234.5 becomes
                        // "1.234,50"; with invariant settings it becomes "1,234.50".
                        strMinetra.Append("<aportRD_importe valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.AportRdImporte.Value.ToString("#,##0.00")) + "\"/>");
                    }
                    strMinetra.Append("<regimen valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.Regimen) + "\"/>");
                    strMinetra.Append("<FechaHora valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.Fecha.ToString("yyyyMMddHHmmss")) + "\"/>");
                    strMinetra.Append("<Aux1 valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.Auxiliar01) + "\"/>");
                    strMinetra.Append("<Aux2 valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.Auxiliar02) + "\"/>");
                    strMinetra.Append("<numcolegiado valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.NumColegiado) + "\"/>");
                    strMinetra.Append("<nombrecolegiado valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.NombreColegiado) + "\"/>");
                    strMinetra.Append("<nifrecoge valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.NIFRecoge) + "\"/>");
                    strMinetra.Append("<cip valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Context.Configuracion.Paciente.CIP) + "\"/>");
                    strMinetra.Append("<nss valor=\"" + "" + "\"/>");
                    #region PVP Comercial
                    if (vent.PvpComercial.HasValue)
                    {
                        // "#.##" drops trailing and leading zeros: 12.00 gives "12", 0.5 gives
                        // ",5" under Spanish settings, and 0 gives an empty string. pvp and
                        // importe always carry the same text.
                        strMinetra.Append("<pvp valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.PvpComercial.Value.ToString("#.##")) + "\"/>");
                        strMinetra.Append("<importe valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(vent.PvpComercial.Value.ToString("#.##")) + "\"/>");   
                    }
                    #endregion
                    // Anything other than true, including null if the property is nullable, is
                    // written as False.
                    strMinetra.Append("<actualizarPVP valor=\"" + (vent.ActualizarPVP == true ? "True" : "False") + "\"/>");
                    strMinetra.Append("</venta>");
                }
                strMinetra.Append("</ventas>");

                strMinetra.Append("<extra>");
                // The extra block stays empty when there are no sales.
                if (Context.Ventas.Count > 0)
                {
                    strMinetra.Append("<field>");
                    strMinetra.Append("<FieldName valor=\"INICIOTICKET\" />");
                    string IdDispensacion = string.Empty;
                    // Joins the ids with ", ": A, B and C become "A, B, C". The joined ids are
                    // inserted without escaping.
                    foreach (string s in Context.ListaCGDDispensadas)
                    {
                        if (string.IsNullOrEmpty(IdDispensacion))
                        {
                            IdDispensacion = s;
                        }
                        else
                        {
                            IdDispensacion = IdDispensacion + ", " + s;
                        }
                    }
                    strMinetra.Append("<FieldValue valor=\"" + "Id. Dispensación: " + IdDispensacion + "\" />");
                    strMinetra.Append("</field>");

                    #region FECHA
                    // Next-pickup dates are added only when the setting is true and the user
                    // agrees. The runtime type of the service result decides which of the two API
                    // list shapes is read. A failed request is shown, and the ticket then carries
                    // no dates.
                    if (Context.ImprimirFechaProximaRecogida.HasValue && Context.ImprimirFechaProximaRecogida.Value)
                    {
                        if (CMessageFunctions.ShowAskingMessage("¿Desea imprimir en el ticket las fechas de recogida de las próximas dispensaciones del paciente?",
                        "Próximas dispensaciones", MessageBoxDefaultButton.Button1, this))
                        {
                            try
                            {
                                object oRespuesta = Context.Service.PrescripcionService.ObtenerUltimasPrescripciones();
                                if (oRespuesta is List<qualeRex.Beans.Ncd.API_NCD_C.tipoPrescripcion>)
                                {
                                    lstPrescripcionesC = oRespuesta as List<qualeRex.Beans.Ncd.API_NCD_C.tipoPrescripcion>;
                                }
                                else
                                {
                                    lstPrescripcion = oRespuesta as List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion>;
                                }
                            }
                            catch (qualeRex.Services.CustomException.ProcessingException exc)
                            {
                                exc.Show();
                            }
                            catch (qualeRex.Services.CustomException.PrescripcionException exc)
                            {
                                exc.Show(this);
                            }
                            catch (Exception exc)
                            {
                                CMessageFunctions.ShowErrorMessage("Error inesperado al tratar de solicitar las Prescripciones Pendientes del Paciente al Servicio:\n" + exc.Message,
                                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error recuperando prescripciones", this);
                            }

                            if (lstPrescripcionesC != null && lstPrescripcionesC.Count > 0)
                            {
                                foreach (qualeRex.Beans.Ncd.API_NCD_C.tipoPrescripcion prescripcion in lstPrescripcionesC)
                                {
                                    strMinetra.Append("<field>");
                                    strMinetra.Append("<FieldName valor=\"RECETAFECHA\" />");
                                    // Each line reads as date (dd/MM/yy), national code, then the
                                    // escaped description.
                                    strMinetra.Append("<FieldValue valor=\"" + prescripcion.fechaProximaRecogida.ToString("dd/MM/yy") + " " + prescripcion.elementoPrescrito.codigoNacional + " " +
                                        CVarias.ReemplazarCaracteresEspecialesXML(prescripcion.elementoPrescrito.descripcion) + "\" />");
                                    strMinetra.Append("</field>");
                                }
                            }
                            else if (lstPrescripcion != null && lstPrescripcion.Count > 0)
                            {
                                foreach (qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion prescripcion in lstPrescripcion)
                                {
                                    strMinetra.Append("<field>");
                                    strMinetra.Append("<FieldName valor=\"RECETAFECHA\" />");
                                    strMinetra.Append("<FieldValue valor=\"" + prescripcion.fechaProximaRecogida.ToString("dd/MM/yy") + " " + prescripcion.elementoPrescrito.codigoNacional + " " +
                                        CVarias.ReemplazarCaracteresEspecialesXML(prescripcion.elementoPrescrito.descripcion) + "\" />");
                                    strMinetra.Append("</field>");
                                }
                            }
                        }
                    }  
                    #endregion
                }
                strMinetra.Append("</extra>");

                strMinetra.Append("</eRECETA>");
                strMinetra.Append("</CONFIGURACION>");

                doc.LoadXml(strMinetra.ToString());
                int retry;
                int count;
                // Up to five attempts with 400 ms waits between them, at most 1.6 s in total. On
                // the fifth failure (count 4) the exception goes to the outer catch.
                for (retry = 5, count = 0; count < retry; count++)
                {
                    try
                    {
                        doc.Save(Context.Configuracion.RutaXML);
                        break;
                    }
                    catch (Exception exc)
                    {
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "Frm_Principal", "SaveDispensacionesInXML", "Error inesperado al tratar de guardar las ventas en el fichero xml.", exc);
                        if (count >= retry - 1)
                        {
                            throw exc;
                        }
                        Thread.Sleep(400);
                    }
                }

                // The logged copy replaces the escaped clave element with an empty value by exact
                // text match. The file written above still contains it.
                string logXml = strMinetra.ToString().Replace("<clave valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Context.Configuracion.Identificacion.Clave) + "\"/>", "<clave valor=\"\"/>");
                Context.oGenLogger.Save(logXml, valsaVia.Log.RegisterType.Automatica);
            }
            catch (Exception exc)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error al tratar de pasar las operaciones realizadas a la ventana de ventas de Farmatic Windows.",
                    "Al tratar de pasar las operaciones realizadas en Receta Electrónica a la ventana de ventas de Farmatic Windows ocurrió el siguiente error:\n" + exc.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al pasar a ventas");
                CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, "FrmPrincipal", "SaveDispensacionesInXML", "Ocurrió un error al tratar de pasar las operaciones realizadas a la ventana de ventas de Farmatic Windows.", exc);
            }
            finally
            {
                doc = null;
            }
        }

        /// <summary>
        /// Logs the loaded configuration and identification. Any connection-string segment
        /// containing PWD= or PASSWORD=, in any case, is dropped. Example:
        /// "Server=a;Database=b;Pwd=x" is logged as "Server=a;Database=b;". All errors are
        /// swallowed.
        /// </summary>
        private void RegistrarDatosConfiguracion()
        {
            try
            {
                string cadenaTemporal = string.Empty;
                try
                {
                    if (!String.IsNullOrEmpty(Context.Configuracion.Parametros.CadenaConexionBD))
                    {
                        string[] cadenaSeparada = Context.Configuracion.Parametros.CadenaConexionBD.Split(';');
                        if (cadenaSeparada != null && cadenaSeparada.Length > 0)
                        {
                            foreach (string clave in cadenaSeparada)
                            {
                                if (!String.IsNullOrEmpty(clave) && !clave.ToUpper().Contains("PWD=") && !clave.ToUpper().Contains("PASSWORD="))
                                {
                                    cadenaTemporal = cadenaTemporal + clave + ";";
                                }
                            }
                            cadenaSeparada = null;
                        }
                    }
                }
                catch
                { }

                string[] parametrosEnCC = { "URL alternativa del WebService:" + Context.Ip, "Cadena de conexión a la B.D:" + cadenaTemporal, "Impresora:" + Context.ImpresoraGenerica,
                    "Imprimir Resguardo:" + Context.Configuracion.Parametros.ImprimirResguardo,"Imprimir Prescripciones Pendientes en Resguardo:" + Context.Configuracion.Parametros.ImprimirPendientes,
                     "Precargar parte de dispensación:" + Context.Configuracion.Parametros.PrecargarParteDispensacion, "Precios menores:" + Context.Configuracion.Parametros.PreciosMaximos,
                     "Ordenar conjuntos Genéricos por:" + Context.Configuracion.Parametros.OrdenConjuntosGenericos, "Registro detallado:" + Context.Configuracion.Parametros.RegistroDetallado,
                     "Evitar cierre:" + Context.Configuracion.Parametros.EvitarCierre, "Versión BotPlus:" + Context.VersionBotPlus };
                CUtilReceta.EventRegister(Context, RegisterType.Informacion, "Frm_Principal", "RegistrarDatosConfiguracion", "Información de la configuración cargada desde Farmatic Windows.", parametrosEnCC, null);

                string[] parametrosEnIdentificacion = { "Id. Farmacia:" + Context.Configuracion.Identificacion.Farmacia, "Id. Usuario:" + Context.Configuracion.Identificacion.Usuario,
                    "Id. Farmacéutico:" + Context.Configuracion.Identificacion.Farmaceutico ,"Provincia:" + Context.Configuracion.Identificacion.Provincia};
                CUtilReceta.EventRegister(Context, RegisterType.Informacion, "Frm_Principal", "RegistrarDatosConfiguracion", "Información de la Identificación cargada desde Farmatic Windows.", parametrosEnIdentificacion, null);
            }
            catch
            { }
        }

        /// <summary>
        /// Fills the top labels, the status text, the offline markers and both Registro check boxes
        /// from the session, using the no-info placeholder where data is missing. The residenciado
        /// label is shown only when that value exists and is true. A failure part-way leaves the
        /// remaining labels unchanged.
        /// </summary>
        private void EstablecerConfiguracionCargada()
        {
            try
            {
                tSLblDesc01.Text = !string.IsNullOrEmpty(Context.Configuracion.Identificacion.Farmacia) ? Context.Configuracion.Identificacion.Farmacia :
                    GlobalProperties.STR_NOINFO_TEXT;
                tSLblDesc02.Text = !string.IsNullOrEmpty(Context.Paciente.TIS) ? GetPacienteString() : GlobalProperties.STR_NOINFO_TEXT;
                toolStripLabelTSIDesc.Text = !string.IsNullOrEmpty(Context.Paciente.TIS) ? Context.Paciente.TIS : GlobalProperties.STR_NOINFO_TEXT;
                tSLblDesc03.Text = Context.DatosCopago != null ? Context.DatosCopago.TSI : GlobalProperties.STR_NOINFO_TEXT;
                StatusLabel01.Text = TextoBarraInferior();
                StatusLabelOFFLine.Visible = Context.Offline;
                StatusLblSeparatorOFFLine.Visible = StatusLabelOFFLine.Visible;
                modRegistro.chkEdRegDetailed.Checked = Context.Configuracion.Parametros.RegistroDetallado;
                modRegistro.chkEdNoClose.Checked = Context.Configuracion.Parametros.EvitarCierre;
                tSLblDesc04.Visible = Context.Paciente != null && Context.Paciente.PacienteResidenciado.HasValue ? Context.Paciente.PacienteResidenciado.Value : false;                
            }
            catch 
            { }
        }

        /// <summary>
        /// The seller name takes precedence over the user name. With neither set, the status text
        /// is empty.
        /// </summary>
        private string TextoBarraInferior()
        {
            string txtStatusFarm = string.Empty;
            try
            {
                if (!String.IsNullOrEmpty(Context.Configuracion.Vendedor.Nombre))
                {
                    txtStatusFarm = "Dispensando el vendedor " + Context.Configuracion.Vendedor.Nombre;
                }
                else if (!String.IsNullOrEmpty(Context.Configuracion.Identificacion.Usuario))
                {
                    txtStatusFarm = "Dispensando el usuario " + Context.Configuracion.Identificacion.Usuario;
                }
            }
            catch 
            { }

            return txtStatusFarm;
        }

        /// <summary>
        /// Commits any open cell edit in the pending grid, then saves window position and the
        /// detail-panel state. A missing Tag on the show/hide button throws inside its own try, so
        /// only that setting is left unsaved.
        /// </summary>
        private void PreFormClosing()
        {
            try
            {
                if (modPrescripcionesPendientes.gViewPrescPendientes.IsEditing)
                {
                    modPrescripcionesPendientes.gViewPrescPendientes.CloseEditor();
                }

                #region // POSICIÓN VENTANA
                try
                {
                    if (_FormPosition != null)
                    {
                        _FormPosition.Top = Top;
                        _FormPosition.Left = Left;
                        _FormPosition.Height = Height;
                        _FormPosition.Width = Width;
                        _FormPosition.State = WindowState;
                        _FormPosition.SaveToRegistry();
                    }
                }
                catch { }
                #endregion 

                #region // CONFIGURACIÓN PANTALLA
                try
                {
                    if (_ConfigWindow != null)
                    {
                        _ConfigWindow.HideProperties = modPrescripcionesPendientes.sBtnShowHideProperties.Tag.ToString();
                        _ConfigWindow.SaveToRegistry();
                    }
                }
                catch
                { }
                #endregion 
            }
            catch { }
        }

        //Eventos propagados de qualeRex
        private void Paciente_CIPChanged(object sender, EventArgs e)
        {
            // The TIS label is refreshed from the session patient, and the name is taken again
            // from the band data.
            try
            {
                toolStripLabelTSIDesc.Text = Context.Paciente.TIS;
                tSLblDesc02.Text = GetPacienteString();
            }
            catch { }
        }

        private void Paciente_NombreChanged(object sender, EventArgs e)
        {
            try
            {
                tSLblDesc02.Text = GetPacienteString();
            }
            catch { }
        }

        private void Paciente_RegimenChanged(object sender, EventArgs e)
        {
            try
            {
                // "SIN TSI" when there is no copay data. A null TSI is shown as the no-info
                // placeholder.
                tSLblDesc03.Text = Context.DatosCopago != null ? CUtilReceta.NullString2NoInfoText(Context.DatosCopago.TSI) : "SIN TSI";
            }
            catch { }
        }

        /// <summary>
        /// Derives the holder's name from the patient's Banda through the TSI helper. An empty
        /// result becomes the no-info placeholder. An exception returns whatever had been set so
        /// far, which may be an empty string.
        /// </summary>
        private string GetPacienteString()
        {
            string Nombre = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(Context.Paciente.Banda))
                {
                    Nombre = eRGenFunctions.GestionTSI.TSI_Gallania.GetTitularFromTSI(Context.Paciente.Banda);
                }
                if (Nombre.Equals(string.Empty)) Nombre = GlobalProperties.STR_NOINFO_TEXT;
            }
            catch { }
            return Nombre;
        }

        /// <summary>
        /// Sends an empty authorisation request. If the session is not already allowed and
        /// authenticated, it first runs AGF authentication and makes the call only when that
        /// returns true. A response code of "0" shows the short description. A ProcessingException
        /// is rethrown and propagates out of the menu click handler. Other errors are logged and
        /// shown.
        /// </summary>
        private void AutorizarAuxiliares()
        {
            string messageResult = string.Empty;
            string messageSend = string.Empty;
            string url = string.Empty;
            int iret = -1;
            qualeRex.Beans.Ncd.RelacionAuxiliarProfesional.tipoRelacionAuxiliarProfesional oRelacionAuxiliar =
                new qualeRex.Beans.Ncd.RelacionAuxiliarProfesional.tipoRelacionAuxiliarProfesional();
            try
            {
                messageSend = Serializer.Serializar(oRelacionAuxiliar);
                CUtilReceta.EventRegister(Context, RegisterType.Informacion, "Frm_Principal", "AutorizarAuxiliares", string.Empty);
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Enviar, messageSend, DateTime.Now);

                if ((Context.RealizarPeticiones && Context.AGFAutentificado) || Context.Service.LogInService.AutentificacionAGFProcess())
                {
                    iret = APIGateway.PerformCall(messageSend, ref messageResult, Context.Ip, Context.Puerto, Context);
                }
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Recibir, messageResult, DateTime.Now);
                object retorno = iret == 0 ? APIGateway.processBasicResponse(Context, messageResult, APIGateway.tipoDatos.AutorizarAuxiliares) : null;

                if (retorno != null && retorno is qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType &&
                    ((qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType)retorno).RespuestaOperacion.CodigoRespuesta == "0")
                {
                    CMessageFunctions.ShowExtInfoMessage("Operación autorizar auxiliares correcta.", ((qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType)retorno).RespuestaOperacion.DescripcionCorta, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Autorizar auxiliares");
                }
            }
            catch (qualeRex.Services.CustomException.ProcessingException exc)
            {
                throw exc;
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "AutorizarAuxiliares", "Error autorizando auxiliares.", exc);
                CMessageFunctions.ShowErrorMessage("Error autorizando auxiliares\n" + exc.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error autorizando auxiliares", this);
            }
        }

        private void DesautorizarAuxiliares()
        {
            string messageResult = string.Empty;
            string messageSend = string.Empty;
            int iret = -1;
            qualeRex.Beans.Ncd.DesautorizarAuxiliar.DesautorizarAuxiliar oDesAuxiliar = new qualeRex.Beans.Ncd.DesautorizarAuxiliar.DesautorizarAuxiliar();
            try
            {
                messageSend = Serializer.Serializar(oDesAuxiliar);
                CUtilReceta.EventRegister(Context, RegisterType.Informacion, "Frm_Principal", "DesautorizarAuxiliares", string.Empty);
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Enviar, messageSend, DateTime.Now);

                // && binds tighter than ||, so this is the same test as in AutorizarAuxiliares:
                // authentication runs only when the first pair is not already true.
                if (Context.RealizarPeticiones && Context.AGFAutentificado || Context.Service.LogInService.AutentificacionAGFProcess())
                {
                    iret = APIGateway.PerformCall(messageSend, ref messageResult, Context.Ip, Context.Puerto, Context);
                }
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Recibir, messageResult, DateTime.Now);
                object retorno = iret == 0 ? APIGateway.processBasicResponse(Context, messageResult, APIGateway.tipoDatos.DesautorizarAuxiliares) : null;

                if (retorno != null && retorno is qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType &&
                    ((qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType)retorno).RespuestaOperacion.CodigoRespuesta == "0")
                {
                    CMessageFunctions.ShowExtInfoMessage("Operación desautorizar auxiliares correcta.", ((qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType)retorno).RespuestaOperacion.DescripcionCorta, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Desautorizar auxiliares");
                }
            }
            catch (qualeRex.Services.CustomException.ProcessingException exc)
            {
                throw exc;
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "DesautorizarAuxiliares", "Error desautorizando auxiliares.", exc);
                CMessageFunctions.ShowErrorMessage("Error autorizando auxiliares\n" + exc.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error desautorizando auxiliares", this);
            }
        }

        /// <summary>
        /// The log box's Print helper draws text from checkPrint up to the end for this page and
        /// returns the next character to print. Example: for 5000 characters with the first page
        /// ending at 2100, HasMorePages is set and the next page starts at 2100.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            checkPrint = Context.LogRtf.Print(checkPrint, Context.LogRtf.TextLength, e);

            // Check for more pages
            if (checkPrint < Context.LogRtf.TextLength)
            {
                e.HasMorePages = true;
                return;
            }
            e.HasMorePages = false;
        }

        private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            checkPrint = 0;
        }

        /// <summary>
        /// Context.LogRtf is the same control as richTxtBoxRegistro, so both calls clear one text
        /// box.
        /// </summary>
        private void MItemLimpiarRegistro_Click(object sender, EventArgs e)
        {
            try
            {
                modRegistro.richTxtBoxRegistro.Clear();
                Context.LogRtf.Clear();
            }
            catch
            { }
        }

        private void MItemGuardarRegistro_Click(object sender, EventArgs e)
        {
            modRegistro.SaveLog();
        }

        /// <summary>
        /// Imprime el registro en la impresora elegida en el menú (printDocument1, página a página
        /// con CRichTextBoxPrint).
        /// </summary>
        private void MItemImprimirRegistro_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(Context.ImpresoraGenerica))
                    printDocument1.PrinterSettings.PrinterName = Context.ImpresoraGenerica;
                printDocument1.Print();
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "Frm_Principal", "MItemImprimirRegistro_Click", "Error al tratar de imprimir el Registro de acciones.", exc);
                CMessageFunctions.ShowErrorMessage("Error al tratar de imprimir el Registro de acciones:\n" + exc.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Imprimir Registro", this);
            }
        }

        /// <summary>
        /// Selecting all replaces any selection the user had, and DeselectAll leaves nothing
        /// selected afterwards.
        /// </summary>
        private void MItemCopiarTodoTexto_Click(object sender, EventArgs e)
        {
            try
            {
                modRegistro.richTxtBoxRegistro.SelectAll();
                modRegistro.richTxtBoxRegistro.Copy();
                modRegistro.richTxtBoxRegistro.DeselectAll();

                CMessageFunctions.ShowInfoMessage("El Registro actual se ha copiado al portapapeles de Windows.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Registro copiado con éxito", this);
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "Frm_Principal", "MItemCopiarTodoTexto_Click", "Error al tratar de copiar el texto del Registro de acciones.", exc);
            }
        }

        private void MItemCopiarTextoSelecc_Click(object sender, EventArgs e)
        {
            try
            {
                if (modRegistro.richTxtBoxRegistro.SelectedText.Length > 0)
                {
                    modRegistro.richTxtBoxRegistro.Copy(); 
                    CMessageFunctions.ShowInfoMessage("El texto seleccionado en el Registro se ha copiado al portapapeles de Windows.", 
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Texto copiado con éxito", this);
                }
                else
                {
                    CMessageFunctions.ShowAlertMessage("No hay ningún texto seleccionado en el Registro.\n\nPara utilizar esta opción primero seleccione\nla porción de texto que desea copiar del Registro.",
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay texto seleccionado", this);
                }
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "Frm_Principal", "MItemCopiarTextoSelecc_Click", "Error al tratar de copiar el texto seleccionado en el Registro de acciones.", exc);
            }
        }

        private void MItemDispensarTodas_Click(object sender, EventArgs e)
        {
            modPrescripcionesPendientes.Dispensar();
        }

        private void cambioDeUsuarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeUser();
        }

        
        /// <summary>
        /// Asks the server to cancel the patient-professional relation for the current TIS. A
        /// ProcessingException while parsing the typed response is shown and leaves the result
        /// null, so no success message appears. Other errors are logged and shown.
        /// </summary>
        private void ChangeUser()
        {
            string messageResult = string.Empty;
            string messageSend = string.Empty;
            int iret = -1;
            qualeRex.Beans.Ncd.PeticionAnulacionRelacionPacienteProfesional.tipoPeticionAnulacionRelacionPacienteProfesional resetUser = new qualeRex.Beans.Ncd.PeticionAnulacionRelacionPacienteProfesional.tipoPeticionAnulacionRelacionPacienteProfesional();
            resetUser.IdentificacionPaciente = Context.Paciente.TIS;
            try
            {
                messageSend = Serializer.Serializar(resetUser);
                CUtilReceta.EventRegister(Context, RegisterType.Informacion, "Frm_Principal", "ChangeUser", string.Empty);
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Enviar, messageSend, DateTime.Now);

                if ((Context.RealizarPeticiones && Context.AGFAutentificado) || Context.Service.LogInService.AutentificacionAGFProcess())
                {
                    iret = APIGateway.PerformCall(messageSend, ref messageResult, Context.Ip, Context.Puerto, Context);
                }
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Recibir, messageResult, DateTime.Now);
                object retorno = null;
                try
                {
                    retorno = iret == 0 ? APIGateway.processResponse(Context, typeof(qualeRex.Beans.Ncd.RespuestaAnulacionRelacionPacienteProfesional.tipoRespuestaAnulacionRelacionPacienteProfesional),
                        messageResult, APIGateway.tipoDatos.AnulacionRelacionPacienteProfesional) : null;
                }
                catch (qualeRex.Services.CustomException.ProcessingException exc)
                {
                    exc.Show(this);
                }

                if (retorno != null && retorno is qualeRex.Beans.Ncd.RespuestaAnulacionRelacionPacienteProfesional.tipoRespuestaAnulacionRelacionPacienteProfesional &&
                    ((qualeRex.Beans.Ncd.RespuestaAnulacionRelacionPacienteProfesional.tipoRespuestaAnulacionRelacionPacienteProfesional)retorno).RespuestaOperacion.CodigoRespuesta == "0")
                {
                    CMessageFunctions.ShowExtInfoMessage("Operación resetear usuario receta electrónica correcta.",
                        "Se ha reseteado correctamente el usuario de receta electrónica.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Resetear Usuario");
                }
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "cambioDeUsuarioToolStripMenuItem_Click",
                    "Error cambiando el usuario.", exc);
                CMessageFunctions.ShowErrorMessage("Error cambiando el usuario\n" + exc.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error cambiando el usuario", this);
            }
        }

        /// <summary>
        /// Two checks. First, the profile is compared by underlying value: a higher number than the
        /// minimum is refused, and equal values pass. Second, a logged-in patient is required when
        /// asked, optionally warning and starting a patient change, which still returns false. The
        /// Context parameter hides the field of the same name. Errors are logged and return false.
        /// </summary>
        internal bool CheckRequirements(SessionContext Context, bool bRequierePaciente, bool bComunicarAlUsuario, qualeRex.Model.enPerfilUsuario enumPrivilegiosMinimos)
        {
            try
            {
                if (Convert.ToInt32(Context.PerfilUsuario) > Convert.ToInt32(enumPrivilegiosMinimos))
                {
                    CMessageFunctions.ShowExtAlertMessage("El usuario identificado no tiene permiso para realizar esta operación.",
                        "Para poder realizar esta solicitud al servidor remoto de Receta Electrónica, identifíquese con un Usuario de tipo: " +
                         enumPrivilegiosMinimos.ToString(), GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Permiso denegado");
                    return false;
                }

                if (bRequierePaciente && !qualeRex.Controller.CtrlCPaciente.IsLogged(Context.Paciente))
                {
                    if (bComunicarAlUsuario)
                    {
                        CMessageFunctions.ShowExtAlertMessage("No se ha identificado a ningún Paciente.",
                             "Para poder realizar ciertas solicitudes al servidor remoto de Receta Electrónica, <b>es necesario</b> que se identifique a un Paciente sobre el que se realizaran dichas solicitudes.\n\nPor favor, identifique al Paciente.",
                              GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Paciente no identificado");
                        CambiarPaciente();
                    }
                    return false;
                }
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "ModPrescripcionesPendientes", "Error inesperado comprobando los requisitos para efectuar la dispensación.", exc);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Like CambiarPaciente but without asking for a new patient. Both patient objects are
        /// cleared, so the labels fall back to their placeholders.
        /// </summary>
        private void finalizarSesiónPacienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            modDispensaciones.LimpiarTabDispensaciones();
            modPrescripcionesPendientes.CleanTabPrescripciones();
            FinSesionPaciente();            
            Context.Configuracion.Paciente.ClearData();
            Context.Paciente.Clear();
            EstablecerConfiguracionCargada();
        }

        private void Frm_Principal_FormClosed(object sender, FormClosedEventArgs e)
        {
            CustomDispose();
            eRGenFunctions.CVarias.ReduceMemory();
        }

        /// <summary>
        /// Undoes the subscriptions made in ControlEventosInternos and Load, plus handlers on the
        /// pending module's diligence controls. It also disposes each module's binding source and
        /// detaches the printer item clicks. Everything runs in one try, so an exception silently
        /// skips the remaining steps.
        /// </summary>
        private void CustomDispose()
        {
            try
            {
                if (Context != null && Context.Configuracion != null && Context.Paciente != null)
                {
                    Context.Configuracion.Paciente.CIPChanged -= new EventHandler(Paciente_CIPChanged);
                    Context.Configuracion.Paciente.NombreChanged -= new EventHandler(Paciente_NombreChanged);
                    Context.Configuracion.Paciente.RegimenChanged -= new EventHandler(Paciente_RegimenChanged);
                }
                //Control del splitter pendientes de una página
                modPrescripcionesPendientes.PendientesMainSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modPrescripcionesPendientes.PendientesMainSplitContainerControl_Panel1_SizeChanged);
                modPrescripcionesPendientes.PendientesSubSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modPrescripcionesPendientes.PendientesSubSplitContainerControl_Panel1_SizeChanged);
                modPrescripcionesPendientes.comboBoxTipo.SelectedIndexChanged -= new EventHandler(modPrescripcionesPendientes.comboBoxTipo_SelectedIndexChanged);
                modPrescripcionesPendientes.comboBoxMotivo.SelectedIndexChanged -= new EventHandler(modPrescripcionesPendientes.comboBoxMotivo_SelectedIndexChanged);
                modPrescripcionesPendientes.memoEditObservaciones.EditValueChanged -= new EventHandler(modPrescripcionesPendientes.memoEditObservaciones_EditValueChanged);
                //Control del splitter dispensaciones pendientes firmar de una página
                modDispensaciones.DispensacionesMainSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modDispensaciones.DispensacionesMainSplitContainerControl_Panel1_SizeChanged);
                modDispensaciones.DispensacionesSubSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modDispensaciones.DispensacionesSubSplitContainerControl_Panel1_SizeChanged);
                if (modDispensaciones.bsDispensaciones != null)
                {
                    modDispensaciones.bsDispensaciones.Dispose();
                }
                //Control del splitter dispensaciones anulables
                modDispensacionesAnulables.AnulablesMainSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modDispensacionesAnulables.AnulablesMainSplitContainerControl_Panel1_SizeChanged);
                modDispensacionesAnulables.AnulablesSubSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modDispensacionesAnulables.AnulablesSubSplitContainerControl_Panel1_SizeChanged);
                if (modDispensacionesAnulables.bsAnulaciones != null)
                {
                    modDispensacionesAnulables.bsAnulaciones.Dispose();
                }
                //Control del splitter pendientes firmar
                modPendientesFirma.PFMainSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modPendientesFirma.PFMainSplitContainerControl_Panel1_SizeChanged);
                modPendientesFirma.PFSubSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modPendientesFirma.PFSubSplitContainerControl_Panel1_SizeChanged);
                if (modPendientesFirma.bsDispensacionesPF != null)
                {
                    modPendientesFirma.bsDispensacionesPF.Dispose();
                }
                //Control del splitter dispensaciones de una página
                modConsultaDispensaciones.DispensacionesMainSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modConsultaDispensaciones.MainSplitContainerControl_Panel1_SizeChanged);
                modConsultaDispensaciones.DispensacionesSubSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modConsultaDispensaciones.SubSplitContainerControl_Panel1_SizeChanged);
                if (modConsultaDispensaciones.bindingSource != null)
                {
                    modConsultaDispensaciones.bindingSource.Dispose();
                }
                //Control del splitter facturación
                modFacturacion.FactMainSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modFacturacion.FactMainSplitContainerControl_Panel1_SizeChanged);
                modFacturacion.subSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modFacturacion.subSplitContainerControl_Panel1_SizeChanged);
                if (modFacturacion.bsDispensacionesFact != null)
                {
                    modFacturacion.bsDispensacionesFact.Dispose();
                }
                //Control del splitter 2.0
                modHistorico.MainSplitContainer.Panel1.SizeChanged -= new EventHandler(modHistorico.MainSplitContainer_SizeChanged);
                modHistorico.SubSplitContainer.Panel1.SizeChanged -= new EventHandler(modHistorico.SubSplitContainer_SizeChanged);                
                if (modHistorico.bindingHistorico != null)
                {
                    modHistorico.bindingHistorico.Dispose();
                }
                //Control del splitter cotejo
                modCotejo.MainSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modCotejo.MainSplitContainerControl_Panel1_SizeChanged);
                modCotejo.SubSplitContainerControl.Panel1.SizeChanged -= new EventHandler(modCotejo.SubSplitContainerControl_Panel1_SizeChanged);
                 if (modCotejo.bindingSource != null)
                {
                    modCotejo.bindingSource.Dispose();
                }
               
                foreach (ToolStripMenuItem item in MItemImpresora.DropDownItems)
                {
                    item.Click -= new EventHandler(EstablecerImpresora);
                }
            }
            catch { }
        }

        private void MItemConsultaCierreFacturacion_Click(object sender, EventArgs e)
        {
            FrmCambioFechaCierreFacturacion frm = null;
            try
            {
                // false opens the dialog in consult mode. The next handler passes true to allow
                // changing the date.
                frm = new FrmCambioFechaCierreFacturacion(Context, false);
                frm.ShowDialog(this);
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "MItemConsultaCierreFacturacion_Click", "Ha ocurrido un error en el uso del formulario.", exc);
            }
            finally
            {
                if (frm != null) frm.Dispose();
                frm = null;
            }
        }

        private void MItemEstablecerCierreFacturacion_Click(object sender, EventArgs e)
        {
            FrmCambioFechaCierreFacturacion frm = null;
            try
            {
                frm = new FrmCambioFechaCierreFacturacion(Context, true);
                frm.ShowDialog(this);
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "MItemEstablecerCierreFacturacion_Click", "Ha ocurrido un error en el uso del formulario.", exc);
            }
            finally
            {
                if (frm != null) frm.Dispose();
                frm = null;
            }
        }

        private void MItemTerminalServer_Click(object sender, EventArgs e)
        {
            // Port configuration dialog, reachable only in terminal server sessions since the item
            // is hidden otherwise.
            Frm_Puerto fPuerto = new Frm_Puerto(Context);
            fPuerto.ShowDialog(this);
        }

        /// <summary>
        /// Método de entrada a la carga del resultado del cotejo con el servidor. 
        /// </summary>
        /// <param name="listaCotejada">Lista de las dispensaciones incorporadas.</param>
        /// <param name="listaProdUnassigned">Lista de los productos no descodificados.</param>
        public void CargaCotejoServidor(List<qualeRex.Model.Historico> listaCotejada, List<string> listaProdUnassigned, Dictionary<string, int> dict, DateTime ptInFechaDesde, DateTime ptInFechaHasta)
        {
            // Selecting the Cotejo page raises SelectedPageChanged when the page actually changes.
            // ManageSelectedPage then resets the Cotejo dates before the server results are
            // loaded. If Cotejo is already selected, no reset happens.
            xTabControl.SelectedTabPage = xTPageCotejo;
            modCotejo.CargaCotejoServidor(listaCotejada, listaProdUnassigned, dict, ptInFechaDesde, ptInFechaHasta);
        }

    }
}
