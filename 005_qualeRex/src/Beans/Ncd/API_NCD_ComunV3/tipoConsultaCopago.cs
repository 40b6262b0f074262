namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System;
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoConsultaCopago", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoConsultaCopago {
        
        private string tsiField;
        
        private double topeField;
        
        private bool topeFieldSpecified;
        
        private double porcentajeTsiField;
        
        private bool porcentajeTsiFieldSpecified;
        
        private double saldoMensualField;
        
        private bool saldoMensualFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string tsi {
            get {
                return this.tsiField;
            }
            set {
                this.tsiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public double tope {
            get {
                return this.topeField;
            }
            set {
                this.topeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool topeSpecified {
            get {
                return this.topeFieldSpecified;
            }
            set {
                this.topeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public double porcentajeTsi {
            get {
                return this.porcentajeTsiField;
            }
            set {
                this.porcentajeTsiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool porcentajeTsiSpecified {
            get {
                return this.porcentajeTsiFieldSpecified;
            }
            set {
                this.porcentajeTsiFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public double saldoMensual {
            get {
                return this.saldoMensualField;
            }
            set {
                this.saldoMensualField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool saldoMensualSpecified {
            get {
                return this.saldoMensualFieldSpecified;
            }
            set {
                this.saldoMensualFieldSpecified = value;
            }
        }
        
        public virtual tipoConsultaCopago Clone()
		{
			return ((tipoConsultaCopago)(this.MemberwiseClone()));
		}
    }
}
