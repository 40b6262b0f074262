/*
 * Builds the request that asks to change the billing close date: an agf header followed by the new
 * date, serialized as the root element under its own request namespace.
 */
namespace qualeRex.Beans.Ncd.PeticionCambioDiaFacturacion
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Petición de cambio de la fecha de cierre de la facturación.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionCambioDiaFacturacion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionCambioDiaFacturacion/v1_0", IsNullable=false)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionCambioDiaFacturacion
    {
        public PeticionCambioDiaFacturacion()
        {
            // The header is created up front so callers can fill its fields directly and the agf
            // element is always present.
            this.agf = new API_NCD_ComunV3.tipoCabeceraAgf();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_NCD_ComunV3.tipoCabeceraAgf agf { get; set; }

        /// <summary>
        /// Fecha is sent as an xs:date, so the time of day is dropped and only the calendar day is
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date", Order=1)]
        public DateTime Fecha { get; set; }
    }
}
