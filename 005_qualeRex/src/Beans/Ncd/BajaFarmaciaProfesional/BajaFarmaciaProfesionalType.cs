namespace qualeRex.Beans.Ncd.BajaFarmaciaProfesional
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/BajaFarmaciaProfesional/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("BajaFarmaciaProfesional", Namespace="http://NCD/eRezeta/request/BajaFarmaciaProfesional/v1_0", IsNullable=false)]
    public class BajaFarmaciaProfesionalType {
        
        private string codigoFarmaciaField;
        
        private string codigoProfesionalField;
        
        private System.DateTime fechaInicioField;

        private bool fechaInicioFieldSpecified; 

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string CodigoFarmacia {
            get {
                return this.codigoFarmaciaField;
            }
            set {
                this.codigoFarmaciaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string CodigoProfesional {
            get {
                return this.codigoProfesionalField;
            }
            set {
                this.codigoProfesionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date", Order=2)]
        public System.DateTime FechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FechaInicioSpecified {
            get {
                return this.fechaInicioFieldSpecified;
            }
            set {
                this.fechaInicioFieldSpecified = value;
            }
        }

        public virtual BajaFarmaciaProfesionalType Clone()
        {
            return ((BajaFarmaciaProfesionalType)(this.MemberwiseClone()));
        }


    }
}
