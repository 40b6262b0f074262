using System.Xml.Serialization;
using System;

namespace qualeRex.Beans.Ncd.Sincronizacion {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/Sincronizacion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("Sincronizacion", Namespace="http://NCD/eRezeta/request/Sincronizacion/v1_0", IsNullable=false)]
    public class SincronizacionType : object {
        
        private string codigoFarmaciaField;
        
        private string codigoProfesionalField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string CodigoFarmacia {
            get {
                return this.codigoFarmaciaField;
            }
            set {
                this.codigoFarmaciaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string CodigoProfesional {
            get {
                return this.codigoProfesionalField;
            }
            set {
                this.codigoProfesionalField = value;
            }
        }
        
        public virtual SincronizacionType Clone() {
            return ((SincronizacionType)(this.MemberwiseClone()));
        }
    }
}
