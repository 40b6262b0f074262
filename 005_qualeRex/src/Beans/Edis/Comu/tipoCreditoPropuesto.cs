namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoCreditoPropuesto.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(T) Esquema para tipoCredito en caso de credito propuesto por programa software
	///<br/>
	/// </summary> 
	[XmlRoot("tipoCreditoPropuesto", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoCreditoPropuesto : tipoCreditoBase {

		private tipoElementoSinVDM elementoPrescritoField;


		/// <summary>
		/// Constructor de la clase tipoCreditoPropuesto
		/// </summary>
		public tipoCreditoPropuesto() {
			this.elementoPrescrito = new tipoElementoSinVDM();
		}

		[XmlElement("elementoPrescrito", Order=0)]
		public tipoElementoSinVDM elementoPrescrito {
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
		public virtual tipoCreditoPropuesto Clone() {
			return ((tipoCreditoPropuesto)(this.MemberwiseClone()));
		}
	}
}
