/*
 * Sends billing requests to the remote service and turns the replies into result objects: listing
 * billable dispensations, billing a chosen set, and reading or changing the billing close date.
 * Every method follows the same sequence: show the wait form, make sure the AGF is authenticated,
 * serialize a request carrying the AGF, log it, call APIGateway.PerformCall, log and parse the
 * reply, and close the wait form in finally. Other failures are logged and, except in the date
 * query, shown to the user, and the method returns null; ProcessingException is rethrown to the
 * caller. Only the listing call has an offline source.
 */
using System;
using System.Collections.Generic;
using eRGenFunctions;
using qualeRex.Beans.Ncd.PeticionDispensacionesFacturables;
using qualeRex.Beans.Ncd.RespuestaDispensacionesFacturables;
using qualeRex.Beans.Ncd.RespuestaDispensacionesFacturar;
using qualeRex.Classes;
using qualeRex.Model;
using PrintUtilsNet;
using qualeRex.Services.CustomException;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using eRGenForms;
using qualeRex.Beans.Ncd.NCD_PeticionDispensacionesFacturar_;
using qualeRex.Beans.Ncd.PeticionCambioDiaFacturacion;
using qualeRex.Beans.Ncd.RespuestaEstablecerDiaFacturacion;

namespace qualeRex.Services
{
	/// <summary>
	/// Holds the main form only as the owner of error dialogs, and the session context for
	/// connection settings, authentication and logging; the dispose path skips both.
	/// </summary>
	public class FacturarService : IFacturarService, IDisposable
	{
		private bool disposing;
		private readonly Frm_Principal mainForm;
		private readonly SessionContext context;

		public FacturarService(Frm_Principal ptIn_Form, SessionContext ptIn_Context)
		{
			this.mainForm = ptIn_Form;
			this.context = ptIn_Context;
		}
			
		/// <summary>
		/// Returns the billable dispensations and writes their count into the ref argument; every
		/// null return sets that count to -1.
		/// </summary>
		public List<RespuestaDispensacionesFacturablesItem> ConsultarDispensacionesFacturables(ref int ptOut_NumeroDispensaciones)
		{
			RespuestaDispensacionesFacturables oResp = null;

			string strXML = string.Empty;
			string strResponse = string.Empty;
			
			PeticionDispensacionesFacturables peticion = null;

			// Stays -1 when no call is made, so processResponse is not reached for that case.
			int returnCode = -1;

			try
			{

				this.context.FEsperaShow("Llamando al Servicio Web", "Comunicación con el Servidor en curso...");

				if (this.context.Offline)
				{
					// The offline result fills strResponse just as the remote call does, so the
					// rest of the method handles both sources the same way.
					returnCode = Offline.LoadOfflineResult_RecuperarDispensacionesFacturables(ref strResponse);
				}
				else
				{

					// Authentication runs again only when requests are disabled or the AGF is not
					// yet authenticated; if it fails, nothing is sent, strResponse stays empty and
					// the check below raises the empty-reply error.
					if ((this.context.RealizarPeticiones && this.context.AGFAutentificado) || this.context.Service.LogInService.AutentificacionAGFProcess())
					{
						peticion = new PeticionDispensacionesFacturables();
						peticion.agf = this.context.AGF;

						strXML = Serializer.Serializar(peticion);
						CUtilReceta.DetailedRegister(this.context, CUtilReceta.DetailedRegisterType.Enviar, strXML, DateTime.Now);

						returnCode = APIGateway.PerformCall(strXML, ref strResponse, this.context.Ip, this.context.Puerto, this.context);
					}
				}

				// Thrown so the general catch logs it and shows the message to the user.
				if (String.IsNullOrEmpty(strResponse))
				{
					throw new Exception("Mensaje devuelto vacío.");
				}

				CUtilReceta.DetailedRegister(this.context, CUtilReceta.DetailedRegisterType.Recibir, strResponse, DateTime.Now);

				// A non-zero return code with a non-empty reply yields null without any error
				// message.
				object ret = (returnCode == 0) ? APIGateway.processResponse(this.context, typeof(RespuestaDispensacionesFacturables), strResponse, APIGateway.tipoDatos.ConsultaDispensacionesFacturables) : null;
				if (ret != null)
				{
					oResp = ret as RespuestaDispensacionesFacturables;
					if (oResp.Dispensaciones != null)
					{
						ptOut_NumeroDispensaciones = oResp.Dispensaciones.Count;
						return oResp.Dispensaciones;
					}
					ptOut_NumeroDispensaciones = 0;
				}

			}
			catch (ProcessingException pe)
			{
				// Processing errors go to the caller without being logged or shown here.
				throw pe;
			}
			catch (Exception ex)
			{
				// Registro del evento de error
				CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "FacturarService", "ConsultarDispensacionesFacturables", "Ha ocurrido un error inesperado al tratar de solicitar las dispensaciones Facturables al Servicio remoto.", null, ex);
				CMessageFunctions.ShowErrorMessage("Ha ocurrido un error inesperado al tratar de solicitar las dispensaciones Facturables al Servicio:\n\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error recuperando dispensaciones Facturables", this.mainForm);
			}
			finally
			{
				// Runs on every path, including the rethrow.
				this.context.FEsperaClose();
			}

