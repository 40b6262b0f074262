namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoDistribucionSemanal", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoDistribucionSemanal {
        
        private bool lunesField;
        
        private bool martesField;
        
        private bool miercolesField;
        
        private bool juevesField;
        
        private bool viernesField;
        
        private bool sabadoField;
        
        private bool domingoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public bool lunes {
            get {
                return this.lunesField;
            }
            set {
                this.lunesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public bool martes {
            get {
                return this.martesField;
            }
            set {
                this.martesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public bool miercoles {
            get {
                return this.miercolesField;
            }
            set {
                this.miercolesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public bool jueves {
            get {
                return this.juevesField;
            }
            set {
                this.juevesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public bool viernes {
            get {
                return this.viernesField;
            }
            set {
                this.viernesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public bool sabado {
            get {
                return this.sabadoField;
            }
            set {
                this.sabadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public bool domingo {
            get {
                return this.domingoField;
            }
            set {
                this.domingoField = value;
            }
        }

        public virtual tipoDistribucionSemanal Clone()
        {
            return ((tipoDistribucionSemanal)(this.MemberwiseClone()));
        }
    }
}
