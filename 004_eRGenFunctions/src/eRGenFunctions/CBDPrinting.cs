using System;
using System.Drawing.Printing;
using System.Text;
using Minetra.eRGenCommons;

namespace eRGenFunctions
{
	/// <summary>
	/// Configuración de impresión guardada por equipo en los parámetros de Farmatic.
	/// </summary>
	public class CBDPrinting
	{
		#region Enumeraciones

		/// <summary>
		/// Impresoras que se configuran por equipo.
		/// </summary>
		public enum PrinterType
		{
			UnidosisPrinter,
			TicketPrinter
		}

		#endregion

		#region Constantes

		internal const string SECCION_IMPRESORAS = "Configuración General";
		internal const string PARAM_IMPRESORA_TICKETS = "HostParamPrtTickets";
		internal const string PARAM_IMPRESORA_GENERAL = "HostParamPrtGeneral";
		internal const string PARAM_IMPRESORA_UNIDOSIS = "HostParamPrtUnidosis";
		private const string SECCION_TICKETS = "Configuración Tickets";
		private const string PARAM_CORTE_PAPEL = "HostPBGCorte";

		#endregion

		#region Métodos Públicos

		/// <summary>
		/// Impresora configurada en Farmatic para este equipo.
		/// </summary>
		/// <param name="Tipo">Impresora de unidosis o de tickets.</param>
		/// <param name="CadenaConexionBD">Cadena de conexión.</param>
		/// <returns>El nombre de la impresora, o cadena vacía si no está configurada.</returns>
		public static string GetPrinter(PrinterType Tipo, string CadenaConexionBD)
		{
			return GetPrinter(Tipo == PrinterType.TicketPrinter ? PARAM_IMPRESORA_TICKETS : PARAM_IMPRESORA_UNIDOSIS, Environment.MachineName, CadenaConexionBD);
		}

		/// <summary>
		/// Comando de corte de papel de la impresora de tickets de este equipo. El parámetro guarda los
		/// códigos de los caracteres separados por comas (p. ej. "27,105" es ESC i).
		/// </summary>
		/// <param name="CadenaConexionBD">Cadena de conexión.</param>
		/// <returns>El comando, o cadena vacía si no hay ninguno configurado.</returns>
		public static string GetCommandCortePapel(string CadenaConexionBD)
		{
			StringBuilder sbComando = new StringBuilder();
			try
			{
				string codigos = CBDFarmaticBase.GetFarmaticParam(SECCION_TICKETS, PARAM_CORTE_PAPEL, Environment.MachineName, CadenaConexionBD) as string;
				if (!string.IsNullOrEmpty(codigos))
				{
					foreach (string codigo in codigos.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
					{
						sbComando.Append((char)int.Parse(codigo.Trim()));
					}
				}
			}
			catch
			{
				return string.Empty;
			}
			return sbComando.ToString();
		}

		#endregion

		#region Métodos Internos

		/// <summary>
		/// Impresora guardada en un parámetro de Farmatic del equipo: el número de la impresora en la
		/// lista de impresoras instaladas.
		/// </summary>
		/// <returns>El nombre de la impresora, o cadena vacía si no está configurada o no existe.</returns>
		internal static string GetPrinter(string IdParametro, string Host, string CadenaConexionBD)
		{
			try
			{
				// Sin el parámetro GetFarmaticParam devuelve false, que no es un número de impresora.
				int idPrinter = int.Parse(CBDFarmaticBase.GetFarmaticParam(SECCION_IMPRESORAS, IdParametro, Host, CadenaConexionBD) as string);
				return PrinterSettings.InstalledPrinters[idPrinter];
			}
			catch
			{
				return string.Empty;
			}
		}

		#endregion
	}
}
