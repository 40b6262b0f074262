using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using tipoResultadoDispensacion = qualeRex.Beans.Ncd.API_NCD_C.tipoResultadoDispensacion;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace qualeRex.Beans.Ncd.RespuestaRegistroDispensacionSinFirma
{
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaRegistroDispensacionSinFirma/v1_0")]
    [XmlRoot(Namespace="http://NCD/eRezeta/request/RespuestaRegistroDispensacionSinFirma/v1_0", IsNullable=false)]
    public class RespuestaRegistroDispensacionSinFirma : object {
        
        private tipoAviso avisoField;
        
        private List<tipoResultadoDispensacion> resultadoField;
        
        public RespuestaRegistroDispensacionSinFirma() {
            this.resultadoField = new List<tipoResultadoDispensacion>();
            this.avisoField = new tipoAviso();
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoAviso aviso {
            get {
                return this.avisoField;
            }
            set {
                this.avisoField = value;
            }
        }
        
        [XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        [XmlArrayItemAttribute("registroDispensacion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public List<tipoResultadoDispensacion> resultado {
            get {
                return this.resultadoField;
            }
            set {
                this.resultadoField = value;
            }
        }
        
        public virtual RespuestaRegistroDispensacionSinFirma Clone() {
            return ((RespuestaRegistroDispensacionSinFirma)(this.MemberwiseClone()));
        }
    }
}
