/*
 * Maps the reply to the query for a prescription's dispensations as a flat list of
 * TipoDispensacion from the API_NCD_C types. The version segment of its namespace is written 1_0,
 * without the leading v that the other replies use.
 */
namespace qualeRex.Beans.Ncd.RespuestaInfoDispensacionesPrescripcion {
  using System.Xml.Serialization;

  /// <summary>
  /// Respuesta con las dispensaciones hechas de una prescripción.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaInfoDispensacionesPrescripcion/1_0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaInfoDispensacionesPrescripcion/1_0", IsNullable=false)]
  public class RespuestaInfoDispensacionesPrescripcion {

    /// <summary>
    /// The list starts empty, so a reply with no dispensations gives an empty list.
    /// </summary>
    public RespuestaInfoDispensacionesPrescripcion() {
      this.Dispensacion = new System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_C.TipoDispensacion>();
    }

    /// <summary>
    /// Each Dispensacion element directly under the root adds one entry, and this is the list type
    /// returned by IPrescripcionService.ObtenerDispensacionesPrescripcion.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Dispensacion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_C.TipoDispensacion> Dispensacion { get; set; }
  }
}
