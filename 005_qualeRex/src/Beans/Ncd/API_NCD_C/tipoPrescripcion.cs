namespace qualeRex.Beans.Ncd.API_NCD_C {
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Prescripción de la primera versión del API. Tiene los mismos datos que la del esquema común;
    /// es un tipo propio para que el módulo distinga la primera versión de las siguientes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun")]
    [System.Xml.Serialization.XmlRootAttribute("tipoPrescripcion", Namespace="http://NCD/eRezeta/request/API_NCD_Comun", IsNullable=true)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoPrescripcion : qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion {
    }
}
