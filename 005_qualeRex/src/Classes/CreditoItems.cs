#region using

using System;


#endregion

namespace qualeRex.Classes {
	public class ErrorDispensacion {
		#region Atributos
		private qualeRex.Model.CreditoPrescripcion prescripcionADispensar;
		private System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_C.tipoResultadoDispensacion> errores;
		#endregion

		#region Propiedades

		public qualeRex.Model.CreditoPrescripcion PrescripcionADispensar {
			get {
				return prescripcionADispensar;
			}
			set {
				prescripcionADispensar = value;
			}
		}

		public System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_C.tipoResultadoDispensacion> Errores {
			get {
				return errores;
			}
			set {
				errores = value;
			}
		}
		#endregion

		#region Constructores
		
		public ErrorDispensacion(qualeRex.Model.CreditoPrescripcion prescripcion, System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_C.tipoResultadoDispensacion> errores) {
			this.PrescripcionADispensar = prescripcion;
			this.Errores = errores;
		}

		public ErrorDispensacion(qualeRex.Model.CreditoPrescripcion prescripcion, System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoDispensacion> errores) {
			this.PrescripcionADispensar = prescripcion;
			System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_C.tipoResultadoDispensacion> lista_errores = new System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_C.tipoResultadoDispensacion>();
			foreach (qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoDispensacion error in errores) {
				if ((error.aviso != null && error.aviso.categoria != qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCategoriaAviso.CORRECTO) || (error.mensajeValidacion != null && error.mensajeValidacion.Count > 0)) {
					qualeRex.Beans.Ncd.API_NCD_C.tipoResultadoDispensacion acceso_aviso = new qualeRex.Beans.Ncd.API_NCD_C.tipoResultadoDispensacion();
					// ERROR.
					acceso_aviso.aviso = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso();
					if (error.aviso != null) {
						acceso_aviso.aviso.categoria = (qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCategoriaAviso)error.aviso.categoria;
						acceso_aviso.aviso.codigo = error.aviso.codigo;
						acceso_aviso.aviso.descripcionCorta = error.aviso.descripcionCorta;
						acceso_aviso.aviso.descripcionLarga = error.aviso.descripcionLarga;
					}
					acceso_aviso.idCredito = error.idCredito;
					acceso_aviso.idDispensacion = error.idDispensacion;
					acceso_aviso.mensajeValidacion = new System.Collections.Generic.List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoMensajesValidacion>();
					qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoMensajesValidacion acceso_validacion;
					if (error.mensajeValidacion != null) {
						foreach (qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoMensajesValidacion mensaje_validacion in error.mensajeValidacion) {
							acceso_validacion = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoMensajesValidacion();
							acceso_validacion.categoria = (qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCategoriaMensajeValidacion)mensaje_validacion.categoria;
							acceso_validacion.motivo = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoMotivo();
							acceso_validacion.motivo.codigo = mensaje_validacion.motivo.codigo;
							acceso_validacion.motivo.descripcion = mensaje_validacion.motivo.descripcion;
							acceso_validacion.observaciones = mensaje_validacion.observaciones;
							acceso_aviso.mensajeValidacion.Add(acceso_validacion);
						} //FIN FOR
					}
					lista_errores.Add(acceso_aviso);
				}
			}//FIN FOR
			this.Errores = lista_errores;
		}
		#endregion
	}
}



namespace qualeRex.Beans.Ncd.RespuestaConsultaMensajesFarmacia {
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0", IsNullable = false)]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	public partial class tipoRespuestaConsultaMensajesFarmacia {

		private qualeRex.Beans.Ncd.RespuestaAccion.tipoRespuestaOperacion respuestaOperacionField;

		private System.Collections.Generic.List<tipoMensajeFarmacia> listaMensajesField;

