/*
 * Builds the unsigned dispensation registration request for older API versions. The class name
 * carries a version suffix, but XmlRoot forces the root element name
 * PeticionRegistroDispensacionSinFirma in the same namespace as the current request. The content
 * is only an agf header and a dispensation with a credit id and a document, with no copayment
 * block.
 */
namespace qualeRex.Beans
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Petición de registro sin firma para las versiones del API anteriores a la 1.4, que no
    /// llevan copago.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("PeticionRegistroDispensacionSinFirma", Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v1_0", IsNullable=false)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionRegistroDispensacionSinFirma_v_1_3
    {
        /// <summary>
        /// The header and the dispensation are created up front, so callers can set their fields
        /// without null checks.
        /// </summary>
        public PeticionRegistroDispensacionSinFirma_v_1_3()
        {
            this.agf = new Ncd.API_NCD_ComunV3.tipoCabeceraAgf();
            this.dispensacion = new PeticionRegistroDispensacionSinFirmaDispensacion_v_1_3();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public Ncd.API_NCD_ComunV3.tipoCabeceraAgf agf { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public PeticionRegistroDispensacionSinFirmaDispensacion_v_1_3 dispensacion { get; set; }
    }

    /// <summary>
    /// Dispensación de un crédito sin copago; el documento se crea con la dispensación.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v1_0")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionRegistroDispensacionSinFirmaDispensacion_v_1_3
    {
        /// <summary>
        /// The document is created here, so it exists as soon as the dispensation is built.
        /// </summary>
        public PeticionRegistroDispensacionSinFirmaDispensacion_v_1_3()
        {
            this.documentoDispensacion = new Ncd.API_NCD_ComunV3.tipoDocumentoDispensacion();
        }

        /// <summary>
        /// Held as text, but its schema type is positiveInteger, so the value is expected to be a
        /// whole number above zero.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string idCredito { get; set; }

        /// <summary>
        /// Order places the document after idCredito in the serialized XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public Ncd.API_NCD_ComunV3.tipoDocumentoDispensacion documentoDispensacion { get; set; }
    }
}
