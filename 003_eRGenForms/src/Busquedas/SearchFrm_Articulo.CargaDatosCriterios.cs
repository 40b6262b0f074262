/*
 * Loads the article-search DataSet tables from SQL Server for several criteria: articles of a
 * price-cap group, the list of active ingredients, articles with a given ingredient strength, and
 * therapeutic VMPP groups with their articles. The five loaders share the form's sSQL, sqlConn,
 * sqlCommand and DAdapter fields. Each one checks CadenaConexion, builds its query, opens a new
 * connection, clears the target table and fills it through the adapter. The query adds some
 * columns and joins only when schema probes find the tables or columns they need. On a missing
 * connection string or any exception it shows an error and runs the cancel button handler, and its
 * finally block closes the connection and drops the command and adapter.
 */
using System;
using System.Windows.Forms;
using valsaVia;
using System.Data.SqlClient;
using eRGenFunctions;

namespace eRGenForms.Busquedas
{
	public partial class SearchFrm_Articulo : System.Windows.Forms.Form
	{
		#region ARTICLE SEARCH BY VARIOUS CRITERIAS

		/// <summary>
		/// Fills TArticulosPMaximos with the articles whose Genearti group is CodConjunto. Which
		/// columns appear depends on four probes plus vGaliciaPriorizado and ExisteTablaCatalogo,
		/// so the shape of the resulting table can differ from one database to another.
		/// </summary>
		private void CargarDSArticulosPMaximo(string CodConjunto)
		{
			// Without a connection string nothing is queried: the cancel handler is called with a
			// null sender and null args, and the method returns before building any SQL.
			if (String.IsNullOrEmpty(CadenaConexion))
			{
				CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Artículos en la Base de Datos.\n\n" +
					"En la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de Datos.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión", this);
				this.sBtnCancelar_Click(null, null);
				return;
			}
			try
			{
				// Schema probes: BP_ESTAESPE and EstadosAEM in the Consejo database, and
				// ArticuRowa in the current one. Each flag guards both a selected column and the
				// join it reads from, so the query never names a table that is not there.
				bool ExisteTablaAEM = CBDFarmatic.GetExisteTablaVista("BP_ESTAESPE", "Consejo", CadenaConexion);
				bool ExisteTablaExEfe = CBDFarmatic.GetExisteTablaVista("EstadosAEM", "Consejo", CadenaConexion);
				bool ExisteTablaRobot = CBDFarmatic.GetExisteTablaVista("ArticuRowa", String.Empty, CadenaConexion);
				// The robot column and join are added only when ArticuRowa exists and this check
				// also reports the robot as installed.
				bool RobotHabilitado = valsaVia.Robot.Robot_Util.GetInstalado(valsaVia.Robot.cRobot.IsRobotConfiguredForTerminalServer(CadenaConexion));


				// Descripcion prefers the local Articu text and falls back to catalog name plus
				// presentation; in SQL that fallback is NULL if either part is NULL. Pvp likewise
				// prefers A.Pvp over C.PrecioVenta.
				sSQL = "SELECT " + Environment.NewLine +
						"Coalesce( A.Descripcion, C.Nombre + ' ' + C.Presentacion ) as Descripcion, " + Environment.NewLine +
						"G.IdArticu, " +  Environment.NewLine +
						"Coalesce( A.Pvp, C.PrecioVenta ) as Pvp, " + Environment.NewLine +
						"A.StockActual, " + Environment.NewLine +
						"A.FechaCaducidad, " + Environment.NewLine;
				// In the Galicia branch, Dispensable replaces the EFG column. The same condition
				// is repeated at the joins so F is joined exactly when it is referenced. Because
				// the join is restricted to 'NODIS', F.CODVALORATO is either 'NODIS' (giving 'No')
				// or NULL for unmatched articles (giving 'Sí').
				if (vGaliciaPriorizado && ExisteTablaCatalogo){
					sSQL += "CASE WHEN(F.CODVALORATO = 'NODIS') THEN 'No' ELSE 'Sí' END as Dispensable,  " + Environment.NewLine;
				}
				// EsPreferido tests bit 0x4000 of MarcaEx: MarcaEx 0x4001 gives 1, 0x0001 gives 0.
				// Every column appended after this one starts with its own leading comma, so the
				// fragments must keep this order.
				sSQL += "CASE WHEN (A.MarcaEx & 0x4000) <> 0 THEN Convert(bit,1) " + Environment.NewLine +
						"ELSE Convert(bit,0) END as EsPreferido " + Environment.NewLine;
				// EFG uses the catalog flag C.EFG when the article has no ArticuAux value.
				// Otherwise Ax.Efg 1 gives 'EFG' and 0 gives ''. Any other Ax.Efg value yields
				// NULL because the inner CASE has no ELSE.
				if (!vGaliciaPriorizado || !ExisteTablaCatalogo){
					sSQL += ",CASE  " + Environment.NewLine +
							"WHEN Ax.EFG IS NULL THEN " + Environment.NewLine +
							"  CASE  " + Environment.NewLine +
							"  WHEN C.EFG = 'EFG' THEN 'EFG' " + Environment.NewLine +
							"   ELSE '' " + Environment.NewLine +
							"  END  " + Environment.NewLine +
							"ELSE  " + Environment.NewLine +
							"  CASE  " + Environment.NewLine +
							"   WHEN Ax.Efg=1 THEN 'EFG' " + Environment.NewLine +
							"   WHEN Ax.Efg=0 THEN '' " + Environment.NewLine +
							"  END " + Environment.NewLine +
							"END as EFG  " + Environment.NewLine;
				}

				if (ExisteTablaAEM == true)
				{
					// EstadoComerc maps the catalog status text to ALTA, ALTA NO COMERC., '' or
					// BAJA. When EstadosAEM exists it also appends ' - ' plus the AEM description.
					// Example: DESCRIPC 'ALTA' with AEM.DESCRIPCION 'X' gives 'ALTA - X'; with a
					// NULL description it stays 'ALTA'.
					sSQL += ",CASE " + Environment.NewLine +
						"    WHEN B.DESCRIPC = 'ALTA' THEN 'ALTA' " +
						(ExisteTablaExEfe ? "+ CASE WHEN AEM.DESCRIPCION is null THEN '' ELSE ' - ' + AEM.DESCRIPCION END " + Environment.NewLine : Environment.NewLine)  +
						"    WHEN B.DESCRIPC = 'ALTA NO COMERCIALIZADA' THEN 'ALTA NO COMERC.' " + 
						(ExisteTablaExEfe ? "+ CASE WHEN AEM.DESCRIPCION is null THEN '' ELSE ' - ' + AEM.DESCRIPCION END " + Environment.NewLine : Environment.NewLine) +
						"    WHEN B.DESCRIPC IS NULL THEN '' " + Environment.NewLine +
						"    ELSE 'BAJA' " +
						(ExisteTablaExEfe ? "+ CASE WHEN AEM.DESCRIPCION is null THEN '' ELSE ' - ' + AEM.DESCRIPCION END" + Environment.NewLine : Environment.NewLine) +
						" END as EstadoComerc " + Environment.NewLine;
				}

				if (ExisteTablaRobot && RobotHabilitado) {
					// InRobot is 1 when a matching ArticuRowa row exists and 0 when the left join
					// found none, because the NULL id is coalesced to ''.
					sSQL += ",CASE WHEN Coalesce(ROWA.IdArticu, '') = '' THEN 0 ELSE 1 END AS InRobot" + Environment.NewLine;
				}

				// Genearti drives the query, so every member of the group is listed even if it is
				// absent from the catalog or from Articu; those columns then come back NULL.
				sSQL += "FROM Genearti G " + Environment.NewLine +
						"LEFT JOIN CONSEJO..ESPEPARA C ON C.Codigo = G.IdArticu " + Environment.NewLine +
						"LEFT JOIN ARTICU A ON A.IdArticu = G.IdArticu " + Environment.NewLine;
				if (vGaliciaPriorizado && ExisteTablaCatalogo)
				{
					// SUBSTRING with start 0 and length 7 returns the first six characters in SQL
					// Server, so an Especod of 1234567 is compared as '123456' against G.IdArticu.
					sSQL += "LEFT JOIN CONSEJO..BP_FARMADAT F ON SUBSTRING(CAST(F.Especod AS varchar), 0, 7) = G.IdArticu " + Environment.NewLine +
							"AND F.CODVALORATO = 'NODIS' " + Environment.NewLine;
				}
				else
				{
					// Ax is joined only outside the Galicia branch, matching the EFG column that
					// reads it.
					sSQL += "LEFT JOIN ArticuAux Ax on A.IdArticu = Ax.CodigoArt " + Environment.NewLine;
				}

				if (ExisteTablaAEM == true)
					sSQL += "LEFT JOIN Consejo..BP_ESTAESPE B ON C.CODESTA=B.CODESTA " + Environment.NewLine;
				if (ExisteTablaExEfe == true)
				{
					// Ex is joined here only to reach its AEM status code; this pair of joins
					// backs the AEM suffix added to EstadoComerc.
					sSQL += "LEFT JOIN Consejo..EspeciAux Ex on (Ex.CODIGO = C.CODIGO)" + Environment.NewLine;
					sSQL += "LEFT JOIN Consejo..EstadosAEM AEM on (AEM.CODESTADO = Ex.EstadoAEM)" + Environment.NewLine;
				}
				if (ExisteTablaRobot && RobotHabilitado) {
					sSQL += "LEFT JOIN ArticuRowa ROWA on (G.IdArticu = ROWA.IdArticu)" + Environment.NewLine;
				}
				// The ORDER BY text comes from ObtenerOrdenacion. It receives the search type,
				// whether the AEM table exists, and true for this search; the VMPP search passes
				// false.
				sSQL += "WHERE G.IdGrupoGen = @CodConjunto " + Environment.NewLine + Environment.NewLine +
						ObtenerOrdenacion(Tipo, ExisteTablaAEM, true);


				// A new connection is opened for each load and stored in the shared field so the
				// catch and finally blocks can close it.
				sqlConn = new System.Data.SqlClient.SqlConnection(CadenaConexion);
				sqlConn.Open();
				sqlCommand = new System.Data.SqlClient.SqlCommand(sSQL, sqlConn);
				// A null group code is sent as an empty string rather than as a null parameter
				// value.
				sqlCommand.Parameters.AddWithValue("@CodConjunto", CodConjunto ?? String.Empty);
				DAdapter = new System.Data.SqlClient.SqlDataAdapter();
				DAdapter.SelectCommand = sqlCommand;
				// Clearing first makes Fill replace the previous result instead of adding to it.
				// The table is indexed by name before Fill, so it must already be defined in
				// DSArticulos.
				DSArticulos.Tables["TArticulosPMaximos"].Clear();
				DAdapter.Fill(DSArticulos, "TArticulosPMaximos");
				sqlConn.Close();
			}
			catch (System.Exception Error)
			{
				sqlConn.Close();
				// The exception message is shown and the cancel handler runs. The finally block
				// then closes the connection again, which SqlConnection.Close allows.
				CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener los Artículos de la Base de Datos.\n\n" +
					"Ocurrió un Error al Obtener los Medicamentos que Pertenecen al Acuerdo de Precio Máximo indicado.\n" +
					"Error Ocurrido:\n" + Error.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Artículos");

				this.sBtnCancelar_Click(null, null);
			}
			finally
			{
				// Runs on every path after the guard. The command and adapter fields are nulled so
				// each load creates its own, while sqlConn keeps its closed instance.
				sqlConn.Close();
				sqlCommand = null;
				DAdapter = null;
			}
		}

