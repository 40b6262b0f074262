namespace qualeRex.Beans.Ncd.PeticionConsultaInformacionAdicionalPrescripcion {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionConsultaInformacionAdicionalPrescripcion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionConsultaInformacionAdicionalPrescripcion/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionConsultaInformacionAdicionalPrescripcion {
        private Ncd.API_NCD_ComunV3.tipoCabeceraAgf agfField;
        private string tisField;
        private Ncd.API_NCD_ComunV3.tipoModoIdentificacion modoIdentificacionField;
        private string idPrescripcionField;
        
        public PeticionConsultaInformacionAdicionalPrescripcion() {
            this.agfField = new Ncd.API_NCD_ComunV3.tipoCabeceraAgf();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public Ncd.API_NCD_ComunV3.tipoCabeceraAgf agf {
            get {
                return this.agfField;
            }
            set {
                this.agfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string tis {
            get {
                return this.tisField;
            }
            set {
                this.tisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public Ncd.API_NCD_ComunV3.tipoModoIdentificacion modoIdentificacion {
            get {
                return this.modoIdentificacionField;
            }
            set {
                this.modoIdentificacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string idPrescripcion {
            get {
                return this.idPrescripcionField;
            }
            set {
                this.idPrescripcionField = value;
            }
        }
        
        public virtual PeticionConsultaInformacionAdicionalPrescripcion Clone()
        {
            return ((PeticionConsultaInformacionAdicionalPrescripcion)(this.MemberwiseClone()));
        }
    }
}
