using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using Minetra.eRGenCommons;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Xml;
using System.Globalization;

namespace eRGenFunctions
{
	/// <summary>
	/// Static helpers for receipt text, barcodes, dates, encodings and hashing. Most methods catch
	/// their own exceptions and return a fallback value instead of throwing.
	/// </summary>
	public class CVarias : CPrinterUtils
	{

		/// <summary>
		/// Called with -1 for both sizes in ReduceMemory, which asks Windows to trim the process
		/// working set.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern bool SetProcessWorkingSetSize(IntPtr proc, int min, int max);

		/// <summary>
		/// Pads on the left to Length. Null or empty input becomes a single space first. Text
		/// already at or over Length is returned unchanged, never truncated.
		/// </summary>
		public static string WhiteSpacesAtLeft(string Text, int Length)
		{
			//Devovlemos el tono del String añadiendo blanco por LA IZQUIERDA hasta que legue a una cantidad determinada
			string strCadena = (string.IsNullOrEmpty(Text) ? " " : Text);
			try {
				//Si el String es demasiado corto
				if (strCadena.Length < Length) {
					string sBlanco = "";
					//Recorremos el tamaño que falta
					for (int i = 0, clen = (Length - strCadena.Length); i < clen; i++) {
						//Añadimos espacio
						sBlanco += " ";
					}
					//Añadimos espacio al principio del String
					strCadena = sBlanco + strCadena;
				}
			} catch (Exception ex) {
			}
			//Todo a ido bien
			return strCadena;
		}

		/// <summary>
		/// Same rules as WhiteSpacesAtLeft, but pads on the right. For example, ("AB", 5) gives "AB
		/// ".
		/// </summary>
		public static string WhiteSpacesAtRight(string Text, int Length)
		{
			//Devovlemos el tono del String añadiendo blanco por LA DERECHA hasta que legue a una cantidad determinada
			string strCadena = (string.IsNullOrEmpty(Text) ? " " : Text);
			try {
				//Si el String es demasiado corto
				if (strCadena.Length < Length) {
					string sBlanco = "";
					//Recorremos el tamaño que falta
					for (int i = 0, clen = (Length - strCadena.Length); i < clen; i++) {
						//Añadimos espacio
						sBlanco += " ";
					}
					//Añadimos espacio al final del String
					strCadena += sBlanco;
				}
			} catch (Exception ex) {
			}
			//Todo a ido bien
			return strCadena;
		}

		/// <summary>
		/// Splits Texto into lines of LongitudLinea characters. Null Texto throws inside the try,
		/// so the method returns null. Text that fits in one line comes back as a single element
		/// padded to full width.
		/// </summary>
		public static string[] TicketStringCut(string Texto, int LongitudLinea, char Separador)
		{
			//Recibe un String y le introducimos unos separadores para que haga salto de carro despues de terminar
			//el string, tb los recibe como parametros.El resultado es un array con del texto trozeado y separado
			//con el separador que le digamos.
			string sRetorno = "";
			int pos = 0;
			string temp = "";
			string last = "";
			try {
				//Comprobamos la longir
				if (Texto.Length <= LongitudLinea) {
					sRetorno = WhiteSpacesAtRight(Texto, LongitudLinea);
				} else {
					// With no space at all, the text is cut hard every LongitudLinea characters,
					// and only the last piece is padded.
					pos = Texto.IndexOf(' ');
					//Comprobamos si quedan espacios
					if (pos == -1) {
						//No hay espacios
						temp = Texto.Substring(0, LongitudLinea);
						Texto = Texto.Substring(LongitudLinea);
						last = temp;
						sRetorno = temp;
						//Recorremos
						while (Texto.Length > 0) {
							if (Texto.Length > LongitudLinea) {
								temp = Texto.Substring(0, LongitudLinea);
								Texto = Texto.Substring(LongitudLinea);
							} else {
								temp = WhiteSpacesAtRight(Texto, LongitudLinea);
								Texto = "";
							}
							sRetorno += Separador + temp;
						}
					} else {
						//Hay espacios
						temp = Texto.Substring(0, pos);
						Texto = Texto.Substring(pos + 1);
						last = temp;

						while (Texto.Length > 0) {
							pos = Texto.IndexOf(' ');
							if (pos != -1) {
								temp += " " + Texto.Substring(0, pos);
								Texto = Texto.Substring(pos + 1);
							} else {
								temp += " " + Texto;
								Texto = "";
							}

							//Comprobamos si son iguales
							if (temp.Length == LongitudLinea) {
								sRetorno += Separador + temp;
								temp = "";
							} else if (temp.Length > LongitudLinea) {
								sRetorno += Separador + last;
								temp = temp.Substring(temp.LastIndexOf(' '));
							}

							last = temp;
						}
						// Whatever is still in temp after the loop becomes the final, padded line.
						if (!string.IsNullOrEmpty(temp)) {
							sRetorno += Separador + WhiteSpacesAtRight(temp, LongitudLinea);
						}

						// A leading separator can appear when sRetorno was empty at the first
						// emit. Trimming it stops Split from producing an empty first element.
						sRetorno = sRetorno.TrimStart(Separador);
					}
				}
				return sRetorno.Split(Separador);

			} catch {
			}
			return null;
		}

