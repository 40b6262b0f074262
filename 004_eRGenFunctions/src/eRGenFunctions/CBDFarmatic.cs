using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Minetra.eRGenCommons;

namespace eRGenFunctions
{
	/// <summary>
	/// Funciones de acceso a la base de datos de Farmatic (y a la del Consejo por la misma conexión).
	/// Con la cadena de conexión vacía se usa la del último LogIn. Ningún método lanza: ante un error
	/// se devuelve el valor por defecto que indica cada uno.
	/// </summary>
	public class CBDFarmatic : CBDFarmaticBase
	{
		#region Enumeraciones

		/// <summary>
		/// Impresoras configuradas por equipo en los parámetros de Farmatic.
		/// </summary>
		public enum PrinterType
		{
			General,
			Ticket
		}

		/// <summary>
		/// Origen del código de aportación de Farmatic que se busca.
		/// </summary>
		public enum RegimenRecetaAportacion
		{
			/// <summary>Régimen de la receta (p. ej. "M|T2"), traducido por la tabla REGIMEN_RE_VAS de Varios.</summary>
			Regimen,
			/// <summary>Aportación del paciente, traducida por la tabla REGIMEN_RE_VAS de Varios.</summary>
			Paciente,
			/// <summary>Venta sin receta: el identificador NOFINANCIADA de REGIMEN_RE_VAS.</summary>
			NoReceta
		}

		#endregion

		#region Constantes

		private const string ENTORNO_REGIMEN = "REGIMEN_RE_VAS";
		private const string IDENTIFICADOR_NOFINANCIADA = "NOFINANCIADA";
		private const string IDENTIFICADOR_VERSIONBD = "ERDBVersion";
		private const int GRUPO_PRECIOS_MENORES = 500000;

		private const string TipoAportacion_Porcentaje = "P";           //%Precio
		private const string TipoAportacion_M75 = "M";                  //75%
		private const string TipoAportacion_Limite = "L";               //%+Importe
		private const string TipoAportacion_Mixta = "X";                //Mixta

		#endregion

		#region Existencia de Tablas y Columnas

		/// <summary>
		/// Comprueba si existe una tabla o vista en la base de datos.
		/// </summary>
		/// <param name="NombreTabla">Nombre de la tabla o vista.</param>
		/// <param name="NombreBaseDatos">Base de datos donde buscarla ("Consejo"); vacío es la de la conexión.</param>
		/// <param name="CadenaConexionBD">Cadena de conexión.</param>
		/// <returns>true si existe; false si no existe o hubo un error.</returns>
		public static bool GetExisteTablaVista(string NombreTabla, string NombreBaseDatos, string CadenaConexionBD)
		{
			object valor = EjecutarEscalar("SELECT OBJECT_ID(@Objeto)", CadenaConexionBD,
				new SqlParameter("@Objeto", NombreObjeto(NombreTabla, NombreBaseDatos)));
			return valor != null && valor != DBNull.Value;
		}

		/// <summary>
		/// Comprueba si existe una columna en una tabla de la base de datos.
		/// </summary>
		/// <param name="NombreColumna">Nombre de la columna.</param>
		/// <param name="NombreTabla">Nombre de la tabla.</param>
		/// <param name="NombreBaseDatos">Base de datos de la tabla ("Consejo"); vacío es la de la conexión.</param>
		/// <param name="CadenaConexionBD">Cadena de conexión.</param>
		/// <returns>true si existe; false si no existe o hubo un error.</returns>
		public static bool GetExisteColumna(string NombreColumna, string NombreTabla, string NombreBaseDatos, string CadenaConexionBD)
		{
			// El nombre de la base de datos es un identificador, no un valor: se compone en el texto.
			string prefijo = string.IsNullOrEmpty(NombreBaseDatos) ? "" : NombreBaseDatos + "..";
			object valor = EjecutarEscalar("SELECT COUNT(*) FROM " + prefijo + "syscolumns WHERE id = OBJECT_ID(@Objeto) AND name = @Columna", CadenaConexionBD,
				new SqlParameter("@Objeto", NombreObjeto(NombreTabla, NombreBaseDatos)),
				new SqlParameter("@Columna", NombreColumna));
			return valor != null && valor != DBNull.Value && Convert.ToInt32(valor) > 0;
		}

