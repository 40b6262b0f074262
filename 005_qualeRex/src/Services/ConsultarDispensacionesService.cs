/*
 * Fetches from the server the dispensations the pharmacy registered between two days of the same
 * month and returns them as V4 reply items. The method checks the dates and shows the wait form.
 * When offline it loads a stored reply. Otherwise it makes sure the AGF session is authenticated,
 * builds a PeticionConsultaDispensaciones, logs it and sends it through APIGateway. The raw reply
 * is logged and parsed by APIGateway.processResponse, and the wait form is closed on every path.
 */
using System;
using System.Collections.Generic;
using eRGenForms;
using eRGenFunctions;
using qualeRex.Classes;
using qualeRex.Model;
using qualeRex.Services.CustomException;
using qualeRex.Beans.Ncd.PeticionConsultaDispensaciones;
using qualeRex.Beans.Ncd.RespuestaConsultarDispensacionesV4;

namespace qualeRex.Services
{
	/// <summary>
	/// Pide al servidor las dispensaciones registradas por la farmacia en un rango de días de un
	/// mismo mes (tipoDatos ConsultarDispensacionesServidor). Fuera de línea lee la respuesta
	/// guardada.
	/// </summary>
	public class ConsultarDispensacionesService : IConsultarDispensacionesService, IDisposable
	{
		/// <summary>
		/// The session context supplies the AGF header, the endpoint, the offline flag, the wait
		/// form and the logging target.
		/// </summary>
		private readonly SessionContext context;

		public ConsultarDispensacionesService(SessionContext ptIn_Context)
		{
			this.context = ptIn_Context;
		}

		/// <summary>
		/// Devuelve las dispensaciones del servidor entre las dos fechas, que deben ser del mismo
		/// mes; null si la llamada falla. Un aviso de error del servidor llega como
		/// ProcessingException.
		/// </summary>
		public List<RespuestaDispensacionesItem> ConsultarDispensaciones(DateTime ptInDesde, DateTime ptInHasta)
		{
			string strXML = string.Empty;
			string strResponse = string.Empty;
			// If neither the offline branch nor the online branch runs, strResponse stays empty
			// and the empty-reply check below throws.
			int returnCode = -1;

			try
			{
				// Only the year and month are compared, because the request carries one year and
				// month plus two day numbers. For example, 28/02 to 03/03 is rejected, and the
				// plain Exception thrown here is shown to the user and leads to null.
				if (ptInDesde.Year != ptInHasta.Year || ptInDesde.Month != ptInHasta.Month)
				{
					throw new Exception("Las fechas de la consulta deben ser del mismo mes.");
				}

				// The finally block closes this wait form on every exit path.
				this.context.FEsperaShow("Llamando al Servicio Web", "Comunicación con el Servidor en curso...");

				if (this.context.Offline)
				{
					returnCode = Offline.LoadOfflineResult_DispensacionesServidorV4(ref strResponse);
				}
				else if ((this.context.RealizarPeticiones && this.context.AGFAutentificado) || this.context.Service.LogInService.AutentificacionAGFProcess())
				{
					PeticionConsultaDispensaciones peticion = new PeticionConsultaDispensaciones();
					peticion.agf = this.context.AGF;
					// The year and month come from ptInDesde alone, and only the same-month check
					// above makes ptInHasta.Day valid within them.
					peticion.PeriodoConsultar.Anio = ptInDesde.Year;
					peticion.PeriodoConsultar.Mes = ptInDesde.Month;
					peticion.PeriodoConsultar.DiaDesde = ptInDesde.Day;
					// The Specified flags must be set, otherwise XmlSerializer leaves DiaDesde and
					// DiaHasta out of the request.
					peticion.PeriodoConsultar.DiaDesdeSpecified = true;
					peticion.PeriodoConsultar.DiaHasta = ptInHasta.Day;
					peticion.PeriodoConsultar.DiaHastaSpecified = true;

					strXML = Serializer.Serializar(peticion);
					// The outgoing XML is logged before sending, so it is recorded even if the
					// call fails.
					CUtilReceta.DetailedRegister(this.context, CUtilReceta.DetailedRegisterType.Enviar, strXML, DateTime.Now);

					returnCode = APIGateway.PerformCall(strXML, ref strResponse, this.context.Ip, this.context.Puerto, this.context);
				}

				// An empty reply, whether online or offline, is handled as an unexpected error.
				if (String.IsNullOrEmpty(strResponse))
				{
					throw new Exception("Mensaje devuelto vacío.");
				}

				CUtilReceta.DetailedRegister(this.context, CUtilReceta.DetailedRegisterType.Recibir, strResponse, DateTime.Now);

				// The reply is parsed only when returnCode is 0. Otherwise, or when parsing yields
				// another type, oResp is null and the method returns null without showing any
				// message.
				object ret = (returnCode == 0) ? APIGateway.processResponse(this.context, typeof(RespuestaDispensaciones), strResponse, APIGateway.tipoDatos.ConsultarDispensacionesServidor) : null;
				RespuestaDispensaciones oResp = ret as RespuestaDispensaciones;
				if (oResp != null)
				{
					// A reply without a Dispensaciones list still returns an empty list, so null
					// signals only a failure.
					return oResp.Dispensaciones ?? new List<RespuestaDispensacionesItem>();
				}
			}
			catch (ProcessingException)
			{
				// Rethrown so that the general handler below does not turn server notices into a
				// null result.
				throw;
			}
			catch (Exception ex)
			{
				// Any other failure, including the date check and the empty-reply check, is logged
				// and shown to the user, and then the method returns null.
				CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "ConsultarDispensacionesService", "ConsultarDispensaciones", "Ha ocurrido un error inesperado al tratar de solicitar las dispensaciones al Servicio remoto.", null, ex);
				CMessageFunctions.ShowErrorMessage("Ha ocurrido un error inesperado al tratar de solicitar las dispensaciones al Servicio:\n\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error recuperando dispensaciones");
			}
			finally
			{
				this.context.FEsperaClose();
			}

			return null;
		}

		/// <summary>
		/// Nothing needs releasing here, because the context belongs to the caller.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
