/*
 * Builds the request for the pharmacy's dispensations still awaiting signature; apart from the agf
 * header it carries no data, so the header alone identifies what is being asked.
 */
namespace qualeRex.Beans.Ncd.PeticionConsultaDispensacionesPendientesDeFirma
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Petición de las dispensaciones pendientes de firma de la farmacia.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionConsultaDispensacionesPendientesDeFirma/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionConsultaDispensacionesPendientesDeFirma/v1_0", IsNullable=false)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionConsultaDispensacionesPendientesDeFirma
    {
        public PeticionConsultaDispensacionesPendientesDeFirma()
        {
            // The header is built in the constructor, so serializing a new instance already yields
            // a root element with an agf child.
            this.agf = new API_NCD_ComunV3.tipoCabeceraAgf();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_NCD_ComunV3.tipoCabeceraAgf agf { get; set; }
    }
}