			ptOut_NumeroDispensaciones = -1;

			return null;

		}


		/// <summary>
		/// Sends the given dispensations for billing and returns the per-dispensation results from
		/// the reply, or null on any handled failure.
		/// </summary>
		public List<RespuestaDispensacionesFacturarItem> Facturar(List<qualeRex.Beans.Ncd.NCD_PeticionDispensacionesFacturar_.PeticionDispensacionesFacturarItem> ptIn_Dispensaciones)
		{
			RespuestaDispensacionesFacturar oResp = null;

			string strXML = string.Empty;
			string strResponse = string.Empty;

			PeticionDispensacionesFacturar peticion = null;

			int returnCode = -1;

			try
			{

				// Checked before the wait form is shown; the finally block still calls
				// FEsperaClose on this path.
				if (ptIn_Dispensaciones == null || ptIn_Dispensaciones.Count <= 0)
				{
					throw new Exception("No hay dispensaciones para facturar");
				}


				this.context.FEsperaShow("Llamando al Servicio Web", "Comunicación con el Servidor en curso...");

				// Billing has no offline source, so in offline mode strResponse stays empty and
				// the method ends with the empty-reply error.
				if (!this.context.Offline)
				{
					if ((this.context.RealizarPeticiones && this.context.AGFAutentificado) || this.context.Service.LogInService.AutentificacionAGFProcess())
					{
						peticion = new PeticionDispensacionesFacturar();
						peticion.agf = this.context.AGF;
						peticion.Dispensaciones = ptIn_Dispensaciones;

						strXML = Serializer.Serializar(peticion);
						CUtilReceta.DetailedRegister(this.context, CUtilReceta.DetailedRegisterType.Enviar, strXML, DateTime.Now);

						returnCode = APIGateway.PerformCall(strXML, ref strResponse, this.context.Ip, this.context.Puerto, this.context);
					}
				}

				if (String.IsNullOrEmpty(strResponse))
				{
					throw new Exception("Mensaje devuelto vacío.");
				}

				CUtilReceta.DetailedRegister(this.context, CUtilReceta.DetailedRegisterType.Recibir, strResponse, DateTime.Now);

				object ret = (returnCode == 0) ? APIGateway.processResponse(this.context, typeof(RespuestaDispensacionesFacturar), strResponse, APIGateway.tipoDatos.RegistroDispensacionesFacturar) : null;
				if (ret != null)
				{
					oResp = ret as RespuestaDispensacionesFacturar;
					if (oResp.Dispensaciones != null)
					{
						return oResp.Dispensaciones;
					}
				}

			}
			catch (ProcessingException pe)
			{
				throw pe;
			}
			catch (Exception ex)
			{
				// Registro del evento de error
				CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "FacturarService", "Facturar", "Ha ocurrido un error inesperado al tratar de Facturar las dispensaciones solicitadas.", null, ex);
				CMessageFunctions.ShowErrorMessage("Ha ocurrido un error inesperado al  tratar de Facturar las dispensaciones solicitadas:\n\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error facturando dispensaciones", this.mainForm);
			}
			finally
			{
				this.context.FEsperaClose();
			}

