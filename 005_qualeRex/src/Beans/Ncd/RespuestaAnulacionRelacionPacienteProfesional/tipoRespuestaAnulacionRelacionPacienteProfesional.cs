namespace qualeRex.Beans.Ncd.RespuestaAnulacionRelacionPacienteProfesional {
  using System.Xml.Serialization;
  using qualeRex.Beans.Ncd.RespuestaAccion;
  using qualeRex.Beans.Ncd.API_NCD_C;
  using qualeRex.Beans.Ncd.API_NCD_ComunV3;
  
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaAnulacionRelacionPacienteProfesi" +
      "onal/v1_0")]
  [System.Serializable()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
  [System.Xml.Serialization.XmlRootAttribute("RespuestaOperacion", Namespace="http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaAnulacionRelacionPacie" +
      "nteProfesional/v1_0", IsNullable=false)]
  public partial class tipoRespuestaAnulacionRelacionPacienteProfesional {
    
    private qualeRex.Beans.Ncd.RespuestaAccion.tipoRespuestaOperacion respuestaOperacionField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public qualeRex.Beans.Ncd.RespuestaAccion.tipoRespuestaOperacion RespuestaOperacion {
      get {
        return this.respuestaOperacionField;
      }
      set {
        this.respuestaOperacionField = value;
      }
    }
    
    public virtual tipoRespuestaAnulacionRelacionPacienteProfesional Clone() {
      return ((tipoRespuestaAnulacionRelacionPacienteProfesional)(this.MemberwiseClone()));
    }

    public tipoRespuestaAnulacionRelacionPacienteProfesional() {
      this.respuestaOperacionField = new qualeRex.Beans.Ncd.RespuestaAccion.tipoRespuestaOperacion();
    }
  }
}
