namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoIngestasVariables", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoIngestasVariables {
        
        private double desayunoField;
        
        private bool desayunoFieldSpecified;
        
        private double comidaField;
        
        private bool comidaFieldSpecified;
        
        private double meriendaField;
        
        private bool meriendaFieldSpecified;
        
        private double cenaField;
        
        private bool cenaFieldSpecified;
        
        private double acostarseField;
        
        private bool acostarseFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public double desayuno {
            get {
                return this.desayunoField;
            }
            set {
                this.desayunoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool desayunoSpecified {
            get {
                return this.desayunoFieldSpecified;
            }
            set {
                this.desayunoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public double comida {
            get {
                return this.comidaField;
            }
            set {
                this.comidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool comidaSpecified {
            get {
                return this.comidaFieldSpecified;
            }
            set {
                this.comidaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public double merienda {
            get {
                return this.meriendaField;
            }
            set {
                this.meriendaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool meriendaSpecified {
            get {
                return this.meriendaFieldSpecified;
            }
            set {
                this.meriendaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public double cena {
            get {
                return this.cenaField;
            }
            set {
                this.cenaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cenaSpecified {
            get {
                return this.cenaFieldSpecified;
            }
            set {
                this.cenaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public double acostarse {
            get {
                return this.acostarseField;
            }
            set {
                this.acostarseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool acostarseSpecified {
            get {
                return this.acostarseFieldSpecified;
            }
            set {
                this.acostarseFieldSpecified = value;
            }
        }

        public virtual tipoIngestasVariables Clone()
        {
            return ((tipoIngestasVariables)(this.MemberwiseClone()));
        }
    }
}