		public tipoRespuestaConsultaMensajesFarmacia() {
			this.listaMensajesField = new System.Collections.Generic.List<tipoMensajeFarmacia>();
			this.respuestaOperacionField = new qualeRex.Beans.Ncd.RespuestaAccion.tipoRespuestaOperacion();
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
		public qualeRex.Beans.Ncd.RespuestaAccion.tipoRespuestaOperacion RespuestaOperacion {
			get {
				return this.respuestaOperacionField;
			}
			set {
				this.respuestaOperacionField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
		[System.Xml.Serialization.XmlArrayItemAttribute("Mensaje", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
		public System.Collections.Generic.List<tipoMensajeFarmacia> ListaMensajes {
			get {
				return this.listaMensajesField;
			}
			set {
				this.listaMensajesField = value;
			}
		}

		public virtual tipoRespuestaConsultaMensajesFarmacia Clone() {
			return ((tipoRespuestaConsultaMensajesFarmacia)(this.MemberwiseClone()));
		}
	}
}



namespace qualeRex.Beans.Ncd.RespuestaConsultaMensajesFarmacia {
	/// <remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class tipoAdjunto {

		private string nombreField;

		private byte[] archivoField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
		public string Nombre {
			get {
				return this.nombreField;
			}
			set {
				this.nombreField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "base64Binary", Order = 1)]
		public byte[] Archivo {
			get {
				return this.archivoField;
			}
			set {
				this.archivoField = value;
			}
		}

		public virtual tipoAdjunto Clone() {
			return ((tipoAdjunto)(this.MemberwiseClone()));
		}
	}
}



namespace qualeRex.Beans.Ncd.RespuestaConsultaMensajesFarmacia {
	/// <remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class tipoMensajeFarmacia {

		private string remitenteField;

		private System.Collections.Generic.List<string> destinatariosField;

		private string asuntoField;

		private string cuerpoField;

		private System.Collections.Generic.List<tipoAdjunto> adjuntosField;

		private bool urgenteField;

		/// <remarks/>
		public tipoMensajeFarmacia() {
			this.adjuntosField = new System.Collections.Generic.List<tipoAdjunto>();
			this.destinatariosField = new System.Collections.Generic.List<string>();
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
		public string Remitente {
			get {
				return this.remitenteField;
			}
			set {
				this.remitenteField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 1)]
		[System.Xml.Serialization.XmlArrayItemAttribute("Destinatario", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
		public System.Collections.Generic.List<string> Destinatarios {
			get {
				return this.destinatariosField;
			}
			set {
				this.destinatariosField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 2)]
		public string Asunto {
			get {
				return this.asuntoField;
			}
			set {
				this.asuntoField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 3)]
		public string Cuerpo {
			get {
				return this.cuerpoField;
			}
			set {
				this.cuerpoField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 4)]
		[System.Xml.Serialization.XmlArrayItemAttribute("Adjunto", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
		public System.Collections.Generic.List<tipoAdjunto> Adjuntos {
			get {
				return this.adjuntosField;
			}
			set {
				this.adjuntosField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 5)]
		public bool Urgente {
			get {
				return this.urgenteField;
			}
			set {
				this.urgenteField = value;
			}
		}

		public virtual tipoMensajeFarmacia Clone() {
			return ((tipoMensajeFarmacia)(this.MemberwiseClone()));
		}
	}
}



namespace qualeRex.Beans.Ncd.RespuestaConsultaMensajesFarmacia {
	/// <remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class tipoListaMensajesFarmacia {

		private System.Collections.Generic.List<tipoMensajeFarmacia> mensajeField;

		/// <remarks/>
		public tipoListaMensajesFarmacia() {
			this.mensajeField = new System.Collections.Generic.List<tipoMensajeFarmacia>();
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Mensaje", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
		public System.Collections.Generic.List<tipoMensajeFarmacia> Mensaje {
			get {
				return this.mensajeField;
			}
			set {
				this.mensajeField = value;
			}
		}

		public virtual tipoListaMensajesFarmacia Clone() {
			return ((tipoListaMensajesFarmacia)(this.MemberwiseClone()));
		}
	}
}



namespace qualeRex.Beans.Ncd.RespuestaConsultaMensajesFarmacia {
	/// <remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class tipoListaAdjuntos {

		private System.Collections.Generic.List<tipoAdjunto> adjuntoField;

		/// <remarks/>
		public tipoListaAdjuntos() {
			this.adjuntoField = new System.Collections.Generic.List<tipoAdjunto>();
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Adjunto", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
		public System.Collections.Generic.List<tipoAdjunto> Adjunto {
			get {
				return this.adjuntoField;
			}
			set {
				this.adjuntoField = value;
			}
		}

		public virtual tipoListaAdjuntos Clone() {
			return ((tipoListaAdjuntos)(this.MemberwiseClone()));
		}
	}
}



namespace qualeRex.Beans.Ncd.RespuestaConsultaMensajesFarmacia {
	/// <remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.38968")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://NCD/eRezeta/request/peticionesyrespuestas/RespuestaConsultaMensajesFarmacia/v1_0", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class tipoListaDestinatarios {

		private System.Collections.Generic.List<string> destinatarioField;

		/// <remarks/>
		public tipoListaDestinatarios() {
			this.destinatarioField = new System.Collections.Generic.List<string>();
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Destinatario", Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
		public System.Collections.Generic.List<string> Destinatario {
			get {
				return this.destinatarioField;
			}
			set {
				this.destinatarioField = value;
			}
		}

		public virtual tipoListaDestinatarios Clone() {
			return ((tipoListaDestinatarios)(this.MemberwiseClone()));
		}
	}
}
