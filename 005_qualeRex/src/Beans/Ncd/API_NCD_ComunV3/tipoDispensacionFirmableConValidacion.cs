using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
	[XmlRoot(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
	public class tipoDispensacionFirmableConValidacion {
        private string idField;
        private string documentoDispensacionField;
        private string validadorField;
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger", Order=0)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string documentoDispensacion {
            get {
                return this.documentoDispensacionField;
            }
            set {
                this.documentoDispensacionField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string validador {
            get {
                return this.validadorField;
            }
            set {
                this.validadorField = value;
            }
        }

        public virtual tipoDispensacionFirmableConValidacion Clone() {
            return ((tipoDispensacionFirmableConValidacion)(this.MemberwiseClone()));
        }
    }
}
