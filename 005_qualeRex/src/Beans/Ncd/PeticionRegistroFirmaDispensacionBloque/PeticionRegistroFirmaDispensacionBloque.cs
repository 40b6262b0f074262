using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace qualeRex.Beans.Ncd.PeticionRegistroFirmaDispensacionBloque
{
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroFirmaDispensacionBloque/v1_0")]
    [XmlRoot(Namespace="http://NCD/eRezeta/request/PeticionRegistroFirmaDispensacionBloque/v1_0", IsNullable=false)]
    public class PeticionRegistroFirmaDispensacionBloque : object {
        
        private tipoCabeceraAgf agfField;
        
        private List<tipoDispensacionFirmableConValidacion> dispensacionField;
        
        public PeticionRegistroFirmaDispensacionBloque() {
            this.dispensacionField = new List<tipoDispensacionFirmableConValidacion>();
            this.agfField = new tipoCabeceraAgf();
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoCabeceraAgf agf {
            get {
                return this.agfField;
            }
            set {
                this.agfField = value;
            }
        }
        
        [XmlElementAttribute("dispensacion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public List<tipoDispensacionFirmableConValidacion> dispensacion {
            get {
                return this.dispensacionField;
            }
            set {
                this.dispensacionField = value;
            }
        }
        
        public virtual PeticionRegistroFirmaDispensacionBloque Clone() {
            return ((PeticionRegistroFirmaDispensacionBloque)(this.MemberwiseClone()));
        }
    }
}
