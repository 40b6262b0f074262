using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace qualeRex.Beans.Edis.Mensaj  {
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(Namespace="http://EDIS/esquemas/1.0")]
    [XmlRoot(Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
    public class tipoParametrosOperacionesGestion {
        private tipoParametrosRequeridosOperacionesGestion parametrosRequeridosField;
        public tipoParametrosOperacionesGestion() {
            this.parametrosRequeridosField = new tipoParametrosRequeridosOperacionesGestion();
        }
        [XmlElement(Order=0)]
        public tipoParametrosRequeridosOperacionesGestion parametrosRequeridos {
            get {
                return this.parametrosRequeridosField;
            }
            set {
                this.parametrosRequeridosField = value;
            }
        }
        public virtual tipoParametrosOperacionesGestion Clone() {
            return ((tipoParametrosOperacionesGestion)(this.MemberwiseClone()));
        }
    }
}
