using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Robot;
using qualeRex.Classes;
using qualeRex.Controller;
using API_NCD_C = qualeRex.Beans.Ncd.API_NCD_C;
using API_NCD_ComunV3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;
using Edis = qualeRex.Beans.Edis.Comu;

namespace qualeRex.Model
{
    /// <summary>
    /// Fila de la parrilla de prescripciones pendientes: un crédito de una prescripción, con el
    /// medicamento prescrito y el que se prepara para dispensar. Las propiedades que lee el
    /// componente del robot por reflexión (IsReadyForDispensing, CodigoDispensado,
    /// UnidadesDispensado, Iconos, IdSpool, EnRobot) son de lectura y escritura.
    /// </summary>
    public class CreditoPrescripcion
    {
        #region Atributos

        private SessionContext _context;
        private ItemData _medicamentoPRESCRITO;
        private ItemData _medicamentoDISPENSADO;
        private RichTextBox _alertasServicio = new RichTextBox();

        private bool _esDispensacionValida = true;
        private int _sizeColumnIconosCred = 0;
        private int _sizeColumnIconosPresc = 0;
        private int _sizeColumnMarcas = 0;
        private object _iconosCred = null;
        private object _iconosPresc = null;
        private object _iconoTipoReceta = null;

        #endregion

        #region Constructor

        public CreditoPrescripcion(SessionContext context)
        {
            _context = context;
            _medicamentoPRESCRITO = new ItemData(context, null);
            _medicamentoDISPENSADO = new ItemData(context, null);
            // Al limpiar el medicamento dispensado la fila vuelve a poder prepararse.
            _medicamentoDISPENSADO.ItemDataCleared += MedicamentoDISPENSADO_ItemDataCleared;
            mostrarMensajeAporFarmatic = true;
        }

        #endregion

        #region Propiedades: sesión y datos del servicio

        public SessionContext Context
        {
            get { return _context; }
        }

        /// <summary>
        /// Prescripción recibida de la primera versión del API; null si vino de las siguientes.
        /// </summary>
        public API_NCD_C.tipoPrescripcion PrescripcionObj { get; set; }

        /// <summary>
        /// Prescripción recibida de la segunda o tercera versión del API.
        /// </summary>
        public API_NCD_ComunV3.tipoPrescripcion PrescripcionObjV2 { get; set; }

        public Edis.tipoCredito CreditoObj { get; set; }

        public Edis.tipoCredito CreditoObjV2 { get; set; }

        /// <summary>
        /// Crédito de la fila; null en la fila de una prescripción sin créditos.
        /// </summary>
        public Credito credito { get; set; }

        public string IdPrescripcion { get; set; }

        public string IdCredito { get; set; }

        public DateTime? FechaCredito { get; set; }

        /// <summary>
        /// Próxima fecha en que el paciente puede recoger la prescripción.
        /// </summary>
        public DateTime? fechaProximaRecogida
        {
            get
            {
                if (PrescripcionObj != null) return PrescripcionObj.fechaProximaRecogida;
                if (PrescripcionObjV2 != null) return PrescripcionObjV2.fechaProximaRecogida;
                return null;
            }
        }

        public bool SelloCampaniaSanitaria
        {
            get
            {
                if (PrescripcionObj != null) return PrescripcionObj.selloCampaniaSanitaria;
                return PrescripcionObjV2 != null && PrescripcionObjV2.selloCampaniaSanitaria;
            }
        }

        /// <summary>
        /// La prescripción trae estado de visado.
        /// </summary>
        public bool EstadoVisadoSpecified
        {
            get
            {
                if (PrescripcionObj != null) return PrescripcionObj.estadoVisadoSpecified;
                return PrescripcionObjV2 != null && PrescripcionObjV2.estadoVisadoSpecified;
            }
        }

        /// <summary>
        /// La prescripción requiere visado (trae estado de visado).
        /// </summary>
        public bool RequiereVisado
        {
            get { return EstadoVisadoSpecified; }
        }

        /// <summary>
        /// El elemento prescrito trae visado por indicación.
        /// </summary>
        public bool VisadoPorIndicacion
        {
            get
            {
                API_NCD_ComunV3.tipoPrescripcion prescripcion = PrescripcionObj != null ? PrescripcionObj : PrescripcionObjV2;
                return prescripcion != null && prescripcion.elementoPrescrito != null &&
                       prescripcion.elementoPrescrito.visadoPorIndicacionSpecified && prescripcion.elementoPrescrito.visadoPorIndicacion;
            }
        }

        public bool EsAportacionReducida { get; set; }

        /// <summary>
        /// Último crédito de una prescripción de tratamiento crónico: la parrilla lo sombrea.
        /// </summary>
        public bool EsUltimoCreditoCronico
        {
            get
            {
                API_NCD_ComunV3.tipoPrescripcion prescripcion = PrescripcionObj != null ? PrescripcionObj : PrescripcionObjV2;
                if (prescripcion == null || credito == null || prescripcion.credito == null || prescripcion.credito.Count == 0)
                    return false;
                return prescripcion.tipo == API_NCD_ComunV3.tipoClasePrescripcion.CRONICO &&
                       prescripcion.credito[prescripcion.credito.Count - 1].idCredito == IdCredito;
            }
        }