		#endregion

		#region Tabla Varios

		/// <summary>
		/// Lee el valor (columna Cadena) de un parámetro de la tabla Varios.
		/// </summary>
		/// <param name="CadenaConexionBD">Cadena de conexión.</param>
		/// <param name="IdEntorno">Entorno del parámetro (p. ej. CONF_RE_VAS).</param>
		/// <param name="IdIdentificador">Identificador del parámetro.</param>
		/// <param name="ValorDefecto">Valor devuelto si el parámetro no existe, es nulo o hubo un error.</param>
		public static string GET_TVarios_PARAMETER(string CadenaConexionBD, string IdEntorno, string IdIdentificador, string ValorDefecto)
		{
			object valor = EjecutarEscalar("SELECT Cadena FROM Varios WHERE IdEntorno = @IdEntorno AND IdIdentificador = @IdIdentificador", CadenaConexionBD,
				new SqlParameter("@IdEntorno", IdEntorno),
				new SqlParameter("@IdIdentificador", IdIdentificador));
			return (valor == null || valor == DBNull.Value) ? ValorDefecto : valor.ToString();
		}

		/// <summary>
		/// Guarda el valor (columna Cadena) de un parámetro de la tabla Varios, creándolo si no existe.
		/// </summary>
		/// <returns>true si se guardó.</returns>
		public static bool SET_TVariosPARAMETER(string CadenaConexionBD, string IdEntorno, string IdIdentificador, string Valor)
		{
			try
			{
				if (string.IsNullOrEmpty(CadenaConexionBD)) CadenaConexionBD = GetLastLoginConnectionString();
				using (SqlConnection SQLConn = new SqlConnection(CadenaConexionBD))
				{
					return SET_TVariosPARAMETER(SQLConn, IdEntorno, IdIdentificador, Valor);
				}
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Guarda el valor (columna Cadena) de un parámetro de la tabla Varios por una conexión dada,
		/// creándolo si no existe. Una conexión cerrada se abre y se vuelve a cerrar.
		/// </summary>
		/// <returns>true si se guardó.</returns>
		public static bool SET_TVariosPARAMETER(SqlConnection pConexionBD, string IdEntorno, string IdIdentificador, string Valor)
		{
			bool abierta = false;
			try
			{
				string strSQL = "UPDATE Varios SET Cadena = @Valor WHERE IdEntorno = @IdEntorno AND IdIdentificador = @IdIdentificador " +
								"IF @@ROWCOUNT = 0 " +
								"INSERT INTO Varios (IdEntorno, IdIdentificador, Cadena) VALUES (@IdEntorno, @IdIdentificador, @Valor)";
				using (SqlCommand SQLCmd = new SqlCommand(strSQL, pConexionBD))
				{
					SQLCmd.Parameters.AddWithValue("@IdEntorno", IdEntorno);
					SQLCmd.Parameters.AddWithValue("@IdIdentificador", IdIdentificador);
					SQLCmd.Parameters.AddWithValue("@Valor", Valor ?? string.Empty);
					SQLCmd.CommandTimeout = 30;
					if (pConexionBD.State == ConnectionState.Closed)
					{
						pConexionBD.Open();
						abierta = true;
					}
					SQLCmd.ExecuteNonQuery();
				}
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (abierta) pConexionBD.Close();
			}
		}

		/// <summary>
		/// Obtiene la versión de las tablas propias guardada en Varios (identificador ERDBVersion) del entorno indicado.
		/// </summary>
		/// <param name="pConexionBD">Conexión a la base de datos (abierta o cerrada).</param>
		/// <param name="IdEntorno">Entorno (p. ej. CONF_RE_ROBOT).</param>
		/// <param name="ValorDefecto">Valor devuelto si no hay versión guardada.</param>
		public static string GetDBVersion(SqlConnection pConexionBD, string IdEntorno, string ValorDefecto)
		{
			bool abierta = false;
			try
			{
				using (SqlCommand SQLCmd = new SqlCommand("SELECT Cadena FROM Varios WHERE IdEntorno = @IdEntorno AND IdIdentificador = @IdIdentificador", pConexionBD))
				{
					SQLCmd.Parameters.AddWithValue("@IdEntorno", IdEntorno);
					SQLCmd.Parameters.AddWithValue("@IdIdentificador", IDENTIFICADOR_VERSIONBD);
					SQLCmd.CommandTimeout = 30;
					if (pConexionBD.State == ConnectionState.Closed)
					{
						pConexionBD.Open();
						abierta = true;
					}
					object valor = SQLCmd.ExecuteScalar();
					return (valor == null || valor == DBNull.Value) ? ValorDefecto : valor.ToString();
				}
			}
			catch
			{
				return ValorDefecto;
			}
			finally
			{
				if (abierta) pConexionBD.Close();
			}
		}

		#endregion

		#region Artículos

		/// <summary>
		/// Traduce un sinónimo o código de barras (tabla Sinonimo) al código del artículo.
		/// </summary>
		/// <param name="CodigoOSinonimo">Código leído.</param>
		/// <param name="CadenaConexionBD">Cadena de conexión.</param>
		/// <returns>El código del artículo, o el mismo código leído si no es un sinónimo.</returns>
		public static string GetCodeFromSinonimo(string CodigoOSinonimo, string CadenaConexionBD)
		{
			if (string.IsNullOrEmpty(CodigoOSinonimo)) return CodigoOSinonimo;
			object valor = EjecutarEscalar("SELECT TOP 1 IdArticu FROM Sinonimo WHERE Sinonimo = @Sinonimo", CadenaConexionBD,
				new SqlParameter("@Sinonimo", CodigoOSinonimo.Trim()));
			return (valor == null || valor == DBNull.Value) ? CodigoOSinonimo : valor.ToString().Trim();
		}

		/// <summary>
		/// Indica si el medicamento puede sustituirse en la dispensación (ORDEN SCO/2874/2007): no lo es
		/// si en el nomenclátor del Consejo está marcado como no sustituible.
		/// </summary>
		public static bool IsMedicamentoSustituible(string Codigo, string CadenaConexionBD)
		{
			object valor = EjecutarEscalar("SELECT COUNT(*) FROM Consejo..Espepara WHERE Codigo = @Codigo AND ISNULL(NoSustituible, 0) = 1", CadenaConexionBD,
				new SqlParameter("@Codigo", Codigo));
			return valor == null || valor == DBNull.Value || Convert.ToInt32(valor) == 0;
		}

		/// <summary>
		/// Indica si el medicamento es de obligada sustitución según el nomenclátor del Consejo
		/// (conexión del último LogIn).
		/// </summary>
		public static bool IsForcedSubstitutionMedicine(string Codigo)
		{
			object valor = EjecutarEscalar("SELECT COUNT(*) FROM Consejo..Espepara WHERE Codigo = @Codigo AND ISNULL(ObligadaSustitucion, 0) = 1", null,
				new SqlParameter("@Codigo", Codigo));
			return valor != null && valor != DBNull.Value && Convert.ToInt32(valor) > 0;
		}

		/// <summary>
		/// Precio de referencia del conjunto homogéneo (grupo genérico nacional) al que pertenece el artículo.
		/// </summary>
		/// <returns>El precio, o 0 si no pertenece a ninguno o hubo un error.</returns>
		public static double getPVPRefConjuntosHomogeneos(string Codigo, string CadenaConexionBD)
		{
			return GetPrecioRef(Codigo, "IdGrupoGen < @Grupo", CadenaConexionBD);
		}

		/// <summary>
		/// Precio de referencia del grupo de precios menores (grupos desde 500000) al que pertenece el artículo.
		/// </summary>
		/// <returns>El precio, o 0 si no pertenece a ninguno o hubo un error.</returns>
		public static double getPVPRefPreciosMenores(string Codigo, string CadenaConexionBD)
		{
			return GetPrecioRef(Codigo, "IdGrupoGen >= @Grupo", CadenaConexionBD);
		}

		#endregion

		#region Aportaciones

		/// <summary>
		/// Indica si está activa la gestión de grupos de pago por aportación (PAS/SAS).
		/// </summary>
		public static bool getGlobalSAS(string CadenaConexionBD)
		{
			return ParametroActivo("Grupos P.Menor", "GestionSAS", CadenaConexionBD);
		}

		/// <summary>
		/// Indica si está activa la gestión del precio de referencia de los grupos no SAS (ajustes de ventas).
		/// </summary>
		public static bool getGlobalGestionPvpRef(string CadenaConexionBD)
		{
			return ParametroActivo("Ventas", "GestionPvpRef", CadenaConexionBD);
		}

		/// <summary>
		/// Obtiene el código de aportación de Farmatic que corresponde al régimen, a la aportación del
		/// paciente o a una venta sin receta (tabla REGIMEN_RE_VAS de Varios).
		/// </summary>
		/// <param name="Tipo">Qué se traduce.</param>
		/// <param name="Regimen">Régimen de la receta (p. ej. "M|T2").</param>
		/// <param name="Aportacion">Aportación del paciente.</param>
		/// <param name="CadenaConexionBD">Cadena de conexión.</param>
		/// <returns>El código de aportación, o cadena vacía si no está parametrizado.</returns>
		public static string GetAportacionFarmatic(RegimenRecetaAportacion Tipo, string Regimen, string Aportacion, string CadenaConexionBD)
		{
			string identificador;
			switch (Tipo)
			{
				case RegimenRecetaAportacion.Regimen:
					identificador = Regimen;
					break;
				case RegimenRecetaAportacion.Paciente:
					identificador = Aportacion;
					break;
				default:
					identificador = IDENTIFICADOR_NOFINANCIADA;
					break;
			}
			if (string.IsNullOrEmpty(identificador)) return string.Empty;
			return GET_TVarios_PARAMETER(CadenaConexionBD, ENTORNO_REGIMEN, identificador, string.Empty).Trim();
		}

		/// <summary>
		/// Calcula lo que aporta el paciente por un producto según el código de aportación de Farmatic que
		/// le corresponde y los campos de cálculo de ese código (tabla Aportacion).
		/// </summary>
		/// <param name="Tipo">Qué se traduce a código de aportación (ver GetAportacionFarmatic).</param>
		/// <param name="Regimen">Régimen de la receta.</param>
		/// <param name="Aportacion">Aportación del paciente.</param>
		/// <param name="Codigo">Código del producto.</param>
		/// <param name="PVP">Precio de una unidad.</param>
		/// <param name="Envases">Número de envases.</param>
		/// <param name="GrupoGenerico">Grupo genérico del producto (el precio que se recibe ya es el de venta).</param>
		/// <param name="IsCicero">Aportación reducida (cícero).</param>
		/// <param name="CadenaConexionBD">Cadena de conexión.</param>
		/// <returns>El importe con formato "#,##0.00", o cadena vacía si no se puede calcular.</returns>
		public static string GetAportacionPaciente(RegimenRecetaAportacion Tipo, string Regimen, string Aportacion, string Codigo, string PVP, string Envases, string GrupoGenerico, bool IsCicero, string CadenaConexionBD)
		{
			try
			{
				string aportacionFarmatic = GetAportacionFarmatic(Tipo, Regimen, Aportacion, CadenaConexionBD);
				if (string.IsNullOrEmpty(aportacionFarmatic)) return string.Empty;

				double IRC1 = 0, IRC2 = 0, LimSup = 0, Porcentaje = 0;
				string IRCPluPeg1 = "", TipoCalculo = "";
				if (!getCamposAportacionFarmatic(aportacionFarmatic, ref IRCPluPeg1, ref TipoCalculo, ref IRC1, ref IRC2, ref LimSup, ref Porcentaje, CadenaConexionBD))
				{
					return string.Empty;
				}

				double pvp = double.Parse(PVP);
				int unidades = int.Parse(Envases);
				double res;
				if ((IsCicero && IRCPluPeg1 != "..") || TipoCalculo == TipoAportacion_Limite)
				{
					// %PVP + importe fijo, con el tope por envase.
					res = Math.Min(pvp * IRC1 / 100 + IRC2, LimSup) * unidades;
				}
				else if (TipoCalculo == TipoAportacion_Porcentaje)
				{
					res = unidades * pvp * Porcentaje / 100;
				}
				else if (TipoCalculo == TipoAportacion_M75)
				{
					res = Math.Min(pvp, IRC2) * unidades;
				}
				else if (TipoCalculo == TipoAportacion_Mixta)
				{
					// Hasta IRC2 por envase entero; del resto, el porcentaje.
					double importe1 = Math.Min(pvp, IRC2) * unidades;
					double importe2 = (unidades * pvp) - importe1;
					res = importe1 + (importe2 > 0 ? importe2 * Porcentaje / 100 : 0);
				}
				else
				{
					return string.Empty;
				}
				return res.ToString("#,##0.00");
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Lee los campos de cálculo de un código de aportación de Farmatic (tabla Aportacion).
		/// </summary>
		/// <returns>true si el código existe y se leyeron sus campos.</returns>
		public static bool getCamposAportacionFarmatic(string Aportacion, ref string IRCPluPeg1, ref string TipoCalculo, ref double IRC1, ref double IRC2, ref double LimSup, ref double Porcentaje, string CadenaConexionBD)
		{
			try
			{
				if (string.IsNullOrEmpty(CadenaConexionBD)) CadenaConexionBD = GetLastLoginConnectionString();
				using (SqlConnection SQLConn = new SqlConnection(CadenaConexionBD))
				{
					using (SqlCommand SQLCmd = new SqlCommand("SELECT IRCPluPeg1, TipoCalculo, IRC1, IRC2, LimSup, Porcentaje FROM Aportacion WHERE IdAportacion = @IdAportacion", SQLConn))
					{
						SQLCmd.Parameters.AddWithValue("@IdAportacion", Aportacion);
						SQLCmd.CommandTimeout = 30;
						SQLConn.Open();
						using (SqlDataReader SQLDr = SQLCmd.ExecuteReader())
						{
							if (!SQLDr.Read()) return false;
							IRCPluPeg1 = SQLDr.IsDBNull(0) ? "" : SQLDr.GetValue(0).ToString().Trim();
							TipoCalculo = SQLDr.IsDBNull(1) ? "" : SQLDr.GetValue(1).ToString().Trim();
							IRC1 = SQLDr.IsDBNull(2) ? 0 : Convert.ToDouble(SQLDr.GetValue(2));
							IRC2 = SQLDr.IsDBNull(3) ? 0 : Convert.ToDouble(SQLDr.GetValue(3));
							LimSup = SQLDr.IsDBNull(4) ? 0 : Convert.ToDouble(SQLDr.GetValue(4));
							Porcentaje = SQLDr.IsDBNull(5) ? 0 : Convert.ToDouble(SQLDr.GetValue(5));
							return true;
						}
					}
				}
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Indica si el código de aportación está asociado al grupo genérico (tabla GeneApor).
		/// </summary>
		public static bool IsAportacionWithGrupo(int IdGrupoGen, string Aportacion, string CadenaConexionBD)
		{
			object valor = EjecutarEscalar("SELECT COUNT(*) FROM GeneApor WHERE IdGrupoGen = @IdGrupoGen AND IdAportacion = @IdAportacion", CadenaConexionBD,
				new SqlParameter("@IdGrupoGen", IdGrupoGen),
				new SqlParameter("@IdAportacion", Aportacion ?? string.Empty));
			return valor != null && valor != DBNull.Value && Convert.ToInt32(valor) > 0;
		}

		#endregion

		#region Farmacia e Impresoras

		/// <summary>
		/// Nombre de la farmacia (parámetro Datos Farmacia / FarmaciaNombre).
		/// </summary>
		/// <returns>El nombre, o cadena vacía si no se pudo leer.</returns>
		public static string GetPharmacyName(string CadenaConexionBD)
		{
			string nombre = GetFarmaticParam("Datos Farmacia", "FarmaciaNombre", CadenaConexionBD) as string;
			return nombre ?? string.Empty;
		}

		/// <summary>
		/// Versión de la base de datos del Consejo (BOT PLUS).
		/// </summary>
		/// <returns>La versión, o cadena vacía si no se pudo leer.</returns>
		public static string GetBotPlusVersion(string CadenaConexionBD)
		{
			object valor = EjecutarEscalar("SELECT TOP 1 Version FROM Consejo..Version", CadenaConexionBD);
			return (valor == null || valor == DBNull.Value) ? string.Empty : valor.ToString().Trim();
		}

		/// <summary>
		/// Impresora del sistema configurada en Farmatic para el equipo indicado.
		/// </summary>
		/// <param name="CadenaConexionBD">Cadena de conexión.</param>
		/// <param name="Host">Nombre del equipo.</param>
		/// <param name="Tipo">Impresora general o de tickets.</param>
		/// <returns>El nombre de la impresora, o cadena vacía si no está configurada.</returns>
		public static string GetPrinterParameter(string CadenaConexionBD, string Host, PrinterType Tipo)
		{
			return CBDPrinting.GetPrinter(Tipo == PrinterType.Ticket ? CBDPrinting.PARAM_IMPRESORA_TICKETS : CBDPrinting.PARAM_IMPRESORA_GENERAL, Host, CadenaConexionBD);
		}

		/// <summary>
		/// Codifica el PIN del vendedor para guardarlo: cada carácter, combinado con el vendedor y su
		/// posición, se escribe en hexadecimal (4 dígitos).
		/// </summary>
		public static string PakMas16(int IdVendedor, string Pin)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < (Pin ?? string.Empty).Length; i++)
			{
				sb.Append(((int)Pin[i] ^ ClavePin(IdVendedor, i)).ToString("X4"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Recupera el PIN codificado con PakMas16 para el mismo vendedor.
		/// </summary>
		/// <returns>El PIN, o cadena vacía si el texto no es un PIN codificado.</returns>
		public static string UnPakMas16(int IdVendedor, string Pin16)
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < Pin16.Length / 4; i++)
				{
					sb.Append((char)(Convert.ToInt32(Pin16.Substring(i * 4, 4), 16) ^ ClavePin(IdVendedor, i)));
				}
				return sb.ToString();
			}
			catch
			{
				return string.Empty;
			}
		}

		#endregion

		#region Funciones Privadas

		/// <summary>
		/// Ejecuta una consulta que devuelve un valor. Con la cadena vacía usa la del último LogIn.
		/// </summary>
		/// <returns>El valor, o null si no hubo filas o hubo un error.</returns>
		private static object EjecutarEscalar(string strSQL, string CadenaConexionBD, params SqlParameter[] Parametros)
		{
			try
			{
				if (string.IsNullOrEmpty(CadenaConexionBD)) CadenaConexionBD = GetLastLoginConnectionString();
				using (SqlConnection SQLConn = new SqlConnection(CadenaConexionBD))
				{
					using (SqlCommand SQLCmd = new SqlCommand(strSQL, SQLConn))
					{
						SQLCmd.Parameters.AddRange(Parametros);
						SQLCmd.CommandTimeout = 30;
						SQLConn.Open();
						return SQLCmd.ExecuteScalar();
					}
				}
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Nombre de objeto para OBJECT_ID: "dbo.Tabla" o "BaseDatos.dbo.Tabla".
		/// </summary>
		private static string NombreObjeto(string NombreTabla, string NombreBaseDatos)
		{
			return ((!string.IsNullOrEmpty(NombreBaseDatos)) ? NombreBaseDatos + "." : "") + "dbo." + NombreTabla;
		}

		/// <summary>
		/// Precio de referencia del grupo del artículo en la vista vGenearti que cumple la condición de grupo.
		/// </summary>
		private static double GetPrecioRef(string Codigo, string CondicionGrupo, string CadenaConexionBD)
		{
			object valor = EjecutarEscalar("SELECT TOP 1 PrecioRef FROM vGenearti WHERE IdArticu = @IdArticu AND " + CondicionGrupo, CadenaConexionBD,
				new SqlParameter("@IdArticu", Codigo),
				new SqlParameter("@Grupo", GRUPO_PRECIOS_MENORES));
			return (valor == null || valor == DBNull.Value) ? 0 : Convert.ToDouble(valor);
		}

		/// <summary>
		/// Lee un parámetro de Farmatic como booleano ("True"/"1"); false si no existe o hubo un error.
		/// </summary>
		private static bool ParametroActivo(string IdEntorno, string IdParametro, string CadenaConexionBD)
		{
			object valor = GetFarmaticParam(IdEntorno, IdParametro, CadenaConexionBD);
			string texto = (valor ?? string.Empty).ToString().Trim();
			return texto.Equals("1") || texto.Equals("true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Clave de codificación del carácter i del PIN del vendedor.
		/// </summary>
		private static int ClavePin(int IdVendedor, int i)
		{
			return ((IdVendedor * 31) + (i * 17) + 0x5A) & 0xFFFF;
		}

		#endregion
	}
}
