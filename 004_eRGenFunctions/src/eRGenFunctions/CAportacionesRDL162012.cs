/*
 * Computes real contributions for an array of prepared DataRows, writes each row's result back
 * into a column as text and sums several totals. Rows flagged as limit-affected are capped against
 * a shared running limit. Every CalcularAportaciones overload ends in the one that also returns
 * the special-contribution total, which does all the row work. The balance variant runs that pass
 * first and then trims row values to the remaining balance. The lookup methods read a
 * contribution's description or identifier from SQL Server for a code, and GetCodigoTSI turns enum
 * members into the code text stored in the database.
 */
using System;
using System.Data;
using Minetra.eRGenCommons;

namespace eRGenFunctions
{
    /// <summary>
    /// Every member is static and no state is kept between calls; running values such as the limit
    /// and the amount total travel through ref parameters, so the caller seeds and carries them.
    /// </summary>
    public static class CAportacionesRDL162012
    {
        /// <summary>
        /// GetCodigoTSI turns each member into the text compared with AportacionRD.Codigo, for
        /// example TSI003 into "TSI 003" and NOFIN into "NOFIN".
        /// </summary>
        public enum enRDL_TSI { TSI001 = 0, TSI002 = 1, TSI003 = 2, TSI004 = 3, TSI005 = 4, ATEP = 5, NOFIN = 6 };

        #region Métodos públicos

        /// <summary>
        /// Calcula las aportaciones en función del límite de aportación.
        /// </summary>
        /// <param name="filasPreparadas">Filas a calcular</param>
        /// <param name="EsAportacionUnitaria">Indica si el unidades afecta a la aportación.</param>
        /// <param name="EsImporteUnitario">Indica si el unidades afecta a el importe.</param>
        /// <param name="limite">Parámetro de entrada-salida. Indica el límite y tendrá el remanente.</param>
        /// <param name="totalAportacionLineasPreparadas">Parámetro de salida. Valor total de las aportaciones.</param>
        /// <param name="totalImporte">Parámetro de salida. Valor total del importe.</param>
        /// <param name="colnameAportTeorica">Nombre de la columna Aportación Teórica</param>
        /// <param name="colnameAfectadaLimite">Nombre de la columna Aportación afectada por el límite</param>
        /// <param name="colnameAportReal">Nombre de la columna Aportación Real</param>
        /// <param name="colnameUnidades">Nombre de la columna Unidades</param>
        /// <param name="colnameImporte">Nombre de la columna Importe</param>
        public static void CalcularAportaciones(DataRow[] filasPreparadas, bool EsAportacionUnitaria, bool EsImporteUnitario, ref decimal limite,
                                    ref decimal totalAportacionLineasPreparadas, ref decimal totalImporte, string colnameAportTeorica,
                                    string colnameAfectadaLimite, string colnameAportReal, string colnameUnidades, string colnameImporte)
        {
        	// Holds the subsidised total that this overload does not expose; with the subsidy flag
        	// false the core loop adds nothing to it.
        	decimal dummy = 0;
        	
        	// Binds to the overload taking both flag pairs, with special contributions and subsidy
        	// switched off, so the total holds only the real contributions.
        	CalcularAportaciones(filasPreparadas, EsAportacionUnitaria, EsImporteUnitario, ref limite,
        	          ref totalAportacionLineasPreparadas, ref totalImporte, colnameAportTeorica,
        	          colnameAfectadaLimite, colnameAportReal, colnameUnidades, colnameImporte, 
        	          false, "", 
        	          false, "", ref dummy); 
        }
        
        public static void CalcularAportaciones(DataRow[] filasPreparadas, bool EsAportacionUnitaria, bool EsImporteUnitario, ref decimal limite,
                                    ref decimal totalAportacionLineasPreparadas, ref decimal totalImporte, string colnameAportTeorica,
                                    string colnameAfectadaLimite, string colnameAportReal, string colnameUnidades, string colnameImporte,
        	                        bool pUsarSubvencionCopago, string pColNameEsSubvencionada, ref decimal pTotalSubvencionado)
        {
              // Passes the subsidy settings through with special contributions off;
              // pTotalSubvencionado receives the sum of real contributions of rows flagged as
              // subsidised.
              CalcularAportaciones(filasPreparadas, EsAportacionUnitaria, EsImporteUnitario, ref limite,
                                    ref totalAportacionLineasPreparadas, ref totalImporte, colnameAportTeorica,
                                    colnameAfectadaLimite, colnameAportReal, colnameUnidades, colnameImporte,
                                    false, "",
                                    pUsarSubvencionCopago, pColNameEsSubvencionada, ref pTotalSubvencionado);
        }
        