		/// <summary>
		/// Fills TPrincipioActivo with each distinct active ingredient, amount and unit from the
		/// Consejo composition table, sorted by ingredient name. These three values are the ones
		/// CargarDSArticulosPActivo filters on.
		/// </summary>
		private void CargarDSPrincipiosActivos()
		{
			if (String.IsNullOrEmpty(CadenaConexion))
			{
				CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Principios Activos en la Base de Datos.\n\n" +
					"En la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de Datos.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión");
				this.sBtnCancelar_Click(null, null);
				return;
			}
			try
			{
				sSQL = "SELECT distinct C.Pactivo, A.Nombre, C.Cantidad, C.Unidad " + Environment.NewLine +
						"FROM consejo..compos C " + Environment.NewLine +
						"INNER JOIN CONSEJO..ACTI A ON C.Pactivo = A.Codigo " + Environment.NewLine +
						"ORDER BY A.NOMBRE ";
				sqlConn = new System.Data.SqlClient.SqlConnection(CadenaConexion);
				sqlConn.Open();
				sqlCommand = new System.Data.SqlClient.SqlCommand(sSQL, sqlConn);
				DAdapter = new System.Data.SqlClient.SqlDataAdapter();
				DAdapter.SelectCommand = sqlCommand;
				DSArticulos.Tables["TPrincipioActivo"].Clear();
				DAdapter.Fill(DSArticulos, "TPrincipioActivo");
				sqlConn.Close();
				// An empty result is reported as an alert, not as an error, and the grid still
				// receives focus.
				if (DSArticulos.Tables["TPrincipioActivo"].Rows.Count <= 0)
				{
					CMessageFunctions.ShowAlertMessage("No se ha encontrado Ningún Artículo en la Base de Datos.",
						GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Artículos en la B.D.");
				}
				gridPrincipiosActivos.Focus();
			}
			catch (System.Exception Error)
			{
				sqlConn.Close();
				CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener los Principios Activos de la Base de Datos.\n\n" +
					"Ocurrió un Error al Obtener los Principios Activos de la Base de Datos.\n" +
					"Error Ocurrido:\n" + Error.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Principios Activos");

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
		/// Fills TArticulosPActivo with catalog products that contain CodPrincipioActivo at the
		/// given amount and unit. The inner join keeps only products present in Espepara; local
		/// price and stock are added when the product exists in Articu.
		/// </summary>
		private void CargarDSArticulosPActivo(string CodPrincipioActivo, string Cantidad, string UnidadMedida)
		{
			if (String.IsNullOrEmpty(CadenaConexion))
			{
				CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Artículos en la Base de Datos.\n\n" +
					"En la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de Datos.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión", this);
				this.sBtnCancelar_Click(null, null);
				return;
			}

			bool ExisteEFG = false;
			try
			{
				// When Espepara lacks an EFG column, the fallback branch selects '' so the query
				// does not name a missing column.
				ExisteEFG = GetExisteEFG();

				sSQL = "SELECT " + Environment.NewLine +
				       "E.Codigo, E.Nombre, E.Presentacion, " + Environment.NewLine +
				       "Case " + Environment.NewLine +
				       "When A.Pvp is null THEN E.PrecioVenta " + Environment.NewLine +
				       "else A.Pvp " + Environment.NewLine +
				       "end as PrecioVenta, " + Environment.NewLine +
				       "Case " + Environment.NewLine +
				       " When Ax.EFG IS NULL then " + Environment.NewLine +
				       (ExisteEFG ? 
				       	"  Case " + Environment.NewLine +
				       	"   when E.EFG = 'EFG' then 'EFG'" + Environment.NewLine +
				       	"   else ''" + Environment.NewLine +
				       	"  end " 
				       	: 
				       	" '' ") + Environment.NewLine +
				       "Else " + Environment.NewLine +
				       "  Case " + Environment.NewLine +
				       "   When Ax.Efg=1 THEN 'EFG'" + Environment.NewLine +
				       "   When Ax.Efg=0 THEN ''" + Environment.NewLine +
				       "  end" + Environment.NewLine +
				       "end as EFG, " + Environment.NewLine +
				       "A.StockActual " + Environment.NewLine +
				       "FROM consejo..compos C " + Environment.NewLine +
				       "INNER JOIN Consejo..Espepara E on E.Codigo=C.Codigo " + Environment.NewLine +
				       "LEFT JOIN Articu A on A.IdArticu=C.Codigo " + Environment.NewLine +
				       "LEFT JOIN ArticuAux Ax on E.Codigo = Ax.CodigoArt " + Environment.NewLine +
				       "WHERE Pactivo = @Pactivo" +
				       " and Cantidad = @Cantidad" +
				       " and Unidad = @Unidad " + Environment.NewLine +
				       "ORDER BY E.Nombre, E.Presentacion";

				sqlConn = new System.Data.SqlClient.SqlConnection(CadenaConexion);
				sqlConn.Open();
				sqlCommand = new System.Data.SqlClient.SqlCommand(sSQL, sqlConn);
				sqlCommand.Parameters.AddWithValue("@Pactivo", CodPrincipioActivo ?? String.Empty);
				// Cantidad arrives as text. A decimal comma is turned into a point before parsing
				// with the invariant culture, so '2,5' becomes 2.5. Null or non-numeric text
				// throws here, and the catch turns that into an error message and a cancel.
				sqlCommand.Parameters.AddWithValue("@Cantidad", Convert.ToDecimal(Cantidad.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture));
				sqlCommand.Parameters.AddWithValue("@Unidad", UnidadMedida ?? String.Empty);
				DAdapter = new System.Data.SqlClient.SqlDataAdapter();
				DAdapter.SelectCommand = sqlCommand;
				DSArticulos.Tables["TArticulosPActivo"].Clear();
				DAdapter.Fill(DSArticulos, "TArticulosPActivo");
				sqlConn.Close();
			}
			catch (System.Exception Error)
			{
				sqlConn.Close();
				CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener los Artículos de la Base de Datos.\n\n" +
					"Ocurrió un Error al Obtener los Medicamentos que Pertenecen al Principio Activo indicado.\n" +
					"Error Ocurrido:\n" + Error.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Artículos", this);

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
		/// Fills dTGruposVMPP with every therapeutic VMPP group code and description, read with
		/// NOLOCK and ordered by description.
		/// </summary>
		private void CargarDSGruposVMPP()
		{
			if (String.IsNullOrEmpty(CadenaConexion))
			{
				CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de Grupos Terapéuticos VMPP en la Base de Datos.\n\n" +
					"En la llamada a la Ventana no se especificó la Cadena de Conexión a la Base de Datos.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión");
				this.sBtnCancelar_Click(null, null);
				return;
			}
			try
			{
				sSQL = "SELECT Codigo, Descripcion" + Environment.NewLine +
						"FROM Consejo..GTVMPP (NOLOCK) " + Environment.NewLine +
						"ORDER BY Descripcion";
				sqlConn = new System.Data.SqlClient.SqlConnection(CadenaConexion);
				sqlConn.Open();
				sqlCommand = new System.Data.SqlClient.SqlCommand(sSQL, sqlConn);
				DAdapter = new System.Data.SqlClient.SqlDataAdapter();
				DAdapter.SelectCommand = sqlCommand;
				dTGruposVMPP.Clear();
				// Fill targets DSArticulos by this table's name, so dTGruposVMPP must be that
				// DSArticulos table for the rows to reach it and for the count check below.
				DAdapter.Fill(DSArticulos, dTGruposVMPP.TableName);
				sqlConn.Close();
				if (dTGruposVMPP.Rows.Count <= 0)
				{
					CMessageFunctions.ShowAlertMessage("No se ha encontrado ningún artículo en la Base de Datos.",
						GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Artículos en la B.D.");
				}
				gridGruposVMPP.Focus();
			}
			catch (System.Exception Error)
			{
				sqlConn.Close();
				CMessageFunctions.ShowErrorMessage("Error inesperado al intentar obtener los Grupos de la Base de Datos.\n\n" +
					"Ocurrió un error al obtener los grupos terapéuticos VMPP de la Base de Datos.\n" +
					"Error ocurrido:\n" + Error.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Grupos");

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
		/// Fills dTArticulosGrupoVMPP with the products of VMPP group CodGrupoVMPP. Unlike the
		/// price-cap search, it starts from Consejo's EspeciAux, so only products listed there
		/// appear, and it adds PrecioRef.
		/// </summary>
		private void CargarDSArticulosGrupoVMPP(string CodGrupoVMPP)
		{
			if (String.IsNullOrEmpty(CadenaConexion))
			{
				CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de artículos en la Base de Datos.\n\n" +
					"En la llamada a la ventana no se especificó la cadena de conexión a la Base de Datos.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Cadena de Conexión", this);
				this.sBtnCancelar_Click(null, null);
				return;
			}

			//por compatibilidad con Bases de Datos más antiguas
			if (CBDFarmatic.GetExisteTablaVista("EspeciAux", "Consejo", CadenaConexion) == false)
			{
				// EspeciAux is the FROM table of the query, so without it the search stops here
				// with a message instead of failing inside SQL.
				CMessageFunctions.ShowErrorMessage("No se pudo ejecutar la búsqueda de artículos en la Base de Datos.\n\n" +
					"La Base de Datos del Consejo no está suficientemente actualizada y faltan tablas.",
					GlobalProperties.STR_MESSAGEBOX_PRETITLE + "B.D. Consejo No Actualizada", this);
				this.sBtnCancelar_Click(null, null);
				return;
			}

			bool ExisteEFG = false;
			try
			{
				ExisteEFG = GetExisteEFG();
				bool ExisteTablaAEM = CBDFarmatic.GetExisteTablaVista("BP_ESTAESPE", "Consejo", CadenaConexion);
				bool ExisteTablaExEfe = CBDFarmatic.GetExisteTablaVista("EstadosAEM", "Consejo", CadenaConexion);
				bool ExisteTablaRobot = CBDFarmatic.GetExisteTablaVista("ArticuRowa", String.Empty, CadenaConexion);
				bool RobotHabilitado = valsaVia.Robot.Robot_Util.GetInstalado(valsaVia.Robot.cRobot.IsRobotConfiguredForTerminalServer(CadenaConexion));

				// Descripcion shows '<Artículo Desconocido>' only when both the local and the
				// catalog name are NULL. IdArticu comes from EspeciAux, so it is filled even for
				// unknown articles.
				sSQL = "SELECT " + Environment.NewLine +
				      "CASE " + Environment.NewLine +
				      "   WHEN A.Descripcion is Null and C.Nombre is null THEN '<Artículo Desconocido>' " + Environment.NewLine +
				      "   WHEN A.Descripcion is Null and C.Nombre is not null THEN C.Nombre + ' ' + C.Presentacion " + Environment.NewLine +
				      "   ELSE A.Descripcion " + Environment.NewLine +
				      "END as Descripcion, " + Environment.NewLine +
				      "Ex.CODIGO as IdArticu, " + Environment.NewLine +
				      "CASE " + Environment.NewLine +
				      " WHEN Ax.EFG IS NULL THEN " + Environment.NewLine +
				      (ExisteEFG ?
				      	"  CASE WHEN C.EFG = 'EFG' THEN 'EFG'" + Environment.NewLine +
				      	"       ELSE ''" + Environment.NewLine +
				      	"  END "
				      	:
				      	" '' ")
				      + Environment.NewLine +
				      "Else " + Environment.NewLine +  
				      "  CASE " + Environment.NewLine +
				      "   WHEN Ax.Efg=1 THEN 'EFG'" + Environment.NewLine +
				      "   WHEN Ax.Efg=0 THEN ''" + Environment.NewLine +
				      " END " + Environment.NewLine +
				      "END as EFG, " + Environment.NewLine +
				      "CASE " + Environment.NewLine +
				      " WHEN A.Pvp is null THEN C.PrecioVenta " + Environment.NewLine +
				      " ELSE A.Pvp " + Environment.NewLine +
				      "END as Pvp, " + Environment.NewLine +
				      "A.StockActual, " + Environment.NewLine +
				      "A.FechaCaducidad " + Environment.NewLine;
				// A missing reference price comes back as 0 rather than NULL.
				sSQL += ", Coalesce(Ex.PRef, 0) AS PrecioRef";
				sSQL += ", CASE WHEN (A.MarcaEx & 0x4000) <> 0 THEN Convert(bit,1) " + Environment.NewLine +
				      "  ELSE Convert(bit,0) END as EsPreferido " + Environment.NewLine;

				if (ExisteTablaAEM == true)
				{
					sSQL += ",CASE " + Environment.NewLine +
						"    WHEN B.DESCRIPC = 'ALTA' THEN 'ALTA' " +
						(ExisteTablaExEfe ? "+ CASE WHEN AEM.DESCRIPCION is null THEN '' ELSE ' - ' + AEM.DESCRIPCION END " + Environment.NewLine : Environment.NewLine) +
						"    WHEN B.DESCRIPC = 'ALTA NO COMERCIALIZADA' THEN 'ALTA NO COMERC.' " +
						(ExisteTablaExEfe ? "+ CASE WHEN AEM.DESCRIPCION is null THEN '' ELSE ' - ' + AEM.DESCRIPCION END " + Environment.NewLine : Environment.NewLine) +
						"    WHEN B.DESCRIPC IS NULL THEN '' " + Environment.NewLine +
				        "    ELSE 'BAJA' " +
						(ExisteTablaExEfe ? "+ CASE WHEN AEM.DESCRIPCION is null THEN '' ELSE ' - ' + AEM.DESCRIPCION END" + Environment.NewLine : Environment.NewLine) +
						" END as EstadoComerc " + Environment.NewLine;
				}

				if (ExisteTablaRobot && RobotHabilitado) {
					sSQL += ",CASE WHEN Coalesce(ROWA.IdArticu, '') = '' THEN 0 ELSE 1 END AS InRobot" + Environment.NewLine;
				}

				// The inner join keeps only EspeciAux rows whose GTVMPP matches an existing group;
				// the WHERE clause then narrows the result to the requested group.
				sSQL += "FROM Consejo..EspeciAux Ex INNER JOIN Consejo..GTVMPP G ON Ex.GTVMPP = G.CODIGO" + Environment.NewLine;
				sSQL += "LEFT JOIN CONSEJO..ESPEPARA C ON C.Codigo = Ex.CODIGO " + Environment.NewLine +
						"LEFT JOIN ARTICU A ON A.IdArticu = Ex.CODIGO " + Environment.NewLine +
						"LEFT JOIN ArticuAux Ax on A.IdArticu = Ax.CodigoArt " + Environment.NewLine;

				if (ExisteTablaAEM == true)
					sSQL += "LEFT JOIN Consejo..BP_ESTAESPE B ON C.CODESTA=B.CODESTA " + Environment.NewLine;
				// As in the price-cap search, this join and the AEM suffix are added only when the
				// EstadosAEM table exists.
				if (ExisteTablaExEfe == true)
					sSQL += "LEFT JOIN Consejo..EstadosAEM AEM on (AEM.CODESTADO = Ex.EstadoAEM)" + Environment.NewLine;
				if (ExisteTablaRobot && RobotHabilitado) {
					sSQL += "LEFT JOIN ArticuRowa ROWA on (Ex.CODIGO = ROWA.IdArticu)" + Environment.NewLine;
				}
				// Passing false tells ObtenerOrdenacion that this is the VMPP query rather than
				// the price-cap one.
				sSQL +=	"WHERE G.CODIGO = @CodGrupoVMPP" + Environment.NewLine + Environment.NewLine +
						ObtenerOrdenacion(Tipo, ExisteTablaAEM, false);

				sqlConn = new SqlConnection(CadenaConexion);
				sqlConn.Open();
				sqlCommand = new SqlCommand(sSQL, sqlConn);
				sqlCommand.Parameters.AddWithValue("@CodGrupoVMPP", CodGrupoVMPP ?? String.Empty);
				DAdapter = new SqlDataAdapter();
				DAdapter.SelectCommand = sqlCommand;
				dTArticulosGrupoVMPP.Clear();
				DAdapter.Fill(DSArticulos, dTArticulosGrupoVMPP.TableName);
				sqlConn.Close();
			}
			catch (System.Exception Error)
			{
				sqlConn.Close();
				CMessageFunctions.ShowErrorMessage("Error inesperado al intentar obtener los artículos de la Base de Datos.\n\n" +
					"Ocurrió un error al obtener los medicamentos que pertenecen al grupo terapéutico VMPP indicado.\n" +
					"Error ocurrido:\n" + Error.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener Artículos", this);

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
		/// True when Consejo..Espepara has an EFG column. Both product searches call this before
		/// building their EFG expression.
		/// </summary>
		private bool GetExisteEFG(){
			return CBDFarmatic.GetExisteColumna("EFG", "Espepara", "Consejo", CadenaConexion);
		}

		/// <summary>
		/// Reports whether Consejo..BP_Farmadat exists as a table or view.
		/// </summary>
		private bool GetExisteCatalogoGalicia(){
			return CBDFarmatic.GetExisteTablaVista("BP_Farmadat", "Consejo", CadenaConexion);	
		}
		
		/// <summary>
		/// Disposes the designer component container only on an explicit dispose, then lets the
		/// base Form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion	
	}
}