		/// <summary>
		/// Receipt printers may print accented vowels wrongly, so only acute, grave and circumflex
		/// vowels are mapped to plain letters. Other characters, such as ñ or ü, pass through
		/// unless caracteresConReemplazo maps them.
		/// </summary>
		public static string EliminarAcentos(string cadena)
		{
			return EliminarAcentos(cadena, null);
		}

		public static string EliminarAcentos(string cadena, Dictionary<char, char> caracteresConReemplazo)
		{
			//Utilizamos esta función para evitar que la máquina imprima texto incorrecto en los tickets
			string sRetorno = "";

			try {

				sRetorno = cadena.Replace('á', 'a').Replace('à', 'a').Replace('â', 'a').Replace('é', 'e').Replace('è', 'e').Replace('ê', 'e').Replace('í', 'i').Replace('ì', 'i').Replace('î', 'i').Replace('ó', 'o').Replace('ò', 'o').Replace('ô', 'o').Replace('ú', 'u').Replace('ù', 'u').Replace('û', 'u');
				sRetorno = sRetorno.Replace('Á', 'A').Replace('À', 'A').Replace('Â', 'A').Replace('É', 'E').Replace('È', 'E').Replace('Ê', 'E').Replace('Í', 'I').Replace('Ì', 'I').Replace('Î', 'I').Replace('Ó', 'O').Replace('Ò', 'O').Replace('Ô', 'O').Replace('Ú', 'U').Replace('Ù', 'U').Replace('Û', 'U');

				// Extra replacements run after the built-in vowel mapping, so they see text that
				// has already been de-accented. On any exception the original string is returned.
				if (caracteresConReemplazo != null && caracteresConReemplazo.Count > 0) {
					foreach (KeyValuePair<char, char> item in caracteresConReemplazo) {
						sRetorno = sRetorno.Replace(item.Key, item.Value);
					}
				}

			} catch {
				sRetorno = cadena;
			}

			return sRetorno;
		}

		/// <summary>
		/// Left-pads codes shorter than 12 digits with the leading characters of strCN, then
		/// appends the EAN-13 check digit. For example, "123456" becomes "847000123456" plus its
		/// check digit. Non-numeric input returns "".
		/// </summary>
		public static string CodeToEAN13(string CodigoNacional)
		{
			string strCadena = "";
			string strCN = "847000000000";
			if (CodigoNacional.Length < 12) {
				CodigoNacional = strCN.Substring(0, 12 - CodigoNacional.Length) + CodigoNacional;
			}
			if (CValidaciones.IsNumericString(CodigoNacional)) {
				strCadena = ToEan(CodigoNacional, 0);
			}
			return strCadena;
		}

