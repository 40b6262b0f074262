namespace qualeRex.Beans.Ncd.DesautorizarAuxiliar {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/DesautorizarAuxiliar/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("DesautorizarAuxiliar", Namespace="http://NCD/eRezeta/request/DesautorizarAuxiliar/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DesautorizarAuxiliar {
    }
}
