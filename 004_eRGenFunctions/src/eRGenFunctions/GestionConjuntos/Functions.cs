/*
 * Reads generic-group price data for an article from SQL Server and turns it into price-comparison
 * icons and list-box text. ObtenerIconosConjuntos drives the icon path. It first calls
 * InAportacionSAS, whose result chooses the group-id range that ObtenerIdGrupoGenericoEx searches.
 * The type it returns is fed to GetTipoPvpRef, and SetGruposGenericos then loads the national and
 * maximum-price groups. CargarGenericos fills a ListBox through the two private string builders,
 * and on refreshes it first looks the group up again through ObtenerIdGrupoGenerico. Every public
 * method falls back to CBDFarmaticBase.GetLastLoginConnectionString when given an empty connection
 * string, and rethrows failures wrapped with its own name.
 */
using System;
using System.Windows.Forms;

using eRGenFunctions.GestionConjuntos.Classes;
using Minetra.eRGenCommons;

namespace eRGenFunctions.GestionConjuntos
{
    /// <summary>
    /// Clase que contiene funciones generales para la Gestión de Conjuntos Homogéneos
    /// </summary>
    public class Functions
    {
        #region Methods

        /// <summary>
        /// Indica si la aportación es SAS
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena de conexión</param>
        /// <param name="ptIn_tipoAportacion">Tipo de aportación</param>
        /// <returns>Indica si la aportación es SAS o no</returns>
        public static bool InAportacionSAS(string ptIn_connectionString, string ptIn_tipoAportacion)
        {
            // Stays false unless every check passes and the query below finds at least one row.
            bool returnValue = false;
            bool global_sas = false;

            // Only row existence matters, so the selected columns are never read. A contribution
            // counts as SAS when GENEAPOR has a row for it with IdGrupoGen -1.
            string sql =
                "SELECT * FROM GENEAPOR WHERE IdAportacion = @IdAportacion AND IdGrupoGen = -1";

            try
            {
                // Comprobar si la aportación viene informada
                if (string.IsNullOrEmpty(ptIn_tipoAportacion))
                    return false;

                // Comprobar la cadena de conexión
                if (string.IsNullOrEmpty(ptIn_connectionString))
                    ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();

                // Se ha de consultar en la BBDD, solo si está informado el parámetro [SAS]
                global_sas = Parameters.GlobalSAS(ptIn_connectionString);
                // When the global SAS parameter is off, the answer is false without touching the
                // table, whatever GENEAPOR holds.
                if (!global_sas)
                    return false;

                // Consultar si la tarjeta es SAS
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ptIn_connectionString))
                {
                    using (System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand(sql, conn))
                    {
                        sqlComm.CommandTimeout = 30;
                        // AddWithValue takes the parameter type from the .NET string.
                        sqlComm.Parameters.AddWithValue("@IdAportacion", ptIn_tipoAportacion);

                        conn.Open();
                        // HasRows makes this a pure existence test; no row is read.
                        returnValue = sqlComm.ExecuteReader().HasRows;
                    }

                    // Closing here is redundant with the using block's dispose but harmless; the
                    // connection is closed either way when the block ends.
                    if (!conn.State.Equals(System.Data.ConnectionState.Closed))
                        conn.Close();
                }
            }
            catch (Exception ex)
            {
                // The original exception stays as InnerException and its message is appended.
                // Nested calls stack prefixes, for example ObtenerIconosConjuntos wrapping an
                // InAportacionSAS failure.
                throw new Exception("Error en la función de ámbito general 'GestionConjuntos.Functions.InAportacionSAS' : " + ex.Message, ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Devuelve el Id del grupo genérico del código de medicamento pasado por  parámetro
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena de conexión</param>
        /// <param name="ptIn_medicineCode">Código del medicamento</param>
        /// <param name="ptIn_inAportacionSAS">Indica si es una tarjeta SAS</param>
        /// <param name="ptOut_descripcion">Variable de retorno con la descripción del grupo genérico</param>
        /// <param name="ptOut_pvpRef">Variable de retorno con el pvpRef del grupo genérico</param>
        /// <param name="ptOut_consejo">Variable de retorno que indica si es consejo sanitario o n</param>
        /// <param name="ptOut_tipo">Variable de retorno que indica el tipo de grupo genérico [0-No definido] [1-Grupo DPR] [2-Grupo Oficial] [3-Grupo SAS]</param>
        /// <returns>Devuelve el Id del grupo genérico del código de medicamento pasado por  parámetro</returns>
        public static int ObtenerIdGrupoGenerico(string ptIn_connectionString, string ptIn_medicineCode, bool ptIn_inAportacionSAS,
            ref string ptOut_descripcion, ref double ptOut_pvpRef, ref bool ptOut_consejo, ref int ptOut_tipo)
        {
            // pvpMenor exists only to satisfy ObtenerIdGrupoGenericoEx and is discarded, so this
            // overload exposes every output except the lower price.
            int returnValue = -1;
            double pvpMenor = 0;
            try
            {
                // Any exception from the Ex method is wrapped a second time, so its message
                // carries both method prefixes.
                returnValue = ObtenerIdGrupoGenericoEx(ptIn_connectionString, ptIn_medicineCode, ptIn_inAportacionSAS,
                    ref ptOut_descripcion, ref ptOut_pvpRef, ref pvpMenor, ref ptOut_consejo, ref ptOut_tipo);
            }
            catch (Exception ex)
            {
                throw new Exception("Error en la función de ámbito general 'GestionConjuntos.Functions.ObtenerIdGrupoGenerico' : " + ex.Message, ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Devuelve el Id del grupo genérico del código de medicamento pasado por  parámetro
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena de conexión</param>
        /// <param name="ptIn_medicineCode">Código del medicamento</param>
        /// <param name="ptIn_inAportacionSAS">Indica si es una tarjeta SAS</param>
        /// <param name="ptOut_descripcion">Variable de retorno con la descripción del grupo genérico</param>
        /// <param name="ptOut_pvpRef">Variable de retorno con el pvpRef del grupo genérico</param>
        /// <param name="ptOut_pvpMenor">Variable de retorno con el pvpMenor del grupo genérico</param>
        /// <param name="ptOut_consejo">Variable de retorno que indica si es consejo sanitario o n</param>
        /// <param name="ptOut_tipo">Variable de retorno que indica el tipo de grupo genérico [0-No definido] [1-Grupo DPR] [2-Grupo Oficial] [3-Grupo SAS]</param>
        /// <returns>Devuelve el Id del grupo genérico del código de medicamento pasado por  parámetro</returns>
        public static int ObtenerIdGrupoGenericoEx(string ptIn_connectionString, string ptIn_medicineCode, bool ptIn_inAportacionSAS,
            ref string ptOut_descripcion, ref double ptOut_pvpRef, ref double ptOut_pvpMenor, ref bool ptOut_consejo, ref int ptOut_tipo)
        {
            // -1 means either no article code was given or no matching group row was found; a row
            // with a null group id also yields -1.
            int returnValue = -1;

            string sql = string.Empty;
            string cadenaGruposSAS = string.Empty;

            try
            {
                // All outputs are reset before the early return, so callers always get zeros,
                // empty text and type 0 when there is no code or no matching row.
                ptOut_pvpRef = 0;
                ptOut_pvpMenor = 0;
                ptOut_consejo = false;
                ptOut_descripcion = string.Empty;
                ptOut_tipo = 0;

                // Si no esta informado el código del medicamento, sin más
                if (string.IsNullOrEmpty(ptIn_medicineCode))
                    return -1;
                
                // Recuperar grupos genéricos del medicamento
                cadenaGruposSAS = (ptIn_inAportacionSAS) ? " GG.IdGrupoGen >= 500000 AND " : " GG.IdGrupoGen < 500000 AND ";
                // Only fixed text is spliced into the SQL; the article code goes in as @IdArticu.
                // With SAS the filter searches ids of 500000 and up, otherwise ids below. Only the
                // first row is read, and with no ORDER BY, which group wins among several is left
                // to the server.
                sql = " SELECT GG.IdGrupoGen, GG.Descripcion, GG.Libre, GA.PrecioRef, GA.Libre as LibreArt, GG.PrecioMenor"
                    + " FROM vGeneArti GA, GrupoGenerico GG"
                    + " WHERE " + cadenaGruposSAS + "GA.IdArticu = @IdArticu AND GA.IdGrupoGen = GG.IdGrupoGen";

                // Comprobar la cadena de conexión
                if (string.IsNullOrEmpty(ptIn_connectionString))
                    ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();

                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ptIn_connectionString))
                {
                    using (System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand(sql, conn))
                    {
                        sqlComm.CommandTimeout = 30;
                        sqlComm.Parameters.AddWithValue("@IdArticu", ptIn_medicineCode);

                        conn.Open();

                        using (System.Data.SqlClient.SqlDataReader reader = sqlComm.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // Column indexes follow the SELECT: 0 IdGrupoGen, 1 Descripcion, 2
                                // GG.Libre, 3 PrecioRef, 4 LibreArt, 5 PrecioMenor.
                                returnValue = (reader.IsDBNull(0)) ? -1 : reader.GetInt32(0);
                                ptOut_descripcion = (reader.IsDBNull(1)) ? string.Empty : reader.GetString(1);
                                // Consejo is bit 4 of the group's Libre flags; a null Libre gives
                                // false.
                                ptOut_consejo = ((!reader.IsDBNull(2)) && ((reader.GetInt32(2) & 4) == 4));
                                // Null prices become 0. Callers such as ObtenerIconosConjuntos
                                // treat 0 as having no reference price.
                                ptOut_pvpRef = (reader.IsDBNull(3)) ? 0 : Convert.ToSingle(reader.GetValue(3));
                                ptOut_pvpMenor = (reader.IsDBNull(5)) ? 0 : Convert.ToSingle(reader.GetValue(5));

                                // Tipo grupo genérico
                                if (!reader.IsDBNull(2))
                                {
                                    // The bits are tested in order 8, 16, 32 and the first hit
                                    // wins. Libre = 24 (8+16) gives type 1, 32 alone gives 3, and
                                    // 4 alone gives 0. A null Libre leaves the reset value 0.
                                    if ((reader.GetInt32(2) & 8) == 8)
                                        ptOut_tipo = 1;
                                    else if ((reader.GetInt32(2) & 16) == 16)
                                        ptOut_tipo = 2;
                                    else if ((reader.GetInt32(2) & 32) == 32)
                                        ptOut_tipo = 3;
                                    else
                                        ptOut_tipo = 0;
                                }

                                // Si no es de tarjeta SAS, si el artículo tiene el flag de sin precio
                                if ((!ptIn_inAportacionSAS) && (!reader.IsDBNull(4)))
                                {
                                    // Bit 32 of the article's own flags zeroes the reference
                                    // price, and only outside SAS. ObtenerIconosConjuntos then
                                    // sees dprPvpRef == 0 and compares against the lower price
                                    // instead.
                                    if ((reader.GetInt32(4) & 32) == 32)
                                        ptOut_pvpRef = 0; // Fuerzo a ceros, así no tiene valor y no resalta nada
                                }
                            }
                        }
                    }

                    // The connection is closed here before the using block disposes it.
                    if (!conn.State.Equals(System.Data.ConnectionState.Closed))
                        conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error en la función de ámbito general 'GestionConjuntos.Functions.ObtenerIdGrupoGenericoEx' : " + ex.Message, ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Devuelve el tipo (Nacional o PMáximos) del pvpRef
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena de conexión</param>
        /// <param name="ptIn_tipoGrupoGenerico">Tipo de grupo genérico [0-No definido] [1-Nacional] [2-Pvp máximo] [3-Dpr o Tarjeta SAS]</param>
        /// <returns>Devuelve el tipo de pvp ref del grupo</returns>
        public static int GetTipoPvpRef(string ptIn_connectionString, int ptIn_tipoGrupoGenerico)
        {
            int returnValue = -1;

            try
            {
                // Maps the group type from ObtenerIdGrupoGenericoEx to a reference-price type: 1
                // gives 1, 2 gives 0, 3 gives 2. Any other value, including the undefined type 0,
                // takes the global parameter instead. The connection string is used only in that
                // default branch and gets no fallback here.
                switch (ptIn_tipoGrupoGenerico)
                {
                    case 1:
                        returnValue = 1; // Nacional
                        break;

                    case 2:
                        returnValue = 0; // Pvp máximos
                        break;

                    case 3:
                        returnValue = 2; // Dpr o Tarjeta SAS
                        break;

                    default:
                        // Callers compare this result with 1 and 0, so a parameter value outside
                        // those makes neither reference-price icon branch apply.
                        returnValue = Parameters.GlobalTipoPvpRef(ptIn_connectionString);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error en la función de ámbito general 'GestionConjuntos.Functions.GetTipoPvpRef' : " + ex.Message, ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Devuelve en las variables de salida los grupos genéricos de un medicamento
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena de conexión</param>
        /// <param name="ptIn_medicineCode">Código del medicamento a consultar</param>
        /// <param name="ptOut_grupoNacional">Variable de retorno con el grupo nacional del medicamento</param>
        /// <param name="ptOut_grupoPMaximos">Variable de retorno con el grupo pvpmáximos del medicamento</param>
        public static void SetGruposGenericos(string ptIn_connectionString, string ptIn_medicineCode, 
            ref GrupoNacional ptOut_grupoNacional, ref GrupoPMaximos ptOut_grupoPMaximos)
        {
            string sql = string.Empty;

            try
            {
                // Fresh objects replace whatever the caller passed, so both outputs are new and
                // reset even when the method returns early with no code.
                ptOut_grupoNacional = new GrupoNacional();
                ptOut_grupoPMaximos = new GrupoPMaximos();

                ptOut_grupoNacional.Reset();
                ptOut_grupoPMaximos.Reset();

                // Si no esta informado el código del medicamento, sin más
                if (string.IsNullOrEmpty(ptIn_medicineCode))
                    return;

                // Recuperar grupos genéricos del medicamento
                sql = " SELECT GG.IdGrupoGen, GG.Descripcion, GA.PrecioRef, GG.Libre, GG.PrecioMenor, GA.Libre as LibreArt"
                    + " FROM vGeneArti GA JOIN GrupoGenerico GG ON GA.IdGrupoGen = GG.IdGrupoGen"
                    + " WHERE GA.IdArticu = @IdArticu"
                    + " ORDER BY GA.IdArticu";

                // Comprobar la cadena de conexión
                if (string.IsNullOrEmpty(ptIn_connectionString))
                    ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();

                // This query joins with an explicit JOIN and returns every group of the article,
                // not just the first. Its column order differs from ObtenerIdGrupoGenericoEx: 0
                // IdGrupoGen, 1 Descripcion, 2 PrecioRef, 3 GG.Libre, 4 PrecioMenor, 5 LibreArt.
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ptIn_connectionString))
                {
                    using (System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand(sql, conn))
                    {
                        sqlComm.CommandTimeout = 30;
                        sqlComm.Parameters.AddWithValue("@IdArticu", ptIn_medicineCode);

                        conn.Open();

                        using (System.Data.SqlClient.SqlDataReader reader = sqlComm.ExecuteReader())
                        {
                            // Each row goes to one of two buckets by group id. If several rows
                            // fall in the same bucket, later rows overwrite earlier ones, so the
                            // last row read wins.
                            while (reader.Read())
                            {
                                // Ids below 500000 fill the national group; all others fill the
                                // maximum-price group.
                                if (reader.GetInt32(0) < 500000)
                                {
                                    // Null id and text become 0 and empty, and null prices become
                                    // 0.
                                    ptOut_grupoNacional.IdGrupoGen = (reader.IsDBNull(0)) ? 0 : reader.GetInt32(0);
                                    ptOut_grupoNacional.Descripcion = (reader.IsDBNull(1)) ? string.Empty : reader.GetString(1);
                                    ptOut_grupoNacional.PrecioRef = (reader.IsDBNull(2)) ? 0 : Convert.ToSingle(reader.GetValue(2));
                                    ptOut_grupoNacional.PrecioMenor = (reader.IsDBNull(4)) ? 0 : Convert.ToSingle(reader.GetValue(4));

                                    // Tipo del grupo genérico
                                    if (!reader.IsDBNull(3))
                                    {
                                        // Si es un grupo DPR
                                        if ((reader.GetInt32(3) & 8) == 8)
                                            ptOut_grupoNacional.TipoPrecio = 1f;
                                            // Si es un grupo oficial
                                        else if ((reader.GetInt32(3) & 16) == 16)
                                            ptOut_grupoNacional.TipoPrecio = 2f;
                                            // De lo contrario
                                        else
                                            ptOut_grupoNacional.TipoPrecio = Parameters.GlobalTipoPvpRef(ptIn_connectionString); 
                                    }

                                    // Si el artículo tiene el flag de sin precio
                                    if ((!reader.IsDBNull(5)) && ((reader.GetInt32(5) & 32) == 32))
                                        ptOut_grupoNacional.PrecioRef = 0f; // Fuerzo a ceros, así no tiene valor y no resalta nada
                                }
                                else
                                {
                                    // The article flag in column 5 is not consulted for this
                                    // group, so its PrecioRef is never zeroed here.
                                    ptOut_grupoPMaximos.IdGrupoGen = (reader.IsDBNull(0)) ? 0 : reader.GetInt32(0);
                                    ptOut_grupoPMaximos.Descripcion = (reader.IsDBNull(1)) ? string.Empty : reader.GetString(1);
                                    ptOut_grupoPMaximos.PrecioRef = (reader.IsDBNull(2)) ? 0 : Convert.ToSingle(reader.GetValue(2));
                                    ptOut_grupoPMaximos.PrecioMenor = (reader.IsDBNull(4)) ? 0 : Convert.ToSingle(reader.GetValue(4));

                                    // Either SAS price parameter gives type 2, otherwise 1. Both
                                    // parameters are queried again for every row that lands in
                                    // this bucket.
                                    if (Parameters.GlobalPvpSAS(ptIn_connectionString) ||
                                        Parameters.GlobalPvpSASNoDif(ptIn_connectionString))
                                        ptOut_grupoPMaximos.TipoPrecio = 2f;
                                    else
                                        ptOut_grupoPMaximos.TipoPrecio = 1f;
                                }
                            }
                        }
                    }

                    if (!conn.State.Equals(System.Data.ConnectionState.Closed))
                        conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error en la función de ámbito general 'GestionConjuntos.Functions.SetGruposGenericos' : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Devuelve por referencia los iconos que se visualizará en la presentación de un artículo
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena de conexión</param>
        /// <param name="ptIn_tipoAportacion">Tipo de aportación</param>
        /// <param name="ptIn_medicineCode">Código del medicamento que esta siendo consultado</param>
        /// <param name="ptIn_pvp">Pvp con el que se consultará el medicamento</param>
        /// <param name="ptOut_iconoConjuntos1">Dependiendo del pvp mostrado y los grupos genéricos que tenga el medicamento, deberá mostrar un icono del tipo [N, M o G][White | Green | Red]</param>
        /// <param name="ptOut_iconoConjuntos2">Dependiendo del pvp mostrado y los parámetros de precios SAS, deberá indicar si viene en el precio o bien no lo viene [A][White | Green | Red]</param>
        public static void ObtenerIconosConjuntos(string ptIn_connectionString, 
                                                  string ptIn_tipoAportacion,
                                                  string ptIn_medicineCode,
                                                  double ptIn_pvp,
                                                  ref enIconoConjuntos1 ptOut_iconoConjuntos1, 
                                                  ref enIconoConjuntos2 ptOut_iconoConjuntos2)
        {
            // Variables para almacenar los grupos genéricos del medicamento
            GrupoNacional grupoGenerico = new GrupoNacional();
            // These start empty and are replaced wholesale by SetGruposGenericos; the finally
            // block drops them.
            GrupoPMaximos grupoPMaximos = new GrupoPMaximos();

            // Variables auxiliares para el grupo DPR
            string dprDesc = string.Empty;
            // These receive the outputs of ObtenerIdGrupoGenericoEx for the DPR, highlight or SAS
            // group; dprTipo then feeds GetTipoPvpRef.
            double dprPvpRef = 0;
            double dprPvpMenor = 0;
            bool dprConsejo = false;
            int dprTipo = 0;

            // Variables auxiliares
            decimal vlDecPvp = 0;
            // Comparisons are done in decimal after rounding both sides to two places. Pvp 4.999
            // and reference 5.00 both become 5.00 and give White, while 4.994 becomes 4.99 and
            // gives Green.
            decimal vlDecGG = 0;

            // Both icon outputs are ref and are only written when a block matches; otherwise the
            // caller's values stay. The blocks never overlap. National blocks need an empty
            // contribution type and DPR blocks a non-empty one. G and N need TipoPrecio or
            // tipoPvpRef of 1 and 0 and a positive price, while M needs a price of exactly 0. So
            // at most one block sets each icon.
            try
            {
                // Comprobar la cadena de conexión
                if (string.IsNullOrEmpty(ptIn_connectionString))
                    ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();

                // Comprobación de si es o no tarjeta SAS
                bool inTarjetaSAS = InAportacionSAS(ptIn_connectionString, ptIn_tipoAportacion);

                // Obtener datos del grupo DP/Resalte
                bool dprEsNulo = ObtenerIdGrupoGenericoEx(ptIn_connectionString, ptIn_medicineCode, inTarjetaSAS, ref dprDesc, ref dprPvpRef, ref dprPvpMenor, ref dprConsejo, ref dprTipo) <= -1;

                // Obtener tipo precio ref del o grupos genéricos
                int tipoPvpRef = GetTipoPvpRef(ptIn_connectionString, dprTipo);

                // Obtener el/los grupos genéricos del artículo
                SetGruposGenericos(ptIn_connectionString, ptIn_medicineCode, ref grupoGenerico, ref grupoPMaximos);

                // Formatear la cantidad a dos decimales para la presentación
                vlDecPvp = Math.Round(Convert.ToDecimal(ptIn_pvp), 2);

                // Mostrar los iconos para el primer "Precio medio de referencia" -> Grupo Nacional
                if ((string.IsNullOrEmpty(ptIn_tipoAportacion)) &&
                    (grupoGenerico.IdGrupoGen > 0) &&
                    (grupoGenerico.PrecioRef > 0))
                {
                    // The G icon compares pvp with the national reference price: equal gives
                    // White, lower gives Green, higher gives Red. Pvp 3.20 against 3.50 gives
                    // G_Green.
                    if (grupoGenerico.TipoPrecio.Equals(1f))
                    {
                        vlDecGG = Math.Round(Convert.ToDecimal(grupoGenerico.PrecioRef), 2);
                        if (vlDecPvp.Equals(vlDecGG))
                            ptOut_iconoConjuntos1 = enIconoConjuntos1.G_White;
                        else
                            ptOut_iconoConjuntos1 = (vlDecPvp < vlDecGG) ? enIconoConjuntos1.G_Green : enIconoConjuntos1.G_Red;
                    }
                }

                // Mostrar los iconos para el primer "Precio medio de referencia" -> Grupo DP/Resalte
                if (!string.IsNullOrEmpty(ptIn_tipoAportacion))
                {
                    // tipoPvpRef is 1 when dprTipo is 1, or when dprTipo is undefined and the
                    // global parameter returns 1. SAS contributions are excluded because their
                    // price goes to the second icon.
                    if ((!dprEsNulo) &&
                        (tipoPvpRef.Equals(1)) &&
                        (!inTarjetaSAS) &&
                        (dprPvpRef > 0))
                    {
                        vlDecGG = Math.Round(Convert.ToDecimal(dprPvpRef), 2);
                        if (vlDecPvp.Equals(vlDecGG))
                            ptOut_iconoConjuntos1 = enIconoConjuntos1.G_White;
                        else
                            ptOut_iconoConjuntos1 = (vlDecPvp < vlDecGG) ? enIconoConjuntos1.G_Green : enIconoConjuntos1.G_Red;
                    }
                }

                // Mostrar los iconos para el segundo "Precio medio de referencia" -> Grupo Nacional
                if ((string.IsNullOrEmpty(ptIn_tipoAportacion)) &&
                    (grupoGenerico.IdGrupoGen > 0) &&
                    (grupoGenerico.PrecioRef > 0))
                {
                    // TipoPrecio 0 can only come from the global-parameter branch of
                    // SetGruposGenericos, since bits 8 and 16 give 1 and 2.
                    if (grupoGenerico.TipoPrecio.Equals(0f))
                    {
                        vlDecGG = Math.Round(Convert.ToDecimal(grupoGenerico.PrecioRef), 2);
                        if (vlDecPvp.Equals(vlDecGG))
                            ptOut_iconoConjuntos1 = enIconoConjuntos1.N_White;
                        else
                            ptOut_iconoConjuntos1 = (vlDecPvp < vlDecGG) ? enIconoConjuntos1.N_Green : enIconoConjuntos1.N_Red;
                    }
                }

                // Mostrar los iconos para el segundo "Precio medio de referencia" -> Grupo DP/Resalte
                if (!string.IsNullOrEmpty(ptIn_tipoAportacion))
                {
                    // tipoPvpRef is 0 when dprTipo is 2, or when the global parameter returns 0
                    // for an undefined type.
                    if ((!dprEsNulo) &&
                        (tipoPvpRef.Equals(0)) &&
                        (!inTarjetaSAS) &&
                        (dprPvpRef > 0))
                    {
                        vlDecGG = Math.Round(Convert.ToDecimal(dprPvpRef), 2);
                        if (vlDecPvp.Equals(vlDecGG))
                            ptOut_iconoConjuntos1 = enIconoConjuntos1.N_White;
                        else
                            ptOut_iconoConjuntos1 = (vlDecPvp < vlDecGG) ? enIconoConjuntos1.N_Green : enIconoConjuntos1.N_Red;
                    }
                }

                // Mostrar los iconos para el "Precio DPR Mejor o Pvp Máximos" -> Grupo Nacional
                if ((string.IsNullOrEmpty(ptIn_tipoAportacion)) &&
                    (grupoGenerico.IdGrupoGen > 0))
                {
                    // A reference price of exactly 0 switches to the lower price. That includes
                    // one forced to 0 by the article's bit-32 flag. If PrecioMenor is also 0, any
                    // positive pvp compares above 0.00 and gives M_Red.
                    if (grupoGenerico.PrecioRef.Equals(0f))
                    {
                        vlDecGG = Math.Round(Convert.ToDecimal(grupoGenerico.PrecioMenor), 2);
                        if (vlDecPvp.Equals(vlDecGG))
                            ptOut_iconoConjuntos1 = enIconoConjuntos1.M_White;
                        else
                            ptOut_iconoConjuntos1 = (vlDecPvp < vlDecGG) ? enIconoConjuntos1.M_Green : enIconoConjuntos1.M_Red;
                    }
                }

                // Mostrar los iconos para el "Precio DPR Mejor o Pvp Máximos" -> Grupo DP/Resalte
                if (!string.IsNullOrEmpty(ptIn_tipoAportacion))
                {
                    // dprPvpRef is 0 when the column was null, when the value stored was 0, or
                    // when bit 32 zeroed it outside SAS. Unlike the other DPR blocks, this one
                    // does not check the SAS flag.
                    if ((!dprEsNulo) &&
                        (dprPvpRef.Equals(0d)))
                    {
                        vlDecGG = Math.Round(Convert.ToDecimal(dprPvpMenor), 2);
                        if (vlDecPvp.Equals(vlDecGG))
                            ptOut_iconoConjuntos1 = enIconoConjuntos1.M_White;
                        else
                            ptOut_iconoConjuntos1 = (vlDecPvp < vlDecGG) ? enIconoConjuntos1.M_Green : enIconoConjuntos1.M_Red;
                    }
                }

                // Mostrar los iconos para la "Tarifa SAS" -> Grupo Oficial
                if ((string.IsNullOrEmpty(ptIn_tipoAportacion)) &&
                    (grupoPMaximos.IdGrupoGen > 0) &&
                    (grupoPMaximos.PrecioRef > 0))
                {
                    // The second icon compares pvp with the maximum-price group's reference price,
                    // and only when no contribution type is given.
                    vlDecGG = Math.Round(Convert.ToDecimal(grupoPMaximos.PrecioRef), 2);
                    if (vlDecPvp.Equals(vlDecGG))
                        ptOut_iconoConjuntos2 = enIconoConjuntos2.A_White;
                    else
                        ptOut_iconoConjuntos2 = (vlDecPvp < vlDecGG) ? enIconoConjuntos2.A_Green : enIconoConjuntos2.A_Red;
                }

                // Mostrar los iconos para la "Tarifa SAS" -> Grupo de tarjeta SAS
                if (!string.IsNullOrEmpty(ptIn_tipoAportacion))
                {
                    // For SAS contributions the lookup searched ids of 500000 and up, so dprPvpRef
                    // holds that group's reference price.
                    if ((!dprEsNulo) &&
                        (inTarjetaSAS) &&
                        (dprPvpRef > 0))
                    {
                        vlDecGG = Math.Round(Convert.ToDecimal(dprPvpRef), 2);
                        if (vlDecPvp.Equals(vlDecGG))
                            ptOut_iconoConjuntos2 = enIconoConjuntos2.A_White;
                        else
                            ptOut_iconoConjuntos2 = (vlDecPvp < vlDecGG) ? enIconoConjuntos2.A_Green : enIconoConjuntos2.A_Red;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from any helper arrive here already wrapped and get one more prefix.
                throw new Exception("Error en la función de ámbito general 'GestionConjuntos.Functions.ObtenerIconosConjuntos' : " + ex.Message, ex);
            }
            finally
            {
                // Liberar recursos
                grupoGenerico = null;
                grupoPMaximos = null;
            }
        }

        /// <summary>
        /// Carga en el listbox pasado por parámetro los artículos del grupo genérico del articu pasado por parámetro
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena de conexión</param>
        /// <param name="ptIn_medicineCode">Código del medicamento</param>
        /// <param name="ptIn_idGrupoGenerico">Id del grupo genérico</param>
        /// <param name="ptIn_tipo">Tipo de carga [0 - Grupos P.Max] / [1 - Dpr | Resalte | SAS]</param>
        /// <param name="ptIn_isPrimeraCarga">Indica si es la primera vez que se carga el grupo genérico</param>
        /// <param name="ptIn_listBoxControl">Listbox en el que se cargan los artículos</param>
        public static void CargarGenericos(string ptIn_connectionString, string ptIn_medicineCode, 
                                            string ptIn_idGrupoGenerico, int ptIn_tipo, bool ptIn_isPrimeraCarga, ref ListBox ptIn_listBoxControl)
        {
            string sql = string.Empty;

            // Ensures a single header line, built from the first row, precedes the article lines.
            bool cabeceraCargada = false;
            bool hayDatosEncontrados = false;

            // Variables para obtener los valores del grupo dpr | resalte | sas
            string descGrupo = string.Empty;
            // These receive outputs of ObtenerIdGrupoGenerico that this method never reads; only
            // the returned id is used.
            double pvpRefAux = 0;
            bool consejoAux = false;
            int tipoGrupoAux = 0;

            try
            {
                // Necesario para el refrescamiento posterior de la lista genérica
                if (!ptIn_isPrimeraCarga)
                {
                    // Recuperar el grupo dpr | resalto | tarjeta sas
                    int grupoIdAux = ObtenerIdGrupoGenerico(ptIn_connectionString, ptIn_medicineCode, (ptIn_tipo.Equals(1)), ref descGrupo, ref pvpRefAux, ref consejoAux, ref tipoGrupoAux);

                    // On a refresh the id passed in is ignored and looked up again, with ptIn_tipo
                    // 1 searching the SAS id range. A failed lookup yields "-1", which is not
                    // empty, so validation passes and the query runs with that id.
                    ptIn_idGrupoGenerico = grupoIdAux.ToString();
                }

                // Validación del medicamento y su grupo genérico
                if ((string.IsNullOrEmpty(ptIn_medicineCode)) || 
                    (string.IsNullOrEmpty(ptIn_idGrupoGenerico))) 
                        return;

                // The article being viewed is excluded from its own group. Articles without stock
                // are filtered out only when the parameter disallows showing them. Rows with
                // MarcaEx bit 0x4000 sort first, then by Pvp ascending when GlobalOrdenPvpRef is
                // 0, else by StockActual descending.
                sql = " SELECT A.IdArticu, A.Descripcion, A.Pvp, A.StockActual, G.Descripcion as DescGrupo, B.PrecioRef, G.PrecioMenor"
                    + " FROM vGenearti B INNER JOIN Articu A ON B.IdArticu = A.IdArticu INNER JOIN GrupoGenerico G ON G.IdGrupoGen = B.IdGrupoGen"
                    + " WHERE A.IdArticu <> @IdArticu";

                // Filtro para no mostrar artículos con stock igual o inferior a 0
                if (!Parameters.GlobalVtasMostrarArtCHSinStock(ptIn_connectionString))
                    sql += " AND A.StockActual > 0";

                // Grupo genérico a filtrar, y orden
                sql += " AND B.IdGrupoGen = @IdGrupoGen"
                    + " ORDER BY"
                    + " Case When (A.MarcaEx & 0x4000) = 0x4000"
                    + " then Convert(bit, 1)"
                    + " Else Convert(bit, 0)"
                    + " End DESC";

                // Orden por pvp o por stock según el parámetro
                if (Parameters.GlobalOrdenPvpRef(ptIn_connectionString).Equals(0))
                    sql += ", A.Pvp ASC";
                else
                    sql += ", A.StockActual DESC";

                // Comprobar la cadena de conexión
                if (string.IsNullOrEmpty(ptIn_connectionString))
                    ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();

                // The ListBox is never cleared here, so lines are appended after anything it
                // already holds.
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(ptIn_connectionString))
                {
                    using (System.Data.SqlClient.SqlCommand sqlComm = new System.Data.SqlClient.SqlCommand(sql, conn))
                    {
                        sqlComm.CommandTimeout = 30;
                        sqlComm.Parameters.AddWithValue("@IdArticu", ptIn_medicineCode);
                        // The group id is bound as a string, so SQL Server has to convert it to
                        // compare with IdGrupoGen.
                        sqlComm.Parameters.AddWithValue("@IdGrupoGen", ptIn_idGrupoGenerico);

                        conn.Open();

                        using (System.Data.SqlClient.SqlDataReader reader = sqlComm.ExecuteReader())
                        {
                            // Captured before reading. The trailing separator is added only when
                            // rows existed and the list is non-empty, and that count includes
                            // items that were already there.
                            hayDatosEncontrados = reader.HasRows;
                            
                            // Recorrer datos y añadirlos al listbox
                            while (reader.Read())
                            {
                                // Cargar la cabecera
                                if (!cabeceraCargada)
                                {
                                    // Header values come from the first row's columns 4 to 6:
                                    // DescGrupo, PrecioRef and PrecioMenor. Every row belongs to
                                    // the same group because of the IdGrupoGen filter.
                                    string descGrupoAux = (reader.IsDBNull(4)) ? string.Empty : reader.GetString(4);
                                    float precioRef = (reader.IsDBNull(5)) ? 0 : Convert.ToSingle(reader.GetValue(5));
                                    float precioMenor = (reader.IsDBNull(6)) ? 0 : Convert.ToSingle(reader.GetValue(6));
                                
                                    // ptIn_tipo 0 marks a homogeneous set, which makes the header
                                    // show the lower price. Any other tipo shows the reference
                                    // price.
                                    ptIn_listBoxControl.Items.Add(ObtenerCabeceraConjunto(descGrupoAux, (ptIn_tipo.Equals(0)), precioRef, precioMenor));

                                    cabeceraCargada = true;
                                }

                                // Cargar cada una de las líneas de los artículos
                                string idArticu = (reader.IsDBNull(0)) ? string.Empty : reader.GetString(0);
                                string nomArticu = (reader.IsDBNull(1)) ? string.Empty : reader.GetString(1);
                                // StockActual is read with GetInt32, so the column must be an int
                                // for the line to build.
                                int stockActual = (reader.IsDBNull(3)) ? 0 : reader.GetInt32(3);
                                float pvp = (reader.IsDBNull(2)) ? 0 : Convert.ToSingle(reader.GetValue(2));
                                // The per-line reference price is shown only for homogeneous sets,
                                // where ptIn_tipo is 0.
                                float precioRefLinea = (reader.IsDBNull(5)) ? 0 : Convert.ToSingle(reader.GetValue(5));

                                // ObtenerLineaArticulo swallows its own errors, so a failure there
                                // adds an empty line instead of throwing.
                                ptIn_listBoxControl.Items.Add(ObtenerLineaArticulo((ptIn_tipo.Equals(0)), idArticu, nomArticu, stockActual, pvp, precioRefLinea));
                            }
                        }
                    }

                    if (!conn.State.Equals(System.Data.ConnectionState.Closed))
                        conn.Close();
                }

                // En caso de que haya encontrado datos
                if ((hayDatosEncontrados) &&
                    (ptIn_listBoxControl.Items.Count > 0))
                    ptIn_listBoxControl.Items.Add("--------------------------------------------------");
            }
            catch (Exception ex)
            {
                throw new Exception("Error en la función de ámbito general 'GestionConjuntos.Functions.CargarGenericos' : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Construye la cadena de cabecera del conjunto
        /// </summary>
        /// <param name="ptIn_descGrupo">Descripción del grupo</param>
        /// <param name="ptIn_isConjuntoHomogeneo">Indica si es un conjunto homogeneo (True) o bien son grupos pmenor</param>
        /// <param name="ptIn_precioRef">Precio de referencia</param>
        /// <param name="ptIn_precioMenor">Precio DPR Mejor o Pvp Máximo</param>
        /// <returns>Cadena de cabecera del conjunto</returns>
        private static string ObtenerCabeceraConjunto(string ptIn_descGrupo, bool ptIn_isConjuntoHomogeneo, float ptIn_precioRef, float ptIn_precioMenor)
        {
            // Stays empty if anything throws, for example a null description at Trim.
            string returnValue = string.Empty;

            // Construcción de la cadena de cabecera del grupo
            string cabeceraAux = string.Empty;

            // Variables auxiliares
            int posAux = 0;
            string grupoAux = string.Empty;

            try
            {
                // Callers pass string.Empty for null, so Trim normally succeeds.
                ptIn_descGrupo = ptIn_descGrupo.Trim();

                // The prefix depends on the set type.
                cabeceraAux = (ptIn_isConjuntoHomogeneo) ? "C.H.: " : "Grupos P.Menor: ";
                // The "(Cod" suffix is kept whole even when the description is cut. A 40-character
                // name ending in "(Cod 12)" becomes its first 30 characters plus " (Cod 12)". A
                // match at position 0 is ignored because the test is > 0.
                posAux = ptIn_descGrupo.IndexOf("(Cod");
                if (posAux > 0)
                    grupoAux = " " + ptIn_descGrupo.Substring(posAux);

                // Longer descriptions are cut to exactly 30 characters.
                string descCorta = (ptIn_descGrupo.Length > 30) ? ptIn_descGrupo.Substring(0, 30) : ptIn_descGrupo;

                // Cabeceras del grupo
                if (ptIn_isConjuntoHomogeneo)
                    cabeceraAux += descCorta + grupoAux + "; Menor: " + ptIn_precioMenor.ToString("#,##0.00");
                else
                    cabeceraAux += descCorta + grupoAux + "; P.Menor: " + ptIn_precioRef.ToString("#,##0.00");

                // The "#,##0.00" format follows the current culture: 1234.5 shows as "1,234.50" in
                // en-US and "1.234,50" in es-ES.
                returnValue = cabeceraAux;
            }
            catch { }
            
            // Any exception is swallowed and the caller adds an empty string as the header.
            return returnValue;
        }

        /// <summary>
        /// Construye la línea de presentación de los artículos del conjunto
        /// </summary>
        /// <param name="ptIn_isConjuntoHomogeneo">Indica si es un conjunto homogeneo o si es un listado de artículos pmenor</param>
        /// <param name="ptIn_idArticulo">Código del artículo</param>
        /// <param name="ptIn_descripcion">Descripción del artículo</param>
        /// <param name="ptIn_stock">Stock actual del artículo</param>
        /// <param name="ptIn_pvp">Pvp del artículo</param>
        /// <param name="ptIn_precioRef">Precio DPR Mejor o Pvp Máximos</param>
        /// <returns>Cadena de presentación</returns>
        private static string ObtenerLineaArticulo(bool ptIn_isConjuntoHomogeneo, string ptIn_idArticulo, string ptIn_descripcion, int ptIn_stock, float ptIn_pvp, float ptIn_precioRef)
        {
            // Stays empty when building fails, and the empty string is still added to the list.
            string returnValue = string.Empty;

            // Construcción de la línea
            string lineaArticulo = string.Empty;

            try
            {
                ptIn_descripcion.Trim();

                // Builds a fixed-width line. Descriptions over 26 characters are cut to 26, and
                // shorter ones go through CVarias.AñadirCharADerecha with a space and width 26.
                // Stock and pvp go through CVarias.AñadirCharAIzquierda with widths 3 and 6.
                lineaArticulo = "> " + ptIn_idArticulo + " ";
                lineaArticulo += (ptIn_descripcion.Length > 26) ? ptIn_descripcion.Substring(0, 26) : CVarias.AñadirCharADerecha(ptIn_descripcion, ' ', 26);
                lineaArticulo += " Stock:" + CVarias.AñadirCharAIzquierda(ptIn_stock.ToString("0"), ' ', 3);
                lineaArticulo += " Pvp:" + CVarias.AñadirCharAIzquierda(ptIn_pvp.ToString("#,##0.00"), ' ', 6);

                // Añadir precio DPR mejor / Pvp máximo
                if (ptIn_isConjuntoHomogeneo)
                    lineaArticulo += " P.Ref:" + CVarias.AñadirCharAIzquierda(ptIn_precioRef.ToString("#,##0.00"), ' ', 6);

                returnValue = lineaArticulo;
            }
            catch { }

            // Exceptions are swallowed, so a bad row yields an empty string instead of stopping
            // the list load.
            return returnValue;
        }

        #endregion
    }
}