		/// <summary>
		/// Resto 0 gives EAN-13 weighting and Resto 1 gives EAN-8. A code that already has its full
		/// length (13 or 8) is assumed to carry its check digit and is returned as is. Any
		/// exception returns "".
		/// </summary>
		private static string ToEan(string ACod, int Resto)
		{
			string strRet = "";
			try {
				if ((Resto == 0) && (ACod.Length == 13)) {
					//Comprobar  si es EAN13
					strRet = ACod;
				} else if ((Resto == 1) && (ACod.Length == 8)) {
					//Comprobar si es EAN8
					strRet = ACod;
				} else {
					//Calcular el digito de control
					int intSumatorio = 0;
					int j = 1;
					int i;
					intSumatorio = 0;

					// i is the 1-based position from the left. With Resto 0, even positions weigh
					// 3 and odd positions weigh 1. For example, "400638133393": the odd positions
					// sum to 20, the even positions sum to 23 and times 3 give 69, the total is
					// 89, and the check digit is 1.
					for (i = ACod.Length; i > 0; i--) {
						j = i % 2;

						if (j == Resto) {
							intSumatorio += Convert.ToInt32(ACod.Substring(i - 1, 1)) * 3;
						} else {
							intSumatorio += Convert.ToInt32(ACod.Substring(i - 1, 1));
						}
					}
					// The outer % 10 turns a result of 10 into 0 when the sum is already a
					// multiple of 10.
					int intDigitoControl = (10 - intSumatorio % 10) % 10;
					strRet = ACod + intDigitoControl.ToString();
				}
			} catch {
			}
			return strRet;
		}

		/// <summary>
		/// Independent EAN-13 calculation. It rejects null, non-numeric input or more than 12
		/// digits by returning empty, and left-pads with zeros to 12 before computing. It gives the
		/// same digit as ToEan for 12-digit input.
		/// </summary>
		public static string CalcEAN13(string Code)
		{
			string strCadena = string.Empty;
			try {
				if (string.IsNullOrEmpty(Code) || !CValidaciones.IsNumericString(Code) || Code.Length > 12) {
					return string.Empty;
				}

				//Lo dejamos de 12 caracteres
				Code = AñadirCharAIzquierda(Code, '0', 12);

				//Variables temporales
				int intPares = 0;
				int intImpares = 0;
				int intTotal = 0;
				//Calcular el digito de control
				for (int i = Code.Length; i > 0; i--) {
					if (i % 2 == 0) {
						intPares += Convert.ToInt32(Code.Substring(i - 1, 1));
					} else {
						intImpares += Convert.ToInt32(Code.Substring(i - 1, 1));
					}
				}

				intPares = intPares * 3;
				intTotal = intPares + intImpares;
				int intDigitoControl = ((intTotal % 10) == 0 ? 0 : (10 - (intTotal % 10)));
				strCadena = Code + intDigitoControl.ToString();

			} catch { }

			return strCadena;
		}

		/// <summary>
		/// &amp; must be replaced first; otherwise the &amp; inside the entities added later would
		/// be escaped again.
		/// </summary>
		public static string ReemplazarCaracteresEspecialesXML(string Cadena)
		{
			try {
				return Cadena.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("'", "&apos;").Replace("\"", "&quot;");
			} catch {
				return "";
			}
		}

		/// <summary>
		/// Replaces the XML-reserved characters with spaces instead of entities, so the length of
		/// the string is kept.
		/// </summary>
		public static string ReemplazarCaracteresEspecialesXMLBlanco(string Cadena)
		{
			try {
				return Cadena.Replace("&", " ").Replace("<", " ").Replace(">", " ").Replace("'", " ").Replace("\"", " ");
			} catch {
				return "";
			}
		}

		/// <summary>
		/// Dada un fecha en el formato de xsdDateTime (AAAA-MM-DD B HH:MM:SS-05:00), la transforma en 
		/// DD/MM/AAAA con un parseo de fechas
		/// </summary>
		/// <param name="DateString"></param>
		/// <returns></returns>
		public static string FormatDateString(string DateString)
		{
			return FormatDateString(DateString, false);
		}

