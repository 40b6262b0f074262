namespace qualeRex.Beans.Ncd.PeticionConsultaDiaFacturacion
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionConsultaDiaFacturacion/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionConsultaDiaFacturacion/v1_0", IsNullable=false)]
    public class PeticionConsultaDiaFacturacion {

        private qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCabeceraAgf agfField;

        public PeticionConsultaDiaFacturacion() {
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

        public virtual PeticionConsultaDiaFacturacion Clone()
        {
            return ((PeticionConsultaDiaFacturacion)(this.MemberwiseClone()));
        }
    }
}
