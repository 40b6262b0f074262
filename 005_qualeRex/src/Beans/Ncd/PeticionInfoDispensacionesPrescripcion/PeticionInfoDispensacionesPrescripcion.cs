namespace qualeRex.Beans.Ncd.PeticionInfoDispensacionesPrescripcion
{
    using System;
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionInfoDispensacionesPrescripcion/1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionInfoDispensacionesPrescripcion/1_0", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PeticionInfoDispensacionesPrescripcion
    {
        private API_NCD_ComunV3.tipoCabeceraAgf agfField;
        private string idPrescripcionField;

        public PeticionInfoDispensacionesPrescripcion()
        {
            this.agfField = new API_NCD_ComunV3.tipoCabeceraAgf();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_NCD_ComunV3.tipoCabeceraAgf agf
        {
            get
            {
                return this.agfField;
            }
            set
            {
                this.agfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string idPrescripcion
        {
            get
            {
                return this.idPrescripcionField;
            }
            set
            {
                this.idPrescripcionField = value;
            }
        }
        
        public virtual PeticionInfoDispensacionesPrescripcion Clone()
        {
            return ((PeticionInfoDispensacionesPrescripcion)(this.MemberwiseClone()));
        }
    }
}