		/// <summary>
		/// Dada un fecha en el formato de xsdDateTime (AAAA-MM-DD B HH:MM:SS-05:00), la transforma en 
		/// DD/MM/AAAA con un parseo de fechas
		/// </summary>
		/// <param name="DateString">Dada en el formato AAAA-MM-DD B HH:MM:SS-05:00, en el caso de que no se True los 
		/// parametros IncludeHour y HourFormat ="HH24:MI"</param>
		/// <param name="IncludeHour"></param>
		/// <returns></returns>
		public static string FormatDateString(string DateString, bool IncludeHour)
		{
			// Devuelve la fecha en el formato mostrado en
			// XML adaptado a formato de fecha del Oracle.
			string fechaOracle = "";

			if (string.IsNullOrEmpty(DateString)) {
				return "";
			}

			try {
				// RoundtripKind keeps the offset or UTC kind from the string, so the day shown is
				// not shifted into local time. On a parse failure the input string is returned as
				// is.
				fechaOracle = IncludeHour ? XmlConvert.ToDateTime(DateString, XmlDateTimeSerializationMode.RoundtripKind).ToString("dd/MM/yyyy HH:mm") : XmlConvert.ToDateTime(DateString, XmlDateTimeSerializationMode.RoundtripKind).ToString("dd/MM/yyyy");
			} catch (Exception ex) {
				fechaOracle = DateString;
			}

			return fechaOracle;
		}

		public static DateTime? FormatDateStringToDateTime(string DateString)
		{
			// Devuelve la fecha en el formato DateTime a partir del string aceptado
			// Si el string que recibimos es null o error devolverá null

			if (string.IsNullOrEmpty(DateString)) {
				return null;
			}

			try {
				// Null, empty or unparseable input gives null instead of throwing.
				return XmlConvert.ToDateTime(DateString, XmlDateTimeSerializationMode.RoundtripKind);
			} catch (Exception ex) {
				return null;
			}
		}

		public static string FormatDateTimeToXsd(string Fecha)
		{
			string sRetorno = "";
			try {
				if (!string.IsNullOrEmpty(Fecha)) {
					// DateTime.Parse uses the current culture. Unparseable text gives "".
					sRetorno = FormatDateTimeToXsd(DateTime.Parse(Fecha));
				}
			} catch {
				sRetorno = "";
			}
			return sRetorno;
		}

		public static string FormatDateTimeToXsd(System.DateTime Fecha)
		{
			// Devuelve la fecha en el formato xsdDateTime

			// BASADO EN EL ESTANDAR ISO8601 PARA LA REPRESENTACIÓN DE FECHAS Y HORAS
			// xsdDateTime definido -> (aaaa-MM-dGhh:mm:ss), siendo ( d - - B ),
			// aaaa el año, MM el mes, dd el día, hh la hora en 24 horas, mm los minutos, y ss los segundos 
			string sRetorno = "";
			try {
				//Si es la fecha mínima, le ponemos la fecha de hoy
				if (Fecha == System.DateTime.MinValue) {
					Fecha = DateTime.Now;
				}
				// "s" is the sortable pattern yyyy-MM-ddTHH:mm:ss, with no time-zone offset.
				sRetorno = Fecha.ToString("s");
			} catch {
				sRetorno = "";
			}
			return sRetorno;
		}

		/// <summary>
		/// Goes through FormatDateString, so the time part is dropped, and then through
		/// DateTime.Parse in the current culture. FechaOut is left untouched when parsing fails.
		/// </summary>
		public static bool FechaFromXml(string FechaIn, ref DateTime FechaOut)
		{
			// Dado un texto que corresponde a una fecha en
			// formato xsd la convierte en objeto DateTime
			bool bolRes = false;
			DateTime aux = FechaOut;
			try {
				aux = DateTime.Parse(CVarias.FormatDateString(FechaIn));
				FechaOut = aux;
				bolRes = true;
			} catch (Exception ex) {
				bolRes = false;
			}
			return bolRes;
		}

		public static DateTime XmlDateTimeToDateTime(string fecha)
		{
			DateTime dt = System.Xml.XmlConvert.ToDateTime(fecha, System.Xml.XmlDateTimeSerializationMode.RoundtripKind);
			return dt;
		}

		public static byte[] StrToByteArray(string str)
		{
			// ASCII encoding: characters above 127 become '?'.
			System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
			return encoding.GetBytes(str);
		}

		public static string ByteArrayToStr(byte[] ByteArray)
		{
			string strRetorno;
			System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
			strRetorno = encoding.GetString(ByteArray);
			return strRetorno;
		}

