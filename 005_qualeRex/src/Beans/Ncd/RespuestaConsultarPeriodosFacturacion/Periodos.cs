using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace qualeRex.Beans.Ncd.RespuestaConsultarPeriodosFacturacion {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultarPeriodosFacturacion/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaConsultarPeriodosFacturacion/v1_0", IsNullable=false)]
    public class Periodos {
        
        private PeriodosActual actualField;
        
        private PeriodosActualMenos1 actualMenos1Field;
        
        private PeriodosActualMenos2 actualMenos2Field;
        
        private PeriodosActualMenos3 actualMenos3Field;
        
        public Periodos() {
            this.actualMenos3Field = new PeriodosActualMenos3();
            this.actualMenos2Field = new PeriodosActualMenos2();
            this.actualMenos1Field = new PeriodosActualMenos1();
            this.actualField = new PeriodosActual();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PeriodosActual Actual {
            get {
                return this.actualField;
            }
            set {
                this.actualField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PeriodosActualMenos1 ActualMenos1 {
            get {
                return this.actualMenos1Field;
            }
            set {
                this.actualMenos1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PeriodosActualMenos2 ActualMenos2 {
            get {
                return this.actualMenos2Field;
            }
            set {
                this.actualMenos2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public PeriodosActualMenos3 ActualMenos3 {
            get {
                return this.actualMenos3Field;
            }
            set {
                this.actualMenos3Field = value;
            }
        }
        
        public virtual Periodos Clone() {
            Periodos newObject = ((Periodos)(this.MemberwiseClone()));
            return newObject;
        }
    }
}
