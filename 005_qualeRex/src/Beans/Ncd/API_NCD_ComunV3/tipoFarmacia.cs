namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoFarmacia", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoFarmacia : tipoFarmaciaBase {
        
        private string idPuestoField;
        
        private string ipPuestoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string idPuesto {
            get {
                return this.idPuestoField;
            }
            set {
                this.idPuestoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string ipPuesto {
            get {
                return this.ipPuestoField;
            }
            set {
                this.ipPuestoField = value;
            }
        }

        public virtual tipoFarmacia Clone()
        {
            return ((tipoFarmacia)(this.MemberwiseClone()));
        }
    }

}
