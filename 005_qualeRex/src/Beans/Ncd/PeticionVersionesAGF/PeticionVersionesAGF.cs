namespace qualeRex.Beans.Ncd.PeticionVersionesAGF {
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionVersionesAGF/v1_0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionVersionesAGF/v1_0", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	public partial class PeticionVersionesAGF {
		
		private string nombreAGFField;
		
		private string versionAGFField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public string NombreAGF {
			get {
				return this.nombreAGFField;
			}
			set {
				this.nombreAGFField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public string VersionAGF {
			get {
				return this.versionAGFField;
			}
			set {
				this.versionAGFField = value;
			}
		}
		
		public virtual PeticionVersionesAGF Clone() {
			return ((PeticionVersionesAGF)(this.MemberwiseClone()));
		}
	}
}
