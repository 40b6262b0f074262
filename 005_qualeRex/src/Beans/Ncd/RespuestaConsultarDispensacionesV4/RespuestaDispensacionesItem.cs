using System;
using System.Xml.Serialization;

namespace qualeRex.Beans.Ncd.RespuestaConsultarDispensacionesV4
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://NCD/eRezeta/request/RespuestaConsultarDispensaciones/v4_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaDispensacionesItem
    {

        private string idField;

        private System.DateTime fecField;

        private decimal pvpField;

        private decimal aporField;

        private int numField;

        private string prodField;

        private string desField;

        private string tipoField;

        private bool factField;

        private string tSIField;

        private string profField;

        private bool esCIField;

        private bool esCIFieldSpecified;

        private bool esProdField;

        private bool esProdFieldSpecified;

        private bool esPsicoField;

        private bool esPsicoFieldSpecified;

        private bool esEstuField;

        private bool esEstuFieldSpecified;

        private bool esImpresaField;

        private bool esImpresaFieldSpecified;

        private bool campañaField;

        private bool campañaFieldSpecified;

        private string presProdField;

        private string tipoProdField;

        private string sistemaField;

        private bool forzadaField;

        private bool forzadaFieldSpecified;

        private string dilTipoField;

        private string dilMotivoField;

        private string dilObsField;

        private string idTranField;

        private bool origSincroSanidadField;

        private bool visadoPorIndicacionField;

        private bool residenciadoField;

        private bool totalAportadoPorPacienteField;

        private bool totalAportadoPorPacienteFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime Fec
        {
            get
            {
                return this.fecField;
            }
            set
            {
                this.fecField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Pvp
        {
            get
            {
                return this.pvpField;
            }
            set
            {
                this.pvpField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Apor
        {
            get
            {
                return this.aporField;
            }
            set
            {
                this.aporField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Num
        {
            get
            {
                return this.numField;
            }
            set
            {
                this.numField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Prod
        {
            get
            {
                return this.prodField;
            }
            set
            {
                this.prodField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Des
        {
            get
            {
                return this.desField;
            }
            set
            {
                this.desField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Tipo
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Fact
        {
            get
            {
                return this.factField;
            }
            set
            {
                this.factField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TSI
        {
            get
            {
                return this.tSIField;
            }
            set
            {
                this.tSIField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Prof
        {
            get
            {
                return this.profField;
            }
            set
            {
                this.profField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool EsCI
        {
            get
            {
                return this.esCIField;
            }
            set
            {
                this.esCIField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EsCISpecified
        {
            get
            {
                return this.esCIFieldSpecified;
            }
            set
            {
                this.esCIFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool EsProd
        {
            get
            {
                return this.esProdField;
            }
            set
            {
                this.esProdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EsProdSpecified
        {
            get
            {
                return this.esProdFieldSpecified;
            }
            set
            {
                this.esProdFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool EsPsico
        {
            get
            {
                return this.esPsicoField;
            }
            set
            {
                this.esPsicoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EsPsicoSpecified
        {
            get
            {
                return this.esPsicoFieldSpecified;
            }
            set
            {
                this.esPsicoFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool EsEstu
        {
            get
            {
                return this.esEstuField;
            }
            set
            {
                this.esEstuField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EsEstuSpecified
        {
            get
            {
                return this.esEstuFieldSpecified;
            }
            set
            {
                this.esEstuFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool EsImpresa
        {
            get
            {
                return this.esImpresaField;
            }
            set
            {
                this.esImpresaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EsImpresaSpecified
        {
            get
            {
                return this.esImpresaFieldSpecified;
            }
            set
            {
                this.esImpresaFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Campaña
        {
            get
            {
                return this.campañaField;
            }
            set
            {
                this.campañaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CampañaSpecified
        {
            get
            {
                return this.campañaFieldSpecified;
            }
            set
            {
                this.campañaFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PresProd
        {
            get
            {
                return this.presProdField;
            }
            set
            {
                this.presProdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoProd
        {
            get
            {
                return this.tipoProdField;
            }
            set
            {
                this.tipoProdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Sistema
        {
            get
            {
                return this.sistemaField;
            }
            set
            {
                this.sistemaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Forzada
        {
            get
            {
                return this.forzadaField;
            }
            set
            {
                this.forzadaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ForzadaSpecified
        {
            get
            {
                return this.forzadaFieldSpecified;
            }
            set
            {
                this.forzadaFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DilTipo
        {
            get
            {
                return this.dilTipoField;
            }
            set
            {
                this.dilTipoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DilMotivo
        {
            get
            {
                return this.dilMotivoField;
            }
            set
            {
                this.dilMotivoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DilObs
        {
            get
            {
                return this.dilObsField;
            }
            set
            {
                this.dilObsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IdTran
        {
            get
            {
                return this.idTranField;
            }
            set
            {
                this.idTranField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool OrigSincroSanidad
        {
            get
            {
                return this.origSincroSanidadField;
            }
            set
            {
                this.origSincroSanidadField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool VisadoPorIndicacion
        {
            get
            {
                return this.visadoPorIndicacionField;
            }
            set
            {
                this.visadoPorIndicacionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Residenciado
        {
            get
            {
                return this.residenciadoField;
            }
            set
            {
                this.residenciadoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool totalAportadoPorPaciente
        {
            get
            {
                return this.totalAportadoPorPacienteField;
            }
            set
            {
                this.totalAportadoPorPacienteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalAportadoPorPacienteSpecified
        {
            get
            {
                return this.totalAportadoPorPacienteFieldSpecified;
            }
            set
            {
                this.totalAportadoPorPacienteFieldSpecified = value;
            }
        }

        public virtual RespuestaDispensacionesItem Clone()
        {
            return (RespuestaDispensacionesItem)this.MemberwiseClone();
        }
    }
}
