namespace qualeRex.Beans.Ncd.BajaFarmacia {
  using System.Xml.Serialization;
  
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/BajaFarmacia/v1_0")]
  [System.Xml.Serialization.XmlRootAttribute("BajaFarmacia", Namespace="http://NCD/eRezeta/request/BajaFarmacia/v1_0", IsNullable=false)]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
  public partial class BajaFarmaciaType {
    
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
    
    public virtual BajaFarmaciaType Clone() {
      return ((BajaFarmaciaType)(this.MemberwiseClone()));
    }
  }
}
