/*
 * Maps the second-version active treatment reply: a notice, then a resultado that holds the
 * patient and the list of prescriptions. Both classes are partial, so other declarations may add
 * members. The patient type comes from the API_NCD_Comun_2 namespace, while the notice and the
 * prescriptions use the V3 types, so the two sets of types must not be swapped when building or
 * reading a reply.
 */
namespace qualeRex.Beans.Ncd.RespuestaConsultaTratamientoActivoV2 {
  using System.Xml.Serialization;

  /// <summary>
  /// Respuesta de la consulta del tratamiento activo en la segunda versión del API: el aviso, el
  /// paciente (con su copago) y sus prescripciones.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaTratamientoActivo/v2_0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaConsultaTratamientoActivo/v2_0", IsNullable=false)]
  public partial class RespuestaConsultaTratamientoActivo {

    /// <summary>
    /// Unlike the treatment sheet reply, resultado is created here too, so an empty reply still
    /// yields a non-null patient and a non-null prescription list.
    /// </summary>
    public RespuestaConsultaTratamientoActivo() {
      this.resultado = new RespuestaConsultaTratamientoActivoResultado();
      this.aviso = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso();
    }

    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso aviso { get; set; }

    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public RespuestaConsultaTratamientoActivoResultado resultado { get; set; }
  }

  [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaTratamientoActivo/v2_0")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public partial class RespuestaConsultaTratamientoActivoResultado {

    /// <summary>
    /// Both children start non-null, so callers can read them without null checks even when the
    /// reply omits them.
    /// </summary>
    public RespuestaConsultaTratamientoActivoResultado() {
      this.prescripcion = new System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion>();
      this.paciente = new qualeRex.Beans.Ncd.API_NCD_Comun_2.tipoPaciente();
    }

    /// <summary>
    /// Order puts paciente before the prescripcion elements when serializing.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public qualeRex.Beans.Ncd.API_NCD_Comun_2.tipoPaciente paciente { get; set; }

    /// <summary>
    /// Each prescripcion element sits directly under resultado and becomes one list item, and zero
    /// such elements leave the list empty.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("prescripcion", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
    public System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion> prescripcion { get; set; }
  }
}
