using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using System;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;


namespace qualeRex.Beans.Ncd.PeticionConsultaHojaTratamientoActivo
{
    [GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [Serializable()]
    [DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "http://NCD/eRezeta/request/PeticionConsultaHojaTratamientoActivo/v1_0")]
    [XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/PeticionConsultaHojaTratamientoActivo/v1_0", IsNullable = false)]
    public class PeticionConsultaHojaTratamientoActivo
    {
        private tipoCabeceraAgf agfField;

        private string tisField;

        private tipoModoIdentificacion modoIdentificacionField;

        private tipoIdioma idiomaPacienteField;

        public PeticionConsultaHojaTratamientoActivo()
        {
            this.agfField = new tipoCabeceraAgf();
        }

        /// <remarks/>
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public tipoCabeceraAgf agf
        {
            get
            {
                return this.agfField;
            }
            set
            {
                this.agfField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public string tis
        {
            get
            {
                return this.tisField;
            }
            set
            {
                this.tisField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
        public tipoModoIdentificacion modoIdentificacion
        {
            get
            {
                return this.modoIdentificacionField;
            }
            set
            {
                this.modoIdentificacionField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
        public tipoIdioma idiomaPaciente
        {
            get
            {
                return this.idiomaPacienteField;
            }
            set
            {
                this.idiomaPacienteField = value;
            }
        }

        public virtual PeticionConsultaHojaTratamientoActivo Clone()
        {
            return (PeticionConsultaHojaTratamientoActivo)this.MemberwiseClone();
        }
    }
}
