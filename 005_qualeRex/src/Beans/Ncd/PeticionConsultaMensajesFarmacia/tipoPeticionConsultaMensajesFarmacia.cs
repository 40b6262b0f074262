using System;
using System.Xml.Serialization;

namespace qualeRex.Beans.Ncd.PeticionConsultaMensajesFarmacia
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/PeticionConsultaMensajesFarmacia/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = false, Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/PeticionConsultaMensajesFarmacia/v1_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tipoPeticionConsultaMensajesFarmacia
    {

        private System.DateTime fecha_desdeField;

        private bool fecha_desdeFieldSpecified;

        private System.DateTime fecha_hastaField;

        private bool fecha_hastaFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public System.DateTime Fecha_desde
        {
            get
            {
                return this.fecha_desdeField;
            }
            set
            {
                this.fecha_desdeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Fecha_desdeSpecified
        {
            get
            {
                return this.fecha_desdeFieldSpecified;
            }
            set
            {
                this.fecha_desdeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
        public System.DateTime Fecha_hasta
        {
            get
            {
                return this.fecha_hastaField;
            }
            set
            {
                this.fecha_hastaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Fecha_hastaSpecified
        {
            get
            {
                return this.fecha_hastaFieldSpecified;
            }
            set
            {
                this.fecha_hastaFieldSpecified = value;
            }
        }

        public virtual tipoPeticionConsultaMensajesFarmacia Clone()
        {
            return (tipoPeticionConsultaMensajesFarmacia)this.MemberwiseClone();
        }
    }
}
