namespace qualeRex.Beans.Ncd.BajaProfesional {
  using System.Xml.Serialization;
  
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/BajaProfesional/v1_0")]
  [System.Xml.Serialization.XmlRootAttribute("BajaProfesional", Namespace="http://NCD/eRezeta/request/BajaProfesional/v1_0", IsNullable=false)]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
  public partial class BajaProfesionalType {
    
    private string codigoProfesionalField;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public string CodigoProfesional {
      get {
        return this.codigoProfesionalField;
      }
      set {
        this.codigoProfesionalField = value;
      }
    }
    
    public virtual BajaProfesionalType Clone() {
      return ((BajaProfesionalType)(this.MemberwiseClone()));
    }
  }
}
