namespace qualeRex.Beans.Ncd.ProfesionalesFarmacia {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/ProfesionalesFarmacia/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("ProfesionalesFarmacia", Namespace="http://NCD/eRezeta/request/ProfesionalesFarmacia/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProfesionalesFarmaciaType {
        private string codigoFarmaciaField;
        private System.Collections.Generic.List<tipoListaProfesionalesFarmacia> listaProfesionalesFarmaciaField;
        
        public ProfesionalesFarmaciaType() {
            this.listaProfesionalesFarmaciaField = new System.Collections.Generic.List<tipoListaProfesionalesFarmacia>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string CodigoFarmacia {
            get {
                return this.codigoFarmaciaField;
            }
            set {
                this.codigoFarmaciaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ListaProfesionalesFarmacia", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public System.Collections.Generic.List<tipoListaProfesionalesFarmacia> ListaProfesionalesFarmacia {
            get {
                return this.listaProfesionalesFarmaciaField;
            }
            set {
                this.listaProfesionalesFarmaciaField = value;
            }
        }
        
        public virtual ProfesionalesFarmaciaType Clone()
        {
            return ((ProfesionalesFarmaciaType)(this.MemberwiseClone()));
        }
    }
}
