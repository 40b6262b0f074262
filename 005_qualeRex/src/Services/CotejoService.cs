/*
 * Reconciles locally recorded dispensations (Historico rows) against product codes, one unit at a
 * time. ObtenerVentas loads the sales for a date range, expands each sale into one row per unit,
 * binds the rows to the session's DispensacionesCotejo and remembers the range for ImprimirReport.
 * Public Cotejar (working on the bound rows) and CotejarFromServidor (which reloads the rows and
 * marks them from server items) both hand the list to the private Cotejar. That method tallies
 * units per code in the caller's dictionary, flags rows and fills an InfoCotejo. Dispose reflects
 * over the fields to dispose them, leaving the shared session context alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model = qualeRex.Model;
using eRGenFunctions.Formularios;
using qualeRex.Classes;
using System.Data;

using qualeRex.Services.CustomException;
using eRGenFunctions;
using qualeRex.Reports;
using qualeRex.Beans.Ncd.RespuestaConsultarDispensacionesV4;


namespace qualeRex.Services
{
  public class CotejoService : ICotejoService, IDisposable
  {
    #region Constantes de IU
    /// <summary>
    /// Prefix put in front of the code in CodigoDispensado on the rows that private Cotejar appends
    /// for codes with no local unit.
    /// </summary>
    public const string NoDisp = "N ";

    public const string FiltroTodas = "Todas";
    public const string FiltroCotejadas = "Cotejadas";
    public const string FiltroNoCotejadas = "No Cotejadas";
    public const string FiltroNoCotejadasUniBd = "No Cotej. Uni. BD";
    public const string FiltroNoCotejadasUniDisp = "No Cotej. Uni. Disp";
    #endregion

    /// <summary>
    /// Set on the first Dispose call so that later calls, including the one from the finalizer, do
    /// nothing.
    /// </summary>
    private bool disposing = false;

    private SessionContext _context;

    /// <summary>
    /// Range of the last ObtenerVentas call, read by ImprimirReport; they keep their default value
    /// until ObtenerVentas has run.
    /// </summary>
    private DateTime lastDateFrom;
    private DateTime lastDateTo;

    public CotejoService(SessionContext ptInContext)
    {
      _context = ptInContext;
    }

    /// <summary>
    /// Returns the number of one-unit rows bound, or 0 if the search returned null, in which case
    /// the binding is left unchanged. A search failure is logged and rethrown as CotejoException,
    /// and the wait form is closed in every case.
    /// </summary>
    public int ObtenerVentas(DateTime ptInDesde, DateTime ptInHasta, bool incluirNoFinanciados)
    {
      List<Model.Historico> listado = null;
      List<Model.Historico> listadoDevueltos = new List<Model.Historico>();

      lastDateFrom = ptInDesde;
      lastDateTo = ptInHasta;

      try
      {
        _context.FEsperaShow("Consultando la base de datos", "Obteniendo datos...");
        listado = _context.Service.HistoricoService.Buscar(ptInDesde, ptInHasta, incluirNoFinanciados);

        if (listado == null)
          return 0;

        int unhits;

        // Example: a sale with Unidades 3 and UnidadesCotejadas 2 yields rows with IdCoTejo "0",
        // "1" and "2". The first two are already Selected and Cotejada with CodigoLeido equal to
        // the dispensed code; the third stays open for matching.
        foreach (Model.Historico h in listado)
        {
          unhits = h.UnidadesCotejadas;
          if (h.UnidadesCotejadas > 0)
          {
            unhits = h.UnidadesCotejadas;
          }


          for (int x = 0; x < h.Unidades; x++)
          {
            // Each row copies the sale through Clone and then carries one unit, so the matching
            // further on can count rows as units.
            Model.Historico hUnit = h.Clone() as Model.Historico;
            hUnit.Unidades = 1;
            hUnit.IdCoTejo = x.ToString();
            if (unhits > 0)
            {
              hUnit.Cotejada = true;
              hUnit.Selected = true;
              hUnit.CodigoLeido = h.CodigoDispensado;
              unhits--;
            }
            listadoDevueltos.Add(hUnit);
          }
        }
      }
      catch (Exception ex)
      {
        CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "CotejoService", "ObtenerVentas",
                                 "Ha ocurrido un error inesperado al tratar de obtener las ventas (RE) realizadas entre las fechas indicadas.", null, ex);
        throw new CotejoException(ExtMessageBox.MessageType.Error, "Error obteniendo ventas", "Ha ocurrido un error inesperado al tratar de obtener las ventas realizadas entre las fechas indicadas.\n\n" + ex.Message);
      }
      finally
      {
        _context.FEsperaClose();
      }
      // Binding happens only after a successful load; on an exception this line is never reached.
      _context.Binding.DispensacionesCotejo.DataSource = listadoDevueltos;
      return listadoDevueltos.Count;
    }
    
    /// <summary>
    /// Keeps only the bound rows whose CodigoDispensado is a non-empty numeric string, reconciles
    /// them and rebinds that filtered list. Any synthetic rows that Cotejar appended are part of
    /// the rebound list.
    /// </summary>
    public InfoCotejo Cotejar(List<string> listadoProductosSinAsignar, ref Dictionary<string, int> ptOutDictTotalProductos)
    {
      List<Model.Historico> listado = _context.Binding.DispensacionesCotejo.List as List<Model.Historico>;
      listado = listado.FindAll
        (
          h => !string.IsNullOrEmpty(h.CodigoDispensado) && CValidaciones.IsNumericString(h.CodigoDispensado)
        );
      // listado is passed by ref, so the rows that Cotejar appends land in the same list that is
      // rebound below.
      InfoCotejo ret = Cotejar(ref listado, listadoProductosSinAsignar, ref ptOutDictTotalProductos);

      if (listado != null)
        _context.Binding.DispensacionesCotejo.DataSource = listado;
      
      return ret;

    }

    /// <summary>
    /// Returns null if anything throws (after logging). ptOutDictTotalProductos is added to rather
    /// than reset, so counts already in a non-null dictionary are carried over.
    /// </summary>
    private InfoCotejo Cotejar(ref List<Model.Historico> listado, List<string> listadoProductosSinAsignar, ref Dictionary<string, int> ptOutDictTotalProductos)
    {
     InfoCotejo ret = null;
     try
      {
        ret = new InfoCotejo();
        List<Model.Historico> listadoCotejoCorrecto;
        
        if (ptOutDictTotalProductos == null)
          ptOutDictTotalProductos = new Dictionary<string, int>();

        if (listadoProductosSinAsignar == null)
          listadoProductosSinAsignar = new List<string>();

        // La dispensacion de BD se ha leido correctamente y casa
        listadoCotejoCorrecto = listado.FindAll
          (
            h => h.Selected == true &&
            h.CodigoDispensado == h.CodigoLeido
          );

        // Coger las File no cotejadas
        List<Model.Historico> listadoNoCotejadasUnidad = new List<Model.Historico>();
        // Builds one representative row for each dispensed code that has no correctly read unit at
        // all. huboError skips a row once a row with the same code has already been collected, so
        // each such code appears only once.
        foreach (Model.Historico historico in listado)
        {

          List<Model.Historico> listadoCotejarFind = listadoCotejoCorrecto.FindAll
          (
            h => h.CodigoLeido == historico.CodigoDispensado
          );

          bool necesitaCotejar = listadoCotejarFind != null && listadoCotejarFind.Count > 0;

          List<Model.Historico> listadoCotejoErroneo = listadoNoCotejadasUnidad.FindAll
          (
            h => h.CodigoDispensado == historico.CodigoDispensado
          );
          bool huboError = listadoCotejoErroneo != null && listadoCotejoErroneo.Count > 0;

          if (!necesitaCotejar && !huboError)
          {
            listadoNoCotejadasUnidad.Add(historico);
          }
        }

        // Se guarda la información de productos (añadidos ó no)
        if (listadoCotejoCorrecto != null)
        {
          // Each correctly read unit adds 1 to its code's count.
          foreach (Model.Historico item in listadoCotejoCorrecto)
          {
            if (ptOutDictTotalProductos.ContainsKey(item.CodigoDispensado))
            {
              ptOutDictTotalProductos[item.CodigoDispensado] =  ptOutDictTotalProductos[item.CodigoDispensado] + 1;
            }
            else
            {
              ptOutDictTotalProductos.Add(item.CodigoDispensado, 1);
            }
          }
        }


        if (listadoProductosSinAsignar != null)
        {
          // Codes read but left without a local unit also add 1 each, on top of any count from
          // matched units of the same code.
          foreach (string item in listadoProductosSinAsignar)
          {
            if (ptOutDictTotalProductos.ContainsKey(item))
            {
              ptOutDictTotalProductos[item] = ptOutDictTotalProductos[item] + 1;
            }
            else
            {
              ptOutDictTotalProductos.Add(item, 1);
            }
          }
        }

        // No cotejado
        if (listadoNoCotejadasUnidad != null)
        {
          // Gives each code that was never matched a count of 0, so the loop below still visits
          // it.
          foreach (Model.Historico item in listadoNoCotejadasUnidad)
          {
            // Productos que no venian en la lista actual (se imprimen)
            if (!ptOutDictTotalProductos.ContainsKey(item.CodigoDispensado))
              ptOutDictTotalProductos.Add(item.CodigoDispensado, 0);
          }
        }

        // Comparación de unidades
        foreach(string key in ptOutDictTotalProductos.Keys)
        {
          // For each code, the count in the dictionary (units read) is compared with the number of
          // local rows carrying that code.
          int pendienteUnidades = 0;

          List<Model.Historico> listado2 = listado.FindAll
            (
              h => h.CodigoDispensado == key
            );
          ptOutDictTotalProductos.TryGetValue(key, out pendienteUnidades);

          // Count 0: nothing was read for the code, so every local row of that code is flagged
          // FaltanUnidades and counted as registered-missing.
          if (pendienteUnidades == 0)
          {
            // No deberia estar
            ret.NumeroUnidadesRechazasFaltanUnidadesRegistradas += listado2.Count;

            foreach (Model.Historico item in listado2)
            {
              item.FaltanUnidades = true;
            }
          }
          else
          {
            // Read with no local row: one synthetic row per read unit is appended, with
            // CodigoDispensado prefixed by NoDisp and CodigoLeido set to the bare code. Example:
            // key "123" read twice adds two rows and 2 to NumeroUnidadesRechazasSobranUnidades.
            if (listado2.Count == 0)
            {
              ret.NumeroUnidadesRechazasSobranUnidades += pendienteUnidades;

              for (int i = 0; i < pendienteUnidades; i++)
              {
                Model.Historico item = new Model.Historico();
                item.CodigoDispensado = NoDisp + key;
                item.CodigoLeido = key;
                item.Unidades = -pendienteUnidades;
                item.Cotejada = false;
                item.FaltanUnidades = false;
                listado.Add(item);
              }
            }
            else
            {
              // Equal counts: every local row of the code is marked Cotejada.
              if (pendienteUnidades == listado2.Count)
              {
                // Todo ok
                ret.NumeroUnidadesCotejadas += listado2.Count;

                foreach (Model.Historico item in listado2)
                {
                  item.Cotejada = true;
                }
              }
              else if (listado2.Count > 0 && listado2.Count < pendienteUnidades)
              {
                // Sobran unidades
                ret.NumeroUnidadesRechazasSobranUnidades += pendienteUnidades;
                // More read than local rows. Example: 3 read against 2 rows adds 3 and 2 to the
                // two surplus counters.
                ret.NumeroUnidadesRechazasSobranUnidadesRegistradas += listado2.Count;

                foreach (Model.Historico item in listado2)
                {
                  item.FaltanUnidades = false;
                }

              }
              else
              {
                // Faltan unidades 
                ret.NumeroUnidadesRechazasFaltanUnidadesRegistradas += listado2.Count;
                // Fewer read than local rows. Example: 2 read against 3 rows adds 3 to the
                // registered-missing counter and 2 to the missing counter, and flags all 3 rows.
                ret.NumeroUnidadesRechazasFaltanUnidades += pendienteUnidades;

                foreach (Model.Historico item in listado2)
                {
                  item.FaltanUnidades = true;
                }
              }
            }
          }
        }

      }
      catch (Exception ex)
      {
        CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "CotejoService", "Cotejar",
                               "Ha ocurrido un error inesperado al tratar de realizar el cotejo", null, ex);

        return null;
      }

      return ret;
    }

    /// <summary>
    /// Reloads the sales for the range, marks local rows from the server items, then reconciles.
    /// listaBd receives the bound list, which includes any rows that Cotejar appends. Errors from
    /// the load and the empty-result EvaluateException reach the caller; errors in the matching are
    /// logged and give null.
    /// </summary>
    public InfoCotejo CotejarFromServidor(DateTime ptInDesde, DateTime ptInHasta, List<RespuestaDispensacionesItem> ptInListServer, ref List<Model.Historico> listaBd, ref List<string> ptInListUnasigned, ref Dictionary<string, int> ptOutDictTotalProductos, bool pCargarNoFinanciadasDesdeBD)
    {
      int result = ObtenerVentas(ptInDesde, ptInHasta, pCargarNoFinanciadasDesdeBD);
      List<string> listadoProductosSinAsignar = new List<string>();

      if (result <= 0)
        throw new EvaluateException("No existen datos de recetas en la Base de Datos local\ncon los filtros actuales.");

      // Recuperar las actuales
      listaBd = _context.Binding.DispensacionesCotejo.List as List<Model.Historico>;

      try
      {
        foreach (RespuestaDispensacionesItem ri in ptInListServer)
        {
          // Each server item stands for Num units, and each unit looks for one not-yet-selected
          // local row with the same product code.
          for (int i = 0; i < ri.Num; i++)
          {
            bool haHechoMatching = false;

            // Coger los no seleccionados
            List<Model.Historico> notFoundList = listaBd.FindAll
              (h => h.Selected == false);

            foreach (Model.Historico item in notFoundList)
            {
              if (item.CodigoDispensado == ri.Prod)
              {
                item.Selected = true;
                item.CodigoLeido = ri.Prod;
                haHechoMatching = true;
                break;
              }
            }

            // A unit with no free local row is kept as unassigned, and Cotejar adds it to its
            // code's count.
            if (!haHechoMatching)
            {
              listadoProductosSinAsignar.Add(ri.Prod);
            }
          }
        }
        InfoCotejo listCot = Cotejar(ref listaBd, listadoProductosSinAsignar, ref ptOutDictTotalProductos);
        return listCot;
      }
      catch (Exception ex)
      {
        CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "CotejoService", "CotejarFromServidor",
                               "Ha ocurrido un error inesperado al tratar de realizar el cotejo", null, ex);
        return null;
      }
    }

    /// <summary>
    /// Exports a PDF named with the current timestamp using the filter and the range of the last
    /// ObtenerVentas call. It returns the file path, or an empty string if building or exporting
    /// fails (the failure is logged).
    /// </summary>
    public string ImprimirReport(string filtro)
    {
      string exportedFile = String.Empty;
      try
      {
        exportedFile = CUtilReceta.GetRuta("Cotejo_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf");

        // Cargar los datos de los reportes
        ReportCotejo reporte = new ReportCotejo(_context, filtro, lastDateFrom, lastDateTo);
        reporte.ExportToPdf(exportedFile);
      }
      catch (Exception ex)
      {
        CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "CotejoService", "ImprimirReport",
                               "Ha ocurrido un error inesperado al tratar de generar el informe del cotejo actual.", null, ex);
        exportedFile = String.Empty;
      }
      return exportedFile;
    }

    #region Dispose
    public void Dispose()
    {
      this.Dispose(true);
    }

    /// <summary>
    /// The argument is ignored; both Dispose and the finalizer call this method with true.
    /// </summary>
    protected virtual void Dispose(bool b)
    {
      if (!disposing)
      {
        disposing = true;
        // Disposes the fields through reflection; see DisposeObject.
        this.DisposeObject(this);        
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Through reflection, every instance and static field that exposes a public Dispose method is
    /// disposed, except the shared _context, which is owned by the caller. Every error is swallowed.
    /// </summary>
    void DisposeObject(object instance)
    {
      try
      {
        System.Reflection.FieldInfo[] campos = instance.GetType().GetFields
          (System.Reflection.BindingFlags.NonPublic |
          System.Reflection.BindingFlags.Public |
          System.Reflection.BindingFlags.Instance |
          System.Reflection.BindingFlags.Static);

        foreach (System.Reflection.FieldInfo f in campos)
        {
          object valor = f.GetValue(instance);
          if (!object.ReferenceEquals(valor, _context))
            this.DisposeField(valor);
        }
      }
      catch { ; }
    }

    /// <summary>
    /// Calls a method named Dispose on o if one is found by name. Null values, types without such a
    /// method, and any exception from the lookup or the call all end quietly.
    /// </summary>
    void DisposeField(object o)
    {
      try
      {
        if (o == null)
          return;
        System.Reflection.MethodBase method = o.GetType().GetMethod("Dispose");
        if (method == null)
          return;
        method.Invoke(o, new object[0]);
      }
      catch { ; }
    }

    /// <summary>
    /// Runs the same disposal as Dispose unless it has already happened; the disposing flag makes
    /// the second run a no-op.
    /// </summary>
    ~CotejoService()
    {
      this.Dispose(true);
    }
    #endregion
  }
}
