namespace qualeRex.Beans.Edis.Comu
{
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoElementoSinVDM.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(C2) Esquema para el tipo elementoPrescrito sin idUnicoVDM
	///<br/>
	/// </summary> 
	[XmlRoot("tipoElementoSinVDM", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoElementoSinVDM {
		
		private string codigoNacionalField;
		
		private string descripcionField;
		
		private tipoClaseProducto tipoField;
		
		private tipoClaseElemento tipoElementoField;
		
		private bool esPsicotropoField;
		
		private bool esEstupefacienteField;
		
		
		/// <summary>
		/// Constructor de la clase tipoElementoSinVDM
		/// </summary>
		public tipoElementoSinVDM() {
			this.tipoElemento = new tipoClaseElemento();
		}
		
		[XmlElement("codigoNacional", Order=0)]
		public string codigoNacional {
			get {
				return this.codigoNacionalField;
			}
			set {
				this.codigoNacionalField = value;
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
		
		[XmlElement("tipo", Order=2)]
		public tipoClaseProducto tipo {
			get {
				return this.tipoField;
			}
			set {
				this.tipoField = value;
			}
		}
		
		[XmlElement("tipoElemento", Order=3)]
		public tipoClaseElemento tipoElemento {
			get {
				return this.tipoElementoField;
			}
			set {
				this.tipoElementoField = value;
			}
		}
		
		[XmlElement("esPsicotropo", Order=4)]
		public bool esPsicotropo {
			get {
				return this.esPsicotropoField;
			}
			set {
				this.esPsicotropoField = value;
			}
		}
		
		[XmlElement("esEstupefaciente", Order=5)]
		public bool esEstupefaciente {
			get {
				return this.esEstupefacienteField;
			}
			set {
				this.esEstupefacienteField = value;
			}
		}



		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoElementoSinVDM Clone() {
			return ((tipoElementoSinVDM)(this.MemberwiseClone()));
		}
	}
}
