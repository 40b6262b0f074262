/*
 * Builds the request for a patient's voidable dispensations: an agf header, the way the patient is
 * identified, and the tis value, written as child elements in that order under the request's own
 * root element.
 */
namespace qualeRex.Beans.Ncd.PeticionConsultaDispensacionesAnulables
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Petición de las dispensaciones anulables del paciente.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionConsultaDispensacionesAnulables/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionConsultaDispensacionesAnulables/v1_0", IsNullable=false)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionConsultaDispensacionesAnulables
    {
        public PeticionConsultaDispensacionesAnulables()
        {
            // Only agf is pre-created; modoIdentificacion and tis are left for the caller to fill.
            this.agf = new API_NCD_ComunV3.tipoCabeceraAgf();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_NCD_ComunV3.tipoCabeceraAgf agf { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public API_NCD_ComunV3.tipoModoIdentificacion modoIdentificacion { get; set; }

        /// <summary>
        /// tis is passed as plain text and omitted from the XML when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string tis { get; set; }
    }
}
