/*
 * Models the extra detail of a prescription as a tree of XmlSerializer classes:
 * tipoPrescripcionInfoAdicional holds the prescriber, creating centre, visa state, dosage and
 * instruction lists, and dosage splits into dose per intake and a schedule. Several nodes are XML
 * choices: an object Item with one XmlElement attribute per allowed type, where the runtime type
 * of the value picks the element name. Constructors pre-create the nested objects that are always
 * expected, while choice slots start null and must be set by the caller. All child elements are
 * unqualified and written in their Order sequence.
 */
namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;

    /// <summary>
    /// Médico que firma la prescripción.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoProfesionalPrescriptor {
        /// <summary>
        /// Once any member carries Order, XmlSerializer requires it on every serialized member of
        /// the class, so a new field needs its own Order number; the numbers fix the output as
        /// numeroColegiado, nombre, apellido1, apellido2.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string numeroColegiado { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string nombre { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string apellido1 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string apellido2 { get; set; }
    }

    /// <summary>
    /// Información adicional de una prescripción (FrmExtendedReport).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoPrescripcionInfoAdicional {
        /// <summary>
        /// Pre-building these four objects and the list keeps nested assignments such as
        /// posologia.pauta.otraPauta from hitting a null, and makes the serializer emit each
        /// element even when nothing inside it was set; viaAdministracionPrescrita is the only
        /// reference member not set here, so it is omitted unless assigned.
        /// </summary>
        public tipoPrescripcionInfoAdicional() {
            this.profesionalCreador = new tipoProfesionalPrescriptor();
            this.centroCreacion = new tipoCentroCreacion();
            this.informacionVisado = new tipoInformacionVisado();
            this.posologia = new tipoPosologia();
            // An empty list still produces an empty instruccionesVDM wrapper element; setting the
            // property to null drops the wrapper from the output.
            this.instruccionesVDM = new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// The first four values are plain strings, so the serializer writes them verbatim without
        /// checking any date or flag format, and leaves out any that are null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string estado { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string fechaInicioTratamiento { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string duracionEnvase { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string domiciliaria { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public tipoProfesionalPrescriptor profesionalCreador { get; set; }
        /// <summary>
        /// centroCreacion is never null on a new instance, but its Item starts null, so the
        /// centroCreacion element is written empty until a primaria or especializada centre is
        /// assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public tipoCentroCreacion centroCreacion { get; set; }
        /// <summary>
        /// This member's type comes from the Edis.Comu namespace rather than ComunV3, and with no
        /// default from the constructor it stays null and is skipped.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public qualeRex.Beans.Edis.Comu.tipoViaAdministracion viaAdministracionPrescrita { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public tipoInformacionVisado informacionVisado { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public tipoPosologia posologia { get; set; }
        /// <summary>
        /// XmlArray with XmlArrayItem wraps the strings in one instruccionesVDM element, each entry
        /// becoming an instruccion child; a list of two strings yields one wrapper holding two
        /// instruccion elements in list order.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        [System.Xml.Serialization.XmlArrayItemAttribute("instruccion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Collections.Generic.List<string> instruccionesVDM { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string instruccionesAdicionales { get; set; }
    }

    /// <summary>
    /// Centro donde se creó la prescripción: de primaria o de especializada.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoCentroCreacion {
        /// <summary>
        /// Both attributes share Order 0 because they describe one choice slot: a
        /// tipoCentroPrimaria value is written as primaria and a tipoCentroEspecializada as
        /// especializada, and on reading the element name selects which type is created; any other
        /// type in Item makes serialization throw an InvalidOperationException.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("primaria", typeof(tipoCentroPrimaria), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("especializada", typeof(tipoCentroEspecializada), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public object Item { get; set; }
    }

    /// <summary>
    /// Centro de atención primaria.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoCentroPrimaria {
        /// <summary>
        /// A primary-care centre carries only descripcion, while the specialised-care variant below
        /// has four fields; the element name chosen in tipoCentroCreacion tells a reader which
        /// shape follows.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string descripcion { get; set; }
    }

    /// <summary>
    /// Centro de atención especializada.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoCentroEspecializada {
        /// <summary>
        /// The four strings are written in the order centro, organizacion, seccion, servicio, each
        /// omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string centro { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string organizacion { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string seccion { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string servicio { get; set; }
    }

    /// <summary>
    /// Estado del visado de la prescripción.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoInformacionVisado {
        /// <summary>
        /// fechaUltimoEstado is text, not DateTime, so whatever format the caller supplies is sent
        /// unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string fechaUltimoEstado { get; set; }
    }

    /// <summary>
    /// Posología: dosis por toma y pauta.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoPosologia {
        /// <summary>
        /// Both parts are pre-created, so a posologia element always contains dosisToma and pauta
        /// elements, though each one's choice Item is still null until set.
        /// </summary>
        public tipoPosologia() {
            this.dosisToma = new tipoDosisToma();
            this.pauta = new tipoPauta();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoDosisToma dosisToma { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoPauta pauta { get; set; }
    }

    /// <summary>
    /// Dosis por toma, fija o variable.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoDosisToma {
        /// <summary>
        /// Same choice pattern as tipoCentroCreacion: tipoDosisTomaFija goes out as fija,
        /// tipoDosisTomaVariable as variable, and a null Item leaves an empty dosisToma element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("fija", typeof(tipoDosisTomaFija), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("variable", typeof(tipoDosisTomaVariable), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public object Item { get; set; }
    }

    /// <summary>
    /// Dosis fija por toma; imprimiblePaciente dice cuál de las tres se imprime al paciente.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoDosisTomaFija {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string dosisPrincipal { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string dosisPosologica { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string dosisSolucion { get; set; }
        /// <summary>
        /// imprimiblePaciente has Order 3, so it always comes after the three dose strings inside
        /// the fija element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public tipoImprimiblePaciente imprimiblePaciente { get; set; }
    }

    /// <summary>
    /// Dosis variable por toma.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoDosisTomaVariable {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string unidadDosis { get; set; }
    }

    /// <summary>
    /// Pauta de tomas: días de la semana, distribución fija o variable y otra pauta en texto.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoPauta {
        /// <summary>
        /// The Order values put distribucionSemana first, then the fija or variable choice element,
        /// then otraPauta.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoDistribucionSemanal distribucionSemana { get; set; }
        /// <summary>
        /// Choice slot at Order 1: a tipoDistribucionFija value is written as fija and a
        /// tipoDistribucionVariable as variable; this is a second-level choice, since
        /// tipoDistribucionFija itself chooses between hours and intakes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("fija", typeof(tipoDistribucionFija), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("variable", typeof(tipoDistribucionVariable), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public object Item { get; set; }
        /// <summary>
        /// otraPauta is free text written last, after any distribution choice, and omitted when
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string otraPauta { get; set; }
    }

    /// <summary>
    /// Distribución fija de las tomas: por horas o por ingestas.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoDistribucionFija {
        /// <summary>
        /// tipoHorariaFija is written as horarias and tipoIngestaFija as ingestas; the choice is
        /// keyed by runtime type, so a tipoIngestaVariable placed here is not accepted even though
        /// it shares tipoIngestaBase.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("horarias", typeof(tipoHorariaFija), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ingestas", typeof(tipoIngestaFija), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public object Item { get; set; }
    }

    /// <summary>
    /// Base de las distribuciones por ingestas.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tipoIngestaFija))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tipoIngestaVariable))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoIngestaBase {
    }

    /// <summary>
    /// Distribución fija por ingestas.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoIngestaFija : tipoIngestaBase {
        /// <summary>
        /// tipoIngestaFija derives from tipoIngestaBase, whose XmlInclude attributes register it
        /// and tipoIngestaVariable with the serializer, so a slot typed as the base can hold either
        /// one, marked with xsi:type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoIngestasFijas tomas { get; set; }
    }

    /// <summary>
    /// Ingestas en las que se toma la dosis fija.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoIngestasFijas {
        /// <summary>
        /// Being bool with no Specified companion, every flag is always written as true or false,
        /// so a new instance sends all five intakes as false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public bool desayuno { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool comida { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public bool merienda { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public bool cena { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public bool acostarse { get; set; }
    }

    /// <summary>
    /// Horas en las que se toma la dosis fija.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoHorariaFija {
        /// <summary>
        /// h1 to h24 follow the same rule as the intake flags: all twenty-four are written on every
        /// serialization, false unless set, with Order 0 to 23 fixing their sequence; setting only
        /// h8 and h20 gives two true elements among twenty-two false ones.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public bool h1 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool h2 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public bool h3 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public bool h4 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public bool h5 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public bool h6 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public bool h7 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public bool h8 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public bool h9 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public bool h10 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public bool h11 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public bool h12 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public bool h13 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public bool h14 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public bool h15 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public bool h16 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public bool h17 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
        public bool h18 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public bool h19 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public bool h20 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public bool h21 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public bool h22 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=22)]
        public bool h23 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=23)]
        public bool h24 { get; set; }
    }
}
