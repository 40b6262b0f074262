namespace qualeRex.Beans.Ncd.ProfesionalesFarmacia {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/ProfesionalesFarmacia/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/ProfesionalesFarmacia/v1_0", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoListadoHorariosDeProfesional {
        private short diaSemanaField;
        private System.DateTime horaInicioField;
        private System.DateTime horaFinField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public short DiaSemana {
            get {
                return this.diaSemanaField;
            }
            set {
                this.diaSemanaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="time", Order=1)]
        public System.DateTime HoraInicio {
            get {
                return this.horaInicioField;
            }
            set {
                this.horaInicioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="time", Order=2)]
        public System.DateTime HoraFin {
            get {
                return this.horaFinField;
            }
            set {
                this.horaFinField = value;
            }
        }
        
        public virtual tipoListadoHorariosDeProfesional Clone()
        {
            return ((tipoListadoHorariosDeProfesional)(this.MemberwiseClone()));
        }
    }
}
