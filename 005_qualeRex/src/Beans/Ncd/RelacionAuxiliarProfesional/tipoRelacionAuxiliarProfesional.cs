namespace qualeRex.Beans.Ncd.RelacionAuxiliarProfesional
{

    #pragma warning disable
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/RelacionAuxiliarProfesional/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute("RelacionAuxiliarProfesional",  Namespace="http://NCD/eRezeta/request/RelacionAuxiliarProfesional/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class tipoRelacionAuxiliarProfesional {

        public virtual tipoRelacionAuxiliarProfesional Clone() {
            return ((tipoRelacionAuxiliarProfesional)(this.MemberwiseClone()));
        }
    }

}
