namespace qualeRex.Beans.Ncd.PeticionAnulacionRelacionPacienteProfesional {
  using System.Xml.Serialization;

  /// <summary>
  /// Petición de anulación de la relación entre el paciente (por su código TIS) y el profesional
  /// que lo atiende, para que otro profesional pueda atenderlo.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/peticionesyrespuestas/PeticionAnulacionRelacionPacienteProfesional/v1_0")]
  [System.Xml.Serialization.XmlRootAttribute("PeticionAnulacionRelacionPacienteProfesional", Namespace="http://NCD/eRezeta/request/peticionesyrespuestas/PeticionAnulacionRelacionPacienteProfesional/v1_0", IsNullable=false)]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class tipoPeticionAnulacionRelacionPacienteProfesional {
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
    public string IdentificacionPaciente { get; set; }
  }
}
