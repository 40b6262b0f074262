namespace qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2
{
    using System;
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionRegistroDispensacionSinFirmaDispensacion
    {
        private string idCreditoField;
        private API_NCD_ComunV3.tipoDocumentoDispensacion documentoDispensacionField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string idCredito
        {
            get
            {
                return this.idCreditoField;
            }
            set
            {
                this.idCreditoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public API_NCD_ComunV3.tipoDocumentoDispensacion documentoDispensacion
        {
            get
            {
                return this.documentoDispensacionField;
            }
            set
            {
                this.documentoDispensacionField = value;
            }
        }
        
        public virtual PeticionRegistroDispensacionSinFirmaDispensacion Clone()
        {
            return ((PeticionRegistroDispensacionSinFirmaDispensacion)(this.MemberwiseClone()));
        }
    }
}
