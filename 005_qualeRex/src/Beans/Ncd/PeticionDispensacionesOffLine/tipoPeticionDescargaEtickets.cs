namespace qualeRex.Beans.Ncd.PeticionDispensacionesOffLine {
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/peticionesyrespuestas/PeticionDispensacionesOffLine/v1_0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/peticionesyrespuestas/PeticionDispensacionesOffLine/v1_0", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	public partial class tipoPeticionDescargaEtickets {
		
		private System.DateTime fecha_desdeField;
		
		private bool fecha_desdeFieldSpecified;
		
		private System.DateTime fecha_hastaField;
		
		private bool fecha_hastaFieldSpecified;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
		public System.DateTime Fecha_desde {
			get {
				return this.fecha_desdeField;
			}
			set {
				this.fecha_desdeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Fecha_desdeSpecified {
			get {
				return this.fecha_desdeFieldSpecified;
			}
			set {
				this.fecha_desdeFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
		public System.DateTime Fecha_hasta {
			get {
				return this.fecha_hastaField;
			}
			set {
				this.fecha_hastaField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool Fecha_hastaSpecified {
			get {
				return this.fecha_hastaFieldSpecified;
			}
			set {
				this.fecha_hastaFieldSpecified = value;
			}
		}
		
		public virtual tipoPeticionDescargaEtickets Clone() {
			return ((tipoPeticionDescargaEtickets)(this.MemberwiseClone()));
		}
	}
}
