namespace qualeRex.Beans.Ncd.RespuestaConsultaTratamientoActivoV3 {
  using System.Xml.Serialization;
  using qualeRex.Beans.Ncd.API_NCD_C;
  using qualeRex.Beans.Ncd.API_NCD_ComunV3;
  using qualeRex.Beans.Ncd.API_NCD_Comun_2;
  
  
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaTratamientoActivo/v3_0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaConsultaTratamientoActivo/v3_0", IsNullable=false)]
  public partial class RespuestaConsultaTratamientoActivo {
    
    private qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso avisoField;
    
    private RespuestaConsultaTratamientoActivoResultado resultadoField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso aviso {
      get {
        return this.avisoField;
      }
      set {
        this.avisoField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public RespuestaConsultaTratamientoActivoResultado resultado {
      get {
        return this.resultadoField;
      }
      set {
        this.resultadoField = value;
      }
    }
    
    public virtual RespuestaConsultaTratamientoActivo Clone() {
      return ((RespuestaConsultaTratamientoActivo)(this.MemberwiseClone()));
    }

    public RespuestaConsultaTratamientoActivo() {
      this.resultadoField = new RespuestaConsultaTratamientoActivoResultado();
      this.avisoField = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso();
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaTratamientoActivo/v3_0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.37595")]
  public partial class RespuestaConsultaTratamientoActivoResultado {
    
    private qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPaciente pacienteField;
    
    private System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion> prescripcionField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPaciente paciente {
      get {
        return this.pacienteField;
      }
      set {
        this.pacienteField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("prescripcion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion> prescripcion {
      get {
        return this.prescripcionField;
      }
      set {
        this.prescripcionField = value;
      }
    }
    
    public virtual RespuestaConsultaTratamientoActivoResultado Clone() {
      return ((RespuestaConsultaTratamientoActivoResultado)(this.MemberwiseClone()));
    }

    public RespuestaConsultaTratamientoActivoResultado() {
      this.prescripcionField = new System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion>();
    }
  }
}