        public static void CalcularAportaciones(DataRow[] filasPreparadas, bool EsAportacionUnitaria, bool EsImporteUnitario, ref decimal limite,
                                    ref decimal totalAportacionLineasPreparadas, ref decimal totalImporte, string colnameAportTeorica,
                                    string colnameAfectadaLimite, string colnameAportReal, string colnameUnidades, string colnameImporte,
        							bool pIncluirAporEspeEnTotal, string pColNameAportacionEspecial)
        {
        	decimal dummy = 0;
        	
        	// Special contributions enter the total while subsidy stays off; dummy absorbs the
        	// unused subsidised total.
        	CalcularAportaciones(filasPreparadas, EsAportacionUnitaria, EsImporteUnitario, ref limite,
        	                     ref totalAportacionLineasPreparadas, ref totalImporte, colnameAportTeorica,
        	                     colnameAfectadaLimite, colnameAportReal, colnameUnidades, colnameImporte, 
        	                     pIncluirAporEspeEnTotal, pColNameAportacionEspecial,
        	                     false, "", ref dummy);
        }

        public static void CalcularAportaciones(DataRow[] filasPreparadas, bool EsAportacionUnitaria, bool EsImporteUnitario,
            ref decimal limite, ref decimal totalAportacionLineasPreparadas, ref decimal totalImporte, 
            string colnameAportTeorica, string colnameAfectadaLimite, string colnameAportReal, string colnameUnidades, string colnameImporte,
            bool pIncluirAporEspeEnTotal, string pColNameAportacionEspecial, 
            bool pUsarSubvencionCopago, string pColNameEsSubvencionada, ref decimal pTotalSubvencionado)
        {
        	// Receives, from the core overload, the special-contribution total of subsidised rows.
        	decimal dummy = 0;
        	
        	CalcularAportaciones(filasPreparadas, EsAportacionUnitaria, EsImporteUnitario, ref limite,
        	                     ref totalAportacionLineasPreparadas, ref totalImporte, colnameAportTeorica,
        	                     colnameAfectadaLimite, colnameAportReal, colnameUnidades, colnameImporte, 
        	                     pIncluirAporEspeEnTotal, pColNameAportacionEspecial,
        	                     pUsarSubvencionCopago, pColNameEsSubvencionada, ref pTotalSubvencionado, ref dummy);
        	
        	// Folds the special total into the subsidised total, so with both flags on a
        	// subsidised row counts its real contribution plus its special one. Example: real
        	// 3.00, special 1.50, 2 units, unitary, gives 3.00 + 3.00 = 6.00.
        	pTotalSubvencionado += dummy;
        }
        
