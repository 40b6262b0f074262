namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoDiligencia.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(C1) Esquema para la diligencia de una dispensacion
	///<br/>
	/// </summary> 
	[XmlRoot("tipoDiligencia", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoDiligencia {
		
		private tipoClaseDiligencia tipoField;
		
		private tipoMotivo motivoField;

		private string observacionesField;


		/// <summary>
		/// Constructor de la clase tipoDiligencia
		/// </summary>
		public tipoDiligencia() {
			this.motivo = new tipoMotivo();
			this.tipo = new tipoClaseDiligencia();
		}
		
		[XmlElement("tipo", Order=0)]
		public tipoClaseDiligencia tipo {
			get {
				return this.tipoField;
			}
			set {
				this.tipoField = value;
			}
		}
		
		[XmlElement("motivo", Order=1)]
		public tipoMotivo motivo {
			get {
				return this.motivoField;
			}
			set {
				this.motivoField = value;
			}
		}

		[XmlElement("observaciones", Order=2)]
		public string observaciones {
			get {
				return this.observacionesField;
			}
			set {
				this.observacionesField = value;
			}
		}



		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoDiligencia Clone() {
			return ((tipoDiligencia)(this.MemberwiseClone()));
		}
	}
}
