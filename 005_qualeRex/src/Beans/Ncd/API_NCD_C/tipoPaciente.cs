/*
 * Describes the patient element for XmlSerializer: each property maps to one child element,
 * written unqualified and in the sequence set by its Order value. The constructor builds the two
 * nested objects, so a new instance already has somewhere to put document and pharmacy data.
 */
namespace qualeRex.Beans.Ncd.API_NCD_C {
    using System;
    using System.Xml.Serialization;
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using qualeRex.Beans.Edis.Comu;

    /// <summary>
    /// Paciente de la primera versión del API: los datos personales y la farmacia del paciente
    /// (régimen y gratuidad). El módulo lo usa para todas las versiones (CPaciente.PacienteAPI).
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun")]
    [System.Xml.Serialization.XmlRootAttribute("tipoPaciente", Namespace="http://NCD/eRezeta/request/API_NCD_Comun", IsNullable=true)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoPaciente {

        /// <summary>
        /// Creating documentoIdentificacion and farmaciaPaciente here lets callers fill their
        /// members at once, and XmlSerializer always writes both elements, even when empty, because
        /// it leaves out only reference members that are null.
        /// </summary>
        public tipoPaciente() {
            this.documentoIdentificacion = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoDocumentoIdentificacion();
            this.farmaciaPaciente = new tipoFarmaciaPaciente();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string nombre { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string apellido1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string apellido2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public tipoSexo sexo { get; set; }

        /// <summary>
        /// DataType date makes XmlSerializer write only the calendar day, so a value at 14:30 loses
        /// its time part; an unset DateTime is still written, as the minimum DateTime day.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date", Order=4)]
        public DateTime fechaNacimiento { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoDocumentoIdentificacion documentoIdentificacion { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string nass { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public tipoFarmaciaPaciente farmaciaPaciente { get; set; }
    }
}
