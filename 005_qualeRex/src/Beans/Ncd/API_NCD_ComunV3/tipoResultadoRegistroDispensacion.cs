/*
 * Holds the XML result of registering a block of dispensations, which the v2 and v3
 * unsigned-dispensation responses carry as their resultado.
 */
namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;

    /// <summary>
    /// Resultado del registro de un bloque de dispensaciones: el resultado de cada crédito y el
    /// nuevo saldo de copago.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoResultadoRegistroDispensacion {

        /// <summary>
        /// Both members start non-null, so a new or deserialized instance can be read without null
        /// checks.
        /// </summary>
        public tipoResultadoRegistroDispensacion() {
            this.registroDispensacion = new System.Collections.Generic.List<tipoResultadoDispensacion>();
            this.registroCopago = new tipoResultadoRegistroCopago();
        }

        /// <summary>
        /// Applied to a list, XmlElement writes each result as its own repeated
        /// registroDispensacion element with no wrapper, ahead of registroCopago.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("registroDispensacion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.Collections.Generic.List<tipoResultadoDispensacion> registroDispensacion { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoResultadoRegistroCopago registroCopago { get; set; }
    }
}
