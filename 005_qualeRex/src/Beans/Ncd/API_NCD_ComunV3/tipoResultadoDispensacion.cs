using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
	[XmlRoot(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
	public class tipoResultadoDispensacion {
        private string idCreditoField;
        private string idDispensacionField;
        private System.Collections.Generic.List<tipoMensajesValidacion> mensajeValidacionField;
        private tipoAviso avisoField;
        public tipoResultadoDispensacion() {
            this.avisoField = new tipoAviso();
            this.mensajeValidacionField = new System.Collections.Generic.List<tipoMensajesValidacion>();
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger", Order=0)]
        public string idCredito {
            get {
                return this.idCreditoField;
            }
            set {
                this.idCreditoField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger", Order=1)]
        public string idDispensacion {
            get {
                return this.idDispensacionField;
            }
            set {
                this.idDispensacionField = value;
            }
        }
        [XmlElement("mensajeValidacion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public System.Collections.Generic.List<tipoMensajesValidacion> mensajeValidacion {
            get {
                return this.mensajeValidacionField;
            }
            set {
                this.mensajeValidacionField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public tipoAviso aviso {
            get {
                return this.avisoField;
            }
            set {
                this.avisoField = value;
            }
        }

        public virtual tipoResultadoDispensacion Clone() {
            return ((tipoResultadoDispensacion)(this.MemberwiseClone()));
        }
    }
}
