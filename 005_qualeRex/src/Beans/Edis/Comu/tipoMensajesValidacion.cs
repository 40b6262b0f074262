namespace qualeRex.Beans.Edis.Comu
{
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoMensajesValidacion.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(C3) Esquema elementos XML sobre la validacion
	///<br/>
	/// </summary> 
	[XmlRoot("tipoMensajesValidacion", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoMensajesValidacion {
		
		private tipoCategoriaMensajeValidacion categoriaField;
		
		private tipoMotivo motivoField;

		private string observacionesField;
		
		/// <summary>
		/// Constructor de la clase tipoMensajesValidacion
		/// </summary>
		public tipoMensajesValidacion() {
			this.motivo = new tipoMotivo();
		}
		
		[XmlElement("categoria", Order=0)]
		public tipoCategoriaMensajeValidacion categoria {
			get {
				return this.categoriaField;
			}
			set {
				this.categoriaField = value;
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
		public virtual tipoMensajesValidacion Clone() {
			return ((tipoMensajesValidacion)(this.MemberwiseClone()));
		}
	}
}
