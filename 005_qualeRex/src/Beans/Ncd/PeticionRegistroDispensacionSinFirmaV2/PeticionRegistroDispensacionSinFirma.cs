namespace qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2
{
    using System.Collections.Generic;
    using System;
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v2_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v2_0", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionRegistroDispensacionSinFirma
    {
        private API_NCD_ComunV3.tipoCabeceraAgf agfField;
        private PeticionRegistroDispensacionSinFirmaCopago copagoField;
        private System.Collections.Generic.List<PeticionRegistroDispensacionSinFirmaDispensacion> dispensacionField;

        public PeticionRegistroDispensacionSinFirma()
        {
            this.dispensacionField = new System.Collections.Generic.List<PeticionRegistroDispensacionSinFirmaDispensacion>();
            this.copagoField = new PeticionRegistroDispensacionSinFirmaCopago();
            this.agfField = new API_NCD_ComunV3.tipoCabeceraAgf();
        }
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_NCD_ComunV3.tipoCabeceraAgf agf
        {
            get
            {
                return this.agfField;
            }
            set
            {
                this.agfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public PeticionRegistroDispensacionSinFirmaCopago Copago
        {
            get
            {
                return this.copagoField;
            }
            set
            {
                this.copagoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dispensacion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public List<PeticionRegistroDispensacionSinFirmaDispensacion> dispensacion
        {
            get
            {
                return this.dispensacionField;
            }
            set
            {
                this.dispensacionField = value;
            }
        }
        
        public virtual PeticionRegistroDispensacionSinFirma Clone()
        {
            return ((PeticionRegistroDispensacionSinFirma)(this.MemberwiseClone()));
        }
    }
}
