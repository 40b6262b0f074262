namespace qualeRex.Beans.Ncd.RespuestaImpresionPlantillaCuponesNumHojas {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaImpresionPlantillaCupones/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaImpresionPlantillaCupones/v1_0", IsNullable=false)]
    public class RespuestaImpresionPlantillaCupones {
        private byte[] pdfField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", Order=0)]
        public byte[] pdf {
            get {
                return this.pdfField;
            }
            set {
                this.pdfField = value;
            }
        }
        
        public virtual RespuestaImpresionPlantillaCupones Clone()
        {
            return ((RespuestaImpresionPlantillaCupones)(this.MemberwiseClone()));
        }
    }
}
