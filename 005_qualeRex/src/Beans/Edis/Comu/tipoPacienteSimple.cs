namespace qualeRex.Beans.Edis.Comu
{
    using qualeRex.Beans.Ncd.API_NCD_ComunV3;
    using System.Xml.Serialization;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;

	
	/// <summary>
	///Clase (Comu) tipoPacienteSimple.<br/> 
	///Nombre de tabla:No identificado.<br/>
	///Descripcion:(C3) Esquema para tipo pacienteSimple
	///<br/>
	/// </summary> 
	[XmlRoot("tipoPacienteSimple", Namespace="http://EDIS/esquemas/1.0", IsNullable=true)]
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace="http://EDIS/esquemas/1.0")]
	[GeneratedCode("Xsd2Code", "3.4.0.38968")]
	public class tipoPacienteSimple {

		private tipoDatoEncriptado tisField;

		private tipoDatoEncriptado nombreField;

		private tipoDatoEncriptado apellido1Field;

		private tipoDatoEncriptado apellido2Field;
		
		private tipoModoIdentificacion modoIdentificacionField;
		
		
		/// <summary>
		/// Constructor de la clase tipoPacienteSimple
		/// </summary>
		public tipoPacienteSimple() {
			this.apellido2 = new tipoDatoEncriptado();
			this.apellido1 = new tipoDatoEncriptado();
			this.nombre = new tipoDatoEncriptado();
			this.tis = new tipoDatoEncriptado();
		}

		[XmlElement("tis", Order=0)]
		public tipoDatoEncriptado tis {
			get {
				return this.tisField;
			}
			set {
				this.tisField = value;
			}
		}

		[XmlElement("nombre", Order=1)]
		public tipoDatoEncriptado nombre {
			get {
				return this.nombreField;
			}
			set {
				this.nombreField = value;
			}
		}

		[XmlElement("apellido1", Order=2)]
		public tipoDatoEncriptado apellido1 {
			get {
				return this.apellido1Field;
			}
			set {
				this.apellido1Field = value;
			}
		}

		[XmlElement("apellido2", Order=3)]
		public tipoDatoEncriptado apellido2 {
			get {
				return this.apellido2Field;
			}
			set {
				this.apellido2Field = value;
			}
		}
		
		[XmlElement("modoIdentificacion", Order=4)]
		public tipoModoIdentificacion modoIdentificacion {
			get {
				return this.modoIdentificacionField;
			}
			set {
				this.modoIdentificacionField = value;
			}
		}



		//3.4.0.38968
		/// <summary>
		/// Devuelve una copia superficial de este objeto.
		/// </summary>
		public virtual tipoPacienteSimple Clone() {
			return ((tipoPacienteSimple)(this.MemberwiseClone()));
		}
	}
}
