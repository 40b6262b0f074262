/*
 * Maps the copayment registration reply: a Resultado with a code and a description, then Datos
 * with two decimal amounts. Unlike the other replies here, the element forms are not set to
 * Unqualified. There is also no constructor that creates the children, so either property is null
 * when its element is absent.
 */
namespace qualeRex.Beans.Ncd.RespuestaCopagoRegistro {

	/// <summary>
	/// Respuesta al registro en Copago: el resultado ("0000" correcto) y el saldo que queda al
	/// paciente y lo adeudado a la farmacia.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaCopagoRegistro/v1_0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaCopagoRegistro/v1_0", IsNullable=false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class RespuestaRegistro {
		/// <summary>
		/// The caller must check this for null before reading Codigo.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public RespuestaRegistroResultado Resultado { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public RespuestaRegistroDatos Datos { get; set; }
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaCopagoRegistro/v1_0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class RespuestaRegistroResultado {
		/// <summary>
		/// Kept as a string so that a code such as "0000" keeps its leading zeros, which means it
		/// must be compared as text, not as a number.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public string Codigo { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public string Descripcion { get; set; }
	}

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaCopagoRegistro/v1_0")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class RespuestaRegistroDatos {
		/// <summary>
		/// A missing element leaves the amount at 0, which cannot be told apart from a real zero
		/// because there is no Specified flag.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Order=0)]
		public decimal Saldo { get; set; }

		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public decimal AdeudadoFarmacia { get; set; }
	}
}
