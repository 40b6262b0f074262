using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
	[XmlRoot(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
	public class tipoMensajesValidacion {
        private tipoCategoriaMensajeValidacion categoriaField;
        private tipoMotivo motivoField;
        private string observacionesField;
        public tipoMensajesValidacion() {
            this.motivoField = new tipoMotivo();
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoCategoriaMensajeValidacion categoria {
            get {
                return this.categoriaField;
            }
            set {
                this.categoriaField = value;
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

        public virtual tipoMensajesValidacion Clone() {
            return ((tipoMensajesValidacion)(this.MemberwiseClone()));
        }
    }
}
