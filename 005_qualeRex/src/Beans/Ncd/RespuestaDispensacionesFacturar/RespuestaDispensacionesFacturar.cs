/*
 * Maps the reply to a billing registration. The Dispensaciones wrapper holds one Item per
 * dispensation sent, and each Item carries its Id and an Excluida flag as XML attributes rather
 * than child elements. IFacturarService.Facturar returns a list of these items.
 */
namespace qualeRex.Beans.Ncd.RespuestaDispensacionesFacturar
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Respuesta al registro de la facturación: una entrada por dispensación enviada.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaDispensacionesFacturar/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaDispensacionesFacturar/v1_0", IsNullable=false)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaDispensacionesFacturar
    {
        public RespuestaDispensacionesFacturar()
        {
            // The list starts empty, so a reply without the wrapper yields an empty list and not
            // null.
            this.Dispensaciones = new System.Collections.Generic.List<RespuestaDispensacionesFacturarItem>();
        }

        /// <summary>
        /// Items are nested as Dispensaciones/Item, the same layout as the billable-dispensations
        /// reply.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public System.Collections.Generic.List<RespuestaDispensacionesFacturarItem> Dispensaciones { get; set; }
    }

    /// <summary>
    /// Dispensación facturada o excluida.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaDispensacionesFacturar/v1_0")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaDispensacionesFacturarItem
    {
        /// <summary>
        /// Id and Excluida are attributes on the Item element, not child elements.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id { get; set; }

        /// <summary>
        /// An absent attribute reads as false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Excluida { get; set; }
    }
}
