namespace qualeRex.Beans.Ncd.RespuestaRegistroDispensacionSinFirmaV2 {
  using System.Xml.Serialization;

  /// <summary>
  /// Respuesta al registro en bloque de dispensaciones sin firma (versión 2 del API): el aviso
  /// general y el resultado de cada crédito con el nuevo saldo de copago.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaRegistroDispensacionSinFirma/v2_0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaRegistroDispensacionSinFirma/v2_0", IsNullable=false)]
  public class RespuestaRegistroDispensacionSinFirma {

    public RespuestaRegistroDispensacionSinFirma() {
      this.aviso = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso();
      this.resultado = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoRegistroDispensacion();
    }

    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso aviso { get; set; }

    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoRegistroDispensacion resultado { get; set; }
  }
}
