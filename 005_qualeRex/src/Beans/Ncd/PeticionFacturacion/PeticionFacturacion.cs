using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
namespace qualeRex.Beans.Ncd.PeticionFacturacion {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("PeticionFacturacion", Namespace="http://NCD/eRezeta/request/PeticionFacturacion/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/PeticionFacturacion/v1_0")]
    public class PeticionFacturacionType {
        
        private System.DateTime fechaInicioField;
        
        private System.DateTime fechaFinField;
        
        private tipoOrigen origenField;
        
        private tipoFormato formatoField;
        
        private int tipoPeticionField;
        
        private System.Collections.Generic.List<tipoListaFarmacias> listaFarmaciasField;
        
        public PeticionFacturacionType() {
            this.listaFarmaciasField = new System.Collections.Generic.List<tipoListaFarmacias>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.DateTime FechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public System.DateTime FechaFin {
            get {
                return this.fechaFinField;
            }
            set {
                this.fechaFinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public tipoOrigen Origen {
            get {
                return this.origenField;
            }
            set {
                this.origenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public tipoFormato Formato {
            get {
                return this.formatoField;
            }
            set {
                this.formatoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public int TipoPeticion {
            get {
                return this.tipoPeticionField;
            }
            set {
                this.tipoPeticionField = value;
            }
        }

        
        [System.Xml.Serialization.XmlElementAttribute("ListaFarmacias", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public System.Collections.Generic.List<tipoListaFarmacias> ListaFarmacias {
            get {
                return this.listaFarmaciasField;
            }
            set {
                this.listaFarmaciasField = value;
            }
        }
        
#region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual PeticionFacturacionType Clone() {
            return ((PeticionFacturacionType)(this.MemberwiseClone()));
        }
#endregion
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionFacturacion/v1_0", IsNullable=true)]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/PeticionFacturacion/v1_0")]
    public class tipoListaFarmacias {
        
        private string codigoFarmaciaField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string CodigoFarmacia {
            get {
                return this.codigoFarmaciaField;
            }
            set {
                this.codigoFarmaciaField = value;
            }
        }
        
        #region Clone method
        /// <summary>
        /// Clone method
        /// </summary>
        public virtual tipoListaFarmacias Clone() {
            return ((tipoListaFarmacias)(this.MemberwiseClone()));
        }
        #endregion
    }
}
