#pragma warning disable 1591

namespace qualeRex.Beans.Ncd.PeticionConsultarPeriodosFacturacion {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionConsultarPeriodosFacturacion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionConsultarPeriodosFacturacion/v1_0", IsNullable=false)]
    public partial class PeticionConsultarPeriodosFacturacion {
        
        private qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCabeceraAgf agfField;
        
        /// <remarks/>
        public PeticionConsultarPeriodosFacturacion() {
			this.agfField = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCabeceraAgf();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCabeceraAgf agf {
            get {
                return this.agfField;
            }
            set {
                this.agfField = value;
            }
        }

		public virtual PeticionConsultarPeriodosFacturacion Clone() {
			return ((PeticionConsultarPeriodosFacturacion)(this.MemberwiseClone()));
		}
	}
}

#pragma warning restore 1591
