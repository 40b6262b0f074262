namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoDispensacionSimple.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(C3) Esquema para tipo dispensacionSimple - en uso por RDSP
	///<br/>
	/// </summary> 
	[XmlRoot("tipoDispensacionSimple", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoDispensacionSimple {
		
		private tipoElementoPrescrito elementoDispensadoField;
		
		private DateTime fechaInicioTratamientoField;
		
		private DateTime fechaFinTratamientoField;
		
		
		/// <summary>
		/// Constructor de la clase tipoDispensacionSimple
		/// </summary>
		public tipoDispensacionSimple() {
			this.elementoDispensado = new tipoElementoPrescrito();
		}
		
		[XmlElement("elementoDispensado", Order=0)]
		public tipoElementoPrescrito elementoDispensado {
			get {
				return this.elementoDispensadoField;
			}
			set {
				this.elementoDispensadoField = value;
			}
		}
		
		[XmlElement("fechaInicioTratamiento", Order=1, DataType="date")]
		public DateTime fechaInicioTratamiento {
			get {
				return this.fechaInicioTratamientoField;
			}
			set {
				this.fechaInicioTratamientoField = value;
			}
		}
		
		[XmlElement("fechaFinTratamiento", Order=2, DataType="date")]
		public DateTime fechaFinTratamiento {
			get {
				return this.fechaFinTratamientoField;
			}
			set {
				this.fechaFinTratamientoField = value;
			}
		}



		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoDispensacionSimple Clone() {
			return ((tipoDispensacionSimple)(this.MemberwiseClone()));
		}
	}
}
