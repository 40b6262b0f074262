namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoClaseDiligencia.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(T) Esquema para un dato autocodificado basico tipo "diligencia"
	///<br/>
	/// </summary> 
	[XmlRoot("tipoClaseDiligencia", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoClaseDiligencia {
		
		private string idField;
		
		private string descripcionField;
		
		[XmlElement("id", Order=0)]
		public string id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		[XmlElement("descripcion", Order=1)]
		public string descripcion {
			get {
				return this.descripcionField;
			}
			set {
				this.descripcionField = value;
			}
		}
		
		
		
		
		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoClaseDiligencia Clone() {
			return ((tipoClaseDiligencia)(this.MemberwiseClone()));
		}
		
		/// <summary>
		/// Constructor de la clase tipoClaseDiligencia
		/// </summary>
		public tipoClaseDiligencia() {
		}
	}
}
