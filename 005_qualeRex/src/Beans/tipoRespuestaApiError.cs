namespace qualeRex.Beans
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Error que devuelve el propio API cuando no puede atender una petición, en lugar de la
    /// respuesta esperada (APIGateway.processBasicResponse).
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaApiError/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("RespuestaApiError", Namespace="http://NCD/eRezeta/request/RespuestaApiError/v1_0", IsNullable=false)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoRespuestaApiError
    {
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public Ncd.RespuestaAccion.tipoRespuestaOperacion RespuestaOperacion { get; set; }
    }
}
