namespace qualeRex.Beans.Ncd.NCD_PeticionDispensacionesFacturar_ {
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/NCD_PeticionDispensacionesFacturar/v1_0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	public partial class PeticionDispensacionesFacturarItem {
		
		private string idField;
		
		private bool excluirField;
		
		private bool excluirFieldSpecified;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool Excluir {
			get {
				return this.excluirField;
			}
			set {
				this.excluirField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ExcluirSpecified {
			get {
				return this.excluirFieldSpecified;
			}
			set {
				this.excluirFieldSpecified = value;
			}
		}
		
		public virtual PeticionDispensacionesFacturarItem Clone() {
			return ((PeticionDispensacionesFacturarItem)(this.MemberwiseClone()));
		}
	}
}
