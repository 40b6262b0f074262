namespace qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV3 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v3_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v3_0", IsNullable=false)]
    public class PeticionRegistroDispensacionSinFirma {
        private Ncd.API_NCD_ComunV3.tipoCabeceraAgf agfField;
        private Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaCopago copagoField;
        private System.Collections.Generic.List<Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion> dispensacionField;
        private bool pacienteResidenciadoField;
        
        public PeticionRegistroDispensacionSinFirma() {
            this.dispensacionField = new System.Collections.Generic.List<Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion>();
            this.copagoField = new Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaCopago();
            this.agfField = new Ncd.API_NCD_ComunV3.tipoCabeceraAgf();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public Ncd.API_NCD_ComunV3.tipoCabeceraAgf agf {
            get {
                return this.agfField;
            }
            set {
                this.agfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaCopago Copago {
            get {
                return this.copagoField;
            }
            set {
                this.copagoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dispensacion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public System.Collections.Generic.List<Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion> dispensacion {
            get {
                return this.dispensacionField;
            }
            set {
                this.dispensacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public bool pacienteResidenciado {
            get {
                return this.pacienteResidenciadoField;
            }
            set {
                this.pacienteResidenciadoField = value;
            }
        }
        
        public virtual PeticionRegistroDispensacionSinFirma Clone()
        {
            return ((PeticionRegistroDispensacionSinFirma)(this.MemberwiseClone()));
        }
    }
}
