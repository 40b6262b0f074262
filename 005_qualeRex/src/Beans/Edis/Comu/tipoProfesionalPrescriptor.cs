namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;


    /// <summary>
    ///Clase (Comu) tipoProfesionalPrescriptor.<br/> 
    ///Nombre de tabla:No identificado.<br/>
    ///Descripcion:(C1) Esquema para el tipo profesionalPrescriptor
    ///<br/>
    /// </summary> 
    [XmlRoot("tipoProfesionalPrescriptor", Namespace = "http://EDIS/esquemas/1.0", IsNullable = true)]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://EDIS/esquemas/1.0")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    public class tipoProfesionalPrescriptor
    {

        private tipoDatoEncriptado numeroColegiadoField;

        private tipoDatoEncriptado nombreField;

        private tipoDatoEncriptado apellido1Field;

        private tipoDatoEncriptado apellido2Field;


        /// <summary>
        /// Constructor de la clase tipoProfesionalPrescriptor
        /// </summary>
        public tipoProfesionalPrescriptor()
        {
            this.apellido2 = new tipoDatoEncriptado();
            this.apellido1 = new tipoDatoEncriptado();
            this.nombre = new tipoDatoEncriptado();
            this.numeroColegiado = new tipoDatoEncriptado();
        }

        [XmlElement("numeroColegiado", Order = 0)]
        public tipoDatoEncriptado numeroColegiado
        {
            get
            {
                return this.numeroColegiadoField;
            }
            set
            {
                this.numeroColegiadoField = value;
            }
        }

        [XmlElement("nombre", Order = 1)]
        public tipoDatoEncriptado nombre
        {
            get
            {
                return this.nombreField;
            }
            set
            {
                this.nombreField = value;
            }
        }

        [XmlElement("apellido1", Order = 2)]
        public tipoDatoEncriptado apellido1
        {
            get
            {
                return this.apellido1Field;
            }
            set
            {
                this.apellido1Field = value;
            }
        }

        [XmlElement("apellido2", Order = 3)]
        public tipoDatoEncriptado apellido2
        {
            get
            {
                return this.apellido2Field;
            }
            set
            {
                this.apellido2Field = value;
            }
        }



        //3.4.0.38968
        /// <summary>
        /// Devuelve una copia superficial de este objeto.
        /// </summary>
        public virtual tipoProfesionalPrescriptor Clone()
        {
            return ((tipoProfesionalPrescriptor)(this.MemberwiseClone()));
        }

    }
}
