/*
 * Builds the Copago registration request: a Registro root wrapping one Datos element with the
 * patient's TIS, the theoretical and actual amounts and the number of packs.
 */
namespace qualeRex.Beans.Ncd.PeticionCopagoRegistro {

	/// <summary>
	/// Petición de registro en Copago de las dispensaciones del paciente: importes teórico y real
	/// y número de envases.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionCopagoRegistro/v1_0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/PeticionCopagoRegistro/v1_0", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class Registro {
		/// <summary>
		/// Unlike the other requests, these elements set no Form, so they are written qualified in
		/// the request namespace rather than unqualified; Datos is not pre-created and is omitted
		/// while null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public RegistroDatos Datos { get; set; }
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/PeticionCopagoRegistro/v1_0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class RegistroDatos {
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public string TIS { get; set; }

		/// <summary>
		/// Decimal amounts are always written, as 0 when unset, using a point as the decimal
		/// separator whatever the current culture, so 12.5 goes out as 12.5.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public decimal ImporteTeorico { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public decimal ImporteReal { get; set; }

		/// <summary>
		/// NumeroEnvases is text, not a number, and is sent exactly as given.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public string NumeroEnvases { get; set; }
	}
}
