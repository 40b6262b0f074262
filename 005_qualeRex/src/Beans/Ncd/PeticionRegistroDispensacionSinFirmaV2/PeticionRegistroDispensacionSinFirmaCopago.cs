namespace qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2
{
    using System;
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionRegistroDispensacionSinFirmaCopago
    {
        private string tSIField;
        private decimal topeField;
        private bool topeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string TSI
        {
            get
            {
                return this.tSIField;
            }
            set
            {
                this.tSIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public decimal Tope
        {
            get
            {
                return this.topeField;
            }
            set
            {
                this.topeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TopeSpecified
        {
            get
            {
                return this.topeFieldSpecified;
            }
            set
            {
                this.topeFieldSpecified = value;
            }
        }
        
        public virtual PeticionRegistroDispensacionSinFirmaCopago Clone()
        {
            return ((PeticionRegistroDispensacionSinFirmaCopago)(this.MemberwiseClone()));
        }
    }
}
