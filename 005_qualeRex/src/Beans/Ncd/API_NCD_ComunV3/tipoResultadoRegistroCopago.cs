using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
	[XmlRoot(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
	public class tipoResultadoRegistroCopago {
        private double nuevoSaldoPacienteField;
        private double nuevoSaldoFarmaciaField;
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public double nuevoSaldoPaciente {
            get {
                return this.nuevoSaldoPacienteField;
            }
            set {
                this.nuevoSaldoPacienteField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public double nuevoSaldoFarmacia {
            get {
                return this.nuevoSaldoFarmaciaField;
            }
            set {
                this.nuevoSaldoFarmaciaField = value;
            }
        }

        public virtual tipoResultadoRegistroCopago Clone() {
            return ((tipoResultadoRegistroCopago)(this.MemberwiseClone()));
        }
    }
}