        public static void CalcularAportaciones(DataRow[] filasPreparadas, bool EsAportacionUnitaria, bool EsImporteUnitario,
            ref decimal limite, ref decimal totalAportacionLineasPreparadas, ref decimal totalImporte, 
            string colnameAportTeorica, string colnameAfectadaLimite, string colnameAportReal, string colnameUnidades, string colnameImporte,
            bool pIncluirAporEspeEnTotal, string pColNameAportacionEspecial, 
            bool pUsarSubvencionCopago, string pColNameEsSubvencionada, ref decimal pTotalSubvencionado, ref decimal pTotalAportEspecial)
        {
            // Only these three outputs are reset. totalImporte accumulates onto the caller's
            // value, and limite continues from what the caller passed, which lets successive calls
            // share one limit.
            totalAportacionLineasPreparadas = 0;
            pTotalSubvencionado = 0;
            pTotalAportEspecial = 0;
            
            // With null rows the call returns with these three totals at zero and with limite and
            // totalImporte untouched.
            if (filasPreparadas == null)
                return;
            
            try
            {
                decimal aportacionTeorica;
                decimal aportacional;
                decimal total;

                // Rows are handled in array order, and the order matters: limit-affected rows
                // consume the limit first come, first served, so an earlier row can leave later
                // ones reduced or at zero.
                foreach (DataRow fila in filasPreparadas)
                {
                    // Cells are read by converting their text with Convert.ToDecimal under the
                    // current culture; an empty or DBNull cell turns into empty text, which throws
                    // a FormatException.
                    aportacionTeorica = 0;
                    // Calcular aportación teorica
                    aportacionTeorica = Convert.ToDecimal(fila[colnameAportTeorica].ToString());

                    // Se comprueba si afecta el límite de aportación
                    if ((bool)fila[colnameAfectadaLimite])
                    {
                        // Only a positive remaining limit is consumed; at zero or below, each
                        // further limit-affected row gets "0".
                        if (limite > 0)
                        {
                            // Se comprueba si Aportacion es unitaria o por lineas
                            if (!EsAportacionUnitaria)	// Por Lineas
                            {
                                // Per line, the real contribution is the smaller of the remaining
                                // limit and the theoretical amount; when the row is not capped,
                                // the theoretical cell's text is copied without reformatting.
                                if (limite < aportacionTeorica)
                                    fila[colnameAportReal] = limite.ToString("#,##0.00");
                                else
                                    fila[colnameAportReal] = fila[colnameAportTeorica].ToString();
                            }
                            else	// Unitaria
                            {
                                // Unitary rows scale the theoretical amount by units before
                                // capping. Example: limit 10, theoretical 4 and units 3 give 12,
                                // so the row gets "10.00".
                                aportacional = Convert.ToDecimal(fila[colnameAportTeorica].ToString()) * Convert.ToDecimal(fila[colnameUnidades].ToString());

                                if (limite < aportacional)
                                    fila[colnameAportReal] = limite.ToString("#,##0.00");
                                else
                                    fila[colnameAportReal] = aportacional.ToString("#,##0.00");
                            }

                            // The limit drops by the value just written, parsed back from its
                            // two-decimal text; in the example above it goes from 10 to 0, and
                            // later affected rows get "0".
                            limite -= Convert.ToDecimal(fila[colnameAportReal].ToString());
                        }
                        else
                        {
                            // Se pone a cero si la aportación afecta al límite y éste es cero
                            fila[colnameAportReal] = "0";
                        }
                    }
                    else
                    {
                        // Rows outside the limit keep their full theoretical amount (times units
                        // when unitary) and leave limite unchanged.
                        if (!EsAportacionUnitaria)	// Por Lineas
                        {
                            fila[colnameAportReal] = fila[colnameAportTeorica].ToString();
                        }
                        else	// Unitaria
                        {
                            total = Convert.ToDecimal(fila[colnameAportTeorica].ToString()) * Convert.ToDecimal(fila[colnameUnidades].ToString());
                            fila[colnameAportReal] = total.ToString("#,##0.00");
                        }
                    }

                    // Agregamos la lineas al total
                    if (!pIncluirAporEspeEnTotal)
                    {
                        // Without special contributions the total is the plain sum of real
                        // contributions. The subsidy column is read only when
                        // pUsarSubvencionCopago is true, because && skips it otherwise, so an
                        // empty column name is accepted when the flag is off.
                        totalAportacionLineasPreparadas += Convert.ToDecimal(fila[colnameAportReal].ToString());
                        if (pUsarSubvencionCopago && (bool)fila[pColNameEsSubvencionada])
                            pTotalSubvencionado += Convert.ToDecimal(fila[colnameAportReal].ToString());
                    }
                    else
                    {
                        // With special contributions, each row adds its real contribution plus the
                        // special amount, multiplied by units for unitary rows. The special amount
                        // is not capped by the limit. Example: real 5.00, special 2 and units 3
                        // add 11.00.
                        if (!EsAportacionUnitaria)	// Por Lineas
                        {
                            totalAportacionLineasPreparadas += (Convert.ToDecimal(fila[colnameAportReal].ToString()) 
                                                                + Convert.ToDecimal(fila[pColNameAportacionEspecial].ToString()));
                        }
                        else	// Unitaria
                        {
                            totalAportacionLineasPreparadas += (Convert.ToDecimal(fila[colnameAportReal].ToString()) + (Convert.ToDecimal(fila[pColNameAportacionEspecial].ToString())) * Convert.ToDecimal(fila[colnameUnidades].ToString()));
                        }
                        
                        if (pUsarSubvencionCopago && (bool)fila[pColNameEsSubvencionada])
                        {
                            // Subsidised rows add their real contribution to pTotalSubvencionado
                            // and their special amount, scaled as above, to pTotalAportEspecial,
                            // which the calling overload then adds to the subsidised total.
                            pTotalSubvencionado += Convert.ToDecimal(fila[colnameAportReal].ToString());
                  	
                            if (!EsAportacionUnitaria)	// Por Lineas
                            	pTotalAportEspecial += Convert.ToDecimal(fila[pColNameAportacionEspecial].ToString());
                            else	// Unitaria
                            	pTotalAportEspecial += (Convert.ToDecimal(fila[pColNameAportacionEspecial].ToString()) * Convert.ToDecimal(fila[colnameUnidades].ToString()));
                        }
                    }
                    
                    // Agregamnos las lineas al importe
                    if (!EsImporteUnitario)
                    {
                        // The amount total ignores the limit entirely; unitary rows add importe
                        // times units.
                        totalImporte += Convert.ToDecimal(fila[colnameImporte].ToString()); 
                    }
                    else
                    {	// Unitario
                        totalImporte += Convert.ToDecimal(fila[colnameImporte].ToString()) * Convert.ToDecimal(fila[colnameUnidades].ToString());
                    }
                }
            }
            catch
            {
                // Exceptions propagate unchanged, and rows processed before the failure keep the
                // values already written to the real-contribution column.
                throw;
            }
        }

