namespace qualeRex.Beans.Ncd.NCD_PeticionDispensacionesFacturar_ {

	/// <summary>
	/// Cabecera del programa que pide la facturación (FacturarService.Facturar).
	/// </summary>
	public partial class PeticionDispensacionesFacturar {

		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCabeceraAgf agf { get; set; }
	}
}
