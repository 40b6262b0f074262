using System.Xml.Serialization;
using System;

namespace qualeRex.Beans.Ncd.RespuestaConsultarPeriodosFacturacion
{
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/RespuestaConsultarPeriodosFacturacion/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaConsultarPeriodosFacturacion/v1_0", IsNullable=true)]
    public partial class Periodo
    {
        private System.DateTime fechaFinField;
        private string periodo1Field;
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=0)]
        public System.DateTime FechaFin
        {
            get
            {
                return this.fechaFinField;
            }
            set
            {
                this.fechaFinField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Periodo", Order=1)]
        public string Periodo1
        {
            get
            {
                return this.periodo1Field;
            }
            set
            {
                this.periodo1Field = value;
            }
        }
        public virtual Periodo Clone()
        {
            return ((Periodo)(this.MemberwiseClone()));
        }

    }

    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultarPeriodosFacturacion/v1_0")]
    public partial class PeriodosActual : qualeRex.Beans.Ncd.RespuestaConsultarPeriodosFacturacion.Periodo
    {
        public new virtual PeriodosActual Clone()
        {
            return ((PeriodosActual)(this.MemberwiseClone()));
        }
    }

    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultarPeriodosFacturacion/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    public partial class PeriodosActualMenos1 : qualeRex.Beans.Ncd.RespuestaConsultarPeriodosFacturacion.Periodo
    {
        public new virtual PeriodosActualMenos1 Clone()
        {
            return ((PeriodosActualMenos1)(this.MemberwiseClone()));
        }
    }

    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultarPeriodosFacturacion/v1_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PeriodosActualMenos2 : qualeRex.Beans.Ncd.RespuestaConsultarPeriodosFacturacion.Periodo
    {
        public new virtual PeriodosActualMenos2 Clone()
        {
            return ((PeriodosActualMenos2)(this.MemberwiseClone()));
        }
    }

    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultarPeriodosFacturacion/v1_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    public partial class PeriodosActualMenos3 : qualeRex.Beans.Ncd.RespuestaConsultarPeriodosFacturacion.Periodo
    {
        public new virtual PeriodosActualMenos3 Clone()
        {
            return ((PeriodosActualMenos3)(this.MemberwiseClone()));
        }
    }
}