        /// <summary>
        /// Dispensaciones ya hechas de la prescripción; se piden al servidor la primera vez.
        /// </summary>
        public List<API_NCD_C.TipoDispensacion> ListaDispensaciones { get; set; }

        public API_NCD_ComunV3.tipoDiligencia Diligencia { get; set; }

        /// <summary>
        /// Alertas y errores que devolvió el servicio para esta fila, en RTF.
        /// </summary>
        public RichTextBox AlertasServicio
        {
            get { return _alertasServicio; }
        }

        /// <summary>
        /// Categoría del último mensaje de validación recibido al dispensar.
        /// </summary>
        public string tipoMensajeDispensacion { get; set; }

        /// <summary>
        /// Se pone a false tras avisar una vez de la aportación de Farmatic.
        /// </summary>
        public bool mostrarMensajeAporFarmatic { get; set; }

        #endregion

        #region Propiedades: medicamento prescrito

        public ItemData MedicamentoPRESCRITO
        {
            get { return _medicamentoPRESCRITO; }
        }

        public string CodigoPrescrito
        {
            get { return _medicamentoPRESCRITO.Codigo; }
        }

        public string DescripcionPrescrito
        {
            get { return _medicamentoPRESCRITO.Descripcion; }
        }

        public int UnidadesPrescrito
        {
            get { return _medicamentoPRESCRITO.Unidades; }
        }

        /// <summary>
        /// PVP del medicamento prescrito; null si no tiene PVP en la base de datos.
        /// </summary>
        public decimal? PvpComerPrescrito
        {
            get
            {
                if (_medicamentoPRESCRITO.ExtendedInfo == null || String.IsNullOrEmpty(_medicamentoPRESCRITO.ExtendedInfo.PVP))
                    return null;
                return _medicamentoPRESCRITO.PvpUsado;
            }
        }

        /// <summary>
        /// Aportación del paciente por el medicamento prescrito.
        /// </summary>
        public decimal? PvpCalculadoPrescrito
        {
            get { return String.IsNullOrEmpty(CodigoPrescrito) ? null : CtrlCreditoPrescripcion.GetImporteAportacionAmount(this, _medicamentoPRESCRITO); }
        }

        #endregion

        #region Propiedades: medicamento dispensado

        public ItemData MedicamentoDISPENSADO
        {
            get { return _medicamentoDISPENSADO; }
        }

        public string CodigoDispensado
        {
            get { return _medicamentoDISPENSADO.Codigo; }
            set { _medicamentoDISPENSADO.Codigo = value; }
        }

        public string DescripcionDispensado
        {
            get { return _medicamentoDISPENSADO.Descripcion; }
        }

        public int UnidadesDispensado
        {
            get { return _medicamentoDISPENSADO.Unidades; }
            set { _medicamentoDISPENSADO.Unidades = value; }
        }

        /// <summary>
        /// La fila está preparada para dispensar: tiene medicamento dispensado válido y unidades.
        /// Lo da el medicamento dispensado; la parrilla y el robot lo escriben, pero asignarlo no
        /// lo cambia (para desmarcar una fila se limpia su medicamento dispensado).
        /// </summary>
        public bool IsReadyForDispensing
        {
            get { return !String.IsNullOrEmpty(CodigoDispensado) && UnidadesDispensado > 0 && esDispensacionValida; }
            set { }
        }

        /// <summary>
        /// False cuando el usuario no dio el DNI que pide un psicótropo; vuelve a true al limpiar el
        /// medicamento dispensado.
        /// </summary>
        public bool esDispensacionValida
        {
            get { return _esDispensacionValida; }
            set { _esDispensacionValida = value; }
        }

        public decimal? PvpComerDispensado { get; set; }

        public decimal? PvpCalculadoDispensado { get; set; }

        /// <summary>
        /// Importe que paga el paciente por la fila, calculado con el saldo de copago.
        /// </summary>
        public double ImportePacienteCalculado { get; set; }

        /// <summary>
        /// Importe a pagar tras aplicar el tope de copago.
        /// </summary>
        public decimal? PrecioTotalPagar { get; set; }

        /// <summary>
        /// Actualizar en la base de datos el PVP cambiado para el artículo dispensado.
        /// </summary>
        public bool CambiarPVPBD { get; set; }

        /// <summary>
        /// NIF de quien recoge el medicamento.
        /// </summary>
        public string NIFRecoge { get; set; }

        /// <summary>
        /// Documento de quien recoge un estupefaciente: el NIF de quien recoge, si se tiene.
        /// </summary>
        public API_NCD_ComunV3.tipoDocumentoIdentificacion IdentificacionEstupefaciente
        {
            get
            {
                if (String.IsNullOrEmpty(NIFRecoge))
                    return null;
                API_NCD_ComunV3.tipoDocumentoIdentificacion documento = new API_NCD_ComunV3.tipoDocumentoIdentificacion();
                documento.tipo = API_NCD_ComunV3.tipoClaseDocumentoIdentificacion.NIF;
                documento.id = NIFRecoge;
                return documento;
            }
        }

