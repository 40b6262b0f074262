using System.Xml.Serialization;
namespace qualeRex.Beans.Ncd.PeticionTablasDiligencias
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("PeticionTablasDiligencias", Namespace="http://NCD/eRezeta/request/PeticionTablasDiligencias/v1_0", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/PeticionTablasDiligencias/v1_0")]
    public partial class PeticionTablasDiligencias
    {
    }
}
