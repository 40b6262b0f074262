using System.Xml.Serialization;
using System;

namespace qualeRex.Beans.Ncd.ConsultaFarmacia
{
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/ConsultaFarmacia/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("ConsultaFarmacia", Namespace="http://NCD/eRezeta/request/ConsultaFarmacia/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    public partial class ConsultaFarmaciaType
    {
        private string codigoFarmaciaField;
        private string nombreParcialField;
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
        public string NombreParcial {
            get {
                return this.nombreParcialField;
            }
            set {
                this.nombreParcialField = value;
            }
        }

		public virtual ConsultaFarmaciaType Clone()
		{
			return ((ConsultaFarmaciaType)(this.MemberwiseClone()));
		}
	}
}
