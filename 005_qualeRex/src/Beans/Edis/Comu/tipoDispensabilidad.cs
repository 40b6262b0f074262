namespace qualeRex.Beans.Edis.Comu
{
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoDispensabilidad.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(T) Esquema para un dato autocodificado basico tipo "dispensabilidad" (p.ej. plenamenteDispensable, parcialmenteDispensable, noDispensable)
	///<br/>
	/// </summary> 
	[XmlRoot("tipoDispensabilidad", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoDispensabilidad {
		
		private tipoClaseDispensabilidad tipoField;
		
		private string descripcionField;
		
		[XmlElement("tipo", Order=0)]
		public tipoClaseDispensabilidad tipo {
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
		public virtual tipoDispensabilidad Clone() {
			return ((tipoDispensabilidad)(this.MemberwiseClone()));
		}
		
		/// <summary>
		/// Constructor de la clase tipoDispensabilidad
		/// </summary>
		public tipoDispensabilidad() {
		}
	}
}
