using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace qualeRex.Beans.Ncd.PeticionConsultaTratamientoActivoV3 {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionConsultaTratamientoActivo/v3_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionConsultaTratamientoActivo/v3_0", IsNullable=false)]
    public class PeticionConsultaTratamientoActivo {
        
        private qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCabeceraAgf agfField;
        
        private string tisField;
        
        private qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion modoIdentificacionField;
        
        public PeticionConsultaTratamientoActivo() {
            this.agfField = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCabeceraAgf();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCabeceraAgf agf {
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
        public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion modoIdentificacion {
            get {
                return this.modoIdentificacionField;
            }
            set {
                this.modoIdentificacionField = value;
            }
        }
        
        public virtual PeticionConsultaTratamientoActivo Clone() {
            PeticionConsultaTratamientoActivo newObject = ((PeticionConsultaTratamientoActivo)(this.MemberwiseClone()));
            return newObject;
        }
    }
}
