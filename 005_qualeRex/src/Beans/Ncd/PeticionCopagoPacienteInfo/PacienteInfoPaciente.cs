namespace qualeRex.Beans.Ncd.PeticionCopagoPacienteInfo {
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionCopagoPacienteInfo/v1_0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	public partial class PacienteInfoPaciente {
		
		private string tISField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public string TIS {
			get {
				return this.tISField;
			}
			set {
				this.tISField = value;
			}
		}
		
		public virtual PacienteInfoPaciente Clone() {
			return ((PacienteInfoPaciente)(this.MemberwiseClone()));
		}
	}
}
