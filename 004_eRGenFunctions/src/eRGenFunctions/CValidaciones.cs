using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace eRGenFunctions
{
	#region Clase CValidaciones

	/// <summary>
	///		Descripción breve de CValidaciones.
	/// </summary>
	public class CValidaciones: Minetra.eRGenCommons.CValidacionesBase
	{
		#region Métodos Públicos


        /// <summary>
        ///		Comprueba si la cadena, es numérica
        /// </summary>
        /// <param name="pt_String">Cadena a validar</param>
        /// <returns> Si la cadena es correcta o no</returns>
        public static bool IsNumericString(string pt_String)
        {
            //Comprobación de la cadena de entrada
            if (string.IsNullOrEmpty(pt_String))
            {
                return false;
            }

            double l_num;
            bool l_bRetVal = false;
            // double.TryParse uses the current culture, so a leading sign, group and decimal
            // separators, an exponent and surrounding white space are all accepted. This is not a
            // digits-only test.
            try { l_bRetVal = double.TryParse(pt_String, out l_num); }
            catch { }

            return l_bRetVal;
		}


		/// <summary>
		///		Comprueba si la cadena, es alfabética
		/// </summary>
		/// <param name="Cadena">Cadena a validar</param>
		/// <returns>Si la cadena es correcta o no</returns>
		public static bool IsAlfabeticString(string Cadena)
		{
			// Spaces are rejected in this overload.
			return IsAlfabeticString( Cadena, false );
		}


		/// <summary>
		///		Comprueba si la cadena, es alfabética
		/// </summary>
		/// <param name="Cadena">Cadena a validar</param>
		/// <param name="conEspacios">Si tiene que considerar como carácter válido el espacio</param>
		/// <returns>Si la cadena es correcta o no</returns>
		public static bool IsAlfabeticString(string Cadena, bool conEspacios)
		{
			bool l_bRetVal = false;
			Regex l_re = null;
			MatchCollection l_mc = null;

			try
			{
				// Each regex match is one character, so the string passes only when the match
				// count equals its length, meaning every character is in the class. An empty
				// string gives 0 == 0 and passes. A null string throws inside the try and yields
				// false. Accented letters other than Ñ and Ç do not match.
				string l_strPattern = conEspacios ? "[A-Z,Ñ,Ç,' ']" : "[A-Z,Ñ,Ç]";
				l_re = new Regex(l_strPattern, RegexOptions.IgnoreCase);
				l_mc = l_re.Matches(Cadena.ToUpper());

				l_bRetVal = (l_mc.Count.Equals(Cadena.Length));
			}
			catch
			{
			}
			finally
			{
				l_re = null;
				l_mc = null;
			}

			return l_bRetVal;
		}


		/// <summary>
		///		Comprueba si el la cadena que se le pasa solo contiene consonantes (no vocales)
		/// </summary>
		/// <param name="Cadena">La cadena a validar</param>
		/// <returns>Si la cadena solo tiene consonantes</returns>
		public static bool IsConsonanteString(string Cadena)
		{
			// Any character that is not one of the five unaccented vowels counts here, so digits,
			// spaces, punctuation and accented vowels pass as well. An empty string passes. A null
			// string is not caught and throws.
			Regex l_re = new Regex("[^AEIOU]", RegexOptions.IgnoreCase);
			MatchCollection l_mc = l_re.Matches(Cadena.ToUpper());

			return (l_mc.Count == Cadena.Length);
		}
		
		
		/// <summary>
		///		Comprueba si la cadena, es alfanumérica
		/// </summary>
		/// <param name="Cadena">Cadena a validar</param>
		/// <returns>Si la cadena es correcta o no</returns>
		public static bool IsAlfanumericString(string Cadena)
		{
			return IsAlfanumericString( Cadena, false );
		}	
		

		/// <summary>
		///		Comprueba si la cadena, es alfanumérica
		/// </summary>
		/// <param name="Cadena">Cadena a validar</param>
		/// <param name="conEspacios">Si tiene que considerar como carácter válido el espacio</param>
		/// <returns>Si la cadena es correcta o no</returns>
		public static bool IsAlfanumericString(string Cadena, bool conEspacios)
		{
			// This uses the same counting rule as IsAlfabeticString with digits added. There is no
			// try block, so a null string throws instead of returning false.
			string l_strPattern = conEspacios ? "[A-Z0-9,Ñ,Ç,' ']" : "[A-Z0-9,Ñ,Ç]";
			Regex l_re = new Regex(l_strPattern, RegexOptions.IgnoreCase);
			MatchCollection l_mc = l_re.Matches(Cadena.ToUpper());

			return (l_mc.Count == Cadena.Length);
		}


		/// <summary>
		///		Comprueba si la cadena, es una fecha
		/// </summary>
		/// <param name="Cadena">Cadena a convertir a fecha</param>
		/// <returns>Si la cadena es correcta o no</returns>
		public static bool IsDateString(string Cadena)
		{
			bool Retorno=false;
			try
			{
				// Convert.ToDateTime parses with the current culture, so the same text can pass
				// under one machine's regional settings and fail under another's.
				Convert.ToDateTime(Cadena);
				Retorno=true;
			}
			catch
			{
				Retorno=false;
			}
			return Retorno;
		}
		

		/// <summary>
		///		Comprueba si la cadena que se le pasa es un código de medicamento nacional válido.
		///		Ayudará a verificar si el código de medicamento que se ha introducido es un código válido. 
		///		Aunque no a comprobar que realmente exista dentro de la base de datos.
		/// </summary>
		/// <remarks>
		///		[27/07/2005] Cambio. Antes un CN de 9 caracteres era válido.
		///					 Ahora hacemos un tratamiento especial si contiene más de 6 carácteres (CN de barras).
		/// </remarks>
		/// <param name="ptIn_medicineCode"> Código de medicamento nacional que se quiere validar</param>
		/// <returns> Si es válido o no</returns>
		public static bool IsValidMedicineCode(string ptIn_medicineCode) 
		{
			// Barcodes are rejected here, and only a six-character numeric code passes.
			return IsValidMedicineCode( ptIn_medicineCode, false );
		}


		/// <summary>
		///		Comprueba si la cadena que se le pasa es un código de medicamento nacional válido.
		///		Ayudará a verificar si el código de medicamento que se ha introducido es un código válido. 
		///		Aunque no a comprobar que realmente exista dentro de la base de datos.
		/// </summary>
		/// <remarks>
		///		[27/07/2005] Cambio. Antes un CN de 9 caracteres era válido.
		///					 Ahora hacemos un tratamiento especial si contiene más de 6 carácteres (CN de barras).
		/// </remarks>
		/// <param name="ptIn_medicineCode"> Código de medicamento nacional que se quiere validar</param>
		/// <param name="ptIn_allowBarcode"> Permitir códigos de barras</param>
		/// <returns> Si es válido o no</returns>
		public static bool IsValidMedicineCode(string ptIn_medicineCode, bool ptIn_allowBarcode) 
		{
			bool l_bRetVal = false;

			try
			{
				//---Caso de que puedan existir códigos de barras
				if (ptIn_allowBarcode && ptIn_medicineCode.Length > 6)
				{
					// With barcodes allowed, anything longer than six characters is judged only as
					// a barcode and never falls back to the six-digit rule. It must have 13
					// characters, start with 847000, equal what CVarias.CalcEAN13 builds from its
					// first 12 characters, and carry a valid six-digit code at positions 6 to 11.
					// For 847000NNNNNNC, the part checked is NNNNNN.
					return (
						ptIn_medicineCode.Length.Equals(13) && 
						ptIn_medicineCode.StartsWith("847000") &&
						(CVarias.CalcEAN13(ptIn_medicineCode.Substring(0, 12)).Equals(ptIn_medicineCode)) && 
						(IsValidMedicineCode(ptIn_medicineCode.Substring(6, 6), ptIn_allowBarcode))
						);
				}

				// The code must have six characters accepted by IsNumericString. A null code
				// throws inside the try and yields false.
				l_bRetVal = (ptIn_medicineCode.Length.Equals(6) && IsNumericString(ptIn_medicineCode));
			}
			catch { }

			return l_bRetVal;
		}
	

		/// <summary>
		///		Comprueba si la 'cadena' que se le pasa, es la cadena de un NIF o no
		/// </summary>
		/// <param name="NIF">Cadena a validar</param>
		/// <returns>Valor verdadero/falso en función de que la cadena tenga o no el formato de NIF</returns>
		public static bool IsValidNIF(string NIF)
		{
			//Hay que completar el NIF, en caso de ser necesario
			if (NIF.Length < 9) NIF = CVarias.AñadirCharAIzquierda(NIF, '0', 9);

			// Short input has already been left-padded with zeros to nine characters, so 1234567L
			// becomes 01234567L. A null NIF throws on Length. This branch takes nine characters
			// not starting with X, Y or Z. The pattern needs nine characters, so on nine-character
			// input a match covers the whole string.
			if (NIF.Length == 9 && NIF.ToUpper()[0] != 'X' && NIF.ToUpper()[0] != 'Y' && NIF.ToUpper()[0] != 'Z')
			{
				//Aquí va el formato Persona física
				Regex re = new Regex("[0-9]{8}[A-Za-z]");
				if (!(re.Match(NIF).Success)) return false;

				string tabla = "TRWAGMYFPDXBNJZSQVHLCKE";
				int dni = int.Parse(NIF.Substring(0, 8));
				// The check letter is the table entry at the number modulo 23. For example,
				// 12345678 % 23 = 14 and entry 14 is Z, so 12345678Z is valid.
				int rem = dni % 23;

				char esperado = tabla[rem];

				return esperado.ToString() == NIF.ToUpper().Substring(8,1);
			}
			else if(NIF.Length == 10)
			{
				//Aquí va el formato de Estranjer
				if (NIF.Substring(0, 1).ToUpper() == "X")
				{
					// The ten-character form is X followed by eight digits and the check letter,
					// checked against the same table.
					string CadenaNum = NIF.Substring(1);
					Regex re = new Regex("[0-9]{8}[A-Za-z]");
					if (!(re.Match(CadenaNum).Success)) return false;

					string tabla = "TRWAGMYFPDXBNJZSQVHLCKE";
					int dni = int.Parse(CadenaNum.Substring(0, 8));
					int rem = dni % 23;

					char esperado = tabla[rem];

					return esperado.ToString() == CadenaNum.ToUpper().Substring(8,1);
				}
			}
			else if (NIF.Length == 9)
			{
				//Aquí va el formato de Estranjer simplificado
				if (NIF.Substring(0, 1).ToUpper() == "X" || NIF.Substring(0, 1).ToUpper() == "Y" || NIF.Substring(0, 1).ToUpper() == "Z")
				{
					// The leading X, Y or Z becomes 0, 1 or 2 before the check. For example,
					// X1234567L becomes 01234567L, 1234567 % 23 = 19 and entry 19 is L, so it is
					// valid.
					string CadenaNum = "0" + NIF.Substring(1);
					if (NIF.Substring(0, 1).ToUpper() == "Y") CadenaNum = "1" + NIF.Substring(1);
					else if (NIF.Substring(0, 1).ToUpper() == "Z") CadenaNum = "2" + NIF.Substring(1);

					Regex re = new Regex("[0-9]{8}[A-Za-z]");
					if (!(re.Match(CadenaNum).Success)) return false;

					string tabla = "TRWAGMYFPDXBNJZSQVHLCKE";
					int dni = int.Parse(CadenaNum.Substring(0, 8));
					int rem = dni % 23;

					char esperado = tabla[rem];

					return esperado.ToString() == CadenaNum.ToUpper().Substring(8,1);
				}
			}

			// Any other length, or a ten-character value not starting with X, is rejected.
			return false;
		}


		/// <summary>
		///		Comprueba si la cadena que se le pasa es una IP válida.
		/// </summary>
		/// <param name="ptIn_ip"> Cadena que hay que comprobar.</param>
		/// <returns> Si la cadena es una IP válida o no.</returns>
		public static bool IsValidIP(string ptIn_ip)
		{
			bool l_bRetVal = false;
			try
			{
				// IPAddress.Parse accepts both IPv4 and IPv6 text. Any parse failure, including a
				// null string, lands in the catch and returns false.
				IPAddress l_ip = IPAddress.Parse(ptIn_ip);
				l_bRetVal = true;
			}
			catch {}

			return l_bRetVal;
		}


		/// <summary>
		///		Comprueba si la tecla que se le pasa al método es válida para el criterio que también se le pasa.
		/// </summary>
		/// <param name="ptIn_shiftKey"> Bandera para saber si la tecla shift está pulsada.</param>
		/// <param name="ptIn_key"> Tecla que se quiere comprobar.</param>
		/// <param name="ptIn_checkingRule"> Criterio que se usará para comprobar la nueva tecla.</param>
		/// <returns></returns>
		public static bool IsValidKey(bool ptIn_shiftKey, Keys ptIn_key, KeyCheckingRule ptIn_checkingRule)
		{
			// Back, Tab, the arrows, Delete and End pass under either rule, and Space passes only
			// under Letters. The key value is compared whole, so a key carrying modifier flags
			// matches none of these.
			bool l_bRetVal = false;
			try
			{
				//---Comprobamos las teclas que serán aceptadas en cualquier caso.
				if (ptIn_key.Equals(Keys.Back)	|| (ptIn_key.Equals(Keys.Tab)) ||
					ptIn_key.Equals(Keys.Up)	|| (ptIn_key.Equals(Keys.Down)) ||
					ptIn_key.Equals(Keys.Left)	|| (ptIn_key.Equals(Keys.Right)) ||
					ptIn_key.Equals(Keys.Delete)|| (ptIn_key.Equals(Keys.End)) ||
					(ptIn_checkingRule.Equals(KeyCheckingRule.Letters) && ptIn_key.Equals(Keys.Space))
					)
				{
					return true;
				}

				// Under Letters, values 65 to 90 are Keys.A to Keys.Z and pass with or without
				// Shift. Under Numbers, 96 to 105 are NumPad0 to NumPad9 and always pass, while 48
				// to 57 are D0 to D9 on the main row and pass only while Shift is up.
				if (ptIn_checkingRule.Equals(KeyCheckingRule.Letters))
				{
					//---Comprobamos las teclas pertenecientes a las letras
					if ((int)ptIn_key >= 65 && (int)ptIn_key <= 90) 
						return true;
				}
				else if (ptIn_checkingRule.Equals(KeyCheckingRule.Numbers))
				{
					//---Comprobamos numérico del teclado numérico
					if ((int)ptIn_key >= 96 && (int)ptIn_key <= 105)
						return true;
					//---Comprobamos numérico del teclado normal
					else if (ptIn_shiftKey == false && (int)ptIn_key >= 48 && (int)ptIn_key <= 57)
						return true;
				}
			}
			catch {}

			// Any other key, or any other rule, returns false.
			return l_bRetVal;
		}


		/// <summary>
		///		Comprueba que el campo sinónimo contenga un código (sin 847000 al principio)
		///		significa que se ha producido un cambio y que hay que notificarlo.
		/// </summary>
		/// <param name="ptIn_codigo"> Código de medicamento actual</param>
		/// <param name="ptIn_sinonimo"> Campo con el sinónimo del código del medicamento</param>
		/// <returns> El Sinónimo tiene el formato NNNNNN de un código válido??
		///			  	true -> Si
		///  				false-> No
		/// </returns>
		public static bool IsCambioCodigo(string ptIn_codigo, string ptIn_sinonimo)
		{
			bool l_bRetVal = false;
			try
			{
				// The synonym is validated with barcodes allowed, so it may be a six-digit code or
				// a full 847000 barcode. For a barcode, only its embedded six digits are compared
				// with the current code. True means a valid synonym that differs from the current
				// code. A null current code throws inside the try and yields false.
				if (IsValidMedicineCode(ptIn_sinonimo, true))
				{
					l_bRetVal = (ptIn_sinonimo.Length >= 13) ? 
						(ptIn_codigo.Equals(ptIn_sinonimo.Substring(6,6)) == false) : 
						(ptIn_codigo.Equals(ptIn_sinonimo) == false);
				}
			}
			catch { }

			return l_bRetVal;
		}
		
		/// <summary>
		///		Comprueba que el campo sinónimo contenga un código (sin 847000 al principio)
		///		significa que se ha producido un cambio y que hay que notificarlo.
		/// </summary>
		/// <param name="cadenaConexionBd"> Cadena de conexión a la base de datos</param>
		/// <param name="codigoMedicamento"> Código de medicamento actual</param>
		/// <param name="sinonimoLeido"> Campo con el sinónimo del código del medicamento</param>
		/// <returns> El Sinónimo tiene el formato NNNNNN de un código válido??
		///			  	true -> Si
		///  				false-> No
		/// </returns>
		public static bool IsCambioCodigo(string cadenaConexionBd, 
                                          string codigoMedicamento, 
                                          string sinonimoLeido) 
        {
            try
            {
                // En el caso que venga un codigo de barras, le detectamos
                string sinonimo = sinonimoLeido;
                // A synonym of 13 or more characters is cut to positions 6 to 11 without checking
                // its prefix or check digit. A shorter one is used as is.
                if(!string.IsNullOrEmpty(sinonimoLeido) && sinonimoLeido.Length >= 13)
                {
                    sinonimo = sinonimoLeido.Substring(6, 6);
                }

                // Si el código leído no contiene un código de medicamento vàlido o son iguales retornamos false
                if (!IsValidMedicineCode(sinonimo) || codigoMedicamento.Equals(sinonimo))
                {
                    // After the cut, the synonym must be a six-character numeric code that differs
                    // from the current one, otherwise no query runs.
                    return false;
                }

                // By default the query looks for ChgCodigoArt rows recording this synonym as the
                // old code of this article, newest IdCont first. Any row at all means a change.
                string sql = "SELECT "+
                                "TOP 1 IdArticu " +
                            "FROM ChgCodigoArt " +
                            "WHERE IdArticu = @CodigoMedicamento " +
                            "AND CodigoOld = @Sinonimo " +
                            "ORDER BY IdCont DESC";
                // When CBDFarmatic.GetExisteTablaVista reports HistoCambioCodigo in Consejo, that
                // query replaces the default one, so only one source is ever queried.
                if (CBDFarmatic.GetExisteTablaVista("HistoCambioCodigo", "Consejo", cadenaConexionBd))
                {
                    sql = "SELECT CodigoNew " +
                            "FROM Consejo..HistoCambioCodigo " +
                            "WHERE CodigoNew = @CodigoMedicamento " +
                            "AND CodigoOld = @Sinonimo";
                }

                using (SqlConnection conn = new SqlConnection(cadenaConexionBd))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(sql, conn))
                    {
                        // Both codes go in as parameters rather than being spliced into the SQL
                        // text.
                        sqlCommand.Parameters.Add(new SqlParameter("@CodigoMedicamento", codigoMedicamento));
                        sqlCommand.Parameters.Add(new SqlParameter("@Sinonimo", sinonimo));
                        sqlCommand.CommandTimeout = 30;

                        conn.Open();

                        using (SqlDataReader newDr = sqlCommand.ExecuteReader())
                        {
                            if (newDr.Read()) return true;
                        }
                    }
                }
            }
            catch { }
            
            // Connection, timeout and query errors fall into the catch above and end here, giving
            // the same false as when no change is recorded.
            return false;
        }
		

		/// <summary>
		///		Comprueba que el nss que se le pasa es correcto, está bien compornedio y también
		///		la secuencia numérica.
		/// </summary>
		/// <param name="NSS">Cadena del NSS a validar</param>
		/// <returns>
		///		True: Si el NSS es válido
		///		false: En caso de NSS erroneo
		/// </returns>
		public static bool IsValidNSS(string NSS)
		{
			bool l_bRetVal = false;
			
			long l_lRes = 0;
			long l_lRes2 = 0;

			// Slashes are stripped only from input longer than 12 characters, so 28/12345678/40
			// becomes 281234567840.
			if (NSS.Length > 12)
			{
				NSS = NSS.Replace("/", "");
			}

			//---Sólo si el NSS tiene cierta longitud, es correcto, 
			//---e incluso un formato y digitos correctos lo haremos.
			if (NSS.Length == 11)
				NSS = "0" + NSS;

			// An 11-character value received a leading zero just above. The layout is two leading
			// digits, an eight-digit number and two check digits. Non-digits make int.Parse or
			// long.Parse throw, and nothing here catches that. A null NSS also throws.
			if (NSS.Length == 12)
			{
				int nCtrl = int.Parse(NSS.Substring(0,2));
				int nDigitos = int.Parse(NSS.Substring(10,2));
				long nNumero = long.Parse(NSS.Substring(2,8));

				if (nNumero<10000000)
				{
					// For numbers below 10000000, the first two digits are added as nCtrl *
					// 10000000 rather than joined as text.
					l_lRes = nNumero + (nCtrl * 10000000); 
				}
				else
				{
					// Otherwise both parts are joined as text. For example, 28 and 12345678 give
					// 2812345678, whose remainder mod 97 is 40, so 281234567840 is valid.
					l_lRes = long.Parse(nCtrl.ToString() + nNumero.ToString());
				}

				l_lRes2 = l_lRes%97;
				
				l_bRetVal = (nDigitos == l_lRes2);
			}

			// Any length other than 12 after the steps above returns false.
			return l_bRetVal;
		}

		
		#endregion Métodos públicos

		#region Tipos enumerados

		/// <summary>
		///		Criterios para comprobar las teclas permitidas en ciertos campos.
		/// </summary>
		public enum KeyCheckingRule 
		{
			/// <summary>
			///	Sólo teclas numéricas
			/// </summary>
			Numbers,

			/// <summary>
			///	Sólo teclas alfabéticas
			/// </summary>
			Letters
		}

		#endregion
	}

	#endregion
}
