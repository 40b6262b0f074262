/*
 * Maps the reply that lists dispensations ready to bill. The root holds a Dispensaciones wrapper
 * element, and each Item child inside it becomes one RespuestaDispensacionesFacturablesItem. The
 * items use short element names for the date, product, units, price, contribution, financing type
 * and exclusion flag. IFacturarService.ConsultarDispensacionesFacturables returns a list of these
 * items.
 */
namespace qualeRex.Beans.Ncd.RespuestaDispensacionesFacturables
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Respuesta con las dispensaciones pendientes de facturar.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaDispensacionesFacturables/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaDispensacionesFacturables/v1_0", IsNullable=false)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaDispensacionesFacturables
    {
        /// <summary>
        /// The list starts empty, so a reply without the Dispensaciones element gives zero items
        /// rather than null.
        /// </summary>
        public RespuestaDispensacionesFacturables()
        {
            this.Dispensaciones = new System.Collections.Generic.List<RespuestaDispensacionesFacturablesItem>();
        }

        /// <summary>
        /// XmlArray together with XmlArrayItem nests the items as Dispensaciones/Item instead of
        /// repeating them at root level, and IsNullable=false means a null entry is left out rather
        /// than written as nil.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public System.Collections.Generic.List<RespuestaDispensacionesFacturablesItem> Dispensaciones { get; set; }
    }

    /// <summary>
    /// Dispensación facturable: identificador, fecha, producto, envases, PVP, aportación, régimen y si se excluye de la facturación.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaDispensacionesFacturables/v1_0")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaDispensacionesFacturablesItem
    {
        /// <summary>
        /// The identifier is kept as text, so any leading zeros or letters survive.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string Id { get; set; }

        /// <summary>
        /// The date is parsed in XML dateTime format, and a missing element leaves
        /// DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public DateTime Fec { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string Prod { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string Des { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string Num { get; set; }

        /// <summary>
        /// Price and contribution are decimal so the amounts stay exact, and an absent element
        /// reads as 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public decimal Pvp { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public decimal Apor { get; set; }

        /// <summary>
        /// Uses the financing type shared with the V3 common types, so its values must match that
        /// enumeration.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public API_NCD_ComunV3.tipoFinanciacionCredito Tipo { get; set; }

        /// <summary>
        /// A missing element reads as false, which means the item is not excluded.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public bool Exc { get; set; }
    }
}
