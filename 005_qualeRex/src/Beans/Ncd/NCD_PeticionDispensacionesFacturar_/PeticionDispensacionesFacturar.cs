namespace qualeRex.Beans.Ncd.NCD_PeticionDispensacionesFacturar_ {
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/NCD_PeticionDispensacionesFacturar/v1_0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/NCD_PeticionDispensacionesFacturar/v1_0", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	public partial class PeticionDispensacionesFacturar {
		
		private byte[] certificadoProfesionalField;
		
		private byte[] certificadoPuestoField;
		
		private System.Collections.Generic.List<PeticionDispensacionesFacturarItem> dispensacionesField;
		
		public PeticionDispensacionesFacturar() {
			this.dispensacionesField = new System.Collections.Generic.List<PeticionDispensacionesFacturarItem>();
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=0)]
		public byte[] CertificadoProfesional {
			get {
				return this.certificadoProfesionalField;
			}
			set {
				this.certificadoProfesionalField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
		public byte[] CertificadoPuesto {
			get {
				return this.certificadoPuestoField;
			}
			set {
				this.certificadoPuestoField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Order=2)]
		[System.Xml.Serialization.XmlArrayItemAttribute("Item", IsNullable=false)]
		public System.Collections.Generic.List<PeticionDispensacionesFacturarItem> Dispensaciones {
			get {
				return this.dispensacionesField;
			}
			set {
				this.dispensacionesField = value;
			}
		}
		
		public virtual PeticionDispensacionesFacturar Clone() {
			return ((PeticionDispensacionesFacturar)(this.MemberwiseClone()));
		}
	}
}
