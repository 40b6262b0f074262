namespace qualeRex.Beans.Ncd.PRUEBAS {
  using System.Xml.Serialization;
  
  
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PRUEBAS/v1_0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PRUEBAS/v1_0", IsNullable=false)]
  public partial class PRUEBAS {
    
    private string pruebaField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public string prueba {
      get {
        return this.pruebaField;
      }
      set {
        this.pruebaField = value;
      }
    }
    
    public virtual PRUEBAS Clone() {
      return ((PRUEBAS)(this.MemberwiseClone()));
    }
  }
}
