namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    [System.Xml.Serialization.XmlRootAttribute("tipoHorariaVariable", Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoHorariaVariable {
        
        private double h1Field;
        
        private bool h1FieldSpecified;
        
        private double h2Field;
        
        private bool h2FieldSpecified;
        
        private double h3Field;
        
        private bool h3FieldSpecified;
        
        private double h4Field;
        
        private bool h4FieldSpecified;
        
        private double h5Field;
        
        private bool h5FieldSpecified;
        
        private double h6Field;
        
        private bool h6FieldSpecified;
        
        private double h7Field;
        
        private bool h7FieldSpecified;
        
        private double h8Field;
        
        private bool h8FieldSpecified;
        
        private double h9Field;
        
        private bool h9FieldSpecified;
        
        private double h10Field;
        
        private bool h10FieldSpecified;
        
        private double h11Field;
        
        private bool h11FieldSpecified;
        
        private double h12Field;
        
        private bool h12FieldSpecified;
        
        private double h13Field;
        
        private bool h13FieldSpecified;
        
        private double h14Field;
        
        private bool h14FieldSpecified;
        
        private double h15Field;
        
        private bool h15FieldSpecified;
        
        private double h16Field;
        
        private bool h16FieldSpecified;
        
        private double h17Field;
        
        private bool h17FieldSpecified;
        
        private double h18Field;
        
        private bool h18FieldSpecified;
        
        private double h19Field;
        
        private bool h19FieldSpecified;
        
        private double h20Field;
        
        private bool h20FieldSpecified;
        
        private double h21Field;
        
        private bool h21FieldSpecified;
        
        private double h22Field;
        
        private bool h22FieldSpecified;
        
        private double h23Field;
        
        private bool h23FieldSpecified;
        
        private double h24Field;
        
        private bool h24FieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public double h1 {
            get {
                return this.h1Field;
            }
            set {
                this.h1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h1Specified {
            get {
                return this.h1FieldSpecified;
            }
            set {
                this.h1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public double h2 {
            get {
                return this.h2Field;
            }
            set {
                this.h2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h2Specified {
            get {
                return this.h2FieldSpecified;
            }
            set {
                this.h2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public double h3 {
            get {
                return this.h3Field;
            }
            set {
                this.h3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h3Specified {
            get {
                return this.h3FieldSpecified;
            }
            set {
                this.h3FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public double h4 {
            get {
                return this.h4Field;
            }
            set {
                this.h4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h4Specified {
            get {
                return this.h4FieldSpecified;
            }
            set {
                this.h4FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public double h5 {
            get {
                return this.h5Field;
            }
            set {
                this.h5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h5Specified {
            get {
                return this.h5FieldSpecified;
            }
            set {
                this.h5FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public double h6 {
            get {
                return this.h6Field;
            }
            set {
                this.h6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h6Specified {
            get {
                return this.h6FieldSpecified;
            }
            set {
                this.h6FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public double h7 {
            get {
                return this.h7Field;
            }
            set {
                this.h7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h7Specified {
            get {
                return this.h7FieldSpecified;
            }
            set {
                this.h7FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public double h8 {
            get {
                return this.h8Field;
            }
            set {
                this.h8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h8Specified {
            get {
                return this.h8FieldSpecified;
            }
            set {
                this.h8FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public double h9 {
            get {
                return this.h9Field;
            }
            set {
                this.h9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h9Specified {
            get {
                return this.h9FieldSpecified;
            }
            set {
                this.h9FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public double h10 {
            get {
                return this.h10Field;
            }
            set {
                this.h10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h10Specified {
            get {
                return this.h10FieldSpecified;
            }
            set {
                this.h10FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public double h11 {
            get {
                return this.h11Field;
            }
            set {
                this.h11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h11Specified {
            get {
                return this.h11FieldSpecified;
            }
            set {
                this.h11FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public double h12 {
            get {
                return this.h12Field;
            }
            set {
                this.h12Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h12Specified {
            get {
                return this.h12FieldSpecified;
            }
            set {
                this.h12FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public double h13 {
            get {
                return this.h13Field;
            }
            set {
                this.h13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h13Specified {
            get {
                return this.h13FieldSpecified;
            }
            set {
                this.h13FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=13)]
        public double h14 {
            get {
                return this.h14Field;
            }
            set {
                this.h14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h14Specified {
            get {
                return this.h14FieldSpecified;
            }
            set {
                this.h14FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public double h15 {
            get {
                return this.h15Field;
            }
            set {
                this.h15Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h15Specified {
            get {
                return this.h15FieldSpecified;
            }
            set {
                this.h15FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public double h16 {
            get {
                return this.h16Field;
            }
            set {
                this.h16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h16Specified {
            get {
                return this.h16FieldSpecified;
            }
            set {
                this.h16FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public double h17 {
            get {
                return this.h17Field;
            }
            set {
                this.h17Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h17Specified {
            get {
                return this.h17FieldSpecified;
            }
            set {
                this.h17FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
        public double h18 {
            get {
                return this.h18Field;
            }
            set {
                this.h18Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h18Specified {
            get {
                return this.h18FieldSpecified;
            }
            set {
                this.h18FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public double h19 {
            get {
                return this.h19Field;
            }
            set {
                this.h19Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h19Specified {
            get {
                return this.h19FieldSpecified;
            }
            set {
                this.h19FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public double h20 {
            get {
                return this.h20Field;
            }
            set {
                this.h20Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h20Specified {
            get {
                return this.h20FieldSpecified;
            }
            set {
                this.h20FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public double h21 {
            get {
                return this.h21Field;
            }
            set {
                this.h21Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h21Specified {
            get {
                return this.h21FieldSpecified;
            }
            set {
                this.h21FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public double h22 {
            get {
                return this.h22Field;
            }
            set {
                this.h22Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h22Specified {
            get {
                return this.h22FieldSpecified;
            }
            set {
                this.h22FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=22)]
        public double h23 {
            get {
                return this.h23Field;
            }
            set {
                this.h23Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h23Specified {
            get {
                return this.h23FieldSpecified;
            }
            set {
                this.h23FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=23)]
        public double h24 {
            get {
                return this.h24Field;
            }
            set {
                this.h24Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool h24Specified {
            get {
                return this.h24FieldSpecified;
            }
            set {
                this.h24FieldSpecified = value;
            }
        }

        public virtual tipoHorariaVariable Clone()
        {
            return ((tipoHorariaVariable)(this.MemberwiseClone()));
        }
    }
}
