using System.Xml.Serialization;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace qualeRex.Beans.Ncd.RespuestaEstablecerIpMensajes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaEstablecerIpMensajes/v1_0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaEstablecerIpMensajes/v1_0", IsNullable=false)]
	public class DatosEquipo : object {
        
        private string ipNuevaField;
        
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string IpNueva {
            get {
                return this.ipNuevaField;
            }
            set {
                this.ipNuevaField = value;
            }
        }
		public virtual DatosEquipo Clone() {
			return ((DatosEquipo)(this.MemberwiseClone()));
		}
    }
}
