using System;
using System.Xml.Serialization;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace qualeRex.Beans.Ncd.PeticionConsultaDispensaciones
{


    #pragma warning disable
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionConsultaDispensaciones/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionConsultaDispensaciones/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PeticionConsultaDispensaciones {
        
        private tipoCabeceraAgf agfField;
        
        private PeticionConsultaDispensacionesPeriodoConsultar periodoConsultarField;

        #region Constructors
        public PeticionConsultaDispensaciones() {
            this.periodoConsultarField = new PeticionConsultaDispensacionesPeriodoConsultar();
            this.agfField = new tipoCabeceraAgf();
        }
        #endregion

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public tipoCabeceraAgf agf {
            get {
                return this.agfField;
            }
            set {
                this.agfField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public PeticionConsultaDispensacionesPeriodoConsultar PeriodoConsultar {
            get {
                return this.periodoConsultarField;
            }
            set {
                this.periodoConsultarField = value;
            }
        }

        public virtual PeticionConsultaDispensaciones Clone() {
            return ((PeticionConsultaDispensaciones)(this.MemberwiseClone()));
        }
    }

    #pragma warning disable
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionConsultaDispensaciones/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PeticionConsultaDispensacionesPeriodoConsultar {
        
        private int anioField;
        
        private int mesField;
        
        private int diaDesdeField;
        
        private bool diaDesdeFieldSpecified;
        
        private int diaHastaField;
        
        private bool diaHastaFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int Anio {
            get {
                return this.anioField;
            }
            set {
                this.anioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public int Mes {
            get {
                return this.mesField;
            }
            set {
                this.mesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public int DiaDesde {
            get {
                return this.diaDesdeField;
            }
            set {
                this.diaDesdeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiaDesdeSpecified {
            get {
                return this.diaDesdeFieldSpecified;
            }
            set {
                this.diaDesdeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public int DiaHasta {
            get {
                return this.diaHastaField;
            }
            set {
                this.diaHastaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiaHastaSpecified {
            get {
                return this.diaHastaFieldSpecified;
            }
            set {
                this.diaHastaFieldSpecified = value;
            }
        }

        public virtual PeticionConsultaDispensacionesPeriodoConsultar Clone() {
            return ((PeticionConsultaDispensacionesPeriodoConsultar)(this.MemberwiseClone()));
        }
    }

}
