namespace qualeRex.Beans.Ncd.RespConsultaFarmaciasProfesionales {
  using System.Xml.Serialization;
  
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/RespConsultaFarmaciasProfesionales/v1_0")]
  [System.Xml.Serialization.XmlRootAttribute("RespConsultaFarmaciasProfesionales", Namespace="http://NCD/eRezeta/request/RespConsultaFarmaciasProfesionales/v1_0", IsNullable=false)]
  [System.Serializable()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
  public partial class RespConsultaFarmaciasProfesionalesType {
    
    private tipoRespuestaOperacion respuestaOperacionField;
    
    private System.Collections.Generic.List<tipoListaFarmacias> listaFarmaciasField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public tipoRespuestaOperacion RespuestaOperacion {
      get {
        return this.respuestaOperacionField;
      }
      set {
        this.respuestaOperacionField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("ListaFarmacias", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public System.Collections.Generic.List<tipoListaFarmacias> ListaFarmacias {
      get {
        return this.listaFarmaciasField;
      }
      set {
        this.listaFarmaciasField = value;
      }
    }
    
    public virtual RespConsultaFarmaciasProfesionalesType Clone() {
      return ((RespConsultaFarmaciasProfesionalesType)(this.MemberwiseClone()));
    }

    public RespConsultaFarmaciasProfesionalesType() {
      this.listaFarmaciasField = new System.Collections.Generic.List<tipoListaFarmacias>();
      this.respuestaOperacionField = new tipoRespuestaOperacion();
    }
  }
  
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespConsultaFarmaciasProfesionales/v1_0", IsNullable=true)]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/RespConsultaFarmaciasProfesionales/v1_0")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
  [System.Serializable()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class tipoRespuestaOperacion {
    
    private System.DateTime fechaHoraField;
    
    private tipoRespuestaOperacionCodigoRespuesta codigoRespuestaField;
    
    private string descripcionErrorField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public System.DateTime FechaHora {
      get {
        return this.fechaHoraField;
      }
      set {
        this.fechaHoraField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public tipoRespuestaOperacionCodigoRespuesta CodigoRespuesta {
      get {
        return this.codigoRespuestaField;
      }
      set {
        this.codigoRespuestaField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
    public string DescripcionError {
      get {
        return this.descripcionErrorField;
      }
      set {
        this.descripcionErrorField = value;
      }
    }
    
    public virtual tipoRespuestaOperacion Clone() {
      return ((tipoRespuestaOperacion)(this.MemberwiseClone()));
    }
  }
  
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespConsultaFarmaciasProfesionales/v1_0", IsNullable=true)]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/RespConsultaFarmaciasProfesionales/v1_0")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
  [System.Serializable()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class tipoListaProfesionalesFarmacia {
    
    private string codigoProfesionalField;
    
    private string nombreField;
    
    private string apellido1Field;
    
    private string apellido2Field;
    
    private bool activoField;
    
    private tipoListaProfesionalesFarmaciaRol rolField;
    
    private System.DateTime fechaInicioField;
    
    private System.DateTime fechaFinField;

    private bool fechaFinFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public string CodigoProfesional {
      get {
        return this.codigoProfesionalField;
      }
      set {
        this.codigoProfesionalField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public string Nombre {
      get {
        return this.nombreField;
      }
      set {
        this.nombreField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
    public string Apellido1 {
      get {
        return this.apellido1Field;
      }
      set {
        this.apellido1Field = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
    public string Apellido2 {
      get {
        return this.apellido2Field;
      }
      set {
        this.apellido2Field = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
    public bool Activo {
      get {
        return this.activoField;
      }
      set {
        this.activoField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
    public tipoListaProfesionalesFarmaciaRol Rol {
      get {
        return this.rolField;
      }
      set {
        this.rolField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date", Order=6)]
    public System.DateTime FechaInicio {
      get {
        return this.fechaInicioField;
      }
      set {
        this.fechaInicioField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date", Order=7)]
    public System.DateTime FechaFin {
      get {
        return this.fechaFinField;
      }
      set {
        this.fechaFinField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool FechaFinSpecified {
      get {
        return this.fechaFinFieldSpecified;
      }
      set {
        this.fechaFinFieldSpecified = value;
      }
    }
    
    public virtual tipoListaProfesionalesFarmacia Clone() {
      return ((tipoListaProfesionalesFarmacia)(this.MemberwiseClone()));
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/RespConsultaFarmaciasProfesionales/v1_0")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespConsultaFarmaciasProfesionales/v1_0", IsNullable=true)]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
  [System.Serializable()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class tipoListaFarmacias {
    
    private string codigoFarmaciaField;
    
    private string nombreField;
    
    private string cIFField;
    
    private tipoListaFarmaciasProvincia provinciaField;
    
    private bool activaField;
    
    private string telefonoField;
    
    private string municipioField;
    
    private string direccionField;
    
    private string mascaraIPField;
    
    private System.Collections.Generic.List<tipoListaProfesionalesFarmacia> listaProfesionalesFarmaciaField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public string CodigoFarmacia {
      get {
        return this.codigoFarmaciaField;
      }
      set {
        this.codigoFarmaciaField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public string Nombre {
      get {
        return this.nombreField;
      }
      set {
        this.nombreField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
    public string CIF {
      get {
        return this.cIFField;
      }
      set {
        this.cIFField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
    public tipoListaFarmaciasProvincia Provincia {
      get {
        return this.provinciaField;
      }
      set {
        this.provinciaField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
    public bool Activa {
      get {
        return this.activaField;
      }
      set {
        this.activaField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
    public string Telefono {
      get {
        return this.telefonoField;
      }
      set {
        this.telefonoField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
    public string Municipio {
      get {
        return this.municipioField;
      }
      set {
        this.municipioField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
    public string Direccion {
      get {
        return this.direccionField;
      }
      set {
        this.direccionField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=8)]
    public string MascaraIP {
      get {
        return this.mascaraIPField;
      }
      set {
        this.mascaraIPField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("ListaProfesionalesFarmacia", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=9)]
    public System.Collections.Generic.List<tipoListaProfesionalesFarmacia> ListaProfesionalesFarmacia {
      get {
        return this.listaProfesionalesFarmaciaField;
      }
      set {
        this.listaProfesionalesFarmaciaField = value;
      }
    }

    public tipoListaFarmacias() {
      this.listaProfesionalesFarmaciaField = new System.Collections.Generic.List<tipoListaProfesionalesFarmacia>();
    }

    public virtual tipoListaFarmacias Clone() {
      return ((tipoListaFarmacias)(this.MemberwiseClone()));
    }
  }
}