		/// <summary>
		/// Like WhiteSpacesAtLeft, but pads with x. Null or empty Text still starts as a single
		/// space, so ("", '0', 3) gives "00 ".
		/// </summary>
		public static string AñadirCharAIzquierda(string Text, char x, int Length)
		{
			//Devovlemos el tono del String añadiendo blanco por LA INZQUIERDA hasta que legue a una cantidad determinada
			string strCadena = (string.IsNullOrEmpty(Text) ? " " : Text);
			try {
				//Si el String es demasiado corto
				if (strCadena.Length < Length) {
					string sBlanco = "";

					//Recorremos el tamaño que falta
					for (int i = 0, clen = (Length - strCadena.Length); i < clen; i++) {
						//Añadimos espacio
						sBlanco += x;
					}
					//Añadimos espacio al principio del String
					strCadena = sBlanco + strCadena;
				}
			} catch (Exception exc) {
			}
			//Todo a ido bien
			return strCadena;
		}

		public static string AñadirCharADerecha(string Text, char x, int Length)
		{
			//Devovlemos el tono del String añadiendo blanco por LA DERECHA hasta que legue a una cantidad determinada
			string strCadena = (string.IsNullOrEmpty(Text) ? " " : Text);
			try {
				//Si el String es demasiado corto
				if (strCadena.Length < Length) {
					string sBlanco = "";
					//Recorremos el tamaño que falta
					for (int i = 0, clen = (Length - strCadena.Length); i < clen; i++) {
						//Añadimos espacio
						sBlanco += x;
					}
					//Añadimos espacio al final del String
					strCadena += sBlanco;
				}
			} catch (Exception exc) {
			}
			//Todo a ido bien
			return strCadena;
		}

