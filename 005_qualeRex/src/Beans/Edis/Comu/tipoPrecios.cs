namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoPrecios.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(T) Esquema para los precios correspondientes a un producto prescrito
	///<br/>
	/// </summary> 
	[XmlRoot("tipoPrecios", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoPrecios {

		private double precioFacturacionEnvaseField;

		private double precioFacturacionEnvaseModificadoField;

		private bool precioFacturacionEnvaseModificadoFieldSpecified;

		private double precioMenorProductoField;

		private double importePacienteField;

		private double importeTotalField;

		[XmlElement("precioFacturacionEnvase", Order=0)]
		public double precioFacturacionEnvase {
			get {
				return this.precioFacturacionEnvaseField;
			}
			set {
				this.precioFacturacionEnvaseField = value;
			}
		}

		[XmlElement("precioFacturacionEnvaseModificado", Order=1)]
		public double precioFacturacionEnvaseModificado {
			get {
				return this.precioFacturacionEnvaseModificadoField;
			}
			set {
				this.precioFacturacionEnvaseModificadoField = value;
			}
		}

		[XmlElement("precioMenorProducto", Order=2)]
		public double precioMenorProducto {
			get {
				return this.precioMenorProductoField;
			}
			set {
				this.precioMenorProductoField = value;
			}
		}

		[XmlElement("importePaciente", Order=3)]
		public double importePaciente {
			get {
				return this.importePacienteField;
			}
			set {
				this.importePacienteField = value;
			}
		}

		[XmlElement("importeTotal", Order=4)]
		public double importeTotal {
			get {
				return this.importeTotalField;
			}
			set {
				this.importeTotalField = value;
			}
		}
		
		
		
		
		/// <summary>
		/// Implementa la propiedad precioFacturacionEnvaseModificadoSpecified
		/// </summary>
		[XmlIgnore()]
		public bool precioFacturacionEnvaseModificadoSpecified {
			get {
				return this.precioFacturacionEnvaseModificadoFieldSpecified;
			}
			set {
				this.precioFacturacionEnvaseModificadoFieldSpecified = value;
			}
		}
		
		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoPrecios Clone() {
			return ((tipoPrecios)(this.MemberwiseClone()));
		}
		
		/// <summary>
		/// Constructor de la clase tipoPrecios
		/// </summary>
		public tipoPrecios() {
		}
	}
}
