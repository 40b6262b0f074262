using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
	[XmlRoot(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
	public class tipoResultadoDispensacionFirma {
        private string idDispensacionField;
        private tipoAviso avisoField;
        public tipoResultadoDispensacionFirma() {
            this.avisoField = new tipoAviso();
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger", Order=0)]
        public string idDispensacion {
            get {
                return this.idDispensacionField;
            }
            set {
                this.idDispensacionField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoAviso aviso {
            get {
                return this.avisoField;
            }
            set {
                this.avisoField = value;
            }
        }

        public virtual tipoResultadoDispensacionFirma Clone() {
            return ((tipoResultadoDispensacionFirma)(this.MemberwiseClone()));
        }
    }
}
