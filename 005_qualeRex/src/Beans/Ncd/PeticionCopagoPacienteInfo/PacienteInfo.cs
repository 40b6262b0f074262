namespace qualeRex.Beans.Ncd.PeticionCopagoPacienteInfo {
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionCopagoPacienteInfo/v1_0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionCopagoPacienteInfo/v1_0", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	public partial class PacienteInfo {
		
		private PacienteInfoPaciente pacienteField;
		
		public PacienteInfo() {
			this.pacienteField = new PacienteInfoPaciente();
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public PacienteInfoPaciente Paciente {
			get {
				return this.pacienteField;
			}
			set {
				this.pacienteField = value;
			}
		}
		
		public virtual PacienteInfo Clone() {
			return ((PacienteInfo)(this.MemberwiseClone()));
		}
	}
}
