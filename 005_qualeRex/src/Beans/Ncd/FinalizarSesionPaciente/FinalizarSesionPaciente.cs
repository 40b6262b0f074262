using System.Xml.Serialization;
namespace qualeRex.Beans.Ncd.FinalizarSesionPaciente
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/FinalizarSesionPaciente/v1_0", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/FinalizarSesionPaciente/v1_0")]
    public partial class FinalizarSesionPaciente
    {
        private string tisField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string tis
        {
            get
            {
                return this.tisField;
            }
            set
            {
                this.tisField = value;
            }
        }
		public virtual FinalizarSesionPaciente Clone()
		{
			return ((FinalizarSesionPaciente)(this.MemberwiseClone()));
		}
	}
}
