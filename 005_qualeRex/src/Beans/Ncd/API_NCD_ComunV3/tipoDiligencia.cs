using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace qualeRex.Beans.Ncd.API_NCD_ComunV3
{
    [XmlRoot(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public class tipoDiligencia {
        private tipoClaseDiligencia tipoField;
        private tipoMotivo motivoField;
        private string observacionesField;
        public tipoDiligencia() {
            this.motivoField = new tipoMotivo();
            this.tipoField = new tipoClaseDiligencia();
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoClaseDiligencia tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoMotivo motivo {
            get {
                return this.motivoField;
            }
            set {
                this.motivoField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }

        public virtual tipoDiligencia Clone() {
            return ((tipoDiligencia)(this.MemberwiseClone()));
        }
    }
}
