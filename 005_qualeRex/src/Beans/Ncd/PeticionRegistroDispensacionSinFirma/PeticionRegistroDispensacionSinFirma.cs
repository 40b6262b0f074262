/*
 * Builds the request that registers one dispensation without signature: an agf header and a
 * dispensacion element, which in turn carries the credit id, the dispensation document and the
 * patient's Copago data. The root constructor pre-creates the header and dispensacion, but
 * documentoDispensacion and Copago inside dispensacion start null, so they are left out of the XML
 * until the caller assigns them.
 */
namespace qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirma
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Petición de registro sin firma de la primera versión del API (desde la 1.4): una sola
    /// dispensación, con los datos de copago del paciente.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v1_0", IsNullable=false)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionRegistroDispensacionSinFirma
    {
        public PeticionRegistroDispensacionSinFirma()
        {
            this.agf = new API_NCD_ComunV3.tipoCabeceraAgf();
            // Because dispensacion is never null on a new request, a caller can set
            // dispensacion.idCredito directly.
            this.dispensacion = new PeticionRegistroDispensacionSinFirmaDispensacion();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_NCD_ComunV3.tipoCabeceraAgf agf { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public PeticionRegistroDispensacionSinFirmaDispensacion dispensacion { get; set; }
    }

    /// <summary>
    /// Dispensación de un crédito con el documento de dispensación y el copago.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v1_0")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionRegistroDispensacionSinFirmaDispensacion
    {
        /// <summary>
        /// idCredito is held as a string but mapped to xs:positiveInteger, so the schema expects a
        /// run of digits greater than zero, such as 123, placed in the element as text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string idCredito { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public API_NCD_ComunV3.tipoDocumentoDispensacion documentoDispensacion { get; set; }

        /// <summary>
        /// The element name Copago, with a capital C, comes from the property name, so renaming the
        /// property changes the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public PeticionRegistroDispensacionSinFirmaDispensacionCopago Copago { get; set; }
    }

    /// <summary>
    /// Copago del paciente: código TSI y tope.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v1_0")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionRegistroDispensacionSinFirmaDispensacionCopago
    {
        /// <summary>
        /// TSI is text and is omitted when null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string TSI { get; set; }

        /// <summary>
        /// Tope goes out only when TopeSpecified is true, through XmlSerializer's name-based
        /// Specified pattern; with the flag left false even a non-zero Tope is dropped, so setting
        /// Tope alone is not enough.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public decimal Tope { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TopeSpecified { get; set; }
    }
}