		/// <summary>
		/// Always parses with en-US, so "3.5" reads as 3.5 whatever the machine culture is.
		/// </summary>
		public static float ParsearStringConPunto(string Numero)
		{
			return float.Parse(Numero, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"));
		}

		public static string ConvertirFloatAStringFormateado(float numero)
		{
			System.Globalization.NumberFormatInfo nfmi = new System.Globalization.NumberFormatInfo();
			nfmi.NumberDecimalSeparator = ".";

			// Rounded to 2 decimals and always written with '.' as the separator, for example
			// 3.456 gives "3.46".
			return Convert.ToString(Math.Round(numero, 2), nfmi);
		}

		public static double ParsearStringConPuntoDouble(string Numero)
		{
			return double.Parse(Numero, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"));
		}

		public static string ConvertirDoubleAStringFormateado(double numero)
		{
			System.Globalization.NumberFormatInfo nfmi = new System.Globalization.NumberFormatInfo();
			nfmi.NumberDecimalSeparator = ".";

			return Convert.ToString(Math.Round(numero, 2), nfmi);
		}

		/// <summary>
		/// Unlike the methods above, this one parses and prints with the current culture.
		/// </summary>
		public static string RedondearNumero(string Numero)
		{
			float num = float.Parse(Numero);
			return Convert.ToString(Math.Round(num, 2));
		}

		public static string ObtenerClaveMd5(string cadena)
		{
			//Creamos un nuevo objeto de tipo MD5
			MD5 md5 = MD5.Create();
			// Encoding.Default is the system ANSI code page, so the same text can hash differently
			// on machines with other code pages. The result is 32 lowercase hex characters.
			byte[] data = md5.ComputeHash(Encoding.Default.GetBytes(cadena));
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < data.Length; i++) {
				sb.AppendFormat("{0:x2}", data[i]);
			}
			return sb.ToString();
		}

		public string ObtenerClaveSHA1(string cadena)
		{
			// Obtenemos la cadena encriptada SHA1


			UTF8Encoding enc = new UTF8Encoding();

			byte[] byteCadena = null;
			byteCadena = enc.GetBytes(cadena);

			byte[] byteCadenaEncriptada = null;

			SHA1CryptoServiceProvider SHA = new SHA1CryptoServiceProvider();
			byteCadenaEncriptada = SHA.ComputeHash(byteCadena);

			StringBuilder sb = new StringBuilder();
			// Leading zero for bytes below 16 keeps exactly two characters per byte. The result is
			// 40 uppercase hex characters.
			for (int i = 0; i <= byteCadenaEncriptada.Length - 1; i++) {
				if (byteCadenaEncriptada[i] < 16) {
					sb.Append("0");
				}
				sb.Append(byteCadenaEncriptada[i].ToString("x"));
			}

			return sb.ToString().ToUpper();
		}


		public static string CodificarBase64(string InXml)
		{
			// Esta funcion codifica un string a BE64
			// dentro del String con el esquema -->"UTF-8"

			string Retorno = "";

			// Null input or any failure yields "".
			try {
				byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(InXml);
				Retorno = System.Convert.ToBase64String(byteArray);

			} catch (Exception ex) {
			}

			return Retorno;

		}

		public static string DesCodificarBase64(string InXml)
		{
			// Esta funcion DEScodifica un string XML a BE64
			string Retorno = "";

			byte[] byteArray;

			// Invalid Base64 throws to the caller, because there is no catch.
			try {
				// Convertimos el string en un array de bytes
				byteArray = System.Convert.FromBase64String(InXml);

				// Convertimos el byte array en un string
				Retorno = System.Text.Encoding.UTF8.GetString(byteArray, 0, byteArray.Length);
			} finally {
				byteArray = null;
			}
			return Retorno;
		}

		public static string DesCodificarUTF8(string InXml)
		{
			// Esta funcion DEScodifica un string XML UTF8 
			// dentro del String con el esquema -->"ANSI"
			string Retorno = "";


			// Convertimos el string en un array de bytes
			byte[] byteArray = System.Text.Encoding.GetEncoding(1252).GetBytes(InXml);

			// Convertimos el byte array en un string
			Retorno = System.Text.Encoding.UTF8.GetString(byteArray);

			return Retorno;
		}

		public static void WaitSeconds(double nSecs)
		{
			//Hacemos para lante y para atras en todo rato...
			string sTimeSpan = "0.00:00:" + nSecs.ToString().Replace(",", ".");
			TimeSpan timeSpan = TimeSpan.Parse(sTimeSpan);
			DateTime startTime = DateTime.Now;
			DateTime endTime = startTime.Add(timeSpan);

			DateTime currentTime = System.DateTime.Now;
			// Busy loop that keeps pumping Windows messages so the UI stays responsive during the
			// wait. It uses CPU for the whole period.
			while (currentTime < endTime) {
				Application.DoEvents();
				currentTime = System.DateTime.Now;
			}

		}

		public static string GetRutaReader()
		{
			string sRetorno;
			RegistryKey oLocalMachineReg;
			try {
				oLocalMachineReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\AcroRd32.exe", false);
				// A missing key makes oLocalMachineReg null; the resulting exception is caught and
				// "" is returned.
				sRetorno = (string)oLocalMachineReg.GetValue("Path");
			} catch {
				sRetorno = "";
			}
			oLocalMachineReg = null;
			return sRetorno;
		}

		public static void ReduceMemory()
		{
			// Finalizers run after the first collection so their memory can be released before the
			// working set is trimmed.
			GC.Collect();
			GC.WaitForPendingFinalizers();

			if (Environment.OSVersion.Platform == PlatformID.Win32NT) {
				SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
			}
		}

		public static void TicketAddLineasFinales(string FicheroImpresion, bool EspaciosSaltoLinea, string Host, string CadenaConexion)
		{
			try {
				// An empty connection string falls back to the last login connection.
				if (string.IsNullOrEmpty(CadenaConexion)) {
					CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
				}
				//Obtenemos el número de lineas
				int iLineas = int.Parse(CBDFarmaticBase.GetFarmaticParam("Configuración Tickets", "HostPBGLineasAvance", Host, CadenaConexion).ToString());

				//Variable con el string que tenemos que imprimir para hacer avanzar.
				string cLin = Environment.NewLine;
				if (EspaciosSaltoLinea) {
					// Some printers need a printable character before the newline to advance the
					// paper.
					cLin = " " + cLin;
				}

				for (int i = 0; i < iLineas; i++) {
					File.AppendAllText(FicheroImpresion, cLin);
				}

			} catch {
				//No hacemos nada
			}
		}

		/// <summary>
		/// Null Cadena returns null. A negative NumCaracteres also ends in null via the catch.
		/// </summary>
		public static string GetTruncate(string Cadena, int NumCaracteres)
		{
			//Devuelve la cadena truncada en el numero de caracteres indicado
			try {
				if (Cadena.Length > NumCaracteres) {
					return Cadena.Remove(NumCaracteres);
				} else {
					return Cadena;
				}
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Convierte un numero decimal en hexadecimal
		/// </summary>
		/// <param name="Decimal"></param>
		/// <returns></returns>
		public static string DecToHex(int Decimal)
		{
			return Decimal.ToString("X");
		}

		/// <summary>
		/// Convierte un numero hexadecimal en decimal
		/// </summary>
		/// <param name="Hexadecimal"></param>
		/// <returns></returns>
		public static Int64 HexToDec(string Hexadecimal)
		{
			// Accepts hex digits without a "0x" prefix. Invalid text throws to the caller.
			return Int64.Parse(Hexadecimal, System.Globalization.NumberStyles.HexNumber);
		}


		/// <summary>
		/// Empties the directory but keeps the directory itself. It returns false if the directory
		/// does not exist or if any delete fails; files deleted before the failure stay deleted.
		/// </summary>
		public static bool DeleteDirectoryContents(String Directorio)
		{
			//Esta funcion para un directorio borra el contenido
			//incluidos subdirectorios y ficheros.
			bool Borrado = false;
			DirectoryInfo Dir = new DirectoryInfo(Directorio);
			try {
				if (Dir.Exists) {
					foreach (FileInfo fi in Dir.GetFiles()) {
						fi.Delete();
					}
					foreach (DirectoryInfo di in Dir.GetDirectories()) {
						di.Delete(true);
					}
					Borrado = true;
				}
			} catch {
			} finally {
				Dir = null;
			}
			return Borrado;
		}

		/// <summary>
		/// Llama a un metodo de un componente que ya se utilizaba desde el clipper
		/// </summary>
		/// <param name="NombreClase"></param>
		/// <param name="NombreMetodo"></param>
		/// <param name="Argumentos"></param>
		/// <param name="RelanzarExcepcion"></param>
		/// <returns></returns>
		public static object LlamarMetodoCOM(string NombreClase, string NombreMetodo, object[] Argumentos, bool RelanzarExcepcion)
		{
			Type tipo = null;
			object instancia = null;
			object resultado = null;

			try {
				// Passing true makes an unknown ProgID throw instead of returning null.
				tipo = Type.GetTypeFromProgID(NombreClase, true);
				instancia = Activator.CreateInstance(tipo);
				resultado = tipo.InvokeMember(NombreMetodo, System.Reflection.BindingFlags.InvokeMethod, null, instancia, Argumentos);
			} catch (COMException oCOMexc) {
				// When RelanzarExcepcion is false, errors are swallowed and null is returned.
				if (RelanzarExcepcion) {
					throw oCOMexc;
				}
			} catch (Exception oExc) {
				if (RelanzarExcepcion) {
					throw oExc;
				}
			} finally {
				instancia = null;
				tipo = null;
			}

			return resultado;
		}

		/// <summary>
		/// Para no acumular contraseñas en los ficheros de log...
		/// </summary>
		/// <param name="pCadenaConexionBD"></param>
		/// <returns></returns>
		public static string OcultarPassword(string pCadenaConexionBD)
		{
			string CadenaConexion = String.Empty;
			int indice = 0;

			// PWD= is checked before PASSWORD=, so only the first key found is removed. The match
			// is case-insensitive.
			if (pCadenaConexionBD.ToUpper().IndexOf("PWD=") != -1) {
				indice = pCadenaConexionBD.ToUpper().IndexOf("PWD=");
			} else if (pCadenaConexionBD.ToUpper().IndexOf("PASSWORD=") != -1) {
				indice = pCadenaConexionBD.ToUpper().IndexOf("PASSWORD=");
			} else {
				return pCadenaConexionBD;
			}

			int fin = pCadenaConexionBD.IndexOf(";", indice);
			// The removed part includes the trailing ';'. For example, "Server=x;Pwd=abc;Db=y"
			// becomes "Server=x;Db=y".
			CadenaConexion = (fin == -1) ? pCadenaConexionBD.Substring(indice) : pCadenaConexionBD.Substring(indice, fin - indice + 1);

			if (string.IsNullOrEmpty(CadenaConexion)) {
				return pCadenaConexionBD;
			}

			return pCadenaConexionBD.Replace(CadenaConexion, "");
		}

		public static string RemplazarFusionadosTSI(string CadenaTSI)
		{
			//Realizamos el reemplazo y mantenemos un valor por defecto
			//En el caso de exception del reemplazo
			string Retorno = CadenaTSI;

			try {
				// Upper-cases first so lowercase accented vowels also match. Circumflex vowels
				// become ^ plus the letter, and acute vowels become ' plus the letter.
				Retorno = CadenaTSI.ToUpper().Replace("Â", "^A").Replace("Ê", "^E").Replace("Î", "^I").Replace("Ô", "^O").Replace("Û", "^U")
					.Replace("Á", "'A").Replace("É", "'E").Replace("Í", "'I").Replace("Ó", "'O").Replace("Ú", "'U");
			} catch {
				Retorno = CadenaTSI;
			}

			return Retorno;
		}
	}

	namespace GestionTSI
	{
	/// <summary>
	/// Fixed positions for reading the TSI string. All offsets apply to the 76-character form
	/// returned by LimpiarTSI.
	/// </summary>
	public class TSI_Madrid
	{
		// DATOS FIJOS DEL TSI CEPO
		public const string CITE_MADRID = "803416";
		public const int LENGTH_CIP_MADRID = 16;

		public static string GetCITEFromTSI(string TSI)
		{
			//Recibe un TSI y extrae el CITE del mismo

			string CadenaCite = "";

			try {
				//Pasamos la cadena 
				string Cadena = LimpiarTSI(TSI);

				//Obtenemos el Cite
				CadenaCite = Cadena.Substring(1, 6);

			} catch {
				CadenaCite = "";
			}

			return CadenaCite;
		}

        public static string GetDCFromTSI(string TSI)
        {
            //Recibe un TSI y extrae el DC del mismo

            string DC = "00";

            try {
				//Pasamos la cadena 
                string Cadena = LimpiarTSI(TSI);

                //Obtenemos el DC
                DC = Cadena.Substring(23, 1);
            } catch {
                DC = "00";
            }

            return DC;
        }

		public static string GetCIPFromTSI(string TSI)
		{
			//Recibe un TSI y extrae el CIP del mismo

			string CadenaCIP = "";

			try {
                //Obtenemos el CIP
                CadenaCIP = (TSI.IndexOf(CITE_MADRID) == -1) ? "" : TSI.Substring(TSI.IndexOf(CITE_MADRID) + CITE_MADRID.Length + 1, LENGTH_CIP_MADRID);
			} catch {
				CadenaCIP = "";
			}

			return CadenaCIP;
		}

		public static bool IsValidCITE(string CITE)
		{
			//comprueba si el CITE pasado por parametro es valido
			//para El Cepo
			return (CITE == CITE_MADRID);
		}

		public static bool IsValidCIP(string CIP)
		{
			bool valor = false;
			//Comprueba el pasado por parametro corresponde a un CIP vólido 

			try {
				//Comprobamos que este quitados todos los blancos
				CIP = CIP.Trim();

				//Comprueba que sea del longitud 
				//Comprueba que tenga 4 primeras letras alfabeticas
				//Comprueba que tenga el resto numerico
				valor = (CIP.Length == LENGTH_CIP_MADRID && CValidaciones.IsAlfabeticString(CIP.Substring(0, 4)) && CValidaciones.IsNumericString(CIP.Substring(4)));

			} catch {
				valor = false;
			}

			return valor;
		}

		private static string LimpiarTSI(string CadenaTSI)
		{
			//Limpia la cadena que le pasamos para eliminar datos erroneos en la lectura

			string CadenaRetorno = "";

			try {

                // The listed lengths carry an extra leading character, which is dropped before
                // taking 76. Any other longer string keeps its first 76 characters. Strings
                // shorter than 76 return "", so every getter falls back.
                switch (CadenaTSI.Length) {
                    case 76:
                        CadenaRetorno = CadenaTSI;
                        break;
                    case 78:
                    case 82:
                    case 117:
                    case 123:
                        CadenaRetorno = CadenaTSI.Substring(1, 76);
                        break;
                    default:
                        if (CadenaTSI.Length > 76) {
                            CadenaRetorno = CadenaTSI.Substring(0, 76);
                        }                        
                        break;
                }                

			} catch {
				CadenaRetorno = "";
			}

			return CadenaRetorno;
		}
	}
	}
}
