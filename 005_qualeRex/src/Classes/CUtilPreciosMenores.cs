/*
 * Builds the text lines of a ListBox that lists the articles of a generic price group, and
 * composes the group icons shown in a prescription cell. CargarGenericos resolves the group id,
 * either through ObtenerIdGrupoGenerico from a minor-price group code or through the library
 * lookup by medicine code. It then queries the group's articles and appends one header from
 * ObtenerCabeceraConjunto, one line per row from ObtenerLineaArticulo and a dashed separator.
 * CargarIconosPrescripcion picks a prescription's article code, asks the library for two icon
 * kinds and hands them to SetPrescriptionCellIcons, which draws them into one bitmap stored in a
 * property found by name.
 */
using Minetra.eRGenCommons;
using valsaVia;
using eRGenFunctions;
using eRGenFunctions.GestionConjuntos;
using PrintUtilsNet;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using GestionConjuntos = eRGenFunctions.GestionConjuntos;

namespace qualeRex.Classes
{
    public class CUtilPreciosMenores
    {
        /// <summary>
        /// Carga los grupos genericos 
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena conexion</param>
        /// <param name="ptIn_codigoGrupoPM">Codigo grupo precio menor</param>
        /// <param name="ptIn_codigoMedicamento">Codigo del medicamento en caso de que el idGrupoGenerico se desconozca</param>
        /// <param name="ptIn_idGrupoGenerico">Id grupo generico</param>
        /// <param name="ptIn_tipo">Codigo grupo precio menor</param>
        /// <param name="ptIn_isPrimeraCarga">Es primera carga</param>
        /// <param name="ptIn_dispensado">Se sabe que el medicamento es el dispensado (este parámetro solo se utiliza en las aportaciones del SAS)</param>
        /// <param name="ptIn_listBoxControl">Control donde se cargarán los elementos</param>
        public static void CargarGenericos(string ptIn_connectionString, string ptIn_codigoGrupoPM, string ptIn_codigoMedicamento, string ptIn_idGrupoGenerico, Int32 ptIn_tipo, bool ptIn_isPrimeraCarga, bool ptIn_dispensado, ref System.Windows.Forms.ListBox ptIn_listBoxControl)
        {
            String lcs_sql = String.Empty;
            bool lcs_cabeceraInsertada = false;
            bool lcb_hayDatos = false;

            // Any failure below, including SQL or cast errors, is rethrown with a prefixed message
            // and the original exception kept as inner exception. The ListBox may already hold
            // some lines when that happens, because items are added while reading.
            try
            {
                // Si no es la primera llamada éste método reinicia el 'ptIn_idGrupoGenerico'
                if (!ptIn_isPrimeraCarga)
                {
                    // On a later load the incoming group id is ignored and computed again.
                    // ptIn_tipo == 1 is passed as the SAS contribution flag. The local lookup
                    // returns -1 when nothing is found, and "-1" is not empty, so the query below
                    // still runs with that id.
                    string lcs_descGrupoGenerico = string.Empty;
                    double lcb_PVPRef = 0;
                    bool lcb_contieneConsejo = false;
                    int lin_tipoDeGrupo = 0;

                    if (string.IsNullOrEmpty(ptIn_codigoMedicamento))
                        ptIn_idGrupoGenerico = ObtenerIdGrupoGenerico(ptIn_connectionString, ptIn_codigoGrupoPM, (ptIn_tipo == 1), ref lcs_descGrupoGenerico, ref lcb_PVPRef, ref lcb_contieneConsejo, ref lin_tipoDeGrupo).ToString();
                    else
                        ptIn_idGrupoGenerico = GestionConjuntos.Functions.ObtenerIdGrupoGenerico(ptIn_connectionString, ptIn_codigoMedicamento, (ptIn_tipo == 1), ref lcs_descGrupoGenerico, ref lcb_PVPRef, ref lcb_contieneConsejo, ref lin_tipoDeGrupo).ToString();
                }

                // Only a null or empty id stops the method here. In that case the ListBox is left
                // untouched.
                if (String.IsNullOrEmpty(ptIn_idGrupoGenerico))
                    return;

                // The reader below reads columns by position: 0 IdArticu, 1 Descripcion, 2 Pvp, 3
                // StockActual, 4 group description, 5 PrecioRef, 6 PrecioMenor. Reordering this
                // select list breaks every GetString, GetInt32 and GetValue call below.
                lcs_sql = @" SELECT A.IdArticu, A.Descripcion, A.Pvp, A.StockActual, G.Descripcion as DescGrupo, B.PrecioRef, G.PrecioMenor" +
                            " FROM vGenearti B INNER JOIN Articu A ON B.IdArticu = A.IdArticu INNER JOIN GrupoGenerico G ON G.IdGrupoGen = B.IdGrupoGen" +
                            " WHERE B.IdGrupoGen = @idGrupoGenerico";

                //Si el medicamento guía es el dispensado no hay que mostrarlo
                if (ptIn_dispensado)
                    lcs_sql += " AND A.IdArticu <> @codigoMedicamento";

                //Si esta vacio, se mostrará solo los artículos con stock
                if (!GestionConjuntos.Parameters.GlobalVtasMostrarArtCHSinStock(ptIn_connectionString))
                    lcs_sql += " AND A.StockActual > 0";

                //El medicamento guía tiene prioridad en el listado
                lcs_sql += @" ORDER BY" +
                            " Case When (A.MarcaEx & 0x4000) = 0x4000 then Convert(bit, 1)" +
                            " Else Convert(bit, 0)" +
                            " End DESC";

                //Ordenacion del resto de artículos
                if (eRGenFunctions.GestionConjuntos.Parameters.GlobalOrdenPvpRef(ptIn_connectionString) == 0)
                    lcs_sql += ", A.Pvp ASC";
                else
                    lcs_sql += ", A.StockActual DESC";

                // From here on an empty connection string is replaced by the last login connection
                // string.
                if (String.IsNullOrEmpty(ptIn_connectionString))
                    ptIn_connectionString = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();

                using (SqlConnection lcsqlcnn_Conexion = new SqlConnection(ptIn_connectionString))
                using (SqlCommand lcsqlc_Comando = new SqlCommand(lcs_sql, lcsqlcnn_Conexion))
                {
                    lcsqlc_Comando.CommandTimeout = 30; // 30 segundos
                    lcsqlc_Comando.Parameters.AddWithValue("@idGrupoGenerico", ptIn_idGrupoGenerico);
                    if (ptIn_dispensado)
                        lcsqlc_Comando.Parameters.AddWithValue("@codigoMedicamento", ptIn_codigoMedicamento ?? string.Empty);
                    lcsqlcnn_Conexion.Open();

                    using (SqlDataReader lcsqlr_lector = lcsqlc_Comando.ExecuteReader())
                    {
                        // HasRows is captured before reading so the separator logic after the loop
                        // knows whether the query returned anything.
                        lcb_hayDatos = lcsqlr_lector.HasRows;

                        // Obtener datos de cada registro del lector
                        while (lcsqlr_lector.Read())
                        {
                            // Carga la cabecera y la deja desmarcada
                            if (!lcs_cabeceraInsertada)
                            {
                                // The header is built once, from the first row's group columns 4
                                // to 6. Here ptIn_tipo == 0 selects the homogeneous-set layout,
                                // while ptIn_tipo == 1 means SAS in the lookups above.
                                string lcs_nombreGrupo = lcsqlr_lector.IsDBNull(4) ? string.Empty : lcsqlr_lector.GetString(4);
                                float ldf_precioRef = lcsqlr_lector.IsDBNull(5) ? 0 : Convert.ToSingle(lcsqlr_lector.GetValue(5));
                                float ldf_precioMenor = lcsqlr_lector.IsDBNull(6) ? 0 : Convert.ToSingle(lcsqlr_lector.GetValue(6));
                                ptIn_listBoxControl.Items.Add(ObtenerCabeceraConjunto(lcs_nombreGrupo, (ptIn_tipo == 0), ldf_precioRef, ldf_precioMenor));
                                lcs_cabeceraInsertada = true;
                            }

                            // DATOS de cada línea
                            string lcs_idArticulo = lcsqlr_lector.IsDBNull(0) ? string.Empty : lcsqlr_lector.GetString(0);
                            string lcs_descripcion = lcsqlr_lector.IsDBNull(1) ? string.Empty : lcsqlr_lector.GetString(1);
                            // GetInt32 and GetString require those exact column types. A different
                            // type throws, and the outer handler wraps the error.
                            int li_stockActual = lcsqlr_lector.IsDBNull(3) ? 0 : lcsqlr_lector.GetInt32(3);
                            float ldf_pvp = lcsqlr_lector.IsDBNull(2) ? 0 : Convert.ToSingle(lcsqlr_lector.GetValue(2));
                            // Column 5 is the group's reference price, not the article's PVP. It
                            // is passed as the reference price shown on homogeneous-set lines.
                            float ldf_pmenor = lcsqlr_lector.IsDBNull(5) ? 0 : Convert.ToSingle(lcsqlr_lector.GetValue(5));

                            // Añadir estos datos a la ListBox 
                            ptIn_listBoxControl.Items.Add(ObtenerLineaArticulo((ptIn_tipo == 0), lcs_idArticulo, lcs_descripcion, li_stockActual, ldf_pvp, ldf_pmenor));
                        }
                    }
                }

                // The ListBox is never cleared by this method, so repeated calls append more
                // blocks. Item count includes lines from earlier calls, and the separator closes
                // only a block that returned rows.
                if (lcb_hayDatos && ptIn_listBoxControl.Items.Count > 0)
                {
                    ptIn_listBoxControl.Items.Add(@"--------------------------------------------------");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error en la función de ámbito general 'GestionConjuntos.Functions.CargarGenericos' : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Funcion para obtener un grupo genérico a partir del código de grupo de precio menor.
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena de conexión a base de datos.</param>
        /// <param name="ptIn_codigoGrupoPM">Código de grupo de precio menor.</param>
        /// <param name="ptIn_inAportacionSAS">Si se utiliza en contexto de cálculo aportación SAS. </param>
        /// <param name="ptOut_descripcion">Puntero de la descripción del grupo genérico.</param>
        /// <param name="ptOut_pvpRef">Puntero del precio de referencia del grupo genérico.</param>
        /// <param name="ptOut_consejo">Puntero del Consejo del grupo genérico.</param>
        /// <param name="ptOut_tipo">Tipo del grupo genérico.</param>
        /// <returns>Id del grupo generico</returns>
        public static Int32 ObtenerIdGrupoGenerico(string ptIn_connectionString, string ptIn_codigoGrupoPM, bool ptIn_inAportacionSAS, ref string ptOut_descripcion, ref double ptOut_pvpRef, ref bool ptOut_consejo, ref int ptOut_tipo)
        {
            // -1 is returned both for an empty group code and when no row matches.
            Int32 lin_IDGrupoGenerico = -1;

            try
            {
                String lcs_sql = String.Empty;
                String lcs_whereAportacionSAS = String.Empty;

                try
                {
                    //Si encontramos el medicamento lo añadimos sino limpiamos las variables que recibimos como parametros de salida.
                    ptOut_pvpRef = 0;
                    ptOut_consejo = false;
                    ptOut_descripcion = string.Empty;
                    ptOut_tipo = 0;

                    if (string.IsNullOrEmpty(ptIn_codigoGrupoPM))
                    {
                        return -1;
                    }

                    // The SAS context limits matches to group ids of 500000 and above, and any
                    // other context to ids below 500000. The fragment ends in AND because the code
                    // condition follows it.
                    lcs_whereAportacionSAS = ptIn_inAportacionSAS ? @" GG.IdGrupoGen >= 500000 AND " : @" GG.IdGrupoGen < 500000 AND ";

                    // The join yields one row per article of the group, but only the first row is
                    // read. With no ORDER BY, the article-level PrecioRef and Libre values come
                    // from whichever row the server returns first.
                    lcs_sql = " SELECT GG.IdGrupoGen, GG.Descripcion, GG.Libre, GA.PrecioRef, GA.Libre as LibreArt, GG.PrecioMenor" +
                                " FROM vGeneArti GA, GrupoGenerico GG" +
                                " WHERE " + lcs_whereAportacionSAS + "GG.CodigoOficial = @codigoGrupoPM" + " AND GA.IdGrupoGen = GG.IdGrupoGen";

                    if (String.IsNullOrEmpty(ptIn_connectionString))
                        ptIn_connectionString = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();

                    using (SqlConnection lcsqlcnn_Conexion = new SqlConnection(ptIn_connectionString))
                    using (SqlCommand lcsqlc_Comando = new SqlCommand(lcs_sql, lcsqlcnn_Conexion))
                    {
                        lcsqlc_Comando.CommandTimeout = 30; // 30 segundos
                        lcsqlc_Comando.Parameters.AddWithValue("@codigoGrupoPM", ptIn_codigoGrupoPM);
                        lcsqlcnn_Conexion.Open();

                        using (SqlDataReader lcsqlr_lector = lcsqlc_Comando.ExecuteReader())
                        {
                            // Obtener datos de cada registro del lector
                            if (lcsqlr_lector.Read())
                            {
                                // DATOS GENERALES DEL GRUPO GENERICO.

                                lin_IDGrupoGenerico = lcsqlr_lector.IsDBNull(0) ? -1 : lcsqlr_lector.GetInt32(0);
                                ptOut_descripcion = lcsqlr_lector.IsDBNull(1) ? string.Empty : lcsqlr_lector.GetString(1);
                                // Bit 0x4 of the group's Libre flags sets the advice output.
                                ptOut_consejo = lcsqlr_lector.IsDBNull(2) ? false : ((lcsqlr_lector.GetInt32(2) & 0x4) == 0x4);
                                ptOut_pvpRef = lcsqlr_lector.IsDBNull(3) ? 0 : Convert.ToSingle(lcsqlr_lector.GetValue(3));
                                float ldf_pmenor = lcsqlr_lector.IsDBNull(5) ? 0 : Convert.ToSingle(lcsqlr_lector.GetValue(5));

                                // Bits are tested in the order 8, 16, 32, and the first match
                                // wins. For example, Libre = 24 (8 + 16) gives tipo 1. A null
                                // Libre leaves tipo at 0.
                                if (!lcsqlr_lector.IsDBNull(2))
                                {
                                    if ((lcsqlr_lector.GetInt32(2) & 8) == 8)
                                        ptOut_tipo = 1; // Homogeneo
                                    else if ((lcsqlr_lector.GetInt32(2) & 16) == 16)
                                        ptOut_tipo = 2; // Limitado
                                    else if ((lcsqlr_lector.GetInt32(2) & 32) == 32)
                                        ptOut_tipo = 3; // Precio recomendado de venta
                                    else
                                        ptOut_tipo = 0; // No es ninguno, por lo tanto por defecto será P.Menor
                                }

                                // This uses the article's Libre flags (column 4), not the group's.
                                // Bit 32 zeroes the reference price only outside the SAS context.
                                if (!ptIn_inAportacionSAS && !lcsqlr_lector.IsDBNull(4) && (lcsqlr_lector.GetInt32(4) & 32) == 32)
                                {
                                    ptOut_pvpRef = 0; //SVN InFar 1050: No ejecutar cálculo P.Ref para los No Comparables (Evitar cálculo valores a 0 en Informe Analítico Mensual del SNS)
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error en la función de ámbito general 'GestionConjuntos.Functions.ObtenerIdGrupoGenericoEx' : " + ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                // Errors reach the caller with both prefixes: the inner handler's message wrapped
                // again by this one.
                throw new Exception("Error en la función de ámbito general 'GestionConjuntos.Functions.ObtenerIdGrupoGenerico' : " + ex.Message, ex);
            }

            return lin_IDGrupoGenerico;
        }

        private static string ObtenerCabeceraConjunto(string ptIn_descGrupo, bool ptIn_isConjuntoHomogeneo, float ptIn_precioRef, float ptIn_precioMenor)
        {
            String lcs_cabecera = String.Empty;
            String lcs_cadenaAux = String.Empty;
            try
            {
                String lcs_descAux = String.Empty;
                int li_j = 0;

                // A null description throws here. The empty catch below then makes the method
                // return an empty string, and the caller still adds that string to the list.
                ptIn_descGrupo = ptIn_descGrupo.Trim();

                lcs_cadenaAux = ptIn_isConjuntoHomogeneo ? "C.H.: " : "Grupos P.Menor: ";

                // Constantes para coger un fragmento 
                li_j = ptIn_descGrupo.IndexOf("(Cod");
                lcs_descAux = "";

                // The code fragment is kept only when "(Cod" starts after position 0. For example,
                // with "(Cod" at index 35 of a 45-character name, the header holds the first 30
                // characters, a space, and the last 10 characters from "(Cod" onward.
                if (li_j > 0)
                    lcs_descAux = " " + ptIn_descGrupo.Substring(li_j, ptIn_descGrupo.Length - li_j);

                // Si es un conjunto homogéneo coge el precio de referencia del conjunto en si, no el de un artículo en concreto.
                if (ptIn_isConjuntoHomogeneo)
                    lcs_cadenaAux = lcs_cadenaAux + ptIn_descGrupo.Substring(0, Math.Min(30, ptIn_descGrupo.Length)) + lcs_descAux + @"; Menor: " + ptIn_precioMenor.ToString("#,##0.00");
                else
                    lcs_cadenaAux = lcs_cadenaAux + ptIn_descGrupo.Substring(0, Math.Min(30, ptIn_descGrupo.Length)) + lcs_descAux + "; P.Menor: " + ptIn_precioRef.ToString("#,##0.00");

                lcs_cabecera = lcs_cadenaAux;
            }
            catch { }

            return lcs_cabecera;
        }

        private static string ObtenerLineaArticulo(bool ptIn_isConjuntoHomogeneo, string ptIn_idArticulo, string ptIn_descripcion, int ptIn_stock, float ptIn_pvp, float ptIn_precioRef)
        {
            String lcs_articulo = String.Empty;
            String lcs_enlace = String.Empty;

            try
            {
                ptIn_descripcion.Trim();

                // Each line is laid out at fixed widths. It has "> " and the id, then a
                // description of 26 characters (longer ones cut by Substring, shorter ones sent to
                // the padding helper), then stock at width 3 and PVP at width 6. P.Ref appears
                // only for homogeneous sets.
                lcs_enlace = "> " + ptIn_idArticulo + " ";
                lcs_enlace += (ptIn_descripcion.Length > 26) ? ptIn_descripcion.Substring(0, 26) : CVarias.AñadirCharADerecha(ptIn_descripcion, ' ', 26);
                lcs_enlace += " Stock:" + CVarias.AñadirCharAIzquierda(ptIn_stock.ToString("0"), ' ', 3);
                lcs_enlace += " Pvp:" + CVarias.AñadirCharAIzquierda(ptIn_pvp.ToString("#,##0.00"), ' ', 6);

                if (ptIn_isConjuntoHomogeneo)
                {
                    lcs_enlace += " P.Ref:" + CVarias.AñadirCharAIzquierda(ptIn_precioRef.ToString("#,##0.00"), ' ', 6);
                }

                lcs_articulo = lcs_enlace;
            }
            catch { }

            return lcs_articulo;
        }

        /// <summary>
        /// Carga los iconos de las prescripciones pendientes.
        /// </summary>
        /// <param name="ptIn_Context">Contexto de la sesión.</param>
        /// <param name="ptIn_prescripcion">Prescripción</param>
        /// <returns>Código de error, 0 si ha ido bien.</returns>
        public static int CargarIconosPrescripcion(SessionContext ptIn_Context, ref Model.CreditoPrescripcion ptIn_prescripcion)
        {
            try
            {
                // The dispensed medicine wins when it has a non-empty code. Otherwise the
                // prescribed code is used only if the prescribed element is a product. With an
                // empty code no icons are set and the method returns 0.
                bool lcb_dispensado = ptIn_prescripcion.MedicamentoDISPENSADO != null && !string.IsNullOrEmpty(ptIn_prescripcion.MedicamentoDISPENSADO.Codigo);
                string lcs_codArticulo = lcb_dispensado ? ptIn_prescripcion.MedicamentoDISPENSADO.Codigo : ptIn_prescripcion.credito.elementoPrescrito.tipoElemento.esProducto ? ptIn_prescripcion.MedicamentoPRESCRITO.Codigo : "";

                if (!string.IsNullOrEmpty(lcs_codArticulo))
                {
                    var lcs_aportacion = CBDFarmatic.GetAportacionFarmatic(CBDFarmatic.RegimenRecetaAportacion.NoReceta, CUtilReceta.ObtenerRegimenPrescripcion(ptIn_prescripcion), string.Empty, ptIn_Context.Configuracion.Parametros.CadenaConexionBD);

                    enIconoConjuntos1 ReferenciaCabeceraConjunto = enIconoConjuntos1.None;
                    enIconoConjuntos2 ReferenciaCabeceraConjuntoAdi = enIconoConjuntos2.None;
                    // The price is taken from the same medicine as the code. Text that does not
                    // parse under the current culture counts as 0.
                    string pcs_pmenor = lcb_dispensado ? ptIn_prescripcion.MedicamentoDISPENSADO.ExtendedInfo.PVP : ptIn_prescripcion.MedicamentoPRESCRITO.ExtendedInfo.PVP;
                    double pcd_pmenor;

                    if (!double.TryParse(pcs_pmenor, out pcd_pmenor))
                        pcd_pmenor = 0;

                    //Función de libre que devuelve los colores del conjunto
                    GestionConjuntos.Functions.ObtenerIconosConjuntos(ptIn_Context.Configuracion.Parametros.CadenaConexionBD, lcs_aportacion, lcs_codArticulo, pcd_pmenor, ref ReferenciaCabeceraConjunto, ref ReferenciaCabeceraConjuntoAdi);

                    // The value returned is the pixel width reported by SetPrescriptionCellIcons
                    // for the "IconosConjuntos" property.
                    return SetPrescriptionCellIcons(ptIn_Context, ReferenciaCabeceraConjunto, ReferenciaCabeceraConjuntoAdi, ref ptIn_prescripcion, "IconosConjuntos");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged rather than thrown. The method then returns 0, the same value
                // as when there is nothing to draw.
                CUtilReceta.EventRegister(ptIn_Context,
                                             RegisterType.ErrorInesperado,
                                             "CUtilPreciosMenores",
                                             "CargarIconosPrescripcion",
                                             "Ocurrió un error inesperado al tratar de establecer los iconos para la prescripción indicada.",
                                             null,
                                             ex);
            }

            return 0;
        }

        /// <summary>
        /// Establece los iconos en la columna indicada.
        /// </summary>
        /// <param name="ptIn_context">Contexto de sesión.</param>
        /// <param name="ptIn_icon1">Primer icono</param>
        /// <param name="ptIn_icon2">Segundo icono</param>
        /// <param name="ptIn_prescripcion">Prescripción sobre la que se están estableciendo los iconos.</param>
        /// <param name="ptIn_columnName">Nombre de la columna donde quieren que se carguen los iconos.</param>
        /// <returns>Retorna el ancho de los iconos que se han insertado en la columna, 0 si no se ha insertado ninguno.</returns>
        internal static int SetPrescriptionCellIcons(SessionContext ptIn_context, enIconoConjuntos1 ptIn_icon1, enIconoConjuntos2 ptIn_icon2, ref Model.CreditoPrescripcion ptIn_prescripcion, string ptIn_columnName)
        {
            // Each icon gets an 18-pixel slot: 16 pixels drawn plus 1 pixel of padding on each
            // side.
            int li_tamanyoIconos = 18; // 16 de ancho del icono y 1 de culchón por cada lado
            Bitmap gr_iconosConjunto = null;
            Bitmap[] icons = new Bitmap[0];
            Graphics gf_iconojuntos = null;

            try
            {
                // The target property is looked up by name at run time. When the prescription has
                // no property with that name, nothing is set and 0 is returned.
                System.Reflection.PropertyInfo lpinfo_pi = ptIn_prescripcion.GetType().GetProperty(ptIn_columnName);

                if (lpinfo_pi == null)
                    return 0;

                // The array grows by one slot before the switch writes the last slot, so a None
                // icon adds no slot.
                if (ptIn_icon1 != enIconoConjuntos1.None)
                    System.Array.Resize(ref icons, icons.Length + 1);

                switch (ptIn_icon1)
                {
                    case enIconoConjuntos1.G_Green:
                        icons[icons.Length - 1] = Properties.Resources.G_Verde;
                        break;

                    case enIconoConjuntos1.G_White:
                        icons[icons.Length - 1] = Properties.Resources.G_Blanca;
                        break;

                    case enIconoConjuntos1.G_Red:
                        icons[icons.Length - 1] = Properties.Resources.G_Roja;
                        break;

                    case enIconoConjuntos1.N_Green:
                        icons[icons.Length - 1] = Properties.Resources.N_Verde;
                        break;

                    case enIconoConjuntos1.N_White:
                        icons[icons.Length - 1] = Properties.Resources.N_Blanca;
                        break;

                    case enIconoConjuntos1.N_Red:
                        icons[icons.Length - 1] = Properties.Resources.N_Roja;
                        break;

                    case enIconoConjuntos1.M_Green:
                        icons[icons.Length - 1] = Properties.Resources.M_Verde;
                        break;

                    case enIconoConjuntos1.M_White:
                        icons[icons.Length - 1] = Properties.Resources.M_Blanca;
                        break;

                    case enIconoConjuntos1.M_Red:
                        icons[icons.Length - 1] = Properties.Resources.M_Roja;
                        break;
                }

                if (ptIn_icon2 != enIconoConjuntos2.None)
                    System.Array.Resize(ref icons, icons.Length + 1);

                switch (ptIn_icon2)
                {
                    case enIconoConjuntos2.A_Green:
                        icons[icons.Length - 1] = Properties.Resources.A_Verde;
                        break;

                    case enIconoConjuntos2.A_White:
                        icons[icons.Length - 1] = Properties.Resources.A_Blanca;
                        break;

                    case enIconoConjuntos2.A_Red:
                        icons[icons.Length - 1] = Properties.Resources.A_Roja;
                        break;
                }

                // Icons are drawn left to right in one 16-pixel-high strip. With two icons the
                // bitmap is 36 by 16 pixels, with icons at x = 0 and x = 18.
                if (icons.Length > 0)
                {
                    gf_iconojuntos = Graphics.FromImage(gr_iconosConjunto = new Bitmap(icons.Length * li_tamanyoIconos, 16));

                    for (int i = 0; i < icons.Length; i++)
                        gf_iconojuntos.DrawImage(icons[i], new Rectangle(new Point(i * li_tamanyoIconos, 0), new Size(16, 16)));
                }

                // With no icons the property is set to null, which clears any bitmap it held
                // before.
                lpinfo_pi.SetValue(ptIn_prescripcion, gr_iconosConjunto, null);

                // The width is 18 times the icon count, for example 36 for two icons and 0 for
                // none.
                return icons == null ? 0 : li_tamanyoIconos * icons.Length;
            }
            catch (Exception ex)
            {
                // Failures are logged with both icon values and the column name, and the method
                // then returns 0.
                CUtilReceta.EventRegister(ptIn_context,
                                             RegisterType.ErrorInesperado,
                                             string.Empty,
                                             "SetPrescriptionCellIcons",
                                             "Ocurrió un error inesperado al tratar de establecer los iconos para la prescripción indicada.",
                                             new string[] { "Icono1:" + ptIn_icon1.ToString(),
                                                            "Icono2:" + ptIn_icon2.ToString(),
                                                            "Columna:" + ptIn_columnName },
                                             ex);
            }
            finally
            {
                gf_iconojuntos = null;
                icons = null;
                gr_iconosConjunto = null;
            }

            return 0;
        }
    }
}
