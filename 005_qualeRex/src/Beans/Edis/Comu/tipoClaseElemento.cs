namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoClaseElemento.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(C2) Esquema para el tipo elementoPrescrito - doble campo
	///<br/>
	/// </summary> 
	[XmlRoot("tipoClaseElemento", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoClaseElemento {
		
		private bool esCiField;
		
		private bool esProductoField;
		
		[XmlElement("esCi", Order=0)]
		public bool esCi {
			get {
				return this.esCiField;
			}
			set {
				this.esCiField = value;
			}
		}
		
		[XmlElement("esProducto", Order=1)]
		public bool esProducto {
			get {
				return this.esProductoField;
			}
			set {
				this.esProductoField = value;
			}
		}
		
		
		
		
		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoClaseElemento Clone() {
			return ((tipoClaseElemento)(this.MemberwiseClone()));
		}
		
		/// <summary>
		/// Constructor de la clase tipoClaseElemento
		/// </summary>
		public tipoClaseElemento() {
		}
	}
}
