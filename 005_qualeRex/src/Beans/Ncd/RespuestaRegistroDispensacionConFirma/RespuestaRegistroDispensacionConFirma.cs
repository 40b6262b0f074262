using System.Collections.Generic;
using System.Xml.Serialization;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using tipoResultadoDispensacion = qualeRex.Beans.Ncd.API_NCD_C.tipoResultadoDispensacion;

namespace qualeRex.Beans.Ncd.RespuestaRegistroDispensacionConFirma
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://NCD/eRezeta/request/RespuestaRegistroDispensacionConFirma/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = false, Namespace = "http://NCD/eRezeta/request/RespuestaRegistroDispensacionConFirma/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaRegistroDispensacionConFirma 
    {
        private tipoAviso avisoField;

        private List<tipoResultadoDispensacion> resultadoField;

        public RespuestaRegistroDispensacionConFirma()
        {
            this.resultadoField = new List<tipoResultadoDispensacion>();
            this.avisoField = new tipoAviso();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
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
        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("registroDispensacion", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public List<tipoResultadoDispensacion> resultado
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

        public virtual RespuestaRegistroDispensacionConFirma Clone()
        {
            return (RespuestaRegistroDispensacionConFirma)this.MemberwiseClone();
        }
    }
}
