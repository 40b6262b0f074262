using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
	[XmlRoot(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
	public class tipoElementoSimple {
        private string codigoNacionalField;
        private string descripcionField;
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string codigoNacional {
            get {
                return this.codigoNacionalField;
            }
            set {
                this.codigoNacionalField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }

        public virtual tipoElementoSimple Clone() {
            return ((tipoElementoSimple)(this.MemberwiseClone()));
        }
    }
}
