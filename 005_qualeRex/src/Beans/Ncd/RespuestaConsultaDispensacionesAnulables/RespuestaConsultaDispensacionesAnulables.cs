namespace qualeRex.Beans.Ncd.RespuestaConsultaDispensacionesAnulables {
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaDispensacionesAnulables/v1_0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaConsultaDispensacionesAnulables/v1_0", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	public partial class RespuestaConsultaDispensacionesAnulables {
		
		private qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso avisoField;
		
		private System.Collections.Generic.List<RespuestaConsultaDispensacionesAnulablesDispensacion> resultadoField;
		
		public RespuestaConsultaDispensacionesAnulables() {
			this.resultadoField = new System.Collections.Generic.List<RespuestaConsultaDispensacionesAnulablesDispensacion>();
			this.avisoField = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso();
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
		public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso aviso {
			get {
				return this.avisoField;
			}
			set {
				this.avisoField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
		[System.Xml.Serialization.XmlArrayItemAttribute("dispensacion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
		public System.Collections.Generic.List<RespuestaConsultaDispensacionesAnulablesDispensacion> resultado {
			get {
				return this.resultadoField;
			}
			set {
				this.resultadoField = value;
			}
		}
		
		public virtual RespuestaConsultaDispensacionesAnulables Clone() {
			return ((RespuestaConsultaDispensacionesAnulables)(this.MemberwiseClone()));
		}
	}
}
