namespace qualeRex.Beans.Edis.Comu
{
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoCreditoBase.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(T) Esquema base para tipoCredito y tipoCreditoPropuesto
	///<br/>
	/// </summary> 
	[XmlInclude(typeof(tipoCredito))]
	[XmlInclude(typeof(tipoCreditoPropuesto))]
	[XmlRoot("tipoCreditoBase", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoCreditoBase {
		
		private string idCreditoField;
		
		private tipoClaseCredito tipoField;
		
		private DateTime fechaDispensacionPrevistaField;
		
		private string numeroEnvasesField;
		
		private tipoFinanciacionCredito tipoFinanciacionField;
		
		[XmlElement("idCredito", Order=0, DataType="positiveInteger")]
		public string idCredito {
			get {
				return this.idCreditoField;
			}
			set {
				this.idCreditoField = value;
			}
		}
		
		[XmlElement("tipo", Order=1)]
		public tipoClaseCredito tipo {
			get {
				return this.tipoField;
			}
			set {
				this.tipoField = value;
			}
		}
		
		[XmlElement("fechaDispensacionPrevista", Order=2, DataType="date")]
		public DateTime fechaDispensacionPrevista {
			get {
				return this.fechaDispensacionPrevistaField;
			}
			set {
				this.fechaDispensacionPrevistaField = value;
			}
		}
		
		[XmlElement("numeroEnvases", Order=3, DataType="positiveInteger")]
		public string numeroEnvases {
			get {
				return this.numeroEnvasesField;
			}
			set {
				this.numeroEnvasesField = value;
			}
		}
		
		[XmlElement("tipoFinanciacion", Order=4)]
		public tipoFinanciacionCredito tipoFinanciacion {
			get {
				return this.tipoFinanciacionField;
			}
			set {
				this.tipoFinanciacionField = value;
			}
		}
		
		
		
		
		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoCreditoBase Clone() {
			return ((tipoCreditoBase)(this.MemberwiseClone()));
		}
		
		/// <summary>
		/// Constructor de la clase tipoCreditoBase
		/// </summary>
		public tipoCreditoBase() {
		}
	}
}
