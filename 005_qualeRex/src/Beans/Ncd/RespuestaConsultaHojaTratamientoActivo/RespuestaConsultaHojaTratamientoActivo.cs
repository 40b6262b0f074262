/*
 * Maps the reply to the active treatment sheet query. It has a notice and a resultado whose single
 * child carries the sheet as base64 text, which XmlSerializer turns into raw bytes.
 */
namespace qualeRex.Beans.Ncd.RespuestaConsultaHojaTratamientoActivo {
  using System.Xml.Serialization;

  /// <summary>
  /// Respuesta con la hoja de tratamiento activo del paciente en PDF.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaHojaTratamientoActivo/v1_0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaConsultaHojaTratamientoActivo/v1_0", IsNullable=false)]
  public class RespuestaConsultaHojaTratamientoActivo {

    /// <summary>
    /// Only the notice is created here, and resultado stays null until the reply contains it, so
    /// callers must check it before reading the bytes.
    /// </summary>
    public RespuestaConsultaHojaTratamientoActivo() {
      this.aviso = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso();
    }

    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso aviso { get; set; }

    /// <summary>
    /// A reply that lacks this element leaves the property null.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public RespuestaConsultaHojaTratamientoActivoResultado resultado { get; set; }
  }

  /// <summary>
  /// This is an anonymous type with no schema type name of its own, and it is reached only through
  /// the resultado element.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaHojaTratamientoActivo/v1_0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class RespuestaConsultaHojaTratamientoActivoResultado {

    /// <summary>
    /// The bytes travel as base64 text in the XML, and a missing element leaves the array null.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public byte[] hojaTratamientoActivo { get; set; }
  }
}
