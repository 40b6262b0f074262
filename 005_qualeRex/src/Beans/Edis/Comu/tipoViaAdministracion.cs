namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoViaAdministracion.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(T) Esquema para la via de administracion de un producto.
	///<br/>
	/// </summary> 
	[XmlRoot("tipoViaAdministracion", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoViaAdministracion {
		
		private string codigoField;
		
		private string descripcionField;
		
		[XmlElement("codigo", Order=0)]
		public string codigo {
			get {
				return this.codigoField;
			}
			set {
				this.codigoField = value;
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
		public virtual tipoViaAdministracion Clone() {
			return ((tipoViaAdministracion)(this.MemberwiseClone()));
		}
		
		/// <summary>
		/// Constructor de la clase tipoViaAdministracion
		/// </summary>
		public tipoViaAdministracion() {
		}
	}
}
