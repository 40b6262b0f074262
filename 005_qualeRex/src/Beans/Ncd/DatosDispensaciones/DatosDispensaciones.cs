namespace qualeRex.Beans.Ncd.DatosDispensaciones {
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/DatosDispensaciones/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("DatosDispensaciones", Namespace="http://NCD/eRezeta/request/DatosDispensaciones/v1_0", IsNullable=false)]
    public class DatosDispensacionesType {
        
        private System.Collections.Generic.List<tipoDatosDeArchivo> dispensacionField;
        
        public DatosDispensacionesType() {
            this.dispensacionField = new System.Collections.Generic.List<tipoDatosDeArchivo>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Dispensacion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public System.Collections.Generic.List<tipoDatosDeArchivo> Dispensacion {
            get {
                return this.dispensacionField;
            }
            set {
                this.dispensacionField = value;
            }
        }
        
        public virtual DatosDispensacionesType Clone() {
            DatosDispensacionesType newObject = ((DatosDispensacionesType)(this.MemberwiseClone()));
            
            return newObject;
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/DatosDispensaciones/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/DatosDispensaciones/v1_0", IsNullable=true)]
    public class tipoDatosDeArchivo {
        
        private string codFarmaciaField;
        
        private string codPrescripcionField;
        
        private string codRecetaField;
        
        private tipoDatosDeArchivoRegimenReceta regimenRecetaField;
        
        private string codDispensacionField;
        
        private System.DateTime fechaDispensacionField;
        
        private string codProfesionalDispensadorField;
        
        private System.DateTime fechaFirmaField;
        
        private bool fechaFirmaFieldSpecified;
        
        private string codProfesionalAnuladorField;
        
        private System.DateTime fechaAnulacionField;
        
        private bool fechaAnulacionFieldSpecified;
        
        private string codProfesionalFirmadorField;
        
        private string codEspecialidadField;
        
        private string nombreEspecialidadField;
        
        private string cantidadField;
        
        private decimal pVPField;
        
        private decimal pVPNomenclatorField;
        
        private decimal aportacionPacienteField;
        
        private bool validadaField;
        
        private bool eRezetaField;
        
        private bool impresaField;
        
        private bool campanaSanitariaField;
        
        private tipoDatosDeArchivoCamino caminoField;
        
        private bool dispensacionForzadaField;
        
        private System.DateTime fechaEntregaAGFField;
        
        private bool fechaEntregaAGFFieldSpecified;
        
        private bool homologacionRealizadaField;
        
        private bool sindromeToxicoField;

        private string origenFirmaField;
        
        private string origenAnulacionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string CodFarmacia {
            get {
                return this.codFarmaciaField;
            }
            set {
                this.codFarmaciaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string CodPrescripcion {
            get {
                return this.codPrescripcionField;
            }
            set {
                this.codPrescripcionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string CodReceta {
            get {
                return this.codRecetaField;
            }
            set {
                this.codRecetaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public tipoDatosDeArchivoRegimenReceta RegimenReceta {
            get {
                return this.regimenRecetaField;
            }
            set {
                this.regimenRecetaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string CodDispensacion {
            get {
                return this.codDispensacionField;
            }
            set {
                this.codDispensacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public System.DateTime FechaDispensacion {
            get {
                return this.fechaDispensacionField;
            }
            set {
                this.fechaDispensacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string CodProfesionalDispensador {
            get {
                return this.codProfesionalDispensadorField;
            }
            set {
                this.codProfesionalDispensadorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public System.DateTime FechaFirma {
            get {
                return this.fechaFirmaField;
            }
            set {
                this.fechaFirmaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FechaFirmaSpecified {
            get {
                return this.fechaFirmaFieldSpecified;
            }
            set {
                this.fechaFirmaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
        public string CodProfesionalAnulador {
            get {
                return this.codProfesionalAnuladorField;
            }
            set {
                this.codProfesionalAnuladorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
        public System.DateTime FechaAnulacion {
            get {
                return this.fechaAnulacionField;
            }
            set {
                this.fechaAnulacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FechaAnulacionSpecified {
            get {
                return this.fechaAnulacionFieldSpecified;
            }
            set {
                this.fechaAnulacionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=10)]
        public string CodProfesionalFirmador {
            get {
                return this.codProfesionalFirmadorField;
            }
            set {
                this.codProfesionalFirmadorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=11)]
        public string CodEspecialidad {
            get {
                return this.codEspecialidadField;
            }
            set {
                this.codEspecialidadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=12)]
        public string NombreEspecialidad {
            get {
                return this.nombreEspecialidadField;
            }
            set {
                this.nombreEspecialidadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer", Order=13)]
        public string Cantidad {
            get {
                return this.cantidadField;
            }
            set {
                this.cantidadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=14)]
        public decimal PVP {
            get {
                return this.pVPField;
            }
            set {
                this.pVPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=15)]
        public decimal PVPNomenclator {
            get {
                return this.pVPNomenclatorField;
            }
            set {
                this.pVPNomenclatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=16)]
        public decimal AportacionPaciente {
            get {
                return this.aportacionPacienteField;
            }
            set {
                this.aportacionPacienteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=17)]
        public bool Validada {
            get {
                return this.validadaField;
            }
            set {
                this.validadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=18)]
        public bool eRezeta {
            get {
                return this.eRezetaField;
            }
            set {
                this.eRezetaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=19)]
        public bool Impresa {
            get {
                return this.impresaField;
            }
            set {
                this.impresaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=20)]
        public bool CampanaSanitaria {
            get {
                return this.campanaSanitariaField;
            }
            set {
                this.campanaSanitariaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=21)]
        public tipoDatosDeArchivoCamino Camino {
            get {
                return this.caminoField;
            }
            set {
                this.caminoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=22)]
        public bool DispensacionForzada {
            get {
                return this.dispensacionForzadaField;
            }
            set {
                this.dispensacionForzadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=23)]
        public System.DateTime FechaEntregaAGF {
            get {
                return this.fechaEntregaAGFField;
            }
            set {
                this.fechaEntregaAGFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FechaEntregaAGFSpecified {
            get {
                return this.fechaEntregaAGFFieldSpecified;
            }
            set {
                this.fechaEntregaAGFFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=24)]
        public bool HomologacionRealizada {
            get {
                return this.homologacionRealizadaField;
            }
            set {
                this.homologacionRealizadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=25)]
        public bool SindromeToxico {
            get {
                return this.sindromeToxicoField;
            }
            set {
                this.sindromeToxicoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=26)]
        public string OrigenFirma {
            get {
                return this.origenFirmaField;
            }
            set {
                this.origenFirmaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=27)]
        public string OrigenAnulacion {
            get {
                return this.origenAnulacionField;
            }
            set {
                this.origenAnulacionField = value;
            }
        }
        
        public virtual tipoDatosDeArchivo Clone() {
            tipoDatosDeArchivo newObject = ((tipoDatosDeArchivo)(this.MemberwiseClone()));
            
            return newObject;
        }
    }
}
