namespace qualeRex.Beans.Ncd.PeticionDispensacionesFarmacia
{
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/DispensacionesFarmacia/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("FacturacionFarmacia", Namespace="http://NCD/eRezeta/request/DispensacionesFarmacia/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoListaDispensacionesFarmacia {
        
        private System.Collections.Generic.List<tipoDispensacionFarmacia> dispensacionFarmaciaField;
        
        public tipoListaDispensacionesFarmacia() {
            this.dispensacionFarmaciaField = new System.Collections.Generic.List<tipoDispensacionFarmacia>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DispensacionFarmacia", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.Collections.Generic.List<tipoDispensacionFarmacia> DispensacionFarmacia {
            get {
                return this.dispensacionFarmaciaField;
            }
            set {
                this.dispensacionFarmaciaField = value;
            }
        }
        
        public virtual tipoListaDispensacionesFarmacia Clone() {
            return ((tipoListaDispensacionesFarmacia)(this.MemberwiseClone()));
        }
    }
}
