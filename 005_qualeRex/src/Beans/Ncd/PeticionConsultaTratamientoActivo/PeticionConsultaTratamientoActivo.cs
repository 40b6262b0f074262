namespace qualeRex.Beans.Ncd.PeticionConsultaTratamientoActivo {
  using System.Xml.Serialization;
  using qualeRex.Beans.Ncd.API_NCD_C;
  using qualeRex.Beans.Ncd.API_NCD_ComunV3;
  
  
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionConsultaTratamientoActivo/v1_0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionConsultaTratamientoActivo/v1_0", IsNullable=false)]
  public partial class PeticionConsultaTratamientoActivo {
    
    private tipoCabeceraAgf agfField;
    
    private string tisField;
    
    private tipoModoIdentificacion modoIdentificacionField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public tipoCabeceraAgf agf {
      get {
        return this.agfField;
      }
      set {
        this.agfField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public string tis {
      get {
        return this.tisField;
      }
      set {
        this.tisField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
    public tipoModoIdentificacion modoIdentificacion {
      get {
        return this.modoIdentificacionField;
      }
      set {
        this.modoIdentificacionField = value;
      }
    }

    public PeticionConsultaTratamientoActivo() {
      this.agfField = new tipoCabeceraAgf();
    }

    public virtual PeticionConsultaTratamientoActivo Clone() {
      return ((PeticionConsultaTratamientoActivo)(this.MemberwiseClone()));
    }
  }
}
