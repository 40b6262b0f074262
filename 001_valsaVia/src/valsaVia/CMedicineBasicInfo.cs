/*
 * Loads and keeps the basic data of one medicine or active ingredient, reading SQL Server tables
 * through the connection string held in CadConexionBD. LoadEF tries the local Articu table first,
 * then Consejo..Espepara, then an external import base when an IdBaseExterna is given, and stops
 * at the first loader that finds a row. Every loader writes its properties in its finally block,
 * so a miss still leaves a code and the not-found description on the instance. After the lookup,
 * LoadEF computes both exclusion flags for whatever Codigo the last loader set. Price, stock and
 * date setters normalise parseable text, and the exclusion and dietotherapy flags are queried
 * lazily and cached in nullable fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace valsaVia
{
    /// <summary>
    /// Recupera información básica del medicamento, que se utiliza de forma habitual
    /// en varios sistemas (CME, SGM, etc).
    /// </summary>
    public class CMedicineBasicInfo : ICMedicineBasicInfo
    {
        /// <summary>
        /// Written into Descripcion by every loader when its query returns no row or fails, so a
        /// Descripcion equal to this text marks a lookup miss.
        /// </summary>
        public const string CONST_DESC_ARTNOENCONTRADO = @"Artículo No Encontrado en BD";
        /// <summary>
        /// Flags filled by the loaders: the Articu path copies bit columns, the Consejo path
        /// derives them from Aportacion, EspecialControl and Dispensacion codes, and IsEF/IsPA
        /// record which kind of load ran last.
        /// </summary>
        private bool vIsEF;
        private bool vISPA;
        private bool vIsCicero;
        private bool vIsEstupefaciente;
        private bool vIsPsicotropo;
        private bool vIsEcm;
        private bool vIsVisado;
        /// <summary>
        /// Set straight from the EsPreferido column in LoadEF_FromArticu, which is true when the
        /// 0x4000 bit of MarcaEx is set; no other loader writes it.
        /// </summary>
        private bool _preferido;

        /// <summary>
        /// Chains with an empty string, so the single-argument constructor falls back to the last
        /// login connection string.
        /// </summary>
        public CMedicineBasicInfo()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Connection string used by every query; each query opens and closes its own connection
        /// with it, so the instance holds no open connection between calls.
        /// </summary>
        private string vCadConexionBD = "";
        private string vCodigo = "";
        private string vDescripcion = "";
        private string vPVP = "";
        private string vPVP_Auxiliar = "";
        private string vStock = "";
        private string vFecha_Caducidad = "";
        private string vIdGrupGen = "";
        private string vTag = "";
        private string vFamilia = "";
        private string vGrupoTera = "";
        private string vSituacion = string.Empty;
        private string vCodSinonimo = string.Empty;
        /// <summary>
        /// Null means not yet computed; the getters fill these caches on first read and LoadEF
        /// recomputes both after every lookup.
        /// </summary>
        private bool? _excluidoSS = null;
        private bool? _excluidoSSExc = null;
        /// <summary>
        /// Holds the invoice price text; the loaders assign this field directly, bypassing the
        /// PrecioFactura setter, so loaded values keep the reader's own text form.
        /// </summary>
        private string _PrecioFactura = string.Empty;
        /// <summary>
        /// Null means the dietotherapy check has not run for the current Codigo; the Codigo setter
        /// and ClearMedicineData reset it.
        /// </summary>
        private bool? _EsDietoterapicoBDConsejo = null;

        /// <summary>
        /// Uses the given connection string or, when it is null or empty, the one returned by
        /// CBDFarmaticBase.GetLastLoginConnectionString; no data is loaded.
        /// </summary>
        public CMedicineBasicInfo(string CadConexionBD)
        {
            if (string.IsNullOrEmpty(CadConexionBD))
            {
                this.CadConexionBD = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
            }
            else
            {
                this.CadConexionBD = CadConexionBD;
            }
        }

        /// <summary>
        /// Picks the connection string the same way as the single-argument constructor and then
        /// runs LoadEF; the load result is discarded, so success can only be seen afterwards
        /// through the loaded properties.
        /// </summary>
        public CMedicineBasicInfo(string CadConexionBD, string CodMedicamento)
        {
            if (string.IsNullOrEmpty(CadConexionBD))
                this.CadConexionBD = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
            else
                this.CadConexionBD = CadConexionBD;

            LoadEF(CodMedicamento);
        }

        /// <summary>
        /// As above, but passes IdBaseExterna so LoadEF may fall back to the external import base
        /// as its third source.
        /// </summary>
        public CMedicineBasicInfo(string CadConexionBD, string CodMedicamento, string IdBaseExterna)
        {
            if (string.IsNullOrEmpty(CadConexionBD))
                this.CadConexionBD = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
            else
                this.CadConexionBD = CadConexionBD;

            LoadEF(CodMedicamento, IdBaseExterna);
        }

        public string CadConexionBD
        {
            get
            {
                return vCadConexionBD;
            }

            set
            {
                vCadConexionBD = value;
            }
        }

        public string Codigo
        {
            get
            {
                return vCodigo;
            }

            set
            {
                vCodigo = value;
                // Changing the code clears the cached dietotherapy answer so the next
                // EsDietoterapicoBDConsejo read queries for the new code.
                _EsDietoterapicoBDConsejo = null;
            }
        }

        public string Descripcion
        {
            get
            {
                return vDescripcion;
            }

            set
            {
                vDescripcion = value;
            }
        }

        public string PVP
        {
            get
            {
                return vPVP;
            }

            set
            {
                try
                {
                    decimal dec;

                    // Parses with the current culture and rewrites with thousands grouping and two
                    // decimals; for example, where '.' is the decimal separator, "1234.5" becomes
                    // "1,234.50".
                    if (decimal.TryParse(value, out dec))
                    {
                        vPVP = dec.ToString("#,##0.00");
                    }
                    else
                    {
                        // Text that does not parse, including the empty string the loaders pass on
                        // a miss, is stored unchanged.
                        vPVP = value;
                    }
                }
                catch
                {
                    vPVP = value;
                }
            }
        }

        public string PVP_Auxiliar
        {
            get
            {
                return vPVP_Auxiliar;
            }

            set
            {
                try
                {
                    decimal dec;

                    // Same normalisation as PVP: parseable text becomes the #,##0.00 form,
                    // anything else is kept as given.
                    if (decimal.TryParse(value, out dec))
                    {
                        vPVP_Auxiliar = dec.ToString("#,##0.00");
                    }
                    else
                    {
                        vPVP_Auxiliar = value;
                    }
                }
                catch
                {
                    vPVP_Auxiliar = value;
                }
            }
        }

        public string Stock
        {
            get
            {
                return vStock;
            }

            set
            {
                try
                {
                    int num;

                    // Integer text is stored in canonical form, so "007" becomes "7"; decimal text
                    // such as "2.5" fails the parse and is stored as is, and IsEmptyStock then
                    // cannot convert it.
                    if (int.TryParse(value, out num))
                    {
                        vStock = num.ToString();
                    }
                    else
                    {
                        vStock = value;
                    }
                }
                catch
                {
                    vStock = value;
                }
            }
        }

        public string Fecha_Caducidad
        {
            get
            {
                return vFecha_Caducidad;
            }

            set
            {
                try
                {
                    DateTime dt;

                    // Any text DateTime.TryParse accepts under the current culture, including the
                    // ISO form produced by the Articu query, is rewritten as day/month/year; other
                    // text is kept unchanged.
                    if (DateTime.TryParse(value, out dt))
                    {
                        vFecha_Caducidad = dt.ToString("dd/MM/yyy");
                    }
                    else
                    {
                        vFecha_Caducidad = value;
                    }
                }
                catch
                {
                    vFecha_Caducidad = value;
                }
            }
        }

        public string Grupo_Generico
        {
            get
            {
                return vIdGrupGen;
            }

            set
            {
                vIdGrupGen = value;
            }
        }

        public string Tag
        {
            get
            {
                return vTag;
            }

            set
            {
                vTag = value;
            }
        }

        public string Familia
        {
            get
            {
                return vFamilia;
            }

            set
            {
                vFamilia = value;
            }
        }

        /// <summary>
        /// Medicamento EFectivo en Farmatic y Consejo
        /// </summary>
        public bool IsEF
        {
            get
            {
                return vIsEF;
            }
            set
            {
                vIsEF = value;
            }
        }

        /// <summary>
        /// Para Principio Activo.
        /// </summary>
        public bool IsPA
        {
            get
            {
                return vISPA;
            }
            set
            {
                vISPA = value;
            }
        }

        public bool IsCicero
        {
            get
            {
                return vIsCicero;
            }
            set
            {
                vIsCicero = value;
            }
        }

        public bool IsEstupefaciente
        {
            get
            {
                return vIsEstupefaciente;
            }
            set
            {
                vIsEstupefaciente = value;
            }
        }

        public bool IsPsicotropo
        {
            get
            {
                return vIsPsicotropo;
            }
            set
            {
                vIsPsicotropo = value;
            }
        }

        public bool IsEcm
        {
            get
            {
                return vIsEcm;
            }
            set
            {
                vIsEcm = value;
            }
        }

        public string GrupoTera
        {
            get
            {
                // The raw value is kept as set; each read trims it and upper-cases it with the
                // current culture, so " n02be " reads as "N02BE".
                return vGrupoTera.Trim().ToUpper();
            }
            set
            {
                vGrupoTera = value;
            }
        }

        public bool IsVisado
        {
            get
            {
                return vIsVisado;
            }
            set
            {
                vIsVisado = value;
            }
        }

        public string Situacion
        {
            get
            {
                return vSituacion;
            }
            set
            {
                vSituacion = value;
            }
        }

        public string CodSinonimo
        {
            get
            {
                return vCodSinonimo;
            }
            set
            {
                vCodSinonimo = value;
            }
        }

        public bool Preferido
        {
            get
            {
                return _preferido;
            }
            set
            {
                _preferido = value;
            }
        }

        public bool ExcluidoSS
        {
            get
            {
                // The first read runs GetExcluidoSSValue against the current Codigo and caches the
                // result; that method rethrows database errors wrapped in an Exception, so this
                // getter can throw.
                if (!_excluidoSS.HasValue)
                {
                    GetExcluidoSSValue();
                }

                return _excluidoSS.Value;
            }
            set
            {
                _excluidoSS = value;
            }
        }

        public bool ExcluidoSSExc
        {
            // Lazy in the same way as ExcluidoSS, using GetExcluidoSSExcValue; assigning a value
            // through the setter replaces the cached answer without any query.
            get
            {
                if (!_excluidoSSExc.HasValue)
                {
                    GetExcluidoSSExcValue();
                }

                return _excluidoSSExc.Value;
            }
            set
            {
                _excluidoSSExc = value;
            }
        }

        public string PrecioFactura
        {
            get
            {
                return _PrecioFactura;
            }
            set
            {
                try
                {
                    decimal dec;

                    // Same normalisation as PVP; the loaders write _PrecioFactura directly, so
                    // only values assigned through this setter are reformatted.
                    if (decimal.TryParse(value, out dec))
                    {
                        _PrecioFactura = dec.ToString("#,##0.00");
                    }
                    else
                    {
                        _PrecioFactura = value;
                    }
                }
                catch
                {
                    _PrecioFactura = value;
                }
            }
        }

        public bool EsDietoterapicoBDConsejo
        {
            get
            {
                try
                {
                    // Queries only while the cache is null; EsDietoterapicoBDConsejoLoad always
                    // returns a bool, so after this line the cache holds a value and later reads
                    // skip the query until Codigo changes.
                    if (!_EsDietoterapicoBDConsejo.HasValue)
                        _EsDietoterapicoBDConsejo = EsDietoterapicoBDConsejoLoad(Codigo);

                    if (_EsDietoterapicoBDConsejo.HasValue)
                        return _EsDietoterapicoBDConsejo.Value;
                    else
                        return false;
                }
                catch (Exception)
                {
                    // Any exception reads as false.
                    return false;
                }
            }
        }

        /// <summary>
        /// Loads EF mediciene from Farmatic (if not found there...) or Consejo (if not found there...)
        /// </summary>
        /// <param name="CodMedicamento">Codigo del Medicamento</param>
        public virtual bool LoadEF(string CodMedicamento)
        {
            // Loads without an external base, so only the Articu table and Consejo..Espepara are
            // tried.
            return LoadEF(CodMedicamento, null);
        }

        /// <summary>
        /// Add lload Medicine from an external database, like "Fenin Abril 2012" per example,
        /// that is used to provide medicines that are not registered in Consejo (but in the base extern)
        /// </summary>
        public virtual bool LoadEF(string CodMedicamento, string IdBaseExterna)
        {
            // Holds the result of the first loader that finds a row; false only when every tried
            // source misses or fails.
            bool tfRetorno = false;

            // Each loader rewrites Codigo, Descripcion, the prices, Stock, Fecha_Caducidad and
            // Grupo_Generico in its finally block even on a miss, so those values come from the
            // last loader attempted.
            try
            {
                // 1) Look for the product in local DB
                tfRetorno = LoadEF_FromArticu(CodMedicamento);
                // 2) Look for the product in Consejo DB
                if (!tfRetorno)
                    tfRetorno = LoadEF_FromConsejoDB(CodMedicamento);
                // 3) Look for the product in an external DB
                if (!tfRetorno && !string.IsNullOrEmpty(IdBaseExterna))
                    tfRetorno = LoadEF_FromBasesExternas(CodMedicamento, IdBaseExterna);
                // 4) Véase si el medicamento forma parte del RD 782/2013 (exclsuiones sanitarias
                GetExcluidoSSValue();
                // Both exclusion queries read this.Codigo, which the loaders have just set to the
                // found code or to the fallback code; if either query throws, the empty catch
                // below swallows it and the lookup result is still returned.
                GetExcluidoSSExcValue();
            }
            catch
            {
            }

            return tfRetorno;
        }


        /// <summary>
        /// Looks the code up in the local Articu table after passing it through
        /// CBDFarmatic.GetCodeFromSinonimo, reading one row whose column positions must match the
        /// SELECT built by GetSQLForEFInArticu.
        /// </summary>
        public bool LoadEF_FromArticu(string CodMedicamento)
        {
            bool tfRetorno = false;
            // The resolved code is what gets queried and, on a miss, what ends up in Codigo.
            string tmpOldCode = eRGenFunctions.CBDFarmatic.GetCodeFromSinonimo(CodMedicamento, CadConexionBD);
            // When the input differs from the resolved code, the input is kept as CodSinonimo; an
            // unchanged code leaves CodSinonimo at its previous value.
            if (!tmpOldCode.Equals(CodMedicamento)) vCodSinonimo = CodMedicamento;
            // Built before the connection opens; it probes ArticuAux for a PrecioFactura column on
            // its own connection, which decides whether the reader returns 15 or 16 columns.
            string tmpSQL = GetSQLForEFInArticu(tmpOldCode);
            // Placeholder objects make the finally block's Close call valid even if the real
            // constructors inside the try throw.
            System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlDataReader myReader = null;
            string tmpCod = "";
            string tmpDesc = "";
            string tmpPVP = "";
            string tmpPVP_Aux = "";
            string tmpStock = "";
            string tmpFCad = "";
            string tmpFam = "";
            string tmpGenericoId = "";
            string tmpCicero = "";
            string tmpEst = "";
            string tmpPsic = "";
            string tmpECM = "";
            string tmpGrupoTera = "";
            string tmpVisado = "";
            string tmpSituacion = string.Empty;
            string tmpPrecioFactura = "";

            try
            {
                myConn = new System.Data.SqlClient.SqlConnection(CadConexionBD);
                myCmd = new System.Data.SqlClient.SqlCommand(tmpSQL, myConn);
                myCmd.CommandTimeout = 30;
                // A null code is sent as an empty string so the parameter always carries a value.
                myCmd.Parameters.AddWithValue("@CODMEDICAMENTO", tmpOldCode ?? string.Empty);

                myConn.Open();
                // Only the first row is read; the using closes the reader before GetIdGrupoGen
                // runs.
                using (myReader = myCmd.ExecuteReader())
                {
                    if (myReader.Read())
                    {
                        // Positions follow the SELECT list: 0 IdArticu, 1 Descripcion, 2 Pvp, 3
                        // PvpAux, 4 Stock, 5 Familia, 6 Cicero, 7 Caducidad, 8 Estupefaciente, 9
                        // Psicotropo, 10 Ecm, 11 GruTera, 12 Visado, 13 Situacion, 14 EsPreferido;
                        // reordering the SQL requires changing these indexes.
                        tmpCod = myReader.GetValue(0).ToString();
                        tmpDesc = myReader.GetValue(1).ToString();
                        tmpPVP = myReader.GetValue(2).ToString();
                        tmpPVP_Aux = myReader.GetValue(3).ToString();
                        tmpStock = myReader.GetValue(4).ToString();
                        tmpFam = myReader.GetValue(5).ToString();
                        tmpCicero = myReader.GetValue(6).ToString();
                        tmpFCad = myReader.GetValue(7).ToString();
                        tmpEst = myReader.GetValue(8).ToString();
                        tmpPsic = myReader.GetValue(9).ToString();
                        tmpECM = myReader.GetValue(10).ToString();
                        tmpGrupoTera = myReader.GetValue(11).ToString();
                        tmpVisado = myReader.GetValue(12).ToString();
                        tmpSituacion = myReader.GetValue(13).ToString();
                        // The preferred flag is accepted as "1" or as the bit column's "True"
                        // text; any other value, including DBNull's empty text, gives false.
                        _preferido = ((myReader.GetValue(14).ToString().Equals("1")) || (myReader.GetValue(14).ToString().Equals("True")));

                        // Column 15 exists only when the SQL builder found ArticuAux.PrecioFactura
                        // and added the join.
                        if (myReader.FieldCount > 15)
                            tmpPrecioFactura = myReader.GetValue(15).ToString();
                        tfRetorno = true;
                    }
                }

                if (tfRetorno)
                {
                    // The group id lookup uses the resolved code and its own connection, and runs
                    // only after a row was found.
                    tmpGenericoId = GetIdGrupoGen(tmpOldCode);
                }
            }
            catch
            {
                // A failure discards the values read so far, so the finally block fills in the
                // defaults and the method returns false.
                tmpCod = "";
                tmpDesc = "";
                tmpPVP = "";
                tmpPVP_Aux = "";
                tmpStock = "";
                tmpGenericoId = "";
                tmpFam = "";
                tmpFCad = "";
                tmpCicero = "";
                tmpEst = "";
                tmpPsic = "";
                tmpECM = "";
                tmpGrupoTera = "";
                tmpVisado = "";
                tfRetorno = false;
            }
            finally
            {
                // Runs on hit, miss and error alike: empty values fall back to the resolved code,
                // the not-found description or empty strings, and pass through the normalising
                // setters.
                Codigo = (!string.IsNullOrEmpty(tmpCod) ? tmpCod : tmpOldCode);
                Descripcion = (!string.IsNullOrEmpty(tmpDesc) ? tmpDesc : CONST_DESC_ARTNOENCONTRADO);
                PVP = (!string.IsNullOrEmpty(tmpPVP) ? tmpPVP : "");
                PVP_Auxiliar = (!string.IsNullOrEmpty(tmpPVP_Aux) ? tmpPVP_Aux : "");
                Stock = (!string.IsNullOrEmpty(tmpStock) ? tmpStock : "");
                Fecha_Caducidad = (!string.IsNullOrEmpty(tmpFCad) ? tmpFCad : "");
                Familia = (!string.IsNullOrEmpty(tmpFam) ? tmpFam : "");
                Grupo_Generico = (!string.IsNullOrEmpty(tmpGenericoId) ? tmpGenericoId : "");
                // Bit columns arrive as "True"/"False" text, so only "True" sets a flag; empty
                // text from a miss clears them.
                IsCicero = ((tmpCicero == "True" ? true : false) == true);
                IsEstupefaciente = ((tmpEst == "True" ? true : false) == true);
                IsPsicotropo = ((tmpPsic == "True" ? true : false) == true);
                IsEcm = ((tmpECM == "True" ? true : false) == true);
                // Marks the data as a medicine load whether or not a row was found.
                IsEF = true;
                IsPA = false;
                GrupoTera = (!string.IsNullOrEmpty(tmpGrupoTera) ? tmpGrupoTera : "");
                IsVisado = ((tmpVisado == "True" ? true : false) == true);
                Situacion = tmpSituacion;
                _PrecioFactura = (!string.IsNullOrEmpty(tmpPrecioFactura) ? tmpPrecioFactura : "");

                // Closes the reader only if it is still open; in this method the using block has
                // normally closed it already, so IsClosed guards the second call.
                if (myReader != null)
                {
                    if (!myReader.IsClosed)
                    {
                        myReader.Close();
                    }
                }
                // Closing is valid even when Open never ran, which keeps this finally usable on
                // every path.
                myConn.Close();
                myCmd = null;
                myReader = null;
            }

            return tfRetorno;
        }

        /// <summary>
        /// Falls back to the Consejo..Espepara catalog for codes not found in Articu, deriving the
        /// flags from its Aportacion, EspecialControl and Dispensacion codes instead of from bit
        /// columns.
        /// </summary>
        public bool LoadEF_FromConsejoDB(string CodMedicamento)
        {
            bool tfRetorno = false;
            // Probes for Consejo..espepara.PrecioFactura, which decides whether the reader returns
            // 10 or 11 columns.
            string tmpSQL = GetSQLForEFInConsejo(CodMedicamento);
            System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlDataReader myReader = null;
            string tmpCod = "";
            string tmpDesc = "";
            string tmpPVP = "";
            string tmpPVP_Aux = "";
            string tmpStock = "";
            string tmpFCad = "";
            string tmpAport = "";
            string tmpDispens = "";
            string tmpGrupoTera = "";
            string tmpEspCtll = "";
            string tmpGenericoId = "";
            string tmpPrecioFactura = "";

            try
            {
                myConn = new System.Data.SqlClient.SqlConnection(CadConexionBD);
                myCmd = new System.Data.SqlClient.SqlCommand(tmpSQL, myConn);
                myCmd.CommandTimeout = 30;
                myCmd.Parameters.AddWithValue("@CODMEDICAMENTO", CodMedicamento ?? string.Empty);

                myConn.Open();
                myReader = myCmd.ExecuteReader();
                if (myReader.Read())
                {
                    // Positions follow GetSQLForEFInConsejo: 0 Codigo, 1 Nombre plus Presentacion,
                    // 2 Pvp, 3 to 5 NULL placeholders for PvpAux, Stock and Caducidad, 6
                    // Aportacion, 7 Dispensacion, 8 GrupoTerapeutico, 9 EspecialControl.
                    tmpCod = myReader.GetValue(0).ToString();
                    tmpDesc = myReader.GetValue(1).ToString();
                    tmpPVP = myReader.GetValue(2).ToString();
                    tmpPVP_Aux = myReader.GetValue(3).ToString();
                    tmpStock = myReader.GetValue(4).ToString();
                    tmpFCad = myReader.GetValue(5).ToString();
                    tmpAport = myReader.GetValue(6).ToString();
                    tmpDispens = myReader.GetValue(7).ToString();
                    tmpGrupoTera = myReader.GetValue(8).ToString();
                    // The group lookup opens a second connection while this reader is still open,
                    // and is keyed by the requested code.
                    tmpGenericoId = GetIdGrupoGen(CodMedicamento);
                    tmpEspCtll = myReader.GetValue(9).ToString();
                    // Column 10 exists only when the PrecioFactura probe succeeded.
                    if (myReader.FieldCount > 10)
                        tmpPrecioFactura = myReader.GetValue(10).ToString();
                    tfRetorno = true;
                }
            }
            catch
            {
                tmpCod = "";
                tmpDesc = "";
                tmpPVP = "";
                tmpPVP_Aux = "";
                tmpStock = "";
                tmpFCad = "";
                tmpGenericoId = "";
                tmpAport = "";
                tmpDispens = "";
                tmpGrupoTera = "";
                tmpEspCtll = "";
                tfRetorno = false;
            }
            finally
            {
                // Always runs; the NULL placeholder columns come back as empty text, so
                // PVP_Auxiliar, Stock and Fecha_Caducidad end up empty for a Consejo hit.
                Codigo = !string.IsNullOrEmpty(tmpCod) ? tmpCod : CodMedicamento;
                Descripcion = (!string.IsNullOrEmpty(tmpDesc) ? tmpDesc : CONST_DESC_ARTNOENCONTRADO);
                PVP = (!string.IsNullOrEmpty(tmpPVP) ? tmpPVP : "");
                PVP_Auxiliar = (!string.IsNullOrEmpty(tmpPVP_Aux) ? tmpPVP_Aux : "");
                Stock = (!string.IsNullOrEmpty(tmpStock) ? tmpStock : "");
                Fecha_Caducidad = (!string.IsNullOrEmpty(tmpFCad) ? tmpFCad : "");
                Grupo_Generico = (!string.IsNullOrEmpty(tmpGenericoId) ? tmpGenericoId : "");
                IsEF = true;
                IsPA = false;
                // Aportacion AR, EXAR, ARCD or AR75 sets IsCicero; AO sets it only when the
                // numeric code is below 600000, so "512345" qualifies and "712345" does not. The
                // && keeps int.Parse from running for any other Aportacion.
                if ((tmpAport == "AR") || (tmpAport == "EXAR") || (tmpAport == "ARCD") || (tmpAport == "AR75"))
                    IsCicero = true;
                else if (tmpAport == "AO" && int.Parse(tmpCod) < 600000)
                    IsCicero = true;
                // EspecialControl "E" sets IsEstupefaciente and "P" sets IsPsicotropo; other
                // values leave both as they were.
                if (tmpEspCtll == "E")
                    IsEstupefaciente = true;
                else if (tmpEspCtll == "P")
                    IsPsicotropo = true;
                GrupoTera = (!string.IsNullOrEmpty(tmpGrupoTera) ? tmpGrupoTera : "");
                // CPD, DI.F and ARCD set IsVisado, so ARCD marks both IsCicero and IsVisado.
                if ((tmpAport == "CPD") || (tmpAport == "DI.F") || (tmpAport == "ARCD"))
                    IsVisado = true;
                // Case-insensitive comparison, so "ECM" or "ecm" in Dispensacion sets IsEcm and
                // anything else clears it.
                IsEcm = (string.Compare(tmpDispens, "ECM", true) == 0 ? true : false);
                _PrecioFactura = (!string.IsNullOrEmpty(tmpPrecioFactura) ? tmpPrecioFactura : "");

                if (myReader != null)
                {
                    if (!myReader.IsClosed)
                    {
                        myReader.Close();
                    }
                }
                myConn.Close();
                myCmd = null;
                myReader = null;
            }

            return tfRetorno;
        }

        /// <summary>
        /// Load Medicine from an Extern Database (for example, FENIN abril 2012)
        /// </summary>
        /// <param name="CodMedicamento">Codigo del Medicamento</param>
        /// <param name="IdBaseExterna">Id from External Database</param>
        /// <returns>true, if Med Found - false, otherwise</returns>
        public bool LoadEF_FromBasesExternas(string CodMedicamento, string IdBaseExterna)
        {
            // Third source, used only when LoadEF receives an IdBaseExterna: reads the Impor table
            // for a code within one external base. Only the six basic columns are read, so apart
            // from IsEF and IsPA the flags set by earlier loaders are not touched.
            bool tfRetorno = false;
            // The SQL text is fixed; the code and base id reach it only through the two parameters
            // added below.
            string tmpSQL = GetSQLForEFInBasesExternas(CodMedicamento, IdBaseExterna);
            System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand();
            System.Data.SqlClient.SqlDataReader myReader = null;
            string tmpCod = "";
            string tmpDesc = "";
            string tmpPVP = "";
            string tmpPVP_Aux = "";
            string tmpStock = "";
            string tmpFCad = "";
            string tmpGenericoId = "";

            try
            {
                myConn = new System.Data.SqlClient.SqlConnection(CadConexionBD);
                myCmd = new System.Data.SqlClient.SqlCommand(tmpSQL, myConn);
                myCmd.CommandTimeout = 30;
                myCmd.Parameters.AddWithValue("@CODMEDICAMENTO", CodMedicamento ?? string.Empty);
                myCmd.Parameters.AddWithValue("@IDBASEEXTERNA", IdBaseExterna ?? string.Empty);

                myConn.Open();
                myReader = myCmd.ExecuteReader();
                if (myReader.Read())
                {
                    // Pvp fills both column 2 and column 3, so PVP and PVP_Auxiliar come out equal
                    // for an external hit.
                    tmpCod = myReader.GetValue(0).ToString();
                    tmpDesc = myReader.GetValue(1).ToString();
                    tmpPVP = myReader.GetValue(2).ToString();
                    tmpPVP_Aux = myReader.GetValue(3).ToString();
                    tmpStock = myReader.GetValue(4).ToString();
                    tmpFCad = myReader.GetValue(5).ToString();
                    tmpGenericoId = GetIdGrupoGen(CodMedicamento);
                    tfRetorno = true;
                }
            }
            catch
            {
                tmpCod = "";
                tmpDesc = "";
                tmpPVP = "";
                tmpPVP_Aux = "";
                tmpStock = "";
                tmpFCad = "";
                tmpGenericoId = "";
                tfRetorno = false;
            }
            finally
            {
                // Same fallback pattern as the other loaders: on a miss the requested code and the
                // not-found description remain.
                Codigo = !string.IsNullOrEmpty(tmpCod) ? tmpCod : CodMedicamento;
                Descripcion = (!string.IsNullOrEmpty(tmpDesc) ? tmpDesc : CONST_DESC_ARTNOENCONTRADO);
                PVP = (!string.IsNullOrEmpty(tmpPVP) ? tmpPVP : "");
                PVP_Auxiliar = (!string.IsNullOrEmpty(tmpPVP_Aux) ? tmpPVP_Aux : "");
                Stock = (!string.IsNullOrEmpty(tmpStock) ? tmpStock : "");
                Fecha_Caducidad = (!string.IsNullOrEmpty(tmpFCad) ? tmpFCad : "");
                Grupo_Generico = (!string.IsNullOrEmpty(tmpGenericoId) ? tmpGenericoId : "");
                IsEF = true;
                IsPA = false;

                if (myReader != null)
                {
                    if (!myReader.IsClosed)
                    {
                        myReader.Close();
                    }
                }
                myConn.Close();
                myCmd = null;
                myReader = null;
            }

            return tfRetorno;
        }

        /// <summary>
        /// Loads an active ingredient rather than a medicine: finds the first GrupoGenerico row
        /// whose description embeds the code and puts its reference price into PVP. Without a
        /// connection string nothing is queried or assigned and false is returned.
        /// </summary>
        public bool LoadPA(string CodPrincipioActivo)
        {
            bool tfRetorno = false;
            string tmpCod = "";
            string tmpDesc = "";
            string tmpPVP = "";
            string tmpPVP_Aux = "";
            string tmpStock = "";
            string tmpFCad = "";
            string tmpGenericoId = "";

            if (!string.IsNullOrEmpty(CadConexionBD))
            {
                System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection();
                System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand();
                System.Data.SqlClient.SqlDataReader myReader = null;

                // Matches the code wrapped in several delimiter forms inside Descripcion: ":X)",
                // "(PX)", "(PX-", "-PX-", "-PX)", "(X)" and "EQFX"; for "123" the patterns include
                // "%(P123)%" and "%EQF123%". With no ORDER BY, which matching row comes first is
                // left to the server.
                string tmpSQL = @"Select Coalesce( Descripcion, NULL ) as Descripcion," +
                @"Coalesce( PrecioRef, NULL ) as Precio_Referencia " +
                @"From GrupoGenerico " +
                @"Where Descripcion LIKE '%:' + @CODPRINCIPIOACTIVO + ')%' " +
                @"or Descripcion LIKE '%(P' + @CODPRINCIPIOACTIVO + ')%' " +
                @"or Descripcion LIKE '%EQF' + @CODPRINCIPIOACTIVOEQF + '%' " +
                @"OR Descripcion LIKE '%(P' + @CODPRINCIPIOACTIVO + '-%' " +
                @"OR Descripcion LIKE '%-P' + @CODPRINCIPIOACTIVO + '-%' " +
                @"OR Descripcion LIKE '%-P' + @CODPRINCIPIOACTIVO + ')%' " +
                @"OR Descripcion LIKE '%(' + @CODPRINCIPIOACTIVO + ')%' ";

                try
                {
                    myConn = new System.Data.SqlClient.SqlConnection(CadConexionBD);
                    myCmd = new System.Data.SqlClient.SqlCommand(tmpSQL, myConn);
                    myCmd.CommandTimeout = 30;
                    myCmd.Parameters.AddWithValue("@CODPRINCIPIOACTIVO", CodPrincipioActivo);
                    // The EQF pattern supplies its own prefix, so "EQF" is removed from the code
                    // first; "EQF123" and "123" both search for "%EQF123%". A null code makes
                    // Replace throw, and the catch then leaves the default values.
                    myCmd.Parameters.AddWithValue("@CODPRINCIPIOACTIVOEQF", CodPrincipioActivo.Replace("EQF", ""));

                    myConn.Open();
                    myReader = myCmd.ExecuteReader();

                    if (myReader.Read())
                    {
                        // Stock, auxiliary price and date do not apply to an active ingredient and
                        // are left empty.
                        tmpCod = CodPrincipioActivo;
                        tmpDesc = myReader.GetValue(0).ToString();
                        tmpPVP = myReader.GetValue(1).ToString();
                        tmpPVP_Aux = "";
                        tmpStock = "";
                        tmpFCad = "";
                        // The group id comes from GetIdGrupoGenPA, a separate query that matches
                        // any description containing the code and keeps IdGrupoGen below 500000.
                        tmpGenericoId = GetIdGrupoGenPA(CodPrincipioActivo);
                    }

                    tfRetorno = true;
                }
                catch
                {
                    tmpCod = "";
                    tmpDesc = "";
                    tmpPVP = "";
                    tmpPVP_Aux = "";
                    tmpStock = "";
                    tmpFCad = "";
                    tmpGenericoId = "";
                }
                finally
                {
                    // Same fallback pattern as the medicine loaders, after which IsEF is cleared
                    // and IsPA set to record that an active ingredient was loaded.
                    Codigo = (!string.IsNullOrEmpty(tmpCod) ? tmpCod : CodPrincipioActivo);
                    Descripcion = (!string.IsNullOrEmpty(tmpDesc) ? tmpDesc : CONST_DESC_ARTNOENCONTRADO);
                    PVP = (!string.IsNullOrEmpty(tmpPVP) ? tmpPVP : "");
                    PVP_Auxiliar = (!string.IsNullOrEmpty(tmpPVP_Aux) ? tmpPVP_Aux : "");
                    Stock = (!string.IsNullOrEmpty(tmpStock) ? tmpStock : "");
                    Fecha_Caducidad = (!string.IsNullOrEmpty(tmpFCad) ? tmpFCad : "");
                    Grupo_Generico = (!string.IsNullOrEmpty(tmpGenericoId) ? tmpGenericoId : "");
                    IsEF = false;
                    IsPA = true;

                    if (myReader != null)
                    {
                        if (!myReader.IsClosed)
                        {
                            myReader.Close();
                        }
                    }

                    myConn.Close();
                    myCmd = null;
                    myReader = null;
                }
            }

            return tfRetorno;
        }

        /// <summary>
        /// Clears the loaded text values and the IsEF, IsPA and IsVisado flags so that IsLoaded
        /// turns false; CadConexionBD, Tag, Situacion, the other catalogue flags, Preferido,
        /// PrecioFactura and the exclusion caches keep their values.
        /// </summary>
        public void ClearMedicineData()
        {
            vCodigo = "";
            vFecha_Caducidad = "";
            vDescripcion = "";
            vPVP = "";
            vPVP_Auxiliar = "";
            vStock = "";
            vIdGrupGen = "";
            vFamilia = "";
            vIsEF = false;
            vISPA = false;
            vGrupoTera = string.Empty;
            vIsVisado = false;
            vCodSinonimo = string.Empty;
            // Resetting the cache makes the next dietotherapy read query again.
            _EsDietoterapicoBDConsejo = null;
        }

        public bool IsLoaded()
        {
            // True when both Codigo and Descripcion are non-empty. The loaders write
            // CONST_DESC_ARTNOENCONTRADO on a miss, so a miss with a non-empty code also passes;
            // the load methods' return value is what tells a hit from a miss.
            bool tfRetorno = (!string.IsNullOrEmpty(vCodigo) && !string.IsNullOrEmpty(vDescripcion));
            return tfRetorno;
        }

        /// <summary>
        /// Only a loaded item with a date can be out of date; anything else, including a date that
        /// fails to parse, returns false.
        /// </summary>
        public bool IsOutOfDate()
        {
            bool tfRetorno = false;

            if (IsLoaded())
            {
                if (!string.IsNullOrEmpty(Fecha_Caducidad))
                {
                    try
                    {
                        // Parsed with the current culture and compared with the local clock; for
                        // example, a stored "01/02/2020" lies in the past and gives true.
                        DateTime dt = Convert.ToDateTime(Fecha_Caducidad);
                        tfRetorno = (dt < DateTime.Now);
                    }
                    catch
                    {
                    }
                }
            }

            return tfRetorno;
        }

        public bool IsEmptyStock()
        {
            // Defaults to true, so an unloaded item, an empty Stock or text that is not an integer
            // all count as empty.
            bool tfRetorno = true;

            if (IsLoaded())
            {
                if (!string.IsNullOrEmpty(Stock))
                {
                    try
                    {
                        int num = Convert.ToInt32(Stock);
                        // Zero and negative counts are both empty: "0" and "-3" give true, "7"
                        // gives false.
                        tfRetorno = (num <= 0);
                    }
                    catch
                    {
                    }
                }
            }

            return tfRetorno;
        }

        /// <summary>
        /// Returns the price to notify: PVP when not financed; when financed, PrecioFactura if it
        /// parses to a positive amount, otherwise PVP.
        /// </summary>
        public string GetPrecioNotificado(bool pFinanciado)
        {
            try
            {
                // Null signals that no item is loaded, as distinct from an empty price string.
                if (!this.IsLoaded())
                    return null;

                if (!pFinanciado)
                    return PVP;
                else
                {
                    // decimal.Parse uses the current culture; a PrecioFactura that parses to zero
                    // falls back to PVP, and text that does not parse throws into the catch, so
                    // the method returns null.
                    if (!string.IsNullOrEmpty(this.PrecioFactura) && decimal.Parse(this.PrecioFactura) > Decimal.Zero)
                        return this.PrecioFactura;
                    else
                        return PVP;
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Reads Unidades for the current Codigo from Consejo..Espepara; returns null when nothing
        /// is loaded and an empty string when no row exists or the query fails.
        /// </summary>
        public string GetUnidadesPorEnvase()
        {
            string sxRetorno = "";

            try
            {
                if (!this.IsLoaded())
                    return null;

                using (System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(CadConexionBD))
                using (System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand("SELECT Unidades FROM Consejo..Espepara WHERE Codigo = @CODMEDICAMENTO", myConn))
                {
                    myCmd.Parameters.AddWithValue("@CODMEDICAMENTO", this.Codigo);
                    myConn.Open();
                    using (System.Data.SqlClient.SqlDataReader myData = myCmd.ExecuteReader())
                    {
                        if (myData.Read())
                            sxRetorno = myData.GetValue(0).ToString();
                    }
                }
            }
            catch (Exception)
            {
            }

            return sxRetorno;
        }

        #region private Functions
        /// <summary>
        /// Get de Basic Info of Medicine in Articu
        /// </summary>
        private string GetSQLForEFInArticu(string CodigoMedicamento)
        {
            // Builds the Articu SELECT whose column order LoadEF_FromArticu reads by position;
            // Caducidad is NULL for a stored 0 and is otherwise converted with style 126, an ISO
            // 8601 text the Fecha_Caducidad setter can parse.
            string tmpRetorno = "Select IdArticu, Descripcion, Coalesce(Pvp, 0.00) as Pvp, PvpAux, " + Environment.NewLine +
                                "StockActual as Stock, " + Environment.NewLine +
                                "XFam_IdFamilia as Familia, " + Environment.NewLine +
                                "Cicero, " + Environment.NewLine +
                                "'Caducidad' = case FechaCaducidad when 0 then NULL else CONVERT(varchar, FechaCaducidad, 126) end, " + Environment.NewLine +
                                "Estupefaciente, Psicotropo, Ecm, GruTera, Visado, " + Environment.NewLine +
                                "Situacion," + Environment.NewLine +
                                "CASE WHEN (MarcaEx & 0x4000) <> 0 THEN Convert(bit,1) ELSE Convert(bit,0) END as EsPreferido ";
            string tmpFrom = "From Articu Where IdArticu = @CODMEDICAMENTO";
            // Checks syscolumns for a PrecioFactura column on ArticuAux, so the query references
            // that column only where it exists.
            string tmpSQL2 = "SELECT name FROM syscolumns where id=OBJECT_ID('ArticuAux') and name='PrecioFactura'";
            try
            {
                using (System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(CadConexionBD))
                using (System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(tmpSQL2, myConn))
                {
                    myCmd.CommandTimeout = 30;
                    myConn.Open();
                    using (System.Data.SqlClient.SqlDataReader myReader = myCmd.ExecuteReader())
                    {
                        // When the column exists, the FROM clause is replaced by one that appends
                        // x.PrecioFactura as a 16th column and left-joins ArticuAux on CodigoArt,
                        // so articles without an ArticuAux row still return, with a NULL price.
                        if (myReader.Read())
                            tmpFrom = ", x.PrecioFactura as PrecioFactura " + Environment.NewLine +
                                      "From Articu a LEFT JOIN ArticuAux x ON x.CodigoArt = a.IdArticu " + Environment.NewLine +
                                      "Where IdArticu = @CODMEDICAMENTO";
                    }
                }
            }
            catch
            {
            }

            // A failed probe leaves the plain FROM clause, giving the 15-column form.
            tmpRetorno += tmpFrom;

            return tmpRetorno;
        }

        private string GetSQLForEFInConsejo(string CodigoMedicamento)
        {
            // Maps Espepara columns onto the same leading positions as the Articu query (code,
            // description, price, auxiliary price, stock, date), with NULL for values Espepara
            // does not supply, then adds Aportacion, Dispensacion, GrupoTerapeutico and
            // EspecialControl.
            string tmpRetorno = "Select Codigo as IdArticu," +
                                "LTrim( Nombre ) + ' ' + LTrim( Presentacion ) as Descripcion, " +
                                "Coalesce(PrecioVenta, 0.00) as Pvp," +
                                "NULL as PvpAux," +
                                "NULL as Stock," +
                                "NULL as Caducidad, " +
                                "Aportacion as Aportacion, Dispensacion as Dispensacion, GrupoTerapeutico, EspecialControl ";
            string tmpFrom = "From Consejo..Espepara Where codigo = @CODMEDICAMENTO";
            // The probe runs against the Consejo database's syscolumns, so the column check and
            // the query both target Consejo..Espepara.
            string tmpSQL2 = "SELECT name FROM Consejo..syscolumns where id=OBJECT_ID('Consejo..espepara') and name='PrecioFactura'";
            try
            {
                using (System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(CadConexionBD))
                using (System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(tmpSQL2, myConn))
                {
                    myCmd.CommandTimeout = 30;
                    myConn.Open();
                    using (System.Data.SqlClient.SqlDataReader myReader = myCmd.ExecuteReader())
                    {
                        // Appends PrecioFactura as the 11th column read by LoadEF_FromConsejoDB.
                        if (myReader.Read())
                            tmpFrom = ", PrecioFactura " + Environment.NewLine +
                                      "From Consejo..Espepara Where codigo = @CODMEDICAMENTO";
                    }
                }
            }
            catch
            {
            }

            tmpRetorno += tmpFrom;

            return tmpRetorno;
        }

        private string GetSQLForEFInBasesExternas(string CodigoMedicamento, string IdBaseExterna)
        {
            // Fixed query over Impor filtered by code and base id; only Impor columns are
            // selected, with Pvp repeated as PvpAux. The NOLOCK hints read the tables without
            // taking shared locks.
            string tmpRetorno = "SELECT A.Codigo as IdArticu, " + Environment.NewLine +
                                "   A.Descripcion as Descripcion, " + Environment.NewLine +
                                "   Coalesce(A.Pvp, 0.00) as Pvp, " + Environment.NewLine +
                                "   Coalesce(A.Pvp, 0.00) as PvpAux, " + Environment.NewLine +
                                "   NULL as Stock, " + Environment.NewLine +
                                "   NULL as Caducidad " + Environment.NewLine +
                                "FROM Impor A (NOLOCK) " + Environment.NewLine +
                                "   LEFT JOIN Bexterna B (NOLOCK) ON A.XProv_IdProveedor = B.XProv_IdProveedor and A.IdBase = B.IdBase " + Environment.NewLine +
                                "   LEFT JOIN Bonus C (NOLOCK) ON A.XProv_IdProveedor = C.IdProveedor and A.Codigo = C.IdArticu " + Environment.NewLine +
                                "   LEFT JOIN GrupoIva I (NOLOCK) ON A.TipoIVA = I.IdGrupoIva " + Environment.NewLine +
                                "WHERE A.Codigo = @CODMEDICAMENTO AND A.IdBase = @IDBASEEXTERNA";

            return tmpRetorno;
        }

        /// <summary>
        /// Retorna el Id Grupo Generico asociado al medicamento
        /// </summary>
        /// <param name="CodMedicamento">USar el OldCode de Farmatic</param>
        private string GetIdGrupoGen(string CodMedicamento)
        {
            // Returns the first IdGrupoGen below 500000 linked to the code in GeneArti, or an
            // empty string when there is no connection string, no row or an error.
            string tmpRetorno = "";

            if (!string.IsNullOrEmpty(CadConexionBD))
            {
                System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection();
                System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand();
                System.Data.SqlClient.SqlDataReader myReader = null;
                string tmpSQL = "Select IdGrupoGen " + Environment.NewLine +
                                "From GeneArti " + Environment.NewLine +
                                "Where IdArticu = @CODMEDICAMENTO and IdGrupoGen < 500000";
                try
                {
                    myConn = new System.Data.SqlClient.SqlConnection(CadConexionBD);
                    myCmd = new System.Data.SqlClient.SqlCommand(tmpSQL, myConn);
                    myCmd.CommandTimeout = 30;
                    myCmd.Parameters.AddWithValue("@CODMEDICAMENTO", CodMedicamento ?? string.Empty);

                    myConn.Open();
                    myReader = myCmd.ExecuteReader();
                    if (myReader.Read())
                    {
                        tmpRetorno = myReader.GetValue(0).ToString();
                    }
                }
                catch
                {
                }
                finally
                {
                    if (myReader != null)
                    {
                        if (!myReader.IsClosed)
                        {
                            myReader.Close();
                        }
                    }
                    myConn.Close();
                    myCmd = null;
                    myReader = null;
                }
            }

            return tmpRetorno;
        }


        /// <summary>
        /// Retorna el Id Grupo Generico asociado al PrincipioActivo
        /// </summary>
        /// <param name="CodPrincipioActivo">USar el Codigo PAcXXXYY</param>
        private string GetIdGrupoGenPA(string CodPrincipioActivo)
        {
            // Same pattern as GetIdGrupoGen, but matches GrupoGenerico rows whose Descripcion
            // contains the code anywhere.
            string tmpRetorno = "";

            if (!string.IsNullOrEmpty(CadConexionBD))
            {
                System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection();
                System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand();
                System.Data.SqlClient.SqlDataReader myReader = null;
                string tmpSQL = "Select IdGrupoGen " + Environment.NewLine +
                                "From GrupoGenerico " + Environment.NewLine +
                                "Where Descripcion like '%' + @CODPRINCIPIOACTIVO + '%' And IdGrupoGen < 500000";
                try
                {
                    myConn = new System.Data.SqlClient.SqlConnection(CadConexionBD);
                    myCmd = new System.Data.SqlClient.SqlCommand(tmpSQL, myConn);
                    myCmd.CommandTimeout = 30;
                    myCmd.Parameters.AddWithValue("@CODPRINCIPIOACTIVO", CodPrincipioActivo ?? string.Empty);

                    myConn.Open();
                    myReader = myCmd.ExecuteReader();
                    if (myReader.Read())
                    {
                        tmpRetorno = myReader.GetValue(0).ToString();
                    }
                }
                catch
                {
                }
                finally
                {
                    if (myReader != null)
                    {
                        if (!myReader.IsClosed)
                        {
                            myReader.Close();
                        }
                    }
                    myConn.Close();
                    myCmd = null;
                    myReader = null;
                }
            }

            return tmpRetorno;
        }

        /// <summary>
        /// Indica si el medicamento puede considerarse excluido de la prestación farmacéutica en el SNS, AÑADIDO EN EL RD 782/2013
        /// </summary>
        private void GetExcluidoSSValue()
        {
            //Definición de variables
            System.Text.StringBuilder tmpSQL = new System.Text.StringBuilder();
            // Computes _excluidoSS with one T-SQL batch that chooses its source on the server,
            // either the Consejo catalog or the local Articu flag, and turns a positive count into
            // true. Errors are rethrown with the method name added.
            object oResultado = null;

            try
            {
                //Definición de la sentencia SQL
                tmpSQL.AppendLine(@"-- EXCLUIDO S.S. ");
                // The Consejo branch runs when the Parametro row GestionExcluidosSS has Valor 1,
                // or when the code is not in Articu; otherwise the Articu.ExcluidoSS column
                // decides.
                tmpSQL.AppendLine("IF ");
                tmpSQL.AppendLine("    (SELECT COUNT(IdParametro) AS Parametros ");
                tmpSQL.AppendLine("    FROM    Parametro ");
                tmpSQL.AppendLine(@"    WHERE   IdParametro = 'GestionExcluidosSS' ");
                tmpSQL.AppendLine(@"    AND     Valor       = 1 ");
                tmpSQL.AppendLine(@"    ) ");
                tmpSQL.AppendLine(@"> 0 ");
                tmpSQL.AppendLine(@"OR ");
                tmpSQL.AppendLine(@"(SELECT COUNT(IdArticu) ");
                tmpSQL.AppendLine(@"        FROM    Articu ");
                tmpSQL.AppendLine(@"        WHERE   IdArticu = @CODMEDICAMENTO ");
                tmpSQL.AppendLine(@") ");
                tmpSQL.AppendLine(@"<= 0 ");
                tmpSQL.AppendLine(@"BEGIN ");
                tmpSQL.AppendLine(@"        --PRINT 'CONSEJO' ");
                // When EspeparaCCAA exists, the Aportacion code is read from it, joined to
                // Espepara by CODIGO; otherwise Espepara's own APORTACION is used. Either way EXO
                // or EX98 counts.
                tmpSQL.AppendLine(@"   IF EXISTS(SELECT * FROM Consejo..SysObjects WHERE xtype='U' AND name= 'EspeparaCCAA')");
                tmpSQL.AppendLine(@"   BEGIN");
                tmpSQL.AppendLine(@"      SELECT COUNT(E.CODIGO) AS Total ");
                tmpSQL.AppendLine(@"      FROM Consejo..ESPEPARA E, Consejo..ESPEPARACCAA C");
                tmpSQL.AppendLine(@"      WHERE E.CODIGO = @CODMEDICAMENTO");
                tmpSQL.AppendLine(@"      AND (C.APORTACION = 'EXO' OR C.APORTACION = 'EX98')");
                // A null FECHAEXCFINANCIACION becomes 0, which SQL Server converts to its base
                // date, so a missing date counts as already reached.
                tmpSQL.AppendLine(@"      AND ISNULL(E.FECHAEXCFINANCIACION, 0) <= GETDATE() ");
                tmpSQL.AppendLine(@"      AND E.CODIGO = C.CODIGO");
                tmpSQL.AppendLine(@"   END");
                tmpSQL.AppendLine(@"   ELSE");
                tmpSQL.AppendLine(@"   BEGIN");
                tmpSQL.AppendLine(@"      SELECT COUNT(CODIGO) AS Total ");
                tmpSQL.AppendLine(@"      FROM Consejo..ESPEPARA ");
                tmpSQL.AppendLine(@"      WHERE CODIGO = @CODMEDICAMENTO");
                tmpSQL.AppendLine(@"      AND (APORTACION = 'EXO' OR APORTACION = 'EX98') ");
                tmpSQL.AppendLine(@"      AND ISNULL(FECHAEXCFINANCIACION, 0) <= GETDATE()");
                tmpSQL.AppendLine(@"   END");
                tmpSQL.AppendLine(@"END ");
                tmpSQL.AppendLine(@"ELSE ");
                tmpSQL.AppendLine(@"BEGIN ");
                tmpSQL.AppendLine(@"        --PRINT 'FARMATIC' ");
                tmpSQL.AppendLine(@"        SELECT COUNT(IdArticu) AS Total ");
                tmpSQL.AppendLine(@"        FROM   Articu ");
                tmpSQL.AppendLine(@"        WHERE  IdArticu   = @CODMEDICAMENTO ");
                tmpSQL.AppendLine(@"        AND    ExcluidoSS = 1 ");
                tmpSQL.AppendLine(@"END");

                //Ejecución del código SQL
                using (System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(this.CadConexionBD))
                using (System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(tmpSQL.ToString(), myConn))
                {
                    // Uses the Codigo currently on the instance, so it must be set, normally by a
                    // loader, before this runs.
                    myCmd.Parameters.AddWithValue("@CODMEDICAMENTO", this.Codigo ?? string.Empty);
                    myConn.Open();
                    oResultado = myCmd.ExecuteScalar();
                }

                //Definición del valor del campo booleano del medicamento
                this._excluidoSS = ((oResultado != null) && eRGenFunctions.CValidaciones.IsNumericString(oResultado.ToString()) && (Convert.ToInt32(oResultado) > 0));
            }
            catch (Exception ex)
            {
                // Wrapping keeps the original error as InnerException; the ExcluidoSS getter
                // passes this exception to its caller, while LoadEF swallows it.
                throw new Exception("Error en la función 'CMedicineBasicInfo.GetExcluidoSSValue': \n" + ex.Message, ex);
            }
            finally
            {
                //Liberar la memoria de las variables
                tmpSQL = null;
                oResultado = null;
            }
        }

        /// <summary>
        /// Indica si el medicamento puede considerarse excluido de la prestación farmacéutica en el SNS con excepciones, AÑADIDO EN EL RD 782/2013
        /// </summary>
        private void GetExcluidoSSExcValue()
        {
            //Definición de variables
            System.Text.StringBuilder tmpSQL = new System.Text.StringBuilder();
            // Computes _excluidoSSExc the same way. Unlike GetExcluidoSSValue, Articu is checked
            // first and the Parametro setting is not consulted.
            object oResultado = null;

            try
            {
                //Definición de la sentencia SQL
                tmpSQL.AppendLine(@"-- EXCLUIDO S.S. CON EXCEPCIONES ");
                tmpSQL.AppendLine("IF ");
                tmpSQL.AppendLine("    (SELECT COUNT(IdArticu) ");
                tmpSQL.AppendLine("    FROM    Articu ");
                tmpSQL.AppendLine(@"    WHERE   IdArticu = @CODMEDICAMENTO ");
                tmpSQL.AppendLine(@"    ) ");
                tmpSQL.AppendLine(@"> 0 ");
                tmpSQL.AppendLine(@"BEGIN ");
                tmpSQL.AppendLine(@"        --PRINT 'FARMATIC' ");
                tmpSQL.AppendLine(@"        SELECT COUNT(IdArticu) AS Total ");
                tmpSQL.AppendLine(@"        FROM   Articu ");
                tmpSQL.AppendLine(@"        WHERE  IdArticu = @CODMEDICAMENTO ");
                tmpSQL.AppendLine(@"        AND ");
                tmpSQL.AppendLine(@"               ( ");
                // For a code found in Articu, a set 0x0020 bit in MarcaEx makes the count
                // positive.
                tmpSQL.AppendLine(@"                      MarcaEx & 0x0020 ");
                tmpSQL.AppendLine(@"               ) ");
                tmpSQL.AppendLine(@"               <> 0 ");
                tmpSQL.AppendLine(@"END ");
                tmpSQL.AppendLine(@"ELSE ");
                tmpSQL.AppendLine(@"BEGIN ");
                tmpSQL.AppendLine(@"        --PRINT 'CONSEJO' ");
                // Codes missing from Articu are checked in EspeparaCCAA when that table exists,
                // else in Espepara, counting Aportacion EXE, EXOI or EXAR; no date condition
                // applies here.
                tmpSQL.AppendLine(@"   IF EXISTS(SELECT * FROM Consejo..SysObjects WHERE xtype='U' AND name= 'EspeparaCCAA')");
                tmpSQL.AppendLine(@"   BEGIN");
                tmpSQL.AppendLine(@"      SELECT COUNT(CODIGO) AS Total");
                tmpSQL.AppendLine(@"      FROM Consejo..ESPEPARACCAA");
                tmpSQL.AppendLine(@"      WHERE CODIGO = @CODMEDICAMENTO");
                tmpSQL.AppendLine(@"      AND (APORTACION = 'EXE' OR APORTACION = 'EXOI' OR APORTACION = 'EXAR')");
                tmpSQL.AppendLine(@"   END");
                tmpSQL.AppendLine(@"   ELSE ");
                tmpSQL.AppendLine(@"   BEGIN");
                tmpSQL.AppendLine(@"      SELECT COUNT(CODIGO) AS Total ");
                tmpSQL.AppendLine(@"      FROM   Consejo..ESPEPARA");
                tmpSQL.AppendLine(@"      WHERE  CODIGO = @CODMEDICAMENTO");
                tmpSQL.AppendLine(@"      AND (APORTACION = 'EXE' OR APORTACION = 'EXOI' OR APORTACION = 'EXAR')");
                tmpSQL.AppendLine(@"   END");
                tmpSQL.AppendLine(@"END");

                //Ejecución del código SQL
                using (System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(this.CadConexionBD))
                using (System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(tmpSQL.ToString(), myConn))
                {
                    myCmd.Parameters.AddWithValue("@CODMEDICAMENTO", this.Codigo ?? string.Empty);
                    myConn.Open();
                    oResultado = myCmd.ExecuteScalar();
                }

                //Definición del valor del campo booleano del medicamento
                this._excluidoSSExc = ((oResultado != null) && eRGenFunctions.CValidaciones.IsNumericString(oResultado.ToString()) && (Convert.ToInt32(oResultado) > 0));
            }
            catch (Exception ex)
            {
                throw new Exception("Error en la función 'CMedicineBasicInfo.GetExcluidoSSExcValue': \n" + ex.Message, ex);
            }
            finally
            {
                //Liberar la memoria de las variables
                tmpSQL = null;
                oResultado = null;
            }
        }

        /// <summary>
        /// Counts Consejo..Espepara rows for the code that have Tipo 'P' and a joined Parafar_Clase
        /// row with Clase 6, and reports whether the count is non-zero. Any error, including a null
        /// code, returns false.
        /// </summary>
        private bool EsDietoterapicoBDConsejoLoad(string pt_CodigoMedicamento)
        {
            try
            {
                System.Text.StringBuilder tmpSQL = new System.Text.StringBuilder();
                tmpSQL.AppendLine("SELECT    COUNT(*) ");
                tmpSQL.AppendLine("FROM      Consejo..Espepara E ");
                tmpSQL.AppendLine("          LEFT JOIN Consejo..Parafar_Clase P ");
                tmpSQL.AppendLine("          ON        E.Codigo=P.Codigo ");
                tmpSQL.AppendLine("WHERE     Tipo              ='P' ");
                tmpSQL.AppendLine("AND       P.Clase           = 6 ");
                tmpSQL.AppendLine("AND       E.Codigo          = @CODMEDICAMENTO");

                System.Collections.Generic.List<System.Data.SqlClient.SqlParameter> tmpPars = new List<System.Data.SqlClient.SqlParameter>();
                // Typed as a six-character CHAR parameter, matching the truncation applied to the
                // value below.
                System.Data.SqlClient.SqlParameter tmpParCODMEDICAMENTO = new System.Data.SqlClient.SqlParameter("@CODMEDICAMENTO", System.Data.SqlDbType.Char, 6);
                tmpParCODMEDICAMENTO.Direction = System.Data.ParameterDirection.Input;
                // Keeps at most the first six characters: "1234567" is sent as "123456", while
                // "12345" is sent whole and padded by the CHAR type.
                tmpParCODMEDICAMENTO.Value = pt_CodigoMedicamento.Substring(0, Math.Min(pt_CodigoMedicamento.Length, 6));
                tmpPars.Add(tmpParCODMEDICAMENTO);

                object oResultado = null;

                using (System.Data.SqlClient.SqlConnection myConn = new System.Data.SqlClient.SqlConnection(CadConexionBD))
                using (System.Data.SqlClient.SqlCommand myCmd = new System.Data.SqlClient.SqlCommand(tmpSQL.ToString(), myConn))
                {
                    myCmd.CommandTimeout = 30;
                    if (tmpPars != null && tmpPars.Count > 0)
                        myCmd.Parameters.AddRange(tmpPars.ToArray());

                    myConn.Open();
                    oResultado = myCmd.ExecuteScalar();
                }

                // Without a scalar result the answer is false.
                if (oResultado == null)
                    return false;

                // COUNT comes back as an int, and Convert.ToBoolean turns any non-zero count into
                // true: 2 gives true and 0 gives false.
                return Convert.ToBoolean(oResultado);
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
