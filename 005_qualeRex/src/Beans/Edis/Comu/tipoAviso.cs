namespace qualeRex.Beans.Edis.Comu
{
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoAviso.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(C2) Esquema para el aviso que se muestra al usuario justo tras una transaccion RDSP
	///<br/>
	/// </summary> 
	[XmlRoot("tipoAviso", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoAviso {

		private tipoCategoriaAviso categoriaField;
		
		private string codigoField;
		
		private string descripcionCortaField;
		
		private string descripcionLargaField;

		[XmlElement("categoria", Order=0)]
		public tipoCategoriaAviso categoria {
			get {
				return this.categoriaField;
			}
			set {
				this.categoriaField = value;
			}
		}
		
		[XmlElement("codigo", Order=1)]
		public string codigo {
			get {
				return this.codigoField;
			}
			set {
				this.codigoField = value;
			}
		}
		
		[XmlElement("descripcionCorta", Order=2)]
		public string descripcionCorta {
			get {
				return this.descripcionCortaField;
			}
			set {
				this.descripcionCortaField = value;
			}
		}
		
		[XmlElement("descripcionLarga", Order=3)]
		public string descripcionLarga {
			get {
				return this.descripcionLargaField;
			}
			set {
				this.descripcionLargaField = value;
			}
		}
		
		
		
		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoAviso Clone() {
			return ((tipoAviso)(this.MemberwiseClone()));
		}
		
		/// <summary>
		/// Constructor de la clase tipoAviso
		/// </summary>
		public tipoAviso() {
		}
	}
}