        /// <summary>
        /// Calcula las aportaciones en función del límite de aportación y las ajusta al saldo disponible.
        /// </summary>
        /// <param name="ptIn_filasPreparadas">Filas a calcular</param>
        /// <param name="ptIn_esAportacionUnitaria">Indica si el unidades afecta a la aportación.</param>
        /// <param name="ptIn_esImporteUnitario">Indica si el unidades afecta a el importe.</param>
        /// <param name="ptOut_limite">Parámetro de entrada-salida. Indica el límite.</param>
        /// <param name="ptOut_totalAportacionLineasPreparadas">Parámetro de salida. Valor total de las aportaciones.</param>
        /// <param name="ptOut_totalImporte">Parámetro de salida. Valor total del importe.</param>
        /// <param name="ptIn_colnameAportTeorica">Nombre de la columna Aportación Teórica</param>
        /// <param name="ptIn_colnameAfectadaLimite">Nombre de la columna Aportación afectada por el límite</param>
        /// <param name="ptIn_colnameAportReal">Nombre de la columna Aportación Real</param>
        /// <param name="ptIn_colnameUnidades">Nombre de la columna Unidades</param>
        /// <param name="ptIn_colnameImporte">Nombre de la columna Importe</param>
        public static void CalcularAportaciones(DataRow[] ptIn_filasPreparadas, bool ptIn_esAportacionUnitaria, bool ptIn_esImporteUnitario, ref decimal ptOut_limite,
                                   ref decimal ptOut_totalAportacionLineasPreparadas, ref decimal ptOut_totalImporte, string ptIn_colnameAportTeorica,
                                   string ptIn_colnameAfectadaLimite, string ptIn_colnameAportReal, string ptIn_colnameUnidades, string ptIn_colnameImporte
                                   , decimal ptIn_saldoTotal, ref decimal ptOut_saldoRestante, bool ptIn_gestionNoFinanciadas, string ptIn_colnameEsNoFinanciada)
        {
            // saldoxaportar is the part of the incoming limit above ptIn_saldoTotal. It must be
            // taken before the first pass, because that pass lowers ptOut_limite.
            decimal saldoxaportar = 0;
            decimal saldoAportado = 0;

            // El limite actual es el SaldoTotal para calcular la aportacion real de los productos 
            saldoxaportar = ptOut_limite - ptIn_saldoTotal;

            // The first pass computes rows and totals as the basic overload does, consuming
            // ptOut_limite and adding to ptOut_totalImporte.
            try
            {
                // calcula la aportacion con el saldo total 
                CalcularAportaciones(ptIn_filasPreparadas, ptIn_esAportacionUnitaria, ptIn_esImporteUnitario, ref ptOut_limite,
                                     ref  ptOut_totalAportacionLineasPreparadas, ref ptOut_totalImporte, ptIn_colnameAportTeorica,
                                     ptIn_colnameAfectadaLimite, ptIn_colnameAportReal, ptIn_colnameUnidades, ptIn_colnameImporte);

                // Rows are trimmed only when the limit exceeded the total balance; otherwise rows
                // keep their first-pass values and ptOut_saldoRestante stays as the caller passed
                // it.
                if (saldoxaportar > 0)
                {
                    // recorremos los productos y calcular la aportación real con el saldo para apx 
                    for (int i = 0; i < ptIn_filasPreparadas.Length; i++)
                    {
                        saldoAportado = 0;

                        // A cell that fails to parse leaves saldoAportado at 0, so that row
                        // consumes nothing and is rewritten as "0.00".
                        decimal.TryParse(ptIn_filasPreparadas[i][ptIn_colnameAportReal].ToString(), out saldoAportado);

                        // When non-financed rows are being handled, those rows keep their value
                        // and neither consume the balance nor change their part of the total.
                        if (!ptIn_gestionNoFinanciadas || !((bool)ptIn_filasPreparadas[i][ptIn_colnameEsNoFinanciada]))
                        {
                            // Rows draw on the balance in order. Once it goes negative, the
                            // current row is cut to what was left and the balance becomes 0, so
                            // every later included row gets 0.00. Example: balance 15 and rows of
                            // 10 and 8: the first keeps 10, the second drops to 5, and the total
                            // falls by 3.
                            saldoxaportar -= saldoAportado;
                            ptOut_totalAportacionLineasPreparadas -= saldoAportado;

                            if (saldoxaportar < 0)
                            {
                                saldoAportado += saldoxaportar;
                                saldoxaportar = 0;
                            }

                            // The capped value takes the place of the row's value from the first
                            // pass in the total.
                            ptOut_totalAportacionLineasPreparadas += saldoAportado;

                            ptIn_filasPreparadas[i][ptIn_colnameAportReal] = saldoAportado.ToString("#,##0.00");
                        }
                    }

                    // el saldo que queda libre es el que nos queda por aportar 
                    ptOut_saldoRestante = saldoxaportar;

                    // The returned total is never below zero.
                    if (ptOut_totalAportacionLineasPreparadas < 0)
                    {
                        ptOut_totalAportacionLineasPreparadas = 0;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns "IdAportacion.-Descripcion" for the contribution whose AportacionRD code matches
        /// the enum's code and whose identifier also appears in CopiaNuevasAportaciones; only the
        /// first row read is used.
        /// </summary>
        public static string GetAportacionRDL(string ptIn_connectionString, enRDL_TSI ptIn_TSI)
        {
            // Stays empty when no row matches or when anything in the try throws, since the catch
            // discards the exception.
            string result = string.Empty;

            string sql = "SELECT (IdAportacion + '.-' + Descripcion) AS Aportacion FROM Aportacion WHERE IdAportacion IN (SELECT IdAportacion FROM AportacionRD WHERE IdAportacion IN (SELECT IdAportacion FROM CopiaNuevasAportaciones) AND Codigo = '{0}')";

            try
            {
                // An empty or null connection string falls back to the one from the last login.
                if (string.IsNullOrEmpty(ptIn_connectionString))
                    ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();

                using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(ptIn_connectionString))
                {
                    // The code text from GetCodigoTSI is placed into the query with string.Format;
                    // an enum value outside the switch gives an empty code and so no match.
                    using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(string.Format(sql, GetCodigoTSI(ptIn_TSI)), connection))
                    {
                        command.CommandTimeout = 30;

                        connection.Open();

                        using (System.Data.SqlClient.SqlDataReader sqlReader = command.ExecuteReader())
                        {
                            if (sqlReader.Read())
                            {
                                result = sqlReader.GetValue(0).ToString();
                            }
                        }
                    }
                }
            }
            catch { }

            return result;
        }

        public static string GetAportacionRDL(string ptIn_connectionString, string ptIn_TSI)
        {
            string result = string.Empty;

            string sql = "SELECT (IdAportacion + '.-' + Descripcion) AS Aportacion FROM Aportacion WHERE IdAportacion IN (SELECT IdAportacion FROM AportacionRD WHERE IdAportacion IN (SELECT IdAportacion FROM CopiaNuevasAportaciones) AND Codigo = @Codigo)";

            try
            {
                if (string.IsNullOrEmpty(ptIn_connectionString))
                    ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();

                using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(ptIn_connectionString))
                {
                    using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql, connection))
                    {
                        command.Parameters.AddWithValue("@Codigo", ptIn_TSI ?? string.Empty);
                        command.CommandTimeout = 30;
                        connection.Open();

                        using (System.Data.SqlClient.SqlDataReader sqlReader = command.ExecuteReader())
                        {
                            if (sqlReader.Read())
                            {
                                result = sqlReader.GetValue(0).ToString();
                            }
                        }
                    }
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Same filter as the enum overload of GetAportacionRDL, but returns only the IdAportacion
        /// value.
        /// </summary>
        public static string GetAportacionRDLCode(string ptIn_connectionString, enRDL_TSI ptIn_TSI)
        {
            string result = string.Empty;

            string sql = "SELECT IdAportacion FROM Aportacion WHERE IdAportacion IN (SELECT IdAportacion FROM AportacionRD WHERE IdAportacion IN (SELECT IdAportacion FROM CopiaNuevasAportaciones) AND Codigo = '{0}')";

            try
            {
                if (string.IsNullOrEmpty(ptIn_connectionString))
                    ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();

                using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(ptIn_connectionString))
                {
                    using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(string.Format(sql, GetCodigoTSI(ptIn_TSI)), connection))
                    {
                        command.CommandTimeout = 30;

                        connection.Open();

                        using (System.Data.SqlClient.SqlDataReader sqlReader = command.ExecuteReader())
                        {
                            if (sqlReader.Read())
                            {
                                result = sqlReader.GetValue(0).ToString();
                            }
                        }
                    }
                }
            }
            catch { }

            return result;
        }

