namespace qualeRex.Beans.Edis.Comu
{
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoEsferaEstado.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(T) Esquema para un dato autocodificado basico tipo "esferaEstado" (p.ej. verdeTapaAzul, verdeTapaAzulFMD, verdeTapaAzulARESTO, verdeTapaAzul3C/A, amarilla, naranja, roja)
	///<br/>
	/// </summary> 
	[XmlRoot("tipoEsferaEstado", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoEsferaEstado {
		
		private tipoEsfera tipoField;
		
		private string descripcionField;
		
		[XmlElement("tipo", Order=0)]
		public tipoEsfera tipo {
			get {
				return this.tipoField;
			}
			set {
				this.tipoField = value;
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
		public virtual tipoEsferaEstado Clone() {
			return ((tipoEsferaEstado)(this.MemberwiseClone()));
		}
		
		/// <summary>
		/// Constructor de la clase tipoEsferaEstado
		/// </summary>
		public tipoEsferaEstado() {
		}
	}
}
