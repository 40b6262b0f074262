using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace qualeRex.Beans.Ncd.API_NCD_ComunV3
{
    [XmlRoot(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public class tipoDispensacionFirmable {
        private string idField;
        private tipoDocumentoDispensacion documentoDispensacionField;
        public tipoDispensacionFirmable() {
            this.documentoDispensacionField = new tipoDocumentoDispensacion();
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger", Order=0)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoDocumentoDispensacion documentoDispensacion {
            get {
                return this.documentoDispensacionField;
            }
            set {
                this.documentoDispensacionField = value;
            }
        }

        public virtual tipoDispensacionFirmable Clone() {
            return ((tipoDispensacionFirmable)(this.MemberwiseClone()));
        }
    }
}
