namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoMarcas.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(T) Marcas indicativas del credito o de la dispensacion
	///<br/>
	/// </summary> 
	[XmlRoot("tipoMarcas", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoMarcas {

		private tipoEsferaEstado esferaEstadoField;

		private tipoDispensabilidad dispensabilidadField;

		private bool creditoAgotadoField;

		private bool creditoImpresoDispensableField;


		/// <summary>
		/// Constructor de la clase tipoMarcas
		/// </summary>
		public tipoMarcas() {
			this.dispensabilidad = new tipoDispensabilidad();
			this.esferaEstado = new tipoEsferaEstado();
		}

		[XmlElement("esferaEstado", Order = 0)]
		public tipoEsferaEstado esferaEstado {
			get {
				return this.esferaEstadoField;
			}
			set {
				this.esferaEstadoField = value;
			}
		}

		[XmlElement("dispensabilidad", Order = 1)]
		public tipoDispensabilidad dispensabilidad {
			get {
				return this.dispensabilidadField;
			}
			set {
				this.dispensabilidadField = value;
			}
		}

		[XmlElement("creditoAgotado", Order = 2)]
		public bool creditoAgotado {
			get {
				return this.creditoAgotadoField;
			}
			set {
				this.creditoAgotadoField = value;
			}
		}

		[XmlElement("creditoImpresoDispensable", Order = 3)]
		public bool creditoImpresoDispensable {
			get {
				return this.creditoImpresoDispensableField;
			}
			set {
				this.creditoImpresoDispensableField = value;
			}
		}



		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoMarcas Clone() {
			return ((tipoMarcas)(this.MemberwiseClone()));
		}
	}
}
