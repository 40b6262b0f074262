using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using ItemV3 = qualeRex.Beans.Ncd.RespuestaConsultarDispensacionesV4.RespuestaDispensacionesItem;

namespace qualeRex.Beans.Ncd.RespuestaConsultarDispensacionesV4
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://NCD/eRezeta/request/RespuestaConsultarDispensaciones/v4_0")]
    [System.Xml.Serialization.XmlRootAttribute(IsNullable = false, Namespace = "http://NCD/eRezeta/request/RespuestaConsultarDispensaciones/v4_0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaDispensaciones
    {

        private System.DateTime fechaSincronizacionField;

        private List<ItemV3> dispensacionesField;

        private int totlEnvField;

        private bool totlEnvFieldSpecified;

        private int totlEnvFactField;

        private bool totlEnvFactFieldSpecified;

        public RespuestaDispensaciones()
        {
            this.dispensacionesField = new List<ItemV3>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public System.DateTime FechaSincronizacion
        {
            get
            {
                return this.fechaSincronizacionField;
            }
            set
            {
                this.fechaSincronizacionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order = 1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable = false)]
        public List<ItemV3> Dispensaciones
        {
            get
            {
                return this.dispensacionesField;
            }
            set
            {
                this.dispensacionesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public int TotlEnv
        {
            get
            {
                return this.totlEnvField;
            }
            set
            {
                this.totlEnvField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotlEnvSpecified
        {
            get
            {
                return this.totlEnvFieldSpecified;
            }
            set
            {
                this.totlEnvFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public int TotlEnvFact
        {
            get
            {
                return this.totlEnvFactField;
            }
            set
            {
                this.totlEnvFactField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotlEnvFactSpecified
        {
            get
            {
                return this.totlEnvFactFieldSpecified;
            }
            set
            {
                this.totlEnvFactFieldSpecified = value;
            }
        }

        public virtual RespuestaDispensaciones Clone()
        {
            return (RespuestaDispensaciones)this.MemberwiseClone();
        }
    }
}