			return null;
		}


		/// <summary>
		/// Reads the current billing close data; unlike the other methods, a failure here is only
		/// logged, with no dialog.
		/// </summary>
		public qualeRex.Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion ConsultaFechaCierreFacturacion()
		{
			qualeRex.Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion oResp = null;

			string strXML = string.Empty;
			string strResponse = string.Empty;

			qualeRex.Beans.Ncd.PeticionConsultaDiaFacturacion.PeticionConsultaDiaFacturacion peticion = null;

			int returnCode = -1;

			try
			{

				this.context.FEsperaShow("Llamando al Servicio Web", "Comunicación con el Servidor en curso...");

				if (!this.context.Offline)
				{
					if ((this.context.RealizarPeticiones && this.context.AGFAutentificado) || this.context.Service.LogInService.AutentificacionAGFProcess())
					{
						peticion = new qualeRex.Beans.Ncd.PeticionConsultaDiaFacturacion.PeticionConsultaDiaFacturacion();
						peticion.agf = this.context.AGF;

						strXML = Serializer.Serializar(peticion);
						CUtilReceta.DetailedRegister(this.context, CUtilReceta.DetailedRegisterType.Enviar, strXML, DateTime.Now);

						returnCode = APIGateway.PerformCall(strXML, ref strResponse, this.context.Ip, this.context.Puerto, this.context);
					}
				}

				if (String.IsNullOrEmpty(strResponse))
				{
					throw new Exception("Mensaje devuelto vacío.");
				}

				CUtilReceta.DetailedRegister(this.context, CUtilReceta.DetailedRegisterType.Recibir, strResponse, DateTime.Now);

				// The query and the change reply share the DatosFacturacion type and the tipoDatos
				// value.
				object ret = (returnCode == 0) ? APIGateway.processResponse(this.context, typeof(qualeRex.Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion), strResponse, APIGateway.tipoDatos.DatosFacturacion) : null;
				if (ret != null)
				{
					oResp = ret as qualeRex.Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion;
					if (oResp != null)
					{
						return oResp;
					}
				}

			}
			catch (ProcessingException pe)
			{
				throw pe;
			}
			catch (Exception ex)
			{
				// Registro del evento de error
				CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "FacturarService", "ConsultaFechaCierreFacturacion", "Ha ocurrido un error inesperado al tratar de Consultar la fecha de cierre de la Facturación.", null, ex);
			}
			finally
			{
				this.context.FEsperaClose();
			}

			return null;
		}


		/// <summary>
		/// Asks the service to set the billing close date to the given date and returns the billing
		/// data as the reply reports it.
		/// </summary>
		public qualeRex.Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion CambioFechaCierreFacturacion(DateTime ptIn_NuevaFechaCierre)
		{
			qualeRex.Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion oResp = null;

			string strXML = string.Empty;
			string strResponse = string.Empty;

			PeticionCambioDiaFacturacion peticion = null;

			int returnCode = -1;

			try
			{

				this.context.FEsperaShow("Llamando al Servicio Web", "Comunicación con el Servidor en curso...");

				if (!this.context.Offline)
				{
					if ((this.context.RealizarPeticiones && this.context.AGFAutentificado) || this.context.Service.LogInService.AutentificacionAGFProcess())
					{
						peticion = new PeticionCambioDiaFacturacion();
						peticion.agf = this.context.AGF;
						peticion.Fecha = ptIn_NuevaFechaCierre;

						strXML = Serializer.Serializar(peticion);
						CUtilReceta.DetailedRegister(this.context, CUtilReceta.DetailedRegisterType.Enviar, strXML, DateTime.Now);

						returnCode = APIGateway.PerformCall(strXML, ref strResponse, this.context.Ip, this.context.Puerto, this.context);
					}
				}

				if (String.IsNullOrEmpty(strResponse))
				{
					throw new Exception("Mensaje devuelto vacío.");
				}

				CUtilReceta.DetailedRegister(this.context, CUtilReceta.DetailedRegisterType.Recibir, strResponse, DateTime.Now);

				// Same tipoDatos and DatosFacturacion type as the query.
				object ret = (returnCode == 0) ? APIGateway.processResponse(this.context, typeof(qualeRex.Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion), strResponse, APIGateway.tipoDatos.DatosFacturacion) : null;
				if (ret != null)
				{
					oResp = ret as qualeRex.Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion;
					if (oResp != null)
					{
						return oResp;
					}
				}

			}
			catch (ProcessingException pe)
			{
				throw pe;
			}
			catch (Exception ex)
			{
				// Registro del evento de error
				CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "FacturarService", "CambioFechaCierreFacturacion", "Ha ocurrido un error inesperado al tratar de Cambiar la fecha de cierre de la Facturación.", null, ex);
				CMessageFunctions.ShowErrorMessage("Ha ocurrido un error inesperado al tratar de Cambiar la fecha de cierre de la Facturación:\n\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error modificando fecha facturación", this.mainForm);
			}
			finally
			{
				this.context.FEsperaClose();
			}

			return null;
		}


		#region Dispose

		/// <summary>
		/// Takes the managed path, which also suppresses the finalizer.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
		}

		/// <summary>
		/// The flag makes a second Dispose, or the finalizer after Dispose, do nothing. Fields are
		/// disposed only when the bool argument is true.
		/// </summary>
		protected virtual void Dispose(bool b)
		{
			if (!this.disposing)
			{
				this.disposing = true;
				if (b)
					DisposeObject(this);
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Reflection calls any public Dispose on each field, static ones included. mainForm and
		/// context are skipped, since this service does not own them. Every error is swallowed.
		/// </summary>
		private void DisposeObject(object instance)
		{
			try
			{
				System.Reflection.FieldInfo[] fields =
					instance.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
				foreach (System.Reflection.FieldInfo field in fields)
				{
					object value = field.GetValue(instance);
					// Compared by reference, so only the exact form and context objects are
					// skipped.
					if (!object.ReferenceEquals(value, this.mainForm) && !object.ReferenceEquals(value, this.context))
						DisposeField(value);
				}
			}
			catch
			{ }
		}

		private void DisposeField(object o)
		{
			try
			{
				if (o == null)
					return;
				// GetMethod finds a public method named Dispose; with none the field is left
				// alone, while an overload clash or a Dispose that needs arguments throws into the
				// empty catch.
				System.Reflection.MethodBase method = o.GetType().GetMethod("Dispose");
				if (method == null)
					return;
				method.Invoke(o, new object[0]);
			}
			catch
			{ }
		}

		/// <summary>
		/// The finalizer does not run the field-disposing path, since managed fields may already
		/// have been finalized.
		/// </summary>
		~FacturarService()
		{
			this.Dispose(false);
		}

		#endregion
	}
}
