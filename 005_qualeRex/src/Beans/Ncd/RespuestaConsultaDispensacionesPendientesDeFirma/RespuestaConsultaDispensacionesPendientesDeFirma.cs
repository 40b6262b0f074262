/*
 * Holds the server's reply listing dispensations that await signature, in the shape XmlSerializer
 * fills. The reply is a notice element followed by any number of resultado elements. Each
 * resultado is read into the shared V3 type for a firmable dispensation with validation.
 */
namespace qualeRex.Beans.Ncd.RespuestaConsultaDispensacionesPendientesDeFirma
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Respuesta con las dispensaciones pendientes de firma.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://NCD/eRezeta/request/RespuestaConsultaDispensacionesPendientesDeFirma/v1_0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://NCD/eRezeta/request/RespuestaConsultaDispensacionesPendientesDeFirma/v1_0", IsNullable=false)]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RespuestaConsultaDispensacionesPendientesDeFirma
    {
        /// <summary>
        /// Both members start non-null, so a reply without a notice or without results still yields
        /// an empty notice and an empty list rather than null.
        /// </summary>
        public RespuestaConsultaDispensacionesPendientesDeFirma()
        {
            this.aviso = new API_NCD_ComunV3.tipoAviso();
            this.resultado = new System.Collections.Generic.List<API_NCD_ComunV3.tipoDispensacionFirmableConValidacion>();
        }

        /// <summary>
        /// Order fixes the element sequence, so the notice must come before the results when
        /// serializing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public API_NCD_ComunV3.tipoAviso aviso { get; set; }

        /// <summary>
        /// Each repeated resultado element directly under the root appends one item, and there is
        /// no wrapping element around the list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("resultado", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public System.Collections.Generic.List<API_NCD_ComunV3.tipoDispensacionFirmableConValidacion> resultado { get; set; }
    }
}
