namespace qualeRex.Beans.Ncd.RespuestaRegistroFirmaDispensacionBloque
{
    using System.Xml.Serialization;
    using qualeRex.Beans.Ncd.API_NCD_C;
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaRegistroFirmaDispensacionBloque/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("RespuestaRegistroFirmaDispensacionBloque", Namespace="http://NCD/eRezeta/request/RespuestaRegistroFirmaDispensacionBloque/v1_0", IsNullable=false)]
    public class RespuestaRegistroFirmaDispensacionBloque
    {
        public RespuestaRegistroFirmaDispensacionBloque()
        {
            this.resultadoField = new System.Collections.Generic.List<tipoResultadoDispensacionFirma>();
            this.avisoField = new tipoAviso();
        }

        private tipoAviso avisoField;

        private System.Collections.Generic.List<tipoResultadoDispensacionFirma> resultadoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoAviso aviso
        {
            get
            {
                return this.avisoField;
            }
            set
            {
                this.avisoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("dispensacion", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public System.Collections.Generic.List<tipoResultadoDispensacionFirma> resultado
        {
            get
            {
                return this.resultadoField;
            }
            set
            {
                this.resultadoField = value;
            }
        }

        public virtual RespuestaRegistroFirmaDispensacionBloque Clone()
        {
            return ((RespuestaRegistroFirmaDispensacionBloque)(this.MemberwiseClone()));
        }
    }
}
