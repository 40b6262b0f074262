namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoFarmaciaBase", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tipoFarmacia))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoFarmaciaBase {
        
        private string idField;
        
        private string descripcionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }

        public virtual tipoFarmaciaBase Clone()
        {
            return ((tipoFarmaciaBase)(this.MemberwiseClone()));
        }
    }
}
