namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoResultadoDispensacion.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(C3) Esquema para resultado de una dispensacion tras la validacion
	///<br/>
	/// </summary> 
	[XmlRoot("tipoResultadoDispensacion", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoResultadoDispensacion {
		
		private string idCreditoField;
		
		private string idDispensacionField;
		
		private System.Collections.Generic.List<tipoMensajesValidacion> mensajeValidacionField;
		
		private tipoAviso avisoField;
		
		/// <summary>
		/// Constructor de la clase tipoResultadoDispensacion
		/// </summary>
		public tipoResultadoDispensacion() {
			this.aviso = new tipoAviso();
			this.mensajeValidacion = new System.Collections.Generic.List<tipoMensajesValidacion>();
		}
		
		[XmlElement("idCredito", Order=0, DataType="positiveInteger")]
		public string idCredito {
			get {
				return this.idCreditoField;
			}
			set {
				this.idCreditoField = value;
			}
		}
		
		[XmlElement("idDispensacion", Order=1, DataType="positiveInteger")]
		public string idDispensacion {
			get {
				return this.idDispensacionField;
			}
			set {
				this.idDispensacionField = value;
			}
		}
		
		[XmlElement("mensajeValidacion", Order=2)]
		public System.Collections.Generic.List<tipoMensajesValidacion> mensajeValidacion {
			get {
				return this.mensajeValidacionField;
			}
			set {
				this.mensajeValidacionField = value;
			}
		}
		
		[XmlElement("aviso", Order=3)]
		public tipoAviso aviso {
			get {
				return this.avisoField;
			}
			set {
				this.avisoField = value;
			}
		}



		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoResultadoDispensacion Clone() {
			return ((tipoResultadoDispensacion)(this.MemberwiseClone()));
		}
	}
}
