namespace qualeRex.Beans.Ncd.RespuestaConsultarDispensaciones
{
    using System;
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultarDispensaciones/v1_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [Serializable()]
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
        private RespuestaDispensacionesItemTipo tipoField;
        private bool factField;
        private string tSIField;
        private string profField;
        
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RespuestaDispensacionesItemTipo Tipo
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
        
        public virtual RespuestaDispensacionesItem Clone()
        {
            return ((RespuestaDispensacionesItem)(this.MemberwiseClone()));
        }
    }
}
