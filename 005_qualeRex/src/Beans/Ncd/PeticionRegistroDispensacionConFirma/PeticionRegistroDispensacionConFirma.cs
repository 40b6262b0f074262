using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace qualeRex.Beans.Ncd.PeticionRegistroDispensacionConFirma
{
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionConFirma/v1_0")]
    [XmlRoot(Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionConFirma/v1_0", IsNullable=false)]
    public class PeticionRegistroDispensacionConFirma : object {
        
        private tipoCabeceraAgf agfField;
        
        private List<PeticionRegistroDispensacionConFirmaDispensacion> dispensacionField;
        
        public PeticionRegistroDispensacionConFirma() {
            this.dispensacionField = new List<PeticionRegistroDispensacionConFirmaDispensacion>();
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
        public List<PeticionRegistroDispensacionConFirmaDispensacion> dispensacion {
            get {
                return this.dispensacionField;
            }
            set {
                this.dispensacionField = value;
            }
        }
        
        public virtual PeticionRegistroDispensacionConFirma Clone() {
            return ((PeticionRegistroDispensacionConFirma)(this.MemberwiseClone()));
        }
    }
    
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    [XmlType(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionRegistroDispensacionConFirma/v1_0")]
    public class PeticionRegistroDispensacionConFirmaDispensacion : object {
        
        private string idCreditoField;
        
        private tipoDocumentoDispensacion documentoDispensacionField;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="positiveInteger", Order=0)]
        public string idCredito {
            get {
                return this.idCreditoField;
            }
            set {
                this.idCreditoField = value;
            }
        }
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoDocumentoDispensacion documentoDispensacion {
            get {
                return this.documentoDispensacionField;
            }
            set {
                this.documentoDispensacionField = value;
            }
        }
        
        public virtual PeticionRegistroDispensacionConFirmaDispensacion Clone() {
            return ((PeticionRegistroDispensacionConFirmaDispensacion)(this.MemberwiseClone()));
        }
    }
}
