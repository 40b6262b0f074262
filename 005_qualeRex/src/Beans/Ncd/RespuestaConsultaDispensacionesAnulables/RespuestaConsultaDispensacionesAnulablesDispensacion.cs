namespace qualeRex.Beans.Ncd.RespuestaConsultaDispensacionesAnulables {
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaDispensacionesAnulables/v1_0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	public partial class RespuestaConsultaDispensacionesAnulablesDispensacion {
		
		private string dispensacionAnulableField;
		
		private string validadorField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
		public string dispensacionAnulable {
			get {
				return this.dispensacionAnulableField;
			}
			set {
				this.dispensacionAnulableField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
		public string validador {
			get {
				return this.validadorField;
			}
			set {
				this.validadorField = value;
			}
		}
		
		public virtual RespuestaConsultaDispensacionesAnulablesDispensacion Clone() {
			return ((RespuestaConsultaDispensacionesAnulablesDispensacion)(this.MemberwiseClone()));
		}
	}
}
