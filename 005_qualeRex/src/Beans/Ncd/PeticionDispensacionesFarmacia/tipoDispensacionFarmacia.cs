/*
 * Describes one dispensation entry, its id and date, as written inside the pharmacy dispensation
 * list request.
 */
namespace qualeRex.Beans.Ncd.PeticionDispensacionesFarmacia
{
    using System.Xml.Serialization;

    /// <summary>
    /// Dispensación de la farmacia en la lista que se envía a facturar.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/DispensacionesFarmacia/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoDispensacionFarmacia {

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string IdDispensacion { get; set; }

        /// <summary>
        /// Fecha has no DataType, so unlike the date-only fields elsewhere it is written as a full
        /// xs:dateTime, time of day included.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public System.DateTime Fecha { get; set; }
    }
}
