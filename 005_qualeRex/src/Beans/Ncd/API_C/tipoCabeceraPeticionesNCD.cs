namespace qualeRex.Beans.Ncd.API_C {
    using System.Xml.Serialization;
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;

    /// <summary>
    /// Cabecera de las peticiones al Nodo: datos del programa que las envía.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_C")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoCabeceraPeticionesNCD {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoCabeceraAgf agf { get; set; }
    }

    /// <summary>
    /// Identificación del paciente en la farmacia: código TIS y modo en que se leyó.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_C")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoIdentificacionPacienteEnFarmacia {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string tis { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoModoIdentificacion modoIdentificacion { get; set; }
    }
}
