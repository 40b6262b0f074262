/*
 * Builds the request for the coupon template PDF: the agf header plus an optional sheet count.
 */
namespace qualeRex.Beans.Ncd.PeticionImpresionPlantillaCupones
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Petición de la plantilla de cupones precinto en PDF; Numero es el número de hojas.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionImpresionPlantillaCupones/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionImpresionPlantillaCupones/v1_0", IsNullable=false)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionImpresionPlantillaCupones
    {
        public PeticionImpresionPlantillaCupones()
        {
            this.agf = new API_NCD_ComunV3.tipoCabeceraAgf();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_NCD_ComunV3.tipoCabeceraAgf agf { get; set; }

        /// <summary>
        /// Numero is written only when NumeroSpecified is true, because XmlSerializer pairs the two
        /// by name: a Numero of 5 with NumeroSpecified false sends no Numero element at all, and on
        /// reading the flag is set when the element was present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int Numero { get; set; }

        /// <summary>
        /// Excluded from the XML itself; it serves only as the presence switch for Numero.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumeroSpecified { get; set; }
    }
}
