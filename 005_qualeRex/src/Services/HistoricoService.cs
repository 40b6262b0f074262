/*
 * Keeps a history of dispensed prescriptions in the QualeRex_Ventas table and reads it back for
 * the rest of the program. Buscar and both Insertar overloads first call ComprobarExiste. That
 * method creates the table when it is absent and runs guarded schema steps, so they run again on
 * every such call. Inserts map a prescription, one of two dispensation request shapes and a sale
 * onto one row. Searches and lookups read rows over the session context's MasterConn, opening it
 * when needed. Errors inside each method are logged through CUtilReceta.EventRegister and returned
 * as false or null. Disposal walks the instance's fields by reflection.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using qualeRex.Beans.Ncd;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirma;
using qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2;
using qualeRex.Classes;
using qualeRex.Model;
#endregion

namespace qualeRex.Services
{
  /// <summary>
  /// Implementación de <see cref="IHistoricoService"/>.
  /// Servicio encargado de controlar las operaciones relacionadas con el Histórico de Recetas.
  /// </summary>
  public class HistoricoService : IHistoricoService, IDisposable
  {
    #region Private attributes

    /// <summary>
    /// Indica si el service actual esta siendo descartado o no.
    /// </summary>
    private bool disposing = false;

    /// <summary>
    /// Contexto de la sesión actual.
    /// </summary>
    private SessionContext context;

    #endregion

    #region Private methods

    /// <summary>
    /// Crea una nueva columna sobre la tabla pasada como referncia de datatable.
    /// </summary>
    /// <param name="campo">Nombre del campo</param>
    /// <param name="tipo">Tipo de dato</param>
    /// <param name="tabla">Tabla</param>
    private void agregarColumnaATabla(string campo, Type tipo, ref DataTable tabla)
    {
      // Adds a column named campo of type tipo to tabla. Because tabla is passed by ref, a null
      // table is replaced by a new DataTable that the caller then holds. A column name already
      // present in the table makes Columns.Add throw.
      DataColumn column = null;

      // Creating the table here means a caller can start from null and keep adding columns to the
      // same instance on later calls.
      if (tabla == null)
        tabla = new DataTable();

      column = new DataColumn(campo, tipo);
      tabla.Columns.Add(column);
    }

    #endregion

    #region public Constructor

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ptIn_Context"></param>
    public HistoricoService(SessionContext ptIn_Context)
    {
      // The context is kept for the service's lifetime. The queries use its MasterConn,
      // DatosCopago and Configuracion, and every DbConnection and EventRegister call receives it.
      this.context = ptIn_Context;
    }

    #endregion public Constructor

    #region IHistoricoService implementation

    /// <summary>
    /// Comprueba si existe la tabla en el back.
    /// Si no existe, la crea.
    /// </summary>
    /// <returns></returns>
    public bool ComprobarExiste()
    {
      // Runs six separate batches in a fixed order: create the table, migrate the legacy layout,
      // resize two diligence columns, then add UnidadesCotejadas and then CIP. Any exception stops
      // the remaining batches, is logged, and returns false, and Buscar and both Insertar then
      // give up. Every batch is guarded by an existence or size check, so repeating it on an
      // up-to-date table changes nothing.
      StringBuilder query = null;

      try
      {
        query = new StringBuilder();
        // Type 'U' restricts the check to user tables. The CREATE runs only when the table is
        // missing, so an existing table with older columns is left to the later batches.
        query.AppendLine("IF NOT EXISTS(SELECT * FROM sysobjects WHERE id = OBJECT_ID(N'[dbo].[QualeRex_Ventas]') AND type in (N'U'))");
        query.AppendLine("CREATE TABLE QualeRex_Ventas (");
        query.AppendLine("Fecha   DATETIME NOT NULL,");
        query.AppendLine("--Paciente");
        query.AppendLine("Tsi     VARCHAR(8) NOT NULL,");
        query.AppendLine("Tope    FLOAT NULL,");
        query.AppendLine("Saldo   FLOAT NULL,");
        query.AppendLine("--Prescripcion");
        query.AppendLine("IdPrescripcion   VARCHAR(30) NOT NULL,");
        query.AppendLine("CodigoPrescrito  VARCHAR(6) NOT NULL,");
        query.AppendLine("DescriPrescrito  VARCHAR(48) NULL,");
        query.AppendLine("RegimenPrescrito VARCHAR(6) NOT NULL,");
        query.AppendLine("Visado           BIT NOT NULL,");
        query.AppendLine("CampaSanitaria   BIT NOT NULL,");
        query.AppendLine("IdCredito        VARCHAR(30) NOT NULL,");
        query.AppendLine("--Dispensacion");
        query.AppendLine("IdDispensacion    VARCHAR(30) NOT NULL,");
        query.AppendLine("CodigoDispensado  VARCHAR(6) NOT NULL,");
        query.AppendLine("DescriDispensado  VARCHAR(48) NULL,");
        query.AppendLine("RegimenDispensado VARCHAR(6) NOT NULL, --Solo distinto si el producto dispensado está excluido");
        query.AppendLine("DiligenciaTipo    VARCHAR(20) NULL,");
        query.AppendLine("DiligenciaMotivo  VARCHAR(100) NULL,");
        query.AppendLine("DiligenciaObserv  VARCHAR(250) NULL,");
        query.AppendLine("Unidades          INT NOT NULL,");
        query.AppendLine("PvpProducto       FLOAT NOT NULL,");
        query.AppendLine("AportacionTeorica FLOAT NOT NULL,");
        query.AppendLine("AportacionReal    FLOAT NOT NULL,");
        query.AppendLine("--Extra Info");
        // Maquina and IdVendedor are NOT NULL; Insertar fills them from the machine name and from
        // the configured seller.
        query.AppendLine("Maquina         VARCHAR(50) NOT NULL,");
        query.AppendLine("IdVendedor      INT NOT NULL,");
        // UnidadesCotejadas and CIP are in the CREATE for new tables and are also added by the
        // later ALTER batches for tables created before they existed.
        query.AppendLine("UnidadesCotejadas        INT NULL,");
        query.AppendLine("CIP             VARCHAR(50) NULL,");
        // The key is Fecha plus IdPrescripcion plus IdDispensacion, so two rows for the same
        // dispensation can only coexist if their dates differ.
        query.AppendLine("CONSTRAINT [PK_QualeRex_Ventas] PRIMARY KEY  ");
        query.AppendLine("(");
        query.AppendLine("     Fecha,");
        query.AppendLine("     IdPrescripcion,");
        query.AppendLine("     IdDispensacion");
        query.AppendLine(")");
        query.AppendLine(")");
        DbConnection.ExecuteNonQueryCommand(this.context, query.ToString());

        query = new StringBuilder();
        // Only fires on a table that still has the legacy Tis column. The key is dropped and
        // recreated over the same three columns before Tis and NomYApe are removed. Once Tis is
        // gone the condition is false, so this batch does nothing on later calls.
        query.AppendLine("IF EXISTS(SELECT * FROM sysobjects WHERE id = OBJECT_ID(N'[dbo].[QualeRex_Ventas]') AND type in (N'U')) AND");
        query.AppendLine("   EXISTS(SELECT C.name FROM  SysObjects O, SysColumns C WHERE  O.xtype = 'U' AND O.name = 'QualeRex_Ventas' AND C.Id = O.Id AND C.name = 'Tis')");
        query.AppendLine("     BEGIN");
        query.AppendLine("        ALTER TABLE QualeRex_Ventas DROP CONSTRAINT PK_QualeRex_Ventas --Eliminamos la PK");
        query.AppendLine("        ALTER TABLE QualeRex_Ventas ADD CONSTRAINT PK_QualeRex_Ventas PRIMARY KEY (Fecha, IdPrescripcion, IdDispensacion)");
        query.AppendLine("        ALTER TABLE QualeRex_Ventas DROP COLUMN Tis");
        query.AppendLine("        ALTER TABLE QualeRex_Ventas DROP COLUMN NomYApe");
        query.AppendLine("     END");
        DbConnection.ExecuteNonQueryCommand(this.context, query.ToString());

        //Comprobamos si se ha creado y si la columna DiligenciaObserv es la correcta.
        query = new StringBuilder();
        // syscolumns.length is a size in bytes, which for varchar equals the character count. The
        // ALTER therefore runs whenever the column is anything other than exactly varchar(250),
        // shorter or longer.
        query.AppendLine("IF NOT EXISTS( SELECT C.length FROM  SysObjects O, SysColumns C ");
        query.AppendLine("WHERE  O.xtype = 'U' AND O.name = 'QualeRex_Ventas' AND C.Id = O.Id AND C.name = 'DiligenciaObserv' AND C.length = 250 )");
        query.AppendLine("   ALTER TABLE qualeRex_Ventas ALTER COLUMN DiligenciaObserv varchar(250)");
        DbConnection.ExecuteNonQueryCommand(this.context, query.ToString());

        //Comprobamos si se ha creado y si la columna DiligenciaMotivo es la correcta.
        query = new StringBuilder();
        // Same check for DiligenciaMotivo: any length other than 100 is altered to varchar(100),
        // the width Insertar truncates to.
        query.AppendLine("IF NOT EXISTS( SELECT C.length FROM  SysObjects O, SysColumns C ");
        query.AppendLine("WHERE  O.xtype = 'U' AND O.name = 'QualeRex_Ventas' AND C.Id = O.Id AND C.name = 'DiligenciaMotivo' AND C.length = 100 )");
        query.AppendLine("   ALTER TABLE qualeRex_Ventas ALTER COLUMN [DiligenciaMotivo] varchar(100)");
        DbConnection.ExecuteNonQueryCommand(this.context, query.ToString());

        // Añadimos un campo unidades sin cotejar
        query = new StringBuilder();
        // The INFORMATION_SCHEMA lookup makes the ADD run once; adding the column as NULL lets
        // existing rows stay without a value.
        query.AppendLine("IF NOT EXISTS (SELECT column_name FROM INFORMATION_SCHEMA.columns WHERE table_name = 'QualeRex_Ventas' and column_name = 'UnidadesCotejadas') ");
        query.AppendLine("ALTER TABLE QualeRex_Ventas ADD UnidadesCotejadas INT NULL ");
        DbConnection.ExecuteNonQueryCommand(this.context, query.ToString());

        // Añadimos un campo CIP
        query = new StringBuilder();
        // Only the Insertar overload taking a copago writes CIP; rows from the other overload
        // leave it NULL.
        query.AppendLine("IF NOT EXISTS (SELECT column_name FROM INFORMATION_SCHEMA.columns WHERE table_name = 'QualeRex_Ventas' and column_name = 'CIP') ");
        query.AppendLine("ALTER TABLE QualeRex_Ventas ADD CIP VARCHAR(50) NULL ");
        DbConnection.ExecuteNonQueryCommand(this.context, query.ToString());
      }
      catch (Exception ex)
      {
        // The logging call is wrapped in its own try, so a failure while logging cannot escape;
        // the caller only sees false.
        try { CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "HistoricoService", "ComprobarExiste", "Error inesperado al tratar de crear la tabla o comprobar que existe.", null, ex); }
        catch { }

        return false;
      }

      // True only when all six batches finished without an exception.
      return true;
    }

    /// <summary>
    /// Buscar los datos en el histórico en el bakc.
    /// </summary>
    /// <param name="ptIn_Tsi"></param>
    /// <param name="ptIn_FechaIni"></param>
    /// <param name="ptIn_FechaFin"></param>
    /// <returns></returns>
    public List<Historico> Buscar(string ptIn_Tsi, DateTime? ptIn_FechaIni, DateTime? ptIn_FechaFin)
    {
      // Returns the matching rows ordered by date, or null on any failure, including a false from
      // ComprobarExiste. An empty list means the query ran and matched nothing, so callers must
      // tell null apart from empty.
      List<Historico> lHistorico = null;
      StringBuilder query = null;
      // Counts how many filters are active. It decides whether WHERE is written and, as it is
      // decremented below, whether an AND must follow each condition.
      int counterQuery = 0;

      try
      {
        if (!ComprobarExiste())
          return null;

        query = new StringBuilder();
        List<SqlParameter> listaParam = new List<SqlParameter>();

        // A null or empty Tsi adds no filter; the other Buscar overload passes string.Empty to
        // search all patients.
        if (!string.IsNullOrEmpty(ptIn_Tsi))
        {
          counterQuery++;

          listaParam.Add(new SqlParameter("@Tsi", ptIn_Tsi));
        }

        // Year > 1 treats DateTime.MinValue, whose year is 1, the same as no value, so
        // default(DateTime) also means no lower bound.
        if (ptIn_FechaIni.HasValue && ptIn_FechaIni.Value.Year > 1)
        {
          counterQuery++;

          listaParam.Add(new SqlParameter("@FechaDesde", ptIn_FechaIni));
        }

        if (ptIn_FechaFin.HasValue && ptIn_FechaFin.Value.Year > 1)
        {
          counterQuery++;

          listaParam.Add(new SqlParameter("@FechaHasta", ptIn_FechaFin));
        }

        query.AppendLine("SELECT");
        query.AppendLine("  Fecha, Tsi, Tope, Saldo");
        query.AppendLine(", IdPrescripcion, CodigoPrescrito, DescriPrescrito, RegimenPrescrito, Visado, CampaSanitaria, IdCredito");
        query.AppendLine(", IdDispensacion, CodigoDispensado, DescriDispensado, RegimenDispensado, DiligenciaTipo, DiligenciaMotivo, DiligenciaObserv");
        query.AppendLine(", Unidades, PvpProducto, AportacionTeorica, AportacionReal, Maquina, Vendedor.Nombre AS Vendedor, UnidadesCotejadas");
        query.AppendLine("FROM QualeRex_Ventas");
        query.AppendLine("LEFT JOIN Vendedor ON Vendedor.IdVendedor = QualeRex_Ventas.IdVendedor");
        // WHERE is written only when at least one filter is active; with none, every row in the
        // table is returned.
        if(counterQuery > 0)
          query.AppendLine("WHERE"); 

        if(!string.IsNullOrEmpty(ptIn_Tsi))
        {
          // LIKE with no added wildcards matches the whole value; a caller passing % or _ in the
          // Tsi widens the match.
          query.AppendLine("[Tsi] LIKE @Tsi");
          // Example with Tsi and FechaFin only: counterQuery starts at 2, so AND is appended here
          // and the counter drops to 1. FechaIni is skipped and FechaFin is appended bare, giving
          // WHERE [Tsi] LIKE @Tsi AND [Fecha] < @FechaHasta.
          if(counterQuery > 1)
          {
            query.AppendLine("AND");
            counterQuery--;
          }
        }

        if (ptIn_FechaIni.HasValue && ptIn_FechaIni.Value.Year > 1)
        {
          // Both date bounds are strict, so a row whose Fecha equals FechaDesde or FechaHasta
          // exactly is excluded.
          query.AppendLine("[Fecha] > @FechaDesde");
          if (counterQuery > 1)
          {
            query.AppendLine("AND");
            counterQuery--;
          }
        }

        // The last condition needs no AND: with all three filters the counter goes from 3 to 2 to
        // 1 before reaching here.
        if (ptIn_FechaFin.HasValue && ptIn_FechaFin.Value.Year > 1)
          query.AppendLine("[Fecha] < @FechaHasta");

        query.AppendLine("ORDER BY [Fecha] ASC");

        try
        {
          // Creating the list before running the reader is what makes a query with no rows return
          // an empty list rather than null.
          lHistorico = new List<Historico>();
          // The command runs on the session's shared MasterConn, which is opened here when not
          // already open and is not closed afterwards.
          using (SqlCommand cmd = new SqlCommand(query.ToString(), this.context.MasterConn))
          {
            //Añadimos los parámetros
            if (listaParam != null && listaParam.Count > 0)
              foreach (SqlParameter parametro in listaParam)
                cmd.Parameters.Add(parametro);

            if (this.context.MasterConn.State != ConnectionState.Open)
              this.context.MasterConn.Open();

            using (SqlDataReader myReader = cmd.ExecuteReader()) 
            {
              // The ordinals below follow the SELECT list exactly, ending with 23 for the seller
              // name from the join and 24 for UnidadesCotejadas. Inserting or reordering a
              // selected column means renumbering every read after it.
              while (myReader.Read())
              {
                Historico historico = new Historico();

                if (!myReader.IsDBNull(0))
                  historico.Fecha = myReader.GetDateTime(0);

                if (!myReader.IsDBNull(1))
                  historico.Tsi = myReader.GetString(1);

                // FLOAT columns come back as double and are narrowed to float, keeping roughly
                // seven significant digits.
                if (!myReader.IsDBNull(2))
                {
                  double tope = myReader.GetDouble(2);
                  historico.Tope = (float)tope;
                }

                if (!myReader.IsDBNull(3))
                {
                  double saldo = myReader.GetDouble(3);
                  historico.Saldo = (float)saldo;
                }

                // Ordinals 4, 5 and 8 to 12 are read without a null check because the table
                // declares those columns NOT NULL.
                historico.IdPrescripcion = myReader.GetString(4);
                historico.CodigoPrescrito = myReader.GetString(5);
                if (!myReader.IsDBNull(6))
                  historico.DescripcionPrescrito = myReader.GetString(6);

                // Insertar stores the regime as the enum's ToString text, and it is parsed back
                // here. Text that Enum.Parse cannot resolve throws, which discards the whole
                // result and returns null.
                if (!myReader.IsDBNull(7))
                  historico.RegimenPrescrito = (tipoFinanciacionCredito)Enum.Parse(typeof(tipoFinanciacionCredito), myReader.GetString(7));

                // BIT columns map to bool here; Insertar writes them as '1' or '0'.
                historico.Visado = myReader.GetBoolean(8);
                historico.CampanyaSanitaria = myReader.GetBoolean(9);
                historico.IdCredito = myReader.GetString(10);
                historico.IdDispensacion = myReader.GetString(11);
                historico.CodigoDispensado = myReader.GetString(12);
                if (!myReader.IsDBNull(13))
                  historico.DescripcionDispensado = myReader.GetString(13);

                if (!myReader.IsDBNull(14))
                  historico.RegimenDispensado = (tipoFinanciacionCredito)Enum.Parse(typeof(tipoFinanciacionCredito), myReader.GetString(14));

                if (!myReader.IsDBNull(15))
                  historico.DiligenciaTipo = myReader.GetString(15);

                if (!myReader.IsDBNull(16))
                  historico.DiligenciaMotivo = myReader.GetString(16);

                if (!myReader.IsDBNull(17))
                  historico.DiligenciaObservaciones = myReader.GetString(17);

                if (!myReader.IsDBNull(18))
                  historico.Unidades = myReader.GetInt32(18);

                if (!myReader.IsDBNull(19))
                {
                  double pvp = myReader.GetDouble(19);
                  historico.Pvp = (float)pvp;
                }

                if (!myReader.IsDBNull(20))
                {
                  double aportacionTeorica = myReader.GetDouble(20);
                  historico.AportacionTeorica = (float)aportacionTeorica;
                }

                if (!myReader.IsDBNull(21))
                {
                  double aportacionReal = myReader.GetDouble(21);
                  historico.AportacionReal = (float)aportacionReal;
                }

                if (!myReader.IsDBNull(22))
                  historico.Maquina = myReader.GetString(22);

                // The seller name comes from the LEFT JOIN, so a row whose IdVendedor has no match
                // in Vendedor is still returned, with Vendedor left unset.
                if (!myReader.IsDBNull(23))
                  historico.Vendedor = myReader.GetString(23);

                if (!myReader.IsDBNull(24))
                  historico.UnidadesCotejadas = myReader.GetInt32(24);

                // Rows are added in the order the query returns them, which is ascending Fecha.
                lHistorico.Add(historico);
              }
            }
          }
        }
        catch (Exception ex)
        {
          // Errors while executing or reading, such as a failed Enum.Parse or a NULL in an
          // unchecked column, drop the rows already read and return null.
          try { CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "HistoricoService", "Buscar", "Error inesperado al tratar de buscar en el histórico.", null, ex); }
          catch { }

          return null;
        }
      }
      catch (Exception ex)
      {
        // Catches errors raised while building the filters or the command text, before any rows
        // are read.
        try { CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "HistoricoService", "Buscar", "Error inesperado al tratar de buscar en el histórico.", null, ex); }
        catch { }

        return null;
      }

      return lHistorico;
    }

    /// <summary>
    /// Buscar datos en el histórico de Back.
    /// </summary>
    /// <param name="ptIn_FechaIni"></param>
    /// <param name="ptIn_FechaFin"></param>
    /// <param name="incluirNoFinanciados"></param>
    /// <returns></returns>
    public List<Historico> Buscar(DateTime? ptIn_FechaIni, DateTime? ptIn_FechaFin, bool incluirNoFinanciados)
    {
      // Searches all patients, because the empty Tsi adds no filter, within the optional dates. A
      // null from that search is passed straight through, and no filtering is attempted on it.
      List<Historico> lHistorico = this.Buscar(string.Empty, ptIn_FechaIni, ptIn_FechaFin);

      if (lHistorico != null && !incluirNoFinanciados)
      {
        // FindAll returns a new list without rows whose dispensed regime is BLANCA; for example,
        // three rows with one BLANCA return two.
        return lHistorico.FindAll(h => h.RegimenDispensado != tipoFinanciacionCredito.BLANCA);
      }

      return lHistorico;
    }

    /// <summary>
    /// Insertar en el histórico de Back.
    /// </summary>
    /// <param name="ptIn_Prescripcion"></param>
    /// <param name="copago"></param>
    /// <param name="dispensacion"></param>
    /// <param name="idDispensacion"></param>
    /// <param name="venta"></param>
    /// <returns></returns>
    public bool Insertar(CreditoPrescripcion ptIn_Prescripcion, qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaCopago copago,
                         qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion dispensacion, string idDispensacion,
                         FarmaticSale venta)
    {
      // Writes one history row for a dispensation, taking dates, units, price and diligence from
      // dispensacion and the Tsi and Tope from copago. Description, visado and prescribed regime
      // come from ptIn_Prescripcion, and the contributions come from venta. Returns true only when
      // the write reports more than zero; every error is logged and returns false.
      StringBuilder query = null;
      List<SqlParameter> listaParam;
      int ret = -1;

      try
      {
        // The table is checked or created first. A false from that check, or a null dispensacion,
        // returns false before the insert is attempted.
        if (!this.ComprobarExiste())
          return false;

        if (dispensacion == null)
          return false;

        query = new StringBuilder();
        listaParam = new List<SqlParameter>();

        string texto = string.Empty;

        // The column list and the VALUES list must stay aligned in order and count, 25 entries
        // each including CIP; UnidadesCotejadas is not written and stays NULL.
        query.AppendLine("INSERT INTO QualeRex_Ventas");
        query.AppendLine("( Fecha, Tsi, Tope, Saldo");
        query.AppendLine(", IdPrescripcion, CodigoPrescrito, DescriPrescrito, RegimenPrescrito, Visado, CampaSanitaria, IdCredito");
        query.AppendLine(", IdDispensacion, CodigoDispensado, DescriDispensado, RegimenDispensado, DiligenciaTipo, DiligenciaMotivo, DiligenciaObserv");
        query.AppendLine(", Unidades, PvpProducto, AportacionTeorica, AportacionReal, Maquina, IdVendedor, CIP");
        query.AppendLine(") VALUES ");
        query.AppendLine("( @Fecha, @Tsi, @Tope, @Saldo");
        query.AppendLine(", @IdPrescripcion, @CodigoPrescrito, @DescriPrescrito, @RegimenPrescrito, @Visado, @CampaSanitaria, @IdCredito");
        query.AppendLine(", @IdDispensacion, @CodigoDispensado, @DescriDispensado, @RegimenDispensado, @DiligenciaTipo, @DiligenciaMotivo, @DiligenciaObserv");
        query.AppendLine(", @Unidades, @PvpProducto, @AportacionTeorica, @AportacionReal, @Maquina, @IdVendedor, @cip");
        query.AppendLine(")");


        listaParam.Add(new SqlParameter("@Fecha", dispensacion.documentoDispensacion.fechaDispensacion));
        // copago is used without a null check, so a null copago throws here and the method returns
        // false.
        listaParam.Add(new SqlParameter("@Tsi", copago.TSI));
        // Whether Tope is stored depends on the session's DatosCopago.TopeSpecified flag, while
        // the value written comes from copago.Tope. Saldo below takes both its flag and its value
        // from DatosCopago. Without DatosCopago both columns are NULL.
        if(this.context.DatosCopago != null && this.context.DatosCopago.TopeSpecified)
          listaParam.Add(new SqlParameter("@Tope", copago.Tope));
        else
          listaParam.Add(new SqlParameter("@Tope", DBNull.Value));

        if (this.context.DatosCopago != null && this.context.DatosCopago.SaldoSpecified)
          listaParam.Add(new SqlParameter("@Saldo", this.context.DatosCopago.Saldo));
        else
          listaParam.Add(new SqlParameter("@Saldo", DBNull.Value));

        listaParam.Add(new SqlParameter("@IdPrescripcion", ptIn_Prescripcion.IdPrescripcion));
        listaParam.Add(new SqlParameter("@CodigoPrescrito", ptIn_Prescripcion.MedicamentoPRESCRITO.Codigo));
        // Descriptions longer than 48 characters are cut to their first 47, keeping them within
        // VARCHAR(48): a 60-character text is stored as 47 characters, while one of exactly 48 is
        // kept whole.
        texto = !string.IsNullOrEmpty(ptIn_Prescripcion.MedicamentoPRESCRITO.Descripcion)
                  && ptIn_Prescripcion.MedicamentoPRESCRITO.Descripcion.Length > 48
                  ? ptIn_Prescripcion.MedicamentoPRESCRITO.Descripcion.Substring(0, 47)
                  : ptIn_Prescripcion.MedicamentoPRESCRITO.Descripcion;
        // A null description is sent as DBNull so DescriPrescrito stays NULL; the dispensed
        // description below is passed without this conversion.
        listaParam.Add(new SqlParameter("@DescriPrescrito", (object)texto ?? DBNull.Value));
        listaParam.Add(new SqlParameter("@RegimenPrescrito", ptIn_Prescripcion.credito.tipoFinanciacion.ToString()));
        // Visado is taken from the EstadoVisadoSpecified flag, and both flags are sent as the
        // characters '1' or '0' for the BIT columns.
        listaParam.Add(new SqlParameter("@Visado", (ptIn_Prescripcion.EstadoVisadoSpecified ? '1' : '0')));
        listaParam.Add(new SqlParameter("@CampaSanitaria", (ptIn_Prescripcion.SelloCampaniaSanitaria ? '1' : '0')));
        listaParam.Add(new SqlParameter("@IdCredito", dispensacion.idCredito));
        // A null or empty idDispensacion is stored as an empty string to satisfy the NOT NULL key
        // column.
        listaParam.Add(new SqlParameter("@IdDispensacion", (!string.IsNullOrEmpty(idDispensacion) ? idDispensacion : string.Empty)));
        listaParam.Add(new SqlParameter("@CodigoDispensado", dispensacion.documentoDispensacion.elementoDispensado.codigoNacional));
        texto = !string.IsNullOrEmpty(ptIn_Prescripcion.MedicamentoDISPENSADO.Descripcion)
                  && ptIn_Prescripcion.MedicamentoDISPENSADO.Descripcion.Length > 48
                  ? ptIn_Prescripcion.MedicamentoDISPENSADO.Descripcion.Substring(0, 47)
                  : ptIn_Prescripcion.MedicamentoDISPENSADO.Descripcion;
        listaParam.Add(new SqlParameter("@DescriDispensado", texto));
        // In this overload both regimes come from the prescription's credit, so RegimenDispensado
        // equals RegimenPrescrito; the other overload takes it from the request's
        // creditoPropuesto.
        listaParam.Add(new SqlParameter("@RegimenDispensado", ptIn_Prescripcion.credito.tipoFinanciacion.ToString()));
        // With a diligence its type, motive and observations are stored. Without one, all three
        // columns get empty strings rather than NULL.
        if (dispensacion.documentoDispensacion.diligencia != null)
        {
          listaParam.Add(new SqlParameter("@DiligenciaTipo", dispensacion.documentoDispensacion.diligencia.tipo.descripcion));

          // A motive over 100 characters is cut to its first 99, so 130 characters become 99.
          texto = !string.IsNullOrEmpty(dispensacion.documentoDispensacion.diligencia.motivo.descripcion)
                  && dispensacion.documentoDispensacion.diligencia.motivo.descripcion.Length > 100
                  ? dispensacion.documentoDispensacion.diligencia.motivo.descripcion.Substring(0, 99)
                  : dispensacion.documentoDispensacion.diligencia.motivo.descripcion;
          listaParam.Add(new SqlParameter("@DiligenciaMotivo", texto));

          // Observations over 250 characters are cut to exactly 250, the width ComprobarExiste
          // enforces; null or empty becomes an empty string.
          string observaciones = dispensacion.documentoDispensacion.diligencia.observaciones;
          if (!string.IsNullOrEmpty(observaciones))
            observaciones = observaciones.Length > 250 ? observaciones.Substring(0, 250) : observaciones;
          else
            observaciones = string.Empty;

          listaParam.Add(new SqlParameter("@DiligenciaObserv", observaciones));
        }
        else
        {
          listaParam.Add(new SqlParameter("@DiligenciaTipo", string.Empty));
          listaParam.Add(new SqlParameter("@DiligenciaMotivo", string.Empty));
          listaParam.Add(new SqlParameter("@DiligenciaObserv", string.Empty));
        }
        // numeroEnvasesDispensados fills the NOT NULL Unidades column.
        listaParam.Add(new SqlParameter("@Unidades", dispensacion.documentoDispensacion.numeroEnvasesDispensados));
        float floatTemp;
        // The price goes through its text form and is parsed as float. The @PvpProducto parameter
        // is only added when that parse succeeds, while the statement always names it.
        if (float.TryParse(dispensacion.documentoDispensacion.precios.precioFacturacionEnvase.ToString(), out floatTemp))
          listaParam.Add(new SqlParameter("@PvpProducto", floatTemp));

        listaParam.Add(new SqlParameter("@AportacionTeorica", venta.AportacionTeorica));
        // AportacionReal falls back to the theoretical contribution when AportRdImporte has no
        // value. For example, AportacionTeorica 4.20 with no AportRdImporte stores 4.20 in both
        // columns.
        if (!venta.AportRdImporte.HasValue)
          listaParam.Add(new SqlParameter("@AportacionReal", venta.AportacionTeorica));
        else
          listaParam.Add(new SqlParameter("@AportacionReal", venta.AportRdImporte.Value));

        // The machine name is cut to 50 characters to fit the Maquina column.
        texto = System.Environment.MachineName;
        if (!string.IsNullOrEmpty(texto) && texto.Length > 50)
          texto = texto.Substring(0, 50);
        listaParam.Add(new SqlParameter("@Maquina", texto));
        // Seller and patient come from the session configuration; a missing Vendedor or Paciente
        // throws and the method returns false.
        listaParam.Add(new SqlParameter("@IdVendedor", this.context.Configuracion.Vendedor.IDVendedor));
        listaParam.Add(new SqlParameter("@cip", this.context.Configuracion.Paciente.CIP));


        // ret keeps whatever ExecuteNonQueryCommand returns; only a value above zero counts as
        // success.
        ret = DbConnection.ExecuteNonQueryCommand(this.context, query.ToString(), listaParam);
      }
      catch (Exception ex)
      {
        try { CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "HistoricoService", "Insertar", "Error inesperado al tratar de Insertar en la tabla de histórico.", null, ex); }
        catch { }

        // Any exception thrown in the block above is logged and forces ret to -1, so the method
        // returns false.
        ret = -1;
      }

      if (ret > 0)
        return true;

      return false;
    }

    /// <summary>
    /// Insertar en el histórico de Back.
    /// </summary>
    /// <param name="ptIn_Prescripcion"></param>
    /// <param name="ptIn_Peticion"></param>
    /// <param name="idDispensacion"></param>
    /// <param name="venta"></param>
    /// <returns></returns>
    public bool Insertar(CreditoPrescripcion ptIn_Prescripcion, qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirma ptIn_Peticion, string idDispensacion, FarmaticSale venta)
    {
      // Same row layout as the other Insertar without CIP, filled from a single request whose
      // dispensacion carries the copago, the credit id and the dispensing document. Returns true
      // only when the write reports more than zero.
      StringBuilder query = null;
      List<SqlParameter> listaParam;
      int ret = -1;

      try
      {
        if (!this.ComprobarExiste())
          return false;

        // A null request returns false after the table check but before the insert is attempted.
        if (ptIn_Peticion == null)
          return false;

        query = new StringBuilder();
        listaParam = new List<SqlParameter>();

        string texto = string.Empty;

        // 24 columns here; CIP and UnidadesCotejadas stay NULL for rows written by this overload.
        query.AppendLine("INSERT INTO QualeRex_Ventas");
        query.AppendLine("( Fecha, Tsi, Tope, Saldo");
        query.AppendLine(", IdPrescripcion, CodigoPrescrito, DescriPrescrito, RegimenPrescrito, Visado, CampaSanitaria, IdCredito");
        query.AppendLine(", IdDispensacion, CodigoDispensado, DescriDispensado, RegimenDispensado, DiligenciaTipo, DiligenciaMotivo, DiligenciaObserv");
        query.AppendLine(", Unidades, PvpProducto, AportacionTeorica, AportacionReal, Maquina, IdVendedor");
        query.AppendLine(") VALUES ");
        query.AppendLine("( @Fecha, @Tsi, @Tope, @Saldo");
        query.AppendLine(", @IdPrescripcion, @CodigoPrescrito, @DescriPrescrito, @RegimenPrescrito, @Visado, @CampaSanitaria, @IdCredito");
        query.AppendLine(", @IdDispensacion, @CodigoDispensado, @DescriDispensado, @RegimenDispensado, @DiligenciaTipo, @DiligenciaMotivo, @DiligenciaObserv");
        query.AppendLine(", @Unidades, @PvpProducto, @AportacionTeorica, @AportacionReal, @Maquina, @IdVendedor");
        query.AppendLine(")");


        listaParam.Add(new SqlParameter("@Fecha",           ptIn_Peticion.dispensacion.documentoDispensacion.fechaDispensacion));
        // Tsi and Tope come from the request's Copago, while the flags deciding whether Tope and
        // Saldo are stored, and the Saldo value, come from the session's DatosCopago.
        listaParam.Add(new SqlParameter("@Tsi",             ptIn_Peticion.dispensacion.Copago.TSI));
        if (this.context.DatosCopago != null && this.context.DatosCopago.TopeSpecified)
          listaParam.Add(new SqlParameter("@Tope", ptIn_Peticion.dispensacion.Copago.Tope));
        else
          listaParam.Add(new SqlParameter("@Tope", DBNull.Value));
        if (this.context.DatosCopago != null && this.context.DatosCopago.SaldoSpecified)
          listaParam.Add(new SqlParameter("@Saldo", this.context.DatosCopago.Saldo));
        else
          listaParam.Add(new SqlParameter("@Saldo", DBNull.Value));
        listaParam.Add(new SqlParameter("@IdPrescripcion",  ptIn_Prescripcion.IdPrescripcion));
        listaParam.Add(new SqlParameter("@CodigoPrescrito", ptIn_Prescripcion.MedicamentoPRESCRITO.Codigo));
        // Same 48-to-47 character cut as in the other overload, with a null sent as DBNull.
        texto = !string.IsNullOrEmpty(ptIn_Prescripcion.MedicamentoPRESCRITO.Descripcion)
                  && ptIn_Prescripcion.MedicamentoPRESCRITO.Descripcion.Length > 48
                  ? ptIn_Prescripcion.MedicamentoPRESCRITO.Descripcion.Substring(0, 47)
                  : ptIn_Prescripcion.MedicamentoPRESCRITO.Descripcion;
        listaParam.Add(new SqlParameter("@DescriPrescrito", (object)texto ?? DBNull.Value));
        listaParam.Add(new SqlParameter("@RegimenPrescrito", ptIn_Prescripcion.credito.tipoFinanciacion.ToString()));
        listaParam.Add(new SqlParameter("@Visado",           (ptIn_Prescripcion.EstadoVisadoSpecified ? '1' : '0')));
        listaParam.Add(new SqlParameter("@CampaSanitaria",   (ptIn_Prescripcion.SelloCampaniaSanitaria ? '1' : '0')));
        listaParam.Add(new SqlParameter("@IdCredito", ptIn_Peticion.dispensacion.idCredito));
        listaParam.Add(new SqlParameter("@IdDispensacion", (!string.IsNullOrEmpty(idDispensacion) ? idDispensacion : string.Empty)));
        listaParam.Add(new SqlParameter("@CodigoDispensado", ptIn_Peticion.dispensacion.documentoDispensacion.elementoDispensado.codigoNacional));
        texto = !string.IsNullOrEmpty(ptIn_Prescripcion.MedicamentoDISPENSADO.Descripcion)
                  && ptIn_Prescripcion.MedicamentoDISPENSADO.Descripcion.Length > 48
                  ? ptIn_Prescripcion.MedicamentoDISPENSADO.Descripcion.Substring(0, 47)
                  : ptIn_Prescripcion.MedicamentoDISPENSADO.Descripcion;
        listaParam.Add(new SqlParameter("@DescriDispensado", texto));
        // Here the dispensed regime comes from the request's creditoPropuesto, so it can differ
        // from RegimenPrescrito, which is taken from the prescription's credit.
        listaParam.Add(new SqlParameter("@RegimenDispensado", ptIn_Peticion.dispensacion.documentoDispensacion.creditoPropuesto.tipoFinanciacion.ToString()));
        if (ptIn_Peticion.dispensacion.documentoDispensacion.diligencia != null)
        {
          listaParam.Add(new SqlParameter("@DiligenciaTipo", ptIn_Peticion.dispensacion.documentoDispensacion.diligencia.tipo.descripcion));

          // Same limits as the other overload: a motive over 100 characters is cut to 99, and
          // observations are capped at 250 or become an empty string.
          texto = !string.IsNullOrEmpty(ptIn_Peticion.dispensacion.documentoDispensacion.diligencia.motivo.descripcion)
                  && ptIn_Peticion.dispensacion.documentoDispensacion.diligencia.motivo.descripcion.Length > 100
                  ? ptIn_Peticion.dispensacion.documentoDispensacion.diligencia.motivo.descripcion.Substring(0, 99)
                  : ptIn_Peticion.dispensacion.documentoDispensacion.diligencia.motivo.descripcion;
          listaParam.Add(new SqlParameter("@DiligenciaMotivo", texto));

          string observaciones = ptIn_Peticion.dispensacion.documentoDispensacion.diligencia.observaciones;
          if (!string.IsNullOrEmpty(observaciones))
            observaciones = observaciones.Length > 250 ? observaciones.Substring(0, 250) : observaciones;
          else
            observaciones = string.Empty;

          listaParam.Add(new SqlParameter("@DiligenciaObserv", observaciones));
        }
        else
        {
          listaParam.Add(new SqlParameter("@DiligenciaTipo", string.Empty));
          listaParam.Add(new SqlParameter("@DiligenciaMotivo", string.Empty));
          listaParam.Add(new SqlParameter("@DiligenciaObserv", string.Empty));
        }
        listaParam.Add(new SqlParameter("@Unidades", ptIn_Peticion.dispensacion.documentoDispensacion.numeroEnvasesDispensados));
        float floatTemp;
        // The PvpProducto parameter is only added when the price's text parses as float.
        if(float.TryParse(ptIn_Peticion.dispensacion.documentoDispensacion.precios.precioFacturacionEnvase.ToString(), out floatTemp))
          listaParam.Add(new SqlParameter("@PvpProducto", floatTemp));

        listaParam.Add(new SqlParameter("@AportacionTeorica", venta.AportacionTeorica));
        // As in the other overload, AportacionReal uses AportRdImporte when present and the
        // theoretical contribution otherwise.
        if (!venta.AportRdImporte.HasValue)
          listaParam.Add(new SqlParameter("@AportacionReal", venta.AportacionTeorica));
        else
          listaParam.Add(new SqlParameter("@AportacionReal", venta.AportRdImporte.Value));

        texto = System.Environment.MachineName;
        if (!string.IsNullOrEmpty(texto) && texto.Length > 50)
          texto = texto.Substring(0, 50);
        listaParam.Add(new SqlParameter("@Maquina", texto));
        // No CIP parameter is added, matching the shorter column list above.
        listaParam.Add(new SqlParameter("@IdVendedor", this.context.Configuracion.Vendedor.IDVendedor));

        ret = DbConnection.ExecuteNonQueryCommand(this.context, query.ToString(), listaParam);
      }
      catch(Exception ex)
      {
        try { CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "HistoricoService", "Insertar", "Error inesperado al tratar de Insertar en la tabla de histórico.", null, ex); }
        catch { }

        ret = -1;
      }

      if (ret > 0)
        return true;

      return false;
    }

    /// <summary>
    /// Devolver el tipo de dispensaciones de una prescripción en versión BD.
    /// </summary>
    /// <param name="ptIn_ListaDisp"></param>
    /// <returns></returns>
    public List<TipoDispensacionExtended> ObtenerDispensacionesPrescripcionBD(List<TipoDispensacion> ptIn_ListaDisp)
    {
      // Marks which of the given dispensations already have a row in QualeRex_Ventas. The result
      // holds one TipoDispensacionExtended per input, in input order, with ExisteEnBD set where
      // Codigo matches a stored IdDispensacion. Null means an error was logged. Unlike Buscar and
      // Insertar it does not call ComprobarExiste first.
      List<TipoDispensacionExtended> result = null;
      string listaDispensacionQueries = string.Empty;
      List<SqlParameter> listaParam = new List<SqlParameter>();

      StringBuilder sqlQuery = null;

      #region Init

      try
      {
        result = new List<TipoDispensacionExtended>();

        // A null or empty input returns an empty list before any query, so no IN clause with
        // nothing inside is ever built.
        if (ptIn_ListaDisp == null || ptIn_ListaDisp.Count <= 0)
          return result;

        foreach (TipoDispensacion tDisp in ptIn_ListaDisp)
        {
          result.Add(new TipoDispensacionExtended(tDisp));
          // Parameter names are numbered from the list size, so three inputs give @Disp0, @Disp1
          // and @Disp2 and the list @Disp0, @Disp1, @Disp2. The codes are bound as parameter
          // values, not written into the SQL text.
          string nombreParam = "@Disp" + listaParam.Count;
          // A null Codigo is bound as an empty string.
          listaParam.Add(new SqlParameter(nombreParam, tDisp.Codigo ?? string.Empty));
          if (string.IsNullOrEmpty(listaDispensacionQueries))
            listaDispensacionQueries = "" + listaDispensacionQueries + nombreParam;
          else
            listaDispensacionQueries = "" + listaDispensacionQueries + ", " + nombreParam;
        }
      }
      catch (Exception ex)
      {
        CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "HistoricoService", "ObtenerDispensacionesPrescripcionBD", "Error inesperado al crear los objetos para realizar la consulta.", null, ex);

        return null;
      }

      #endregion Init

      #region Query de relación

      try
      {
        sqlQuery = new StringBuilder();
        sqlQuery.AppendLine("SELECT IdDispensacion");
        sqlQuery.AppendLine("FROM QualeRex_Ventas");
        // Only the generated parameter names are concatenated into the statement.
        sqlQuery.AppendLine("WHERE IdDispensacion IN ( " + listaDispensacionQueries + " )");

        TipoDispensacionExtended tDispEx = null;
        using (SqlCommand myCommand = new SqlCommand(sqlQuery.ToString(), this.context.MasterConn))
        {
          // Lookups that take longer than 30 seconds fail and end in null through the catch below.
          myCommand.CommandTimeout = 30;

          foreach (SqlParameter parametro in listaParam)
            myCommand.Parameters.Add(parametro);

          if (this.context.MasterConn.State != ConnectionState.Open)
            this.context.MasterConn.Open();

          using (SqlDataReader sqlReader = myCommand.ExecuteReader())
          {
            // HasRows does not change while reading, so the loop ends when Read returns false.
            // Several stored rows for one IdDispensacion just set the same flag again.
            while (sqlReader.HasRows && sqlReader.Read())
            {
              // Matching uses .NET string equality, which is exact and case-sensitive, even where
              // the database's IN comparison matched under a case-insensitive collation.
              tDispEx = result.Find(tDispExtended => tDispExtended.Codigo.Equals(sqlReader.GetValue(0).ToString()));
              if (tDispEx != null)
                tDispEx.ExisteEnBD = true;
            }

            sqlReader.Close();
          }
        }
      }
      catch (Exception ex)
      {
        CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "HistoricoService", "ObtenerDispensacionesPrescripcionBD", "Error inesperado al tratar de relacionar las dispensaciones en local con las recibidas por el servidor.", null, ex);
        // Entries already built are discarded; a failure here returns null, not a partially
        // flagged list.
        result = null;
      }

      #endregion

      return result;
    }

    /// <summary>
    ///  Devolver el tipo de dispensaciones de una prescripción en versión BD.
    /// </summary>
    /// <param name="ptIn_IdPrescripcion"></param>
    /// <returns></returns>
    public List<TipoDispensacionExtended> ObtenerDispensacionesPrescripcionBDOffline(string ptIn_IdPrescripcion)
    {
      // Rebuilds the dispensations of one prescription purely from stored rows, with no list from
      // a server. Each row becomes a new TipoDispensacionExtended flagged ExisteEnBD. An empty
      // list means no rows; null means an error was logged.
      List<TipoDispensacionExtended> result = null;

      StringBuilder sqlQuery = null;

      #region Init

      try
      {
        result = new List<TipoDispensacionExtended>();
      }
      catch (Exception ex)
      {
        CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "HistoricoService", "ObtenerDispensacionesPrescripcionBD", "Error inesperado al crear los objetos para realizar la consulta.", null, ex);

        return null;
      }

      #endregion Init

      #region Query de relación

      try
      {
        sqlQuery = new StringBuilder();
        sqlQuery.AppendLine(" SELECT Fecha, IdDispensacion, CodigoPrescrito, CodigoDispensado, DescriDispensado, Unidades ");
        sqlQuery.AppendLine(" FROM QualeRex_Ventas ");
        // No ORDER BY is given, so the entries come back in whatever order the server returns
        // them.
        sqlQuery.AppendLine(" WHERE IdPrescripcion = @IdPrescripcion");

        TipoDispensacionExtended tDispEx = null;
        using (SqlCommand myCommand = new SqlCommand(sqlQuery.ToString(), this.context.MasterConn))
        {
          myCommand.CommandTimeout = 30;
          // A null prescription id is bound as an empty string.
          myCommand.Parameters.Add(new SqlParameter("@IdPrescripcion", ptIn_IdPrescripcion ?? string.Empty));

          if (this.context.MasterConn.State != ConnectionState.Open)
            this.context.MasterConn.Open();

          using (SqlDataReader sqlReader = myCommand.ExecuteReader())
          {
            DateTime tmpFecha;
            int tmpUnidades;

            while (sqlReader.HasRows && sqlReader.Read())
            {
              tDispEx = new TipoDispensacionExtended(new TipoDispensacion());
              // Fecha goes through its text form and DateTime.TryParse; if that round trip fails,
              // the entry keeps its default Fecha instead of aborting.
              if (DateTime.TryParse(sqlReader.GetValue(0).ToString(), out tmpFecha))
                tDispEx.Fecha = tmpFecha;
              tDispEx.Codigo = sqlReader.GetValue(1).ToString();
              tDispEx.CNPrescrito = sqlReader.GetValue(2).ToString();
              tDispEx.CN = sqlReader.GetValue(3).ToString();
              // A NULL DescriDispensado arrives as DBNull, whose ToString gives an empty string.
              tDispEx.Descripcion = sqlReader.GetValue(4).ToString();
              // Unidades is parsed the same way; an unparseable value leaves the default.
              if (int.TryParse(sqlReader.GetValue(5).ToString(), out tmpUnidades))
                tDispEx.Unidades = tmpUnidades;
              // Every entry here came from the table, so all of them are flagged as existing.
              tDispEx.ExisteEnBD = true;
              result.Add(tDispEx);
            }

            sqlReader.Close();
          }
        }
      }
      catch (Exception ex)
      {
        CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "HistoricoService", "ObtenerDispensacionesPrescripcionBD", "Error inesperado al tratar de relacionar las dispensaciones en local con las recibidas por el servidor.", null, ex);
        result = null;
      }

      #endregion

      return result;
    }

    /// <summary>
    /// Devuelve los identificadores unicos dentro de la back.
    /// </summary>
    /// <returns></returns>
    public List<string> ObtenerTsiValidas()
    {
      // Lists each distinct Tsi stored in the history, in no guaranteed order; null means an error
      // was logged. It does not call ComprobarExiste, so a missing table ends in a logged error
      // and null.
      List<string> result = null;
      StringBuilder sqlQuery = null;

      try
      {
        result = new List<string>();

        sqlQuery = new StringBuilder();
        sqlQuery.AppendLine(" SELECT DISTINCT Tsi ");
        sqlQuery.AppendLine(" FROM QualeRex_Ventas ");

        using (SqlCommand myCommand = new SqlCommand(sqlQuery.ToString(), this.context.MasterConn))
        {
          myCommand.CommandTimeout = 30;

          if (this.context.MasterConn.State != ConnectionState.Open)
            this.context.MasterConn.Open();

          using (SqlDataReader sqlReader = myCommand.ExecuteReader())
          {
            while (sqlReader.HasRows && sqlReader.Read())
            {
              // Each value is turned into text; a NULL Tsi would give an empty string, though the
              // column is declared NOT NULL.
              result.Add(sqlReader.GetValue(0).ToString());
            }

            sqlReader.Close();
          }
        }
      }
      catch (Exception ex)
      {
        CUtilReceta.EventRegister(this.context, RegisterType.ErrorInesperado, "HistoricoService", "ObtenerTsiValidas", "Error inesperado al obtener las TSI disponibles en la base de datos", null, ex);
        result = null;
      }

      return result;
    }
    #endregion

    #region IDisposable Members

    /// <summary>
    /// Dispose
    /// </summary>	
    public void Dispose()
    {
      // An explicit Dispose passes true so that fields are also disposed; the finalizer passes
      // false.
      this.Dispose(true);
    }

    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="b"></param>	
    protected virtual void Dispose(bool b)
    {
      // The flag makes only the first call do any work; later calls return at once.
      if (!this.disposing)
      {
        // Nos ha peticionado descartar esta instancia.
        this.disposing = true;

        // On an explicit Dispose, not from the finalizer, walks every field of this instance by
        // reflection and disposes each one that has a public Dispose method. The session context
        // held here is included.
        if (b)
          this.DisposeObject(this);

        // Runs on both paths, so after an explicit Dispose the finalizer is not run for this
        // instance.
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// DisposeObject
    /// </summary>
    /// <param name="instance">instance</param>
    private void DisposeObject(object instance)
    {
      // Reads every instance and static field, public and non-public, of the runtime type and
      // hands each value to DisposeField. Any reflection error ends the walk silently.
      try
      {
        // For this class that includes the boxed disposing flag, which has no Dispose method and
        // is skipped.
        FieldInfo[] fields = instance.GetType().GetFields(
            BindingFlags.Instance | BindingFlags.Static |
            BindingFlags.Public | BindingFlags.NonPublic);

        foreach (FieldInfo fi in fields)
          this.DisposeField(fi.GetValue(instance));
      }
      catch { }
    }

    /// <summary>
    /// DisposeField
    /// </summary>
    /// <param name="o">o</param>
    private void DisposeField(object o)
    {
      try
      {
        // GetMethod finds a public method named Dispose on the value's runtime type. More than one
        // such overload makes it throw AmbiguousMatchException, and a Dispose that takes arguments
        // makes Invoke throw. Both are swallowed and that field is left undisposed.
        if (o == null) return;
        MethodBase methodBaseInstance = o.GetType().GetMethod("Dispose");
        if (methodBaseInstance == null) return;

        // Invoked with an empty argument array, so only a parameterless Dispose succeeds.
        methodBaseInstance.Invoke(o, new object[] { });
      }
      catch { }
    }

    /// <summary>
    /// ~HistoricoService
    /// </summary>
    ~HistoricoService()
    {
      // El destructor no puede ser public/private/protected o lo que sea...
      // Solo debe ser llamado por el Runtime.NET.
      this.Dispose(false);
    }

    #endregion
  }
}
