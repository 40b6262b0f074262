/*
 * Fills the form's shared DataSet DSArticulos with one result table per search source: warehouse
 * articles, the Consejo catalogue, external bases, homogeneous sets, the articles of one set, and
 * maximum reference prices. Each loader builds its SQL text in the shared field sSQL, opens a new
 * SqlConnection from CadenaConexion and fills a named table through a SqlDataAdapter. The loaders
 * share the fields sqlConn, sqlCommand and DAdapter, so they must run one after another, never
 * overlapping. A missing connection string or a failed query shows an error and cancels the window
 * through sBtnCancelar_Click. ObtenerOrdenacion builds the ORDER BY clause for the set query.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using System.Data.SqlClient;
using DevExpress.XtraGrid.Columns;
using System.Security.Cryptography;
using valsaVia;
using DevExpress.XtraPrinting;
using eRGenFunctions;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using valsaVia.Properties;
using DevExpress.XtraGrid.Views.Grid;
using valsaVia.Robot;

namespace eRGenForms.Busquedas
{
    public partial class SearchFrm_Articulo : Form
    {
        #region "Métodos privados"

        /// <summary>
        /// Carga el DataSet con los datos de los Artículos del Almacén
        /// </summary>
        private void CargarDSAlmacen()
        {
            // Without a connection string no query can run. The window is cancelled through the
            // same handler the Cancel button uses, and the return stops before sqlConn is touched.
            if (string.IsNullOrEmpty(CadenaConexion))
            {
                CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Artículos de la Base de Datos.\n" +
                    "\nEn la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de Datos.",
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión");
                this.sBtnCancelar_Click(null, null);
                return;
            }

            #region "Comprobamos si existe ROWA y el Robot"
            // Both flags are read once and reused, and they must both be true for the InRobot
            // column and for the ArticuRowa join further down. Adding the column without the join
            // would reference a ROWA alias that does not exist in the FROM clause.
            var blnExisteTablaROWA = CBDFarmatic.GetExisteTablaVista("ArticuRowa", string.Empty, CadenaConexion);
            var blnIsRobot = Robot_Util.GetInstalado(cRobot.IsRobotConfiguredForTerminalServer(CadenaConexion));
            #endregion

            try
            {
                #region "Query"
                // The EFG column prefers the local ArticuAux flag: Ax.EFG 1 gives 'EFG' and 0
                // gives ''. When Ax.EFG is null, it falls back to the Consejo Espepara text, but
                // only if GetExisteEFG returns true; otherwise it gives ''. Example: Ax.EFG null
                // and E.EFG = 'EFG' yields 'EFG' when GetExisteEFG is true and '' when it is
                // false.
                sSQL =    "SELECT Descripcion, " + Environment.NewLine
                        + "VBus.IdArticu as Codigo, " + Environment.NewLine
                        + "DescTipo as Tipo, " + Environment.NewLine
                        + "Coalesce(Pvp, 0.00) as PVP, " + Environment.NewLine
                        + "Coalesce(StockActual, 0) as Stock, " + Environment.NewLine
                        + "PreferBusq as EsPreferido ," + Environment.NewLine
                        + "Case " + Environment.NewLine
                        + " When Ax.EFG IS NULL then "
                        + Environment.NewLine
                        + (this.GetExisteEFG() ? "  Case " + Environment.NewLine
                        + "   when E.EFG = 'EFG' then 'EFG'" + Environment.NewLine
                        + "   else ''" + Environment.NewLine
                        + "  end " : " '' ")
                        + Environment.NewLine
                        + "Else " + Environment.NewLine
                        + "  Case " + Environment.NewLine
                        + "   When Ax.Efg=1 THEN 'EFG'" + Environment.NewLine
                        + "   When Ax.Efg=0 THEN ''" + Environment.NewLine
                        + "  end" + Environment.NewLine
                        + "end as EFG " + Environment.NewLine;

                if (blnExisteTablaROWA && blnIsRobot)
                {
                    // The fragment starts with a comma because the SELECT text before it ends
                    // right after "as EFG". InRobot is 1 when the article has an ArticuRowa row
                    // with a non-empty IdArticu, and 0 otherwise, including when there is no row
                    // at all.
                    sSQL +=    ", CASE WHEN Coalesce(ROWA.IdArticu, '') = '' THEN 0 ELSE 1 END AS InRobot"
                             + Environment.NewLine;
                }

                // The Consejo Espepara join is added in every case. Only the use of E.EFG in the
                // SELECT depends on GetExisteEFG. The LEFT JOINs keep every row of VBuscaArticu
                // even when it has no auxiliary or catalogue data.
                sSQL +=    "FROM VBuscaArticu VBus " + Environment.NewLine
                         + "LEFT JOIN ArticuAux Ax on VBus.IdArticu = Ax.CodigoArt "
                         + Environment.NewLine
                         + "LEFT JOIN  Consejo..Espepara E on E.Codigo=VBus.IdArticu  "
                         + Environment.NewLine;
                if (blnExisteTablaROWA && blnIsRobot)
                {
                    this.sSQL +=   "LEFT JOIN ArticuRowa ROWA on (VBus.IdArticu = ROWA.IdArticu) "
                                 + Environment.NewLine;
                }

                // Sorted by description, so the grid opens in alphabetical order.
                sSQL += "ORDER BY VBus.Descripcion";
                #endregion

                // A new connection is made on each call and kept in the shared field, so the catch
                // and finally blocks can close it.
                sqlConn = new SqlConnection(CadenaConexion);
                sqlConn.Open();

                sqlCommand = new SqlCommand(sSQL, sqlConn);
                DAdapter = new SqlDataAdapter();
                DAdapter.SelectCommand = sqlCommand;
                // DSArticulos must already contain a table named TAlmacen, because this Clear call
                // needs it. Fill adds rows to an existing table, so the table is emptied first;
                // that way a reload replaces the rows instead of adding to them.
                DSArticulos.Tables["TAlmacen"].Clear();

                // Fill also creates, from the result set, any columns the table does not have yet,
                // such as InRobot when the robot branch is taken.
                DAdapter.Fill(DSArticulos, "TAlmacen");

                // SqlConnection.Close may be called more than once, so the later calls in the
                // catch and finally blocks do nothing further once it is closed here.
                sqlConn.Close();

                // An empty result only shows an alert and leaves the window open. The error paths
                // below cancel it.
                if (DSArticulos.Tables["TAlmacen"].Rows.Count <= 0)
                {
                    CMessageFunctions.ShowAlertMessage("No se ha encontrado Ningún Artículo en la Base de Datos.",
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Artículos en la B.D.");
                }

                // Focus moves to the grid bound to this table, so the user can start moving
                // through the results at once.
                gridAlmacen.Focus();
            }
            catch (Exception ex)
            {
                // Any failure while building the query, connecting or filling lands here. The
                // message includes the exception text, and then the window is cancelled.
                sqlConn.Close();
                CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener los Artículos de la Base" +
                    " de Datos.\n\nOcurrió un Error al Obtener los Medicamentos que Pertenecen al Almacén.\nError" +
                    " Ocurrido:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Artículos");

                this.sBtnCancelar_Click(null, null);
            }
            finally
            {
                // This block runs on both success and failure. Command and adapter are set to null
                // so the next loader creates fresh ones. sqlConn keeps pointing to the closed
                // connection.
                sqlConn.Close();
                sqlCommand = null;
                DAdapter = null;
            }
        }

        /// <summary>
        /// Carga el DataSet con los datos de los Artículos del Consejo
        /// </summary>
        private void CargarDSConsejo()
        {
            if (string.IsNullOrEmpty(CadenaConexion))
            {
                CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Artículos de la Base de Datos del" +
                    " Consejo.\n\nEn la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de Datos.",
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión");
                this.sBtnCancelar_Click(null, null);
                return;
            }

            try
            {
                // This query reads the Consejo catalogue table directly. NOLOCK lets the read go
                // ahead without waiting on other writers' locks, and the idx_nombre index is
                // forced to match the ORDER BY Nombre. A null PrecioVenta is shown as 0.00.
                sSQL =    "SELECT Nombre, Presentacion, Codigo, " + Environment.NewLine
                        + "Coalesce(PrecioVenta, 0.00) as PVP " + Environment.NewLine
                        + "FROM Consejo..Espepara WITH (NOLOCK index=idx_nombre) " + Environment.NewLine
                        + "ORDER BY Nombre";
                sqlConn = new SqlConnection(CadenaConexion);
                sqlConn.Open();

                sqlCommand = new SqlCommand(sSQL, sqlConn);
                DAdapter = new SqlDataAdapter();
                DAdapter.SelectCommand = sqlCommand;
                // As in CargarDSAlmacen, the table is cleared so that a reload replaces its rows.
                DSArticulos.Tables["TConsejo"].Clear();

                DAdapter.Fill(DSArticulos, "TConsejo");

                sqlConn.Close();

                // An empty Consejo catalogue only triggers an alert; the window stays open.
                if (DSArticulos.Tables["TConsejo"].Rows.Count <= 0)
                {
                    CMessageFunctions.ShowAlertMessage("No se ha encontrado Ningún Artículo en la Base de Datos.",
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Artículos en la B.D.");
                }

                gridConsejo.Focus();
            }
            catch (Exception ex)
            {
                sqlConn.Close();
                CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener los Artículos de la Base" +
                    " de Datos.\n\nOcurrió un Error al Obtener los Medicamentos que Pertenecen a la Base de Datos" +
                    " del Consejo.\nError Ocurrido:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE +
                    "Error al Obtener Artículos");

                // After the error message the window is cancelled, the same as when the connection
                // string is missing.
                this.sBtnCancelar_Click(null, null);
            }
            finally
            {
                sqlConn.Close();
                sqlCommand = null;
                DAdapter = null;
            }
        }

        /// <summary>
        /// Carga el DataSet que contiene los datos de todos los artículos de Bases Externas
        /// </summary>
        private void CargarDSExternas()
        {
            if (string.IsNullOrEmpty(CadenaConexion))
            {
                CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Artículos de las Bases" +
                    " Externas.\n\nEn la llamada a la Ventana no se especificó la Cadena de Conexión a la Base" +
                    " de Datos.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión");
                this.sBtnCancelar_Click(null, null);
                return;
            }

            try
            {
                // External-base articles come from Impor, with the VAT group description taken
                // from GrupoIva. Because of the LEFT JOINs, an article with no matching VAT group
                // keeps its row with a null TipoIVA. The Bexterna join matches on both the
                // provider and IdBase. Sorting by description and then IdBase places the same
                // article from several bases next to each other.
                this.sSQL =    "SELECT A.IdBase, " + Environment.NewLine
                             + "A.Descripcion, " + Environment.NewLine
                             + "Coalesce(A.Pvp, 0.00) as PVP, " + Environment.NewLine
                             + "Coalesce(A.Pvf, 0.00) as PVF, " + Environment.NewLine
                             + "A.Codigo, " + Environment.NewLine
                             + "I.Descripcion as TipoIVA, " + Environment.NewLine
                             + "A.IdArticuProveedor, " + Environment.NewLine
                             + "A.FechaActualizacion as FUA " + Environment.NewLine
                             + "FROM Impor A (NOLOCK) " + Environment.NewLine
                             + "LEFT JOIN Bexterna B (NOLOCK) ON A.XProv_IdProveedor = B.XProv_IdProveedor "
                             + "and A.IdBase = B.IdBase " + Environment.NewLine
                             + "LEFT JOIN GrupoIva I (NOLOCK) ON A.TipoIVA = I.IdGrupoIva " + Environment.NewLine
                             + "ORDER BY A.Descripcion, A.IdBase";
                sqlConn = new SqlConnection(CadenaConexion);
                sqlConn.Open();

                sqlCommand = new SqlCommand(this.sSQL, sqlConn);
                DAdapter = new SqlDataAdapter();
                DAdapter.SelectCommand = sqlCommand;
                // The table is cleared before Fill so that repeated loads do not add rows twice.
                DSArticulos.Tables["TExternas"].Clear();

                DAdapter.Fill(DSArticulos, "TExternas");

                sqlConn.Close();

                // An empty result is reported but not treated as an error.
                if (DSArticulos.Tables["TExternas"].Rows.Count <= 0)
                {
                    CMessageFunctions.ShowAlertMessage("No se ha encontrado Ningún Artículo en la Base de Datos.",
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Artículos en la B.D.");
                }

                gridExternas.Focus();
            }
            catch (Exception ex)
            {
                sqlConn.Close();
                CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener los Artículos de la Base" +
                    " de Datos.\n\nOcurrió un Error al Obtener los Medicamentos que Pertenecen a Bases Externas.\n" +
                    "Error Ocurrido:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Artículos");

                // Any failure closes the connection and cancels the window.
                this.sBtnCancelar_Click(null, null);
            }
            finally
            {
                sqlConn.Close();
                sqlCommand = null;
                DAdapter = null;
            }
        }

        /// <summary>
        /// Carga en el Dataset todos los Conjuntos
        /// </summary>
        private void CargarDSConjuntos()
        {
            if (string.IsNullOrEmpty(CadenaConexion))
            {
                CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Conjuntos Homogéneos en la Base"
                    + " de Datos.\n\nEn la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de"
                    + " Datos.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión");
                this.sBtnCancelar_Click(null, null);
                return;
            }

            try
            {
                // Only groups with IdGrupoGen below 500000 are loaded here. CargarDSPreciosMaximos
                // loads those at 500000 or above, so the two tables never share a row. Example:
                // group 499999 appears in TConjuntos and group 500000 in TPreciosMaximos.
                this.sSQL =   "SELECT IdGrupoGen, Descripcion, PrecioRef, PrecioMenor " + Environment.NewLine
                            + "FROM GRUPOGENERICO (NOLOCK) " + Environment.NewLine
                            + "WHERE IdGrupoGen < 500000 " + Environment.NewLine
                            + "ORDER BY Descripcion";
                sqlConn = new SqlConnection(CadenaConexion);
                sqlConn.Open();

                sqlCommand = new SqlCommand(this.sSQL, sqlConn);
                DAdapter = new SqlDataAdapter();
                DAdapter.SelectCommand = sqlCommand;
                // The table is emptied first so that a reload replaces its contents.
                DSArticulos.Tables["TConjuntos"].Clear();

                DAdapter.Fill(DSArticulos, "TConjuntos");

                sqlConn.Close();

                if (DSArticulos.Tables["TConjuntos"].Rows.Count <= 0)
                {
                    CMessageFunctions.ShowAlertMessage("No se ha encontrado Ningún Artículo en la Base de Datos.",
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Artículos en la B.D.");
                }

                gridConjuntos.Focus();
            }
            catch (Exception ex)
            {
                sqlConn.Close();
                CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener los Conjuntos de la Base" +
                    " de Datos.\n\nOcurrió un Error al Obtener los Conjuntos Homogéneos de la Base de Datos." +
                    "\nError Ocurrido:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Conjuntos");

                // The window is cancelled after the error, as in the other loaders.
                this.sBtnCancelar_Click(null, null);
            }
            finally
            {
                sqlConn.Close();
                sqlCommand = null;
                DAdapter = null;
            }
        }

        /// <summary>
        /// Carga en el Dataset los artículos del Conjunto seleccionado
        /// </summary>
        /// <param name="CodConjunto"></param>
        private void CargarDSArticulosConjunto(string CodConjunto)
        {
            // Unlike most of the other loaders, this one passes the form itself to
            // ShowErrorMessage as the message owner.
            if (string.IsNullOrEmpty(CadenaConexion))
            {
                CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Artículos en la Base de Datos.\n" +
                    "\nEn la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de Datos.",
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión", this);
                this.sBtnCancelar_Click(null, null);
                return;
            }

            // The flag is assigned inside the try, so an exception from GetExisteEFG is caught and
            // reported by the catch below.
            bool existeTblEFG = false;

            try
            {
                existeTblEFG = this.GetExisteEFG();
                // These existence flags decide which optional columns and joins go into the query.
                // Every optional SELECT fragment below has a matching JOIN fragment under the same
                // flag, and the two must stay paired.
                bool existeTblConsejoBP_ESTAESPE = CBDFarmatic.GetExisteTablaVista("BP_ESTAESPE", "Consejo", CadenaConexion);
                bool existeTblEtiquetasCOSVIDecreto = CBDFarmatic.GetExisteTablaVista("BP_ESTAESPE", "Consejo", CadenaConexion);
                bool existeTblAEM = CBDFarmatic.GetExisteTablaVista("EstadosAEM", "Consejo", CadenaConexion);
                bool existeTblROWA = CBDFarmatic.GetExisteTablaVista("ArticuRowa", string.Empty, CadenaConexion);
                bool isRobot = Robot_Util.GetInstalado(cRobot.IsRobotConfiguredForTerminalServer(CadenaConexion));
                // When the VGenearti view exists, it replaces the Genearti table and also supplies
                // the PrecioRef column.
                bool blnExisteVista = CBDFarmatic.GetExisteTablaVista("VGenearti", string.Empty, CadenaConexion);

                #region "Query"
                // Descripcion falls back step by step: the local article description first, then
                // the Consejo name plus presentation, and finally '<Artículo Desconocido>'.
                // Example: A.Descripcion null, C.Nombre 'X', C.Presentacion 'Y' gives 'X Y'. Pvp
                // follows the same idea: when the local price is null, the Consejo PrecioVenta is
                // used.
                sSQL =    "SELECT " + Environment.NewLine
                        + "CASE " + Environment.NewLine
                        + "   WHEN A.Descripcion is Null and C.Nombre is null THEN '<Artículo Desconocido>' " + Environment.NewLine
                        + "   WHEN A.Descripcion is Null and C.Nombre is not null THEN C.Nombre + ' ' + C.Presentacion " + Environment.NewLine
                        + "   ELSE A.Descripcion " + Environment.NewLine
                        + "END as Descripcion, " + Environment.NewLine
                        + "G.IdArticu, " + Environment.NewLine
                        + "CASE " + Environment.NewLine
                        + " WHEN Ax.EFG IS NULL THEN "
                        + Environment.NewLine
                        + (existeTblEFG ? "  CASE WHEN C.EFG = 'EFG' THEN 'EFG'" + Environment.NewLine
                        + "       ELSE ''" + Environment.NewLine
                        + "  END " : " '' ")
                        + Environment.NewLine
                        + "Else " + Environment.NewLine
                        + "  CASE " + Environment.NewLine
                        + "   WHEN Ax.Efg=1 THEN 'EFG'" + Environment.NewLine
                        + "   WHEN Ax.Efg=0 THEN ''" + Environment.NewLine
                        + " END " + Environment.NewLine
                        + "END as EFG, " + Environment.NewLine
                        + "CASE " + Environment.NewLine
                        + " WHEN A.Pvp is null THEN C.PrecioVenta " + Environment.NewLine
                        + " ELSE A.Pvp " + Environment.NewLine
                        + "END as Pvp, " + Environment.NewLine
                        + "A.StockActual, " + Environment.NewLine
                        + "A.FechaCaducidad " + Environment.NewLine;

                // PrecioRef is only selected when the query reads from the view, because the same
                // flag picks VGenearti in the FROM clause below.
                if (blnExisteVista)
                {
                    this.sSQL += ", G.PrecioRef";
                }

                // Indicar si el artículo es preferido
                this.sSQL += ", CASE WHEN (A.MarcaEx & 0x4000) <> 0 THEN Convert(bit,1) " + Environment.NewLine
                           + "  ELSE Convert(bit,0) END as EsPreferido " + Environment.NewLine;

                // EstadoComerc maps the BP_ESTAESPE description to 'ALTA', 'ALTA NO COMERC.', ''
                // when it is null, or 'BAJA' for any other value. When EstadosAEM exists, ' - '
                // and the AEM description are added to the ALTA, ALTA NO COMERC. and BAJA labels
                // whenever that description is not null. Example: 'ALTA' with AEM description 'Z'
                // gives 'ALTA - Z'.
                if (existeTblConsejoBP_ESTAESPE)
                {
                    this.sSQL +=   ",CASE " + Environment.NewLine
                                 + "    WHEN B.DESCRIPC = 'ALTA' THEN 'ALTA' "
                    			 + (existeTblAEM ? "+ CASE WHEN AEM.DESCRIPCION is null THEN '' ELSE ' - ' + AEM.DESCRIPCION END " + Environment.NewLine: Environment.NewLine)
                                 + "    WHEN B.DESCRIPC = 'ALTA NO COMERCIALIZADA' THEN 'ALTA NO COMERC.' "
                    			 + (existeTblAEM ? "+ CASE WHEN AEM.DESCRIPCION is null THEN '' ELSE ' - ' + AEM.DESCRIPCION END " + Environment.NewLine : Environment.NewLine)
                                 + "    WHEN B.DESCRIPC IS NULL THEN '' " + Environment.NewLine;

                    sSQL += "    ELSE 'BAJA' " + (existeTblAEM ? "+ CASE WHEN AEM.DESCRIPCION is null THEN '' ELSE ' - ' + AEM.DESCRIPCION END" + Environment.NewLine: Environment.NewLine)
                                + " END as EstadoComerc "
                        + Environment.NewLine;
                }

                // This is the same robot rule as the warehouse query: the column is added only
                // with its ArticuRowa join.
                if (existeTblROWA && isRobot)
                {
                    sSQL += ",CASE WHEN Coalesce(ROWA.IdArticu, '') = '' THEN 0 ELSE 1 END AS InRobot"
                             + Environment.NewLine;
                }

                // Both branches use the alias G, so the rest of the query refers to G without
                // change.
                if (blnExisteVista)
                {
                    sSQL += "FROM VGenearti G " + Environment.NewLine;
                }
                else
                {
                    sSQL += "FROM Genearti G " + Environment.NewLine;
                }

                // The Genearti rows drive the result. The LEFT JOINs keep set members that are
                // missing from Consejo or from the local ARTICU, which is why Descripcion and Pvp
                // need fallbacks. BP_ESTAESPE is joined only when EstadoComerc was selected from
                // it.
                sSQL += "LEFT JOIN CONSEJO..ESPEPARA C ON C.Codigo = G.IdArticu " + Environment.NewLine
                            + "LEFT JOIN ARTICU A ON A.IdArticu = G.IdArticu " + Environment.NewLine
                            + "LEFT JOIN ArticuAux Ax on A.IdArticu = Ax.CodigoArt " + Environment.NewLine
                            + (existeTblConsejoBP_ESTAESPE ? "LEFT JOIN Consejo..BP_ESTAESPE B ON C.CODESTA=B.CODESTA "
                                + Environment.NewLine:  string.Empty);

                // EspeciAux and EstadosAEM are joined together. The AEM alias is only read inside
                // EstadoComerc, so it only affects the result when BP_ESTAESPE also exists.
                sSQL += (existeTblAEM ? "LEFT JOIN Consejo..EspeciAux Ex on (Ex.CODIGO = C.CODIGO)" + Environment.NewLine +
                            "LEFT JOIN Consejo..EstadosAEM AEM on (AEM.CODESTADO = Ex.EstadoAEM)" + Environment.NewLine:
                            string.Empty);

                if (existeTblROWA && isRobot)
                {
                    this.sSQL +=   "LEFT JOIN ArticuRowa ROWA on (G.IdArticu = ROWA.IdArticu)"
                                 + Environment.NewLine;
                }

                // The set is filtered through a parameter, and ObtenerOrdenacion supplies the
                // ORDER BY. Passing false for incluirOrdenGalicia keeps the Dispensable term out
                // of this query. Passing the BP_ESTAESPE flag makes EstadoComerc sort only when
                // that column exists.
                sSQL +=   "WHERE G.IdGrupoGen = @CodConjunto"
                        + Environment.NewLine + Environment.NewLine + this.ObtenerOrdenacion(this.Tipo, existeTblConsejoBP_ESTAESPE, false);
                #endregion

                sqlConn = new SqlConnection(this.CadenaConexion);
                sqlConn.Open();

                sqlCommand = new SqlCommand(sSQL, sqlConn);
                // A null code is sent as an empty string. In ADO.NET, a parameter whose Value is
                // null counts as not supplied, and the command would fail.
                sqlCommand.Parameters.AddWithValue("@CodConjunto", CodConjunto ?? string.Empty);
                DAdapter = new SqlDataAdapter();
                DAdapter.SelectCommand = sqlCommand;
                DSArticulos.Tables["TArticulosConjunto"].Clear();

                // Unlike the other loaders, this one gives no empty-result alert and sets no grid
                // focus; an empty set just leaves the table empty.
                DAdapter.Fill(DSArticulos, "TArticulosConjunto");

                sqlConn.Close();
            }
            catch (Exception ex)
            {
                sqlConn.Close();
                CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener los Artículos de la Base" +
                    " de Datos.\n\nOcurrió un Error al Obtener los Medicamentos que Pertenecen al Conjunto" +
                    " Homogéneo Indicado.\nError Ocurrido:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE
                    + "Error al Obtener Artículos", this);

                // On failure the window is cancelled, and the message is owned by this form.
                this.sBtnCancelar_Click(null, null);
            }
            finally
            {
                sqlConn.Close();
                sqlCommand = null;
                DAdapter = null;
            }
        }

        /// <summary>
        /// Carga en el Dataset todos los Precios Máximos de referencia posibles
        /// </summary>
        private void CargarDSPreciosMaximos()
        {
            if (string.IsNullOrEmpty(CadenaConexion))
            {
                CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Precios Máximos en la Base"
                    + " de Datos.\n\nEn la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de"
                    + " Datos.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión");
                this.sBtnCancelar_Click(null, null);
                return;
            }

            try
            {
                // This query loads the complement of CargarDSConjuntos: only groups at or above
                // 500000. Unlike that query, it does not select PrecioMenor.
                sSQL =    "SELECT IdGrupoGen, Descripcion, PrecioRef " + Environment.NewLine
                        + "FROM GRUPOGENERICO (NOLOCK) " + Environment.NewLine
                        + "WHERE IdGrupoGen >= 500000 " + Environment.NewLine
                        + "ORDER BY Descripcion";
                sqlConn = new SqlConnection(CadenaConexion);
                sqlConn.Open();

                sqlCommand = new SqlCommand(sSQL, sqlConn);
                DAdapter = new SqlDataAdapter();
                DAdapter.SelectCommand = sqlCommand;
                // The table is cleared first so that a reload replaces its rows.
                DSArticulos.Tables["TPreciosMaximos"].Clear();

                DAdapter.Fill(DSArticulos, "TPreciosMaximos");

                sqlConn.Close();

                if (DSArticulos.Tables["TPreciosMaximos"].Rows.Count <= 0)
                {
                    CMessageFunctions.ShowAlertMessage("No se ha encontrado Ningún Artículo en la Base de Datos.",
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Artículos en la B.D.");
                }

                gridPMaximos.Focus();
            }
            catch (Exception ex)
            {
                sqlConn.Close();
                CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener los Artículos de la Base" +
                    " de Datos.\n\nOcurrió un Error al Obtener los Precios Máximos de la Base de Datos.\nError" +
                    " Ocurrido:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Artículos");

                // A failure cancels the window after the error message.
                this.sBtnCancelar_Click(null, null);
            }
            finally
            {
                sqlConn.Close();
                sqlCommand = null;
                DAdapter = null;
            }
        }

        /// <summary>
        /// Determina la ordenación del SELECT que busca los productos de un conjunto concreto
        /// </summary>
        /// <param name="tipo">Tipo de ordenación</param>
        /// <param name="existeTblConsejoBP_ESTAESPE"></param>
        /// <param name="incluirOrdenGalicia">Flag para indicar si se quiere orden en base a los dispensables</param>
        /// <returns></returns>
        private string ObtenerOrdenacion(CConfigParametros.SelectOrderConjuntos tipo, bool existeTblConsejoBP_ESTAESPE, bool incluirOrdenGalicia)
        {
            // The clause is built term by term. Before each term, the repeated guard adds "ORDER
            // BY " when the string is empty, or ", " when it already holds a finished term.
            // Because the Espepara term is always appended, every path returns at least that term,
            // the sort-type term and the description term.
            string orderGalicia = string.Empty;
            try
            {
                // Preferred articles come first, using the same MarcaEx bit test that the set
                // query selects as EsPreferido.
                if (this.OrdenarConPreferidos)
                {
                    orderGalicia = "ORDER BY CASE WHEN ( A.MarcaEx & 0x4000 ) <> 0 THEN Convert(bit,1) " +
                        "ELSE Convert(bit,0) END DESC" + Environment.NewLine;
                }

                // A finished term ends with a newline, not with ", " or "ORDER BY ", so this check
                // detects it and adds the separator before the next term.
                if (!string.IsNullOrEmpty(orderGalicia) && !orderGalicia.EndsWith(", ")
                    && !orderGalicia.EndsWith("ORDER BY "))
                {
                    orderGalicia += ", ";
                }
                else if (string.IsNullOrEmpty(orderGalicia))
                {
                    orderGalicia = "ORDER BY ";
                }

                // Ponemos los Espepara vacíos al final de la query
                orderGalicia += "CASE WHEN CoalEsce( Coalesce( A.Descripcion, C.Nombre + ' ' + C.Presentacion ), '' ) = '' THEN 0 ELSE 1 END DESC" + Environment.NewLine;

                // The Dispensable term is only added when the caller asks for it and both form
                // flags are set. CargarDSArticulosConjunto passes false, so its query never sorts
                // on Dispensable.
                if (incluirOrdenGalicia && vGaliciaPriorizado && ExisteTablaCatalogo)
                {
                    // Posibilidad de ordenación priorizada en Galicia
                    if (!string.IsNullOrEmpty(orderGalicia) && !orderGalicia.EndsWith(", ")
                        && !orderGalicia.EndsWith("ORDER BY "))
                    {
                        orderGalicia += ", ";
                    }
                    else if (string.IsNullOrEmpty(orderGalicia))
                    {
                        orderGalicia = "ORDER BY ";
                    }

                    orderGalicia += "Dispensable DESC" + Environment.NewLine;
                }

                if (!string.IsNullOrEmpty(orderGalicia) && !orderGalicia.EndsWith(", ")
                    && !orderGalicia.EndsWith("ORDER BY "))
                {
                    orderGalicia += ", ";
                }
                else if (string.IsNullOrEmpty(orderGalicia))
                {
                    orderGalicia = "ORDER BY ";
                }

                // The configured type sets the main price, stock, EFG or expiry sort. Example: PVP
                // puts the cheapest article first, using the Consejo price when there is no local
                // one, and breaks ties by higher stock. STOCK swaps those two keys.
                switch (tipo)
                {
                    case CConfigParametros.SelectOrderConjuntos.PVP:
                        orderGalicia += "Coalesce( A.Pvp, C.PrecioVenta ) ASC, A.StockActual DESC" + Environment.NewLine;
                        break;
                    case CConfigParametros.SelectOrderConjuntos.STOCK:
                        orderGalicia += "A.StockActual DESC, Coalesce( A.Pvp, C.PrecioVenta ) ASC" + Environment.NewLine;
                        break;
                    case CConfigParametros.SelectOrderConjuntos.EFG_PVP_STOCK:
                        // Because of EFG DESC, rows with 'EFG' come before rows with '', since
                        // 'EFG' sorts after the empty string.
                        orderGalicia += "EFG DESC, Coalesce( A.Pvp, C.PrecioVenta ) ASC, A.StockActual DESC" + Environment.NewLine;
                        break;
                    case CConfigParametros.SelectOrderConjuntos.EFG_STOCK_PVP:
                        orderGalicia += "EFG DESC, A.StockActual DESC, Coalesce( A.Pvp, C.PrecioVenta ) ASC" +
                            Environment.NewLine;
                        break;
                    case CConfigParametros.SelectOrderConjuntos.FECHA_PVP_STOCK:
                        // A row whose FechaCaducidad is null, or casts to -2, gets 1 and sorts
                        // after rows with a usable date. Among the dated rows, the earliest expiry
                        // comes first, followed by price and stock.
                        orderGalicia += "(CASE WHEN ( FechaCaducidad IS NULL ) OR ( CAST( FechaCaducidad AS INT ) = -2 )" +
                            " THEN 1 ELSE 0 END) ASC, FechaCaducidad ASC, Coalesce( A.Pvp, C.PrecioVenta ) ASC" +
                            ", A.StockActual DESC" + Environment.NewLine;
                        break;
                    case CConfigParametros.SelectOrderConjuntos.FECHA_STOCK_PVP:
                        orderGalicia += "(CASE WHEN ( FechaCaducidad IS NULL ) OR ( CAST( FechaCaducidad AS INT ) = -2 )" +
                            " THEN 1 ELSE 0 END) ASC, FechaCaducidad ASC, A.StockActual DESC" +
                            ", Coalesce( A.Pvp, C.PrecioVenta ) ASC" + Environment.NewLine;
                        break;
                    // An unlisted type falls back to the PVP ordering.
                    default:
                        orderGalicia += "Coalesce( A.Pvp, C.PrecioVenta ) ASC, A.StockActual DESC" +
                            Environment.NewLine;
                        // Orden por defecto.
                        break;
                }

                // EstadoComerc is sorted only when the caller says BP_ESTAESPE exists, because
                // otherwise the SELECT has no such column.
                if (existeTblConsejoBP_ESTAESPE)
                {
                    if (!string.IsNullOrEmpty(orderGalicia) && !orderGalicia.EndsWith(", ")
                        && !orderGalicia.EndsWith("ORDER BY "))
                    {
                        orderGalicia += ", ";
                    }
                    else if (string.IsNullOrEmpty(orderGalicia))
                    {
                        orderGalicia = "ORDER BY ";
                    }

                    orderGalicia += "EstadoComerc ASC" + Environment.NewLine;
                }

                if (!string.IsNullOrEmpty(orderGalicia) && !orderGalicia.EndsWith(", ")
                    && !orderGalicia.EndsWith("ORDER BY "))
                {
                    orderGalicia += ", ";
                }
                else if (string.IsNullOrEmpty(orderGalicia))
                {
                    orderGalicia = "ORDER BY ";
                }

                // The last tiebreaker uses the same description fallback as the SELECT. Example
                // with preferred ordering off, type STOCK and the BP table present: ORDER BY
                // Espepara-empty test DESC, A.StockActual DESC, price ASC, EstadoComerc ASC,
                // description.
                orderGalicia += "Coalesce( A.Descripcion, C.Nombre + ' ' + C.Presentacion)" + Environment.NewLine;
            }
            catch (Exception ex)
            {
                // On an exception the error is shown and whatever text was built so far is still
                // returned to the caller.
                CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener la ordenación " +
                    "correcta de los productos.\n\nError Ocurrido:\n" + ex.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Ordenación");
            }

            return orderGalicia;
        }
        #endregion
    }
}