        #endregion

        /// <summary>
        /// An integer cast to the enum outside 0 to 6 matches no case and yields an empty code.
        /// </summary>
        public static string GetCodigoTSI(enRDL_TSI ptIn_TSI)
        {
            string codigo = string.Empty;
            try
            {
                switch (ptIn_TSI)
                {
                    case enRDL_TSI.TSI001:
                        codigo = "TSI 001";
                        break;
                    case enRDL_TSI.TSI002:
                        codigo = "TSI 002";
                        break;
                    case enRDL_TSI.TSI003:
                        codigo = "TSI 003";
                        break;
                    case enRDL_TSI.TSI004:
                        codigo = "TSI 004";
                        break;
                    case enRDL_TSI.TSI005:
                        codigo = "TSI 005";
                        break;
                    case enRDL_TSI.ATEP:
                        codigo = "ATEP";
                        break;
                    case enRDL_TSI.NOFIN:
                        codigo = "NOFIN";
                        break;
                }
            }
            catch { }
            return codigo;
        }

		/// <summary>
		/// If any row in NuevasAportacionesExtranjeros has Electronica = 1, only electronic rows
		/// are considered, otherwise all of them. The result is "IdAportacion.- Descripcion" with a
		/// space after the dash, or empty on no match or any error. Unlike GetAportacionRDL, it
		/// does not filter on CopiaNuevasAportaciones.
		/// </summary>
		public static string GetAportacionCodeExtranjeros(string ptIn_connectionString, string ptIn_TSI)
		{
		    string result = string.Empty;
		
		    string sql = "IF EXISTS (Select * FROM NuevasAportacionesExtranjeros e WHERE e.Electronica = 1) " +
		    				  " BEGIN " +
		    				  "     SELECT r.IdAPortacion + '.- ' + a.Descripcion " +
		    				  "     FROM AportacionRD r, Aportacion a, NuevasAportacionesExtranjeros n " +
		    				  "     WHERE r.IdAportacion = a.IdAportacion AND n.IdAportacion = a.IdAportacion AND " +
		    				  "           n.Electronica = 1 AND r.Codigo = @Codigo " +
		    				  " END ELSE " +
		    				  " BEGIN " +
		    				  "     SELECT r.IdAPortacion + '.- ' + a.Descripcion " +
		    				  "     FROM AportacionRD r, Aportacion a, NuevasAportacionesExtranjeros n " +
		    				  "     WHERE r.IdAportacion = a.IdAportacion AND n.IdAportacion = a.IdAportacion AND r.Codigo = @Codigo " +
		    				  " END";

		    try
		    {
		        if (string.IsNullOrEmpty(ptIn_connectionString))
		            ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();

		        using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(ptIn_connectionString))
		        {
		            using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sql, connection))
		            {
		                command.Parameters.AddWithValue("@Codigo", ptIn_TSI ?? string.Empty);
		                command.CommandTimeout = 30;
		                connection.Open();

		                using (System.Data.SqlClient.SqlDataReader sqlReader = command.ExecuteReader())
		                {
		                    if (sqlReader.Read())
		                    {
	                            result = sqlReader.GetValue(0).ToString();
		                    }
		                }
		            }
		        }
		    }
		    catch (Exception) { }
		
		    return result;
		}
    }
}
