using System.Xml.Serialization;

namespace qualeRex.Beans.Ncd.PeticionListaAuxiliares
{
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("PeticionListaAuxiliares", Namespace="http://NCD/eRezeta/request/peticionesyrespuestas/PeticionListaAuxiliaresFarmacia/v1_0", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/peticionesyrespuestas/PeticionListaAuxiliaresFarmacia/v1_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    public partial class tipoPeticionListaAuxiliares
    {
        public virtual tipoPeticionListaAuxiliares Clone()
        {
            return ((tipoPeticionListaAuxiliares)(this.MemberwiseClone()));
        }
    }
}