        #endregion

        #region Propiedades: robot

        public Bitmap Iconos { get; set; }

        public string IdSpool { get; set; }

        public bool EnRobot { get; set; }

        /// <summary>
        /// Índice de la fila de estado del robot (ComponenteRobot.EstadoRecetas).
        /// </summary>
        public string IdEstadoRobot { get; set; }

        /// <summary>
        /// Productos pedidos al robot desde la búsqueda de artículos para esta fila.
        /// </summary>
        public List<Robot_Estado> ListaProductosSolicitados { get; set; }

        #endregion

        #region Propiedades: iconos de la parrilla

        /// <summary>
        /// Iconos de dispensabilidad y marcas del crédito; se montan al leerlos.
        /// </summary>
        public object IconosCred
        {
            get { return CtrlCreditoPrescripcion.MontarIconosCred(this, ref _sizeColumnIconosCred); }
            set { _iconosCred = value; }
        }

        /// <summary>
        /// Iconos de esfera y visado de la prescripción; se montan al leerlos.
        /// </summary>
        public object IconosPresc
        {
            get { return CtrlCreditoPrescripcion.MontarIconosPres(this, ref _sizeColumnIconosPresc); }
            set { _iconosPresc = value; }
        }

        /// <summary>
        /// Icono del régimen de la receta; se monta al leerlo.
        /// </summary>
        public object IconoTipoReceta
        {
            get { return CtrlCreditoPrescripcion.MontarIconoTipoReceta(this); }
            set { _iconoTipoReceta = value; }
        }

        /// <summary>
        /// Iconos de conjunto del artículo (CUtilPreciosMenores.CargarIconosPrescripcion).
        /// </summary>
        public object IconosConjuntos { get; set; }

        public int SizeColumnIconosCred
        {
            get { return _sizeColumnIconosCred; }
        }

        public int SizeColumnIconosPresc
        {
            get { return _sizeColumnIconosPresc; }
        }

        /// <summary>
        /// Ancho del texto de las marcas visuales; se calcula al leer MarcasVisuales.
        /// </summary>
        public int SizeColumnMarcas
        {
            get { return _sizeColumnMarcas; }
        }

        /// <summary>
        /// Ancho de los iconos de conjunto de la fila.
        /// </summary>
        public int SizeIconMarcas { get; set; }

        /// <summary>
        /// Orden de la fila según sus iconos de crédito (MontarIconosCred).
        /// </summary>
        public int ordenacion { get; set; }

        /// <summary>
        /// Marcas de la fila en texto: campaña sanitaria, aportación reducida, visado por
        /// indicación, estupefaciente y psicótropo. Al leerlas calcula su ancho (SizeColumnMarcas).
        /// </summary>
        public string MarcasVisuales
        {
            get
            {
                List<string> marcas = new List<string>();
                if (SelloCampaniaSanitaria) marcas.Add("Campaña");
                if (EsAportacionReducida) marcas.Add("Aport. reducida");
                if (VisadoPorIndicacion) marcas.Add("Visado indicación");
                if (_medicamentoPRESCRITO.EstupefacienteWS) marcas.Add("Estupefaciente");
                if (_medicamentoPRESCRITO.PsicotropoWS) marcas.Add("Psicótropo");
                string texto = String.Join(", ", marcas.ToArray());
                _sizeColumnMarcas = texto.Length == 0 ? 0 : TextRenderer.MeasureText(texto, Control.DefaultFont).Width;
                return texto;
            }
        }

        #endregion

        #region Eventos

        private void MedicamentoDISPENSADO_ItemDataCleared(object sender, EventArgs e)
        {
            _esDispensacionValida = true;
            PvpComerDispensado = null;
            PvpCalculadoDispensado = null;
        }

        #endregion
    }

    /// <summary>
    /// Crédito de una prescripción tal como lo usa el módulo.
    /// </summary>
    public class Credito
    {
        private readonly Edis.tipoCredito _credito;

        public Credito(Edis.tipoCredito credito)
        {
            _credito = credito;
        }

        public string idCredito
        {
            get { return _credito.idCredito; }
        }

        public API_NCD_ComunV3.tipoClaseCredito tipo
        {
            get { return _credito.tipo; }
        }

        public API_NCD_ComunV3.tipoFinanciacionCredito tipoFinanciacion
        {
            get { return _credito.tipoFinanciacion; }
        }

        public string numeroEnvases
        {
            get { return _credito.numeroEnvases; }
        }

        public DateTime fechaDispensacionPrevista
        {
            get { return _credito.fechaDispensacionPrevista; }
        }

        public Edis.tipoElementoPrescrito elementoPrescrito
        {
            get { return _credito.elementoPrescrito; }
        }
    }
}
