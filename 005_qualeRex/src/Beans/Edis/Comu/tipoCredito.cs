namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoCredito.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(C2) Esquema para tipoCredito
	///<br/>
	/// </summary> 
	[XmlRoot("tipoCredito", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoCredito : tipoCreditoBase {

		private tipoElementoPrescrito elementoPrescritoField;


		/// <summary>
		/// Constructor de la clase tipoCredito
		/// </summary>
		public tipoCredito() {
			this.elementoPrescrito = new tipoElementoPrescrito();
		}

		[XmlElement("elementoPrescrito", Order=0)]
		public tipoElementoPrescrito elementoPrescrito {
			get {
				return this.elementoPrescritoField;
			}
			set {
				this.elementoPrescritoField = value;
			}
		}



		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoCredito Clone() {
			return ((tipoCredito)(this.MemberwiseClone()));
		}
	}
}
