namespace qualeRex.Beans.Ncd.ProfesionalesFarmacia {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/ProfesionalesFarmacia/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/ProfesionalesFarmacia/v1_0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoListaProfesionalesFarmacia {
        private string codigoProfesionalField;
        private tipoListaProfesionalesFarmaciaRol rolField;
        private System.DateTime fechaInicioField;
        private System.DateTime fechaFinField;
        private bool fechaFinFieldSpecified;
        private System.Collections.Generic.List<tipoListadoHorariosDeProfesional> listadoHorariosDeProfesionalField;
        
        public tipoListaProfesionalesFarmacia() {
            this.listadoHorariosDeProfesionalField = new System.Collections.Generic.List<tipoListadoHorariosDeProfesional>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string CodigoProfesional {
            get {
                return this.codigoProfesionalField;
            }
            set {
                this.codigoProfesionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public tipoListaProfesionalesFarmaciaRol Rol {
            get {
                return this.rolField;
            }
            set {
                this.rolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date", Order=2)]
        public System.DateTime FechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date", Order=3)]
        public System.DateTime FechaFin {
            get {
                return this.fechaFinField;
            }
            set {
                this.fechaFinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FechaFinSpecified {
            get {
                return this.fechaFinFieldSpecified;
            }
            set {
                this.fechaFinFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ListadoHorariosDeProfesional", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public System.Collections.Generic.List<tipoListadoHorariosDeProfesional> ListadoHorariosDeProfesional {
            get {
                return this.listadoHorariosDeProfesionalField;
            }
            set {
                this.listadoHorariosDeProfesionalField = value;
            }
        }
        
        public virtual tipoListaProfesionalesFarmacia Clone()
        {
            return ((tipoListaProfesionalesFarmacia)(this.MemberwiseClone()));
        }
    }
}
