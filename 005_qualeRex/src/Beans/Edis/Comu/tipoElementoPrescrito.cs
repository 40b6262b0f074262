namespace qualeRex.Beans.Edis.Comu
{
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;


    /// <summary>
    ///Clase (Comu) tipoElementoPrescrito.<br/> 
    ///Nombre de tabla:No identificado.<br/>
    ///Descripcion:(C1) Esquema para el tipo elementoPrescrito
    ///<br/>
    /// </summary> 
    [XmlRoot("tipoElementoPrescrito", Namespace = "http://EDIS/esquemas/1.0", IsNullable = true)]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://EDIS/esquemas/1.0")]
    [GeneratedCode("Xsd2Code", "3.4.0.38968")]
    public partial class tipoElementoPrescrito
    {

        private string idUnicoVDMField;

        private string codigoNacionalField;

        private string descripcionField;

        private tipoClaseProducto tipoField;

        private tipoClaseElemento tipoElementoField;

        private bool esPsicotropoField;

        private bool esEstupefacienteField;

        private bool financiadoPorRecetaField;

        private double precioFacturacionField;

        private bool precioFacturacionFieldSpecified;

        private double precioMenorField;

        private bool precioMenorFieldSpecified;


        /// <summary>
        /// Constructor de la clase tipoElementoPrescrito
        /// </summary>
        public tipoElementoPrescrito()
        {
            this.tipoElemento = new tipoClaseElemento();
        }

        [XmlElement("idUnicoVDM", Order = 0, DataType = "positiveInteger")]
        public string idUnicoVDM
        {
            get
            {
                return this.idUnicoVDMField;
            }
            set
            {
                this.idUnicoVDMField = value;
            }
        }

        [XmlElement("codigoNacional", Order = 1)]
        public string codigoNacional
        {
            get
            {
                return this.codigoNacionalField;
            }
            set
            {
                this.codigoNacionalField = value;
            }
        }

        [XmlElement("descripcion", Order = 2)]
        public string descripcion
        {
            get
            {
                return this.descripcionField;
            }
            set
            {
                this.descripcionField = value;
            }
        }

        [XmlElement("tipo", Order = 3)]
        public tipoClaseProducto tipo
        {
            get
            {
                return this.tipoField;
            }
            set
            {
                this.tipoField = value;
            }
        }

        [XmlElement("tipoElemento", Order = 4)]
        public tipoClaseElemento tipoElemento
        {
            get
            {
                return this.tipoElementoField;
            }
            set
            {
                this.tipoElementoField = value;
            }
        }

        [XmlElement("esPsicotropo", Order = 5)]
        public bool esPsicotropo
        {
            get
            {
                return this.esPsicotropoField;
            }
            set
            {
                this.esPsicotropoField = value;
            }
        }

        [XmlElement("esEstupefaciente", Order = 6)]
        public bool esEstupefaciente
        {
            get
            {
                return this.esEstupefacienteField;
            }
            set
            {
                this.esEstupefacienteField = value;
            }
        }

        [XmlElement("financiadoPorReceta", Order = 7)]
        public bool financiadoPorReceta
        {
            get
            {
                return this.financiadoPorRecetaField;
            }
            set
            {
                this.financiadoPorRecetaField = value;
            }
        }

        [XmlElement("precioFacturacion", Order = 8)]
        public double precioFacturacion
        {
            get
            {
                return this.precioFacturacionField;
            }
            set
            {
                this.precioFacturacionField = value;
            }
        }

        [XmlElement("precioMenor", Order = 9)]
        public double precioMenor
        {
            get
            {
                return this.precioMenorField;
            }
            set
            {
                this.precioMenorField = value;
            }
        }


        /// <summary>
        /// Implementa la propiedad precioFacturacionSpecified
        /// </summary>
        [XmlIgnore()]
        public bool precioFacturacionSpecified
        {
            get
            {
                return this.precioFacturacionFieldSpecified;
            }
            set
            {
                this.precioFacturacionFieldSpecified = value;
            }
        }
        /// <summary>
        /// Implementa la propiedad precioMenorSpecified
        /// </summary>
        [XmlIgnore()]
        public bool precioMenorSpecified
        {
            get
            {
                return this.precioMenorFieldSpecified;
            }
            set
            {
                this.precioMenorFieldSpecified = value;
            }
        }



        //3.4.0.38968
        /// <summary>
        /// Devuelve una copia superficial de este objeto.
        /// </summary>
        public virtual tipoElementoPrescrito Clone()
        {
            return ((tipoElementoPrescrito)(this.MemberwiseClone()));
        }

    }
}
