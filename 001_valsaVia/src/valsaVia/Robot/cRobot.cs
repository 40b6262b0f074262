/*
 * Sends dispensing lines to a dispensing robot through shared database tables and reports their
 * progress. It checks whether an article is stocked in the robot, writes retrieval orders as
 * HistoRowa rows, and later reads those rows back to rebuild each line's Robot_Estado, a button
 * and an icon class. Construction does three things on one SqlConnection: it binds that
 * connection, upgrades the robot schema when no version is recorded, and loads configuration into
 * rVariables. When the robot is enabled it also builds _robotGlobal. Every later query goes
 * through GetConexionBD on that same connection. Each public operation has one overload per input
 * shape (DataRows with a Robot_Estado column, a Robot_Estado array, a BindingList), and the
 * overloads share the same logic. DispensarRobot identifies or sends, RefrescarEstadoRobot polls
 * the orders, and RobotPendiente and IconoRobot turn the state into UI values.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Data.Common;

using Minetra.eRGenCommons;
using eRGenFunctions;
using valsaVia.Properties;

#endregion

namespace valsaVia.Robot
{
  /// <summary>
  /// LinkDemand requires the immediate caller of this class's members to hold unrestricted
  /// EnvironmentPermission under code access security. The class reads Environment.MachineName and
  /// Environment.UserName in GetComputerName and GetUserName.
  /// </summary>
  [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
  public class cRobot : IDisposable
  {
    #region Constantes
        /// <summary>
        /// Caption used in lot mode when nothing is pending. ROBOT_ON and ROBOT_OFF are the values
        /// handed back in BotonImagen to choose the active or stand-by image.
        /// </summary>
        private const string ROBOT_PREFIJO = "Robot";
        public const string ROBOT_ON = "ROBOT";
        public const string ROBOT_OFF = "ROBOT_OFF";
    #endregion

    #region Variables
    /// <summary>
    /// Filled by Robot_Util.GetRegistryRobot in Init. Enabled decides whether _robotGlobal is
    /// built, and ControlLotes selects lot mode. Spool decides whether Servidas is set at request
    /// time, and TS makes GetComputerName return the user name.
    /// </summary>
    private Robot_Util rVariables;
    /// <summary>
    /// Created in Init only when rVariables.Enabled is true. It supplies the robot name, time
    /// window, client and DVL ids, priority and top-speed settings, so every path that reads it
    /// needs that branch to have run.
    /// </summary>
    private Robot_Global _robotGlobal;

    /// <summary>
    /// Folder passed to Robot_Util.SetLogRobot each time a line's state is logged during
    /// identification or dispatch.
    /// </summary>
    private string _saveLogDir;
    /// <summary>
    /// True when Init found the robot enabled for this workstation; exposed read-only through
    /// GestionRobot.
    /// </summary>
    private bool vGestionRobot;
    /// <summary>
    /// When true, dispatch never sends orders and lines are marked as already requested. IconoRobot
    /// returns an empty class and the button methods show the off image.
    /// </summary>
    private bool vRobotStandBy;
    /// <summary>
    /// True sends one order per unit, so a line of 3 units yields three orders of 1; false sends
    /// one order for the whole outstanding quantity. The constructors overwrite this initial value
    /// after Init.
    /// </summary>
    private bool vUnaOrdenPorEnvase = true;
    /// <summary>
    /// Seller id kept as text. SpoolRetrievalLote parses it with int.Parse for one robot name, so a
    /// non-numeric value makes that dispatch throw; "0" or empty means no seller.
    /// </summary>
    private string vIdVendedor = "0";
    private bool disposed;
    /// <summary>
    /// Raised for the whole of each DispensaRobotLote call and cleared in its finally block. Each
    /// RefrescarEstadoRobot overload returns false at once while it is set, so lines that are half
    /// updated are not polled.
    /// </summary>
    private bool FRobotDispensado = false;

    // Conexion a base de datos
    private SqlConnection _conexionBD;

    // Cadena de conexión a base de datos.
    private string _cadenaConexionBD;
    #endregion

    #region Propiedades
    public string SaveLogDir
    {
        get { return _saveLogDir; }
        set { _saveLogDir = value; }
    }

    public bool GestionRobot
    {
        get { return vGestionRobot; }
    }

    /// <summary>
    /// Read at call time by the dispatch, identification, icon and button methods, so toggling it
    /// takes effect on the next call.
    /// </summary>
    public bool RobotStandBy
    {
        get { return vRobotStandBy; }
        set { vRobotStandBy = value; }
    }

    /// <summary>
    /// Same value that ModoLotes returns; it reads rVariables, so it is only meaningful after
    /// construction.
    /// </summary>
    public bool EsModoLotes
    {
        get { return rVariables.ControlLotes; }
    }

    public bool UnaOrdenPorEnvase
    {
        get { return vUnaOrdenPorEnvase; }
        set { vUnaOrdenPorEnvase = value; }
    }

    /// <summary>
    /// Replacing the connection here changes the one GetConexionBD hands to every query.
    /// GetConexionBD reopens it when closed and rebinds it when its string is not equivalent to
    /// _cadenaConexionBD.
    /// </summary>
    public SqlConnection ConexionBD
    {
      get { return _conexionBD; }
      set { _conexionBD = value; }
    }

    public String CadenaConexionBD
    {
      get { return _cadenaConexionBD; }
      set { _cadenaConexionBD = value; }
    }

    public string IdVendedor
    {
        get { return vIdVendedor; }
        set { vIdVendedor = value; }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// An empty string makes Initialize fall back to the last login connection string; one order
    /// per unit is the default.
    /// </summary>
    public cRobot()
          : this("", true)
        {
        }

        public cRobot(String CadenaConexionBD)
          : this(CadenaConexionBD, true)
        {
        }

        /// <summary>
        /// Every constructor ends in Init, which runs the schema upgrade and configuration queries,
        /// so constructing the object can throw when the database is unreachable.
        /// </summary>
        public cRobot(String CadenaConexionBD, bool pUnaOrdenPorEnvase)
        {
            Initialize(CadenaConexionBD, pUnaOrdenPorEnvase);
        }

        public cRobot(SqlConnection connection, bool pUnaOrdenPorEnvase)
        {
            Initialize(connection, pUnaOrdenPorEnvase);
        }

        /// <summary>
        /// A null or empty string is replaced by the last login connection string before a new,
        /// unopened SqlConnection is built from it; GetConexionBD opens it on first use.
        /// </summary>
        protected void Initialize(String connectionString, bool pUnaOrdenPorEnvase)
        {
            // Cargamos la última cadena de conexión
            _cadenaConexionBD = !string.IsNullOrEmpty(connectionString) ? connectionString : CBDFarmaticBase.GetLastLoginConnectionString();

            Initialize(new SqlConnection(_cadenaConexionBD), pUnaOrdenPorEnvase);
        }

        /// <summary>
        /// With a null connection only the string is recorded, and _conexionBD stays null until
        /// GetConexionBD creates one. Init runs first; vUnaOrdenPorEnvase is then always set from
        /// the argument, so the field initializer only matters before this point.
        /// </summary>
        protected void Initialize(SqlConnection connection, bool pUnaOrdenPorEnvase)
        {
            if (connection == null)
                _cadenaConexionBD = CBDFarmaticBase.GetLastLoginConnectionString();
            else
            {
                _cadenaConexionBD = connection.ConnectionString;
                _conexionBD = connection;
            }

            Init();
            vUnaOrdenPorEnvase = pUnaOrdenPorEnvase;
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Releases the shared connection and suppresses finalization, so the finalizer never runs
        /// after an explicit Dispose.
        /// </summary>
        public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    
    /// <summary>
    /// Only the explicit path (disposing true) closes and drops the connection; the finalizer
    /// passes false and leaves managed objects alone. A second call does nothing because disposed
    /// is checked first.
    /// </summary>
    private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing && _conexionBD != null)
                {
                    _conexionBD.Close();
                    _conexionBD.Dispose();
                    _conexionBD = null;
                }
            }
            disposed = true;
        }

        /// <summary>
        /// Runs only when Dispose was never called, and does not touch _conexionBD.
        /// </summary>
        ~cRobot()
        {
            Dispose(false);
        }
    #endregion

    #region Métodos privados

    #region Métodos publicos basicos del Robot
    /// <summary>
    /// Devuelve si el Artículo está en el Robot
    /// </summary>
    /// <param name="AIdArticu">Código del artículo a buscar</param>
    /// <param name="ALocation">Localización del artículo en el Robot</param>
    /// <returns>True si el artículo existe false en caso contrario</returns>
    private bool Exists(string AIdArticu, ref string ALocation)
    {
      // Starts true, so a robot without a time window always passes. With a window, DateTime.Now
      // must lie between GlobalHoraDesde and GlobalHoraHasta, both ends inclusive.
      bool lsResul = true;
      // obtenemos si por franja horaria sería posible enviar al robot.
      try
      {
        lsResul = !_robotGlobal.GlobalFranjaHoraria ||
                  (_robotGlobal.GlobalFranjaHoraria &&
                  DateTime.Now >= _robotGlobal.GlobalHoraDesde &&
                  DateTime.Now <= _robotGlobal.GlobalHoraHasta);
      }
      catch (Exception ex)
      {
        // The new exception carries ex.InnerException as its inner exception, so ex itself
        // survives only through its message text.
        throw new Exception("Error al tratar de cargar la franja horaria del robot:\n" + ex.Message, ex.InnerException);
      }

      bool lsExists = false;
      try
      {
        // The article counts as stocked when ArticuRowa has any row with this IdArticu. A null
        // code is searched as an empty string.
        string strQuery = "SELECT IdArticu FROM ArticuRowa " +
                          "WHERE IdArticu= @IdArticu";

        using (SqlCommand command = new SqlCommand(strQuery, GetConexionBD(_cadenaConexionBD)))
        {
          command.CommandTimeout = 30;
          command.Parameters.AddWithValue("@IdArticu", AIdArticu ?? string.Empty);
          using (SqlDataReader reader = command.ExecuteReader())
          {
            if (reader.Read())
            {
              lsExists = true;
            }

            if (!reader.IsClosed)
              reader.Close();
          }
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Error al tratar de cargar el artículo del almacen del robot:\n" + ex.Message, ex.InnerException);
      }

      // Both checks must pass, so a stocked article is reported absent outside the time window.
      // The query runs even when the window test has already failed. Example: window false and row
      // present gives false.
      return lsResul && lsExists;
    }

    /// <summary>
    /// Order matters: the schema upgrade runs before any robot setting is read. The terminal-server
    /// flag is computed next because GetRegistryRobot takes it as its first argument.
    /// </summary>
    private void Init()
    {
      // 1.Lo primero actualizamos la BBDD del robot a la version actual.
      UPDATE_ERDataBaseFromVersion();

      bool lbTs = IsRobotConfiguredForTerminalServer(_cadenaConexionBD);

      // 2.Leemos en registro la configuración general del robot
      rVariables = new Robot_Util();
      // The fresh instance is passed by ref, so GetRegistryRobot may fill it or replace it.
      Robot_Util.GetRegistryRobot(lbTs, ref rVariables);

      // Si robot configurado en el puesto
      if (rVariables.Enabled)
      {
          // From here the robot name is looked up from the control DLL and passed to Robot_Global,
          // whose GlobalNameRobot SpoolRetrievalLote later compares with the
          // Enum_Nombre_Robot_Diferencias names.
          vGestionRobot = true;

          // 3.Obtenemos según la dll el nombre del robot especifico.
          string GlobalNameRobot = GetRobotName(rVariables.ControlDll);

          // 4.Instanciamos las variables globales necesarias para el funcionamiento del robot.
          _robotGlobal = new Robot_Global(lbTs, GlobalNameRobot);

      }//end if rVariables.Enabled;
      else
      {
          // With the robot disabled _robotGlobal stays null. Exists and SpoolRetrievalLote then
          // throw, and the client-id helpers catch the error and return 0. GestionRobot lets a
          // caller check this first.
          vGestionRobot = false;
      }
    }

    /// <summary>
    /// Devuelve si el Robot esta en modo Lotes
    /// </summary>
    /// <returns>True si Robot en modo lotes</returns>
    private bool ModoLotes()
    {
      // Lot mode makes DispensarRobot only identify articles. It also changes how IniBotonRobot
      // and RobotPendiente enable the button.
      bool lsResult = false;

      // obtenemos el valor de control lotes
      lsResult = rVariables.ControlLotes;

      return lsResult;
    }

    /// <summary>
    /// <para>Identifica si un articulo esta en el robot.</para>
    /// </summary>
    /// <param name="Dispensaciones">array de artículos dispensados</param>
    private void IdentificaRobot(ref DataRow[] Dispensaciones)
    {
        // Null or empty input is a no-op. Lines already marked InRobot, or with no dispensed
        // units, are only written back.
        DataRow lDataRow = null;
        Robot_Estado lRobotEstado = null;
        string ALocation = string.Empty;

        if (Dispensaciones != null && Dispensaciones.Length > 0)
        {
            try
            {
                // The column check uses the first row's table, so every row is taken to belong to
                // that same table.
                if (!Dispensaciones[0].Table.Columns.Contains("Robot_Estado"))
                    throw new Exception("No existe la columna Robot_Estado en la fila.");

                foreach (DataRow row in Dispensaciones)
                {
                    // A DBNull cell gives an empty string, so a line without state gets a fresh
                    // Robot_Estado; otherwise the stored object is reused and changed in place.
                    lDataRow = row;

                    // Creamos/Obtenemos la estructura
                    if (!string.IsNullOrEmpty(lDataRow["Robot_Estado"].ToString()))
                        lRobotEstado = (Robot_Estado)lDataRow["Robot_Estado"];
                    else
                        lRobotEstado = new Robot_Estado();

                    // Identificamos, comprobamos que no este ya en el robot y que la linea este dispensada
                    if ((!lRobotEstado.InRobot) && (!string.IsNullOrEmpty(lDataRow["UnidadesDispensado"].ToString())) &&
                        (int.Parse(lDataRow["UnidadesDispensado"].ToString()) > 0))
                    {
                        // Exists includes the time-window test, so outside the window the line
                        // keeps InRobot false and a later call tries it again.
                        lRobotEstado.InRobot = Exists(lDataRow["CodigoDispensado"].ToString(), ref ALocation);
                        // In stand-by the line is marked as fully requested without any order, so
                        // RobotPendiente finds nothing pending for it. Example: 2 dispensed units
                        // set Solicitadas to 2, and 2 - 2 leaves 0.
                        if (vRobotStandBy)
                        {
                            // Cantidades simuladas
                            lRobotEstado.Solicitadas = int.Parse(lDataRow["UnidadesDispensado"].ToString());
                            Robot_Util.SetLogRobot(string.Empty, "Identifica Artículo en Robot. Modo StandBy. Asigna solicitadas.", lRobotEstado, _saveLogDir);
                        }
                    }

                    // Almacenamos la estructura en la fila
                    lDataRow["Robot_Estado"] = lRobotEstado;

                }//end for
            }//end try
            finally
            {
                lDataRow = null;
                lRobotEstado = null;
            }//end finally

        }//end if (Dispensaciones != null && Dispensaciones.Length > 0)

    }//end IdentificaRobot

    /// <summary>
    /// <para>Identifica si un articulo esta en el robot.</para>
    /// </summary>
    /// <param name="Dispensaciones">array de artículos dispensados</param>
    private void IdentificaRobot(ref Robot_Estado[] Dispensaciones)
    {
        // Same rule as the DataRow overload. Robot_Estado is a reference type (it is assigned
        // null), so changes through lRobotEstado land on the array's elements with no write-back.
        Robot_Estado lRobotEstado = null;
        string ALocation = string.Empty;

        for (int i = 0; i < Dispensaciones.Length; i++)
        {
            lRobotEstado = Dispensaciones[i];

            // Identificamos, comprobamos que no este ya en el robot y que la linea este dispensada
            if ((!lRobotEstado.InRobot) && (lRobotEstado.UnidadesDispensado > 0))
            {
                lRobotEstado.InRobot = Exists(lRobotEstado.CodigoDispensado, ref ALocation);
                if (vRobotStandBy)
                {
                    // Cantidades simuladas
                    lRobotEstado.Solicitadas = lRobotEstado.UnidadesDispensado;
                    Robot_Util.SetLogRobot(string.Empty, "Identifica Artículo en Robot. Modo StandBy. Asigna solicitadas.", lRobotEstado, _saveLogDir);
                }
            }
        }
    }

    /// <summary>
    /// <para>Identifica si un articulo esta en el robot.</para>
    /// </summary>
    /// <param name="Dispensaciones">array de artículos dispensados</param>
    private void IdentificaRobot(BindingList<Robot_Estado> Dispensaciones)
    {
        // Same identification as the other overloads; the foreach changes list items in place
        // through their references.
        string ALocation = string.Empty;

        foreach (Robot_Estado lRobotEstado in Dispensaciones)
        {
            // Identificamos, comprobamos que no este ya en el robot y que la linea este dispensada
            if ((!lRobotEstado.InRobot) && (lRobotEstado.UnidadesDispensado > 0))
            {
                lRobotEstado.InRobot = Exists(lRobotEstado.CodigoDispensado, ref ALocation);
                if (vRobotStandBy)
                {
                    // Cantidades simuladas
                    lRobotEstado.Solicitadas = lRobotEstado.UnidadesDispensado;
                    Robot_Util.SetLogRobot(string.Empty, "Identifica Artículo en Robot. Modo StandBy. Asigna solicitadas.", lRobotEstado, _saveLogDir);
                }
            }
        }
    }

    /// <summary>
    /// Función para determinar si un artículo ya existe en el robot.
    /// </summary>
    /// <param name="AIdArticu">Identificador del artículo</param>
    /// <param name="AIdHost">Host en el que esta</param>
    /// <param name="pSqlTran">Transacción a usar si la hay</param>
    /// <returns>Número de artículos encontrados</returns>
    private int GetComportamientoArticuHost(string AIdArticu, string AIdHost, SqlTransaction pSqlTran)
    {
      // -1 marks "no row found". The result is the behaviour code SpoolRetrievalLote switches on:
      // 0 or 2 send, 1 skips, 3 asks, 4 compares stocks, and anything else sends.
      int OrderItem = -1;

      try
      {
        // First looks for a setting specific to this article and host. Estado is read with
        // GetInt32, so the column must hold an int.
        using (SqlCommand cmd = new SqlCommand("select Estado from InfoRowa where IdArticu=@IdArticu and IdHost=@IdHost",
                                        GetConexionBD(_cadenaConexionBD)))
        {
          cmd.CommandTimeout = 30;
          cmd.Parameters.AddWithValue("@IdArticu", AIdArticu ?? string.Empty);
          cmd.Parameters.AddWithValue("@IdHost", AIdHost ?? string.Empty);
          // The transaction is attached when given because, while one is open on the shared
          // connection, SqlClient rejects commands not enlisted in it.
          if (pSqlTran != null)
            cmd.Transaction = pSqlTran;

          using (SqlDataReader Rdr = cmd.ExecuteReader())
          {
            if (Rdr.Read())
              OrderItem = Rdr.GetInt32(0);

            if (!Rdr.IsClosed)
              Rdr.Close();
          }
        }

        // No article-specific row, so the method falls back to the host's row stored under the
        // fixed IdArticu literal in this query.
        if (OrderItem == -1)
        {
          string strSql = "select Estado from InfoRowa where IdArticu='******' and IdHost=@IdHost";

          using (SqlCommand cmd2 = new SqlCommand(strSql, GetConexionBD(_cadenaConexionBD)))
          {
            cmd2.CommandTimeout = 30;
            cmd2.Parameters.AddWithValue("@IdHost", AIdHost ?? string.Empty);

            if (pSqlTran != null)
              cmd2.Transaction = pSqlTran;

            using (SqlDataReader Rdr = cmd2.ExecuteReader())
            {
              if (Rdr.Read())
                OrderItem = Rdr.GetInt32(0);

              if (!Rdr.IsClosed)
                Rdr.Close();
            }
          }
        }
        // Neither row exists, so the default is to ask per line. Example: an unknown host and
        // article give 3, and SpoolRetrievalLote shows the confirmation dialog.
        if (OrderItem == -1)
          OrderItem = 3;
      }
      catch (Exception ex)
      {
        throw new Exception("Error en GetComportamientoArticuHost: " + ex.Message, ex);
      }

      return OrderItem;
    }

    /// <summary>
    /// Devuelve el nombre del puesto desde el que trata de conectar al robot.
    /// </summary>
    /// <returns>Nombre del equipo</returns>
    private string GetComputerName()
    {
      // With terminal-server configuration the value is the Windows user name, so InfoRowa
      // settings are matched per user rather than per machine. Otherwise the machine name is used,
      // with "UNKNOW" when it is empty.
      string lsResult;
                
                try
                {
                    if (rVariables.TS)
                    {
                        lsResult = GetUserName();
                    }
                    else {   
                        lsResult = Environment.MachineName;

                        if (string.IsNullOrEmpty(lsResult))
                            lsResult = "UNKNOW";
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error en GetComputerName: " + ex.Message, ex);
                }

      return lsResult;
    }

      /// <summary>
      /// Devuelve el nombre de Usuario que trata de conectar al robot.
      /// </summary>
      /// <returns>Nombre del Usuario</returns>
      private string GetUserName()
      {
          // Returns "UNKNOW", spelled as in the code, when the user name is empty, so the host
          // filter in GetComportamientoArticuHost is not given an empty name from here.
          string lsResult;

          try
          {
              lsResult = Environment.UserName;

              if (string.IsNullOrEmpty(lsResult))
                  lsResult = "UNKNOW";
          }
          catch (Exception ex)
          {
              throw new Exception("Error en GetUserName: " + ex.Message, ex);
          }

          return lsResult;
      }

    /// <summary>
    /// Calcula el IdCliente (DVL o Farmacia) que se ha de usar para cada orden de dispensación en cuestión.
    /// </summary>
    /// <returns></returns>
    private int ROBOTARTICU_GetEntrega()
    {
      try
      {
        // GlobalRobotEntCli true selects the configured client id, false the configured DVL.
        // SpoolRetrievalLote writes the value into the DVL column of each HistoRowa order.
        return _robotGlobal.GlobalRobotEntCli ? _robotGlobal.GlobalRobotIdCliente : _robotGlobal.GlobalRobotDVL;
      }
      catch (Exception ex)
      {
       throw new Exception("Error en ROBOTARTICU_GetEntrega: " + ex.Message, ex);
      }
    }

      /// <summary>
      /// Calcula la identificación (cliente) que se ha de guardar para dicha dispensación.
      /// </summary>
      /// <param name="pVendedor"></param>
      /// <returns></returns>
      private int ROBOTARTICU_GetIdentificacion(string pVendedor)
      {
          // Maps a seller to the Entero value stored for it in VARIOS. It falls back to
          // GlobalRobotIdCliente when the seller is missing or not positive, or when the stored
          // value is not usable. Any exception, including int.Parse failing on a non-numeric
          // seller, yields 0. Example: "0" skips the query, parses to 0 and returns
          // GlobalRobotIdCliente.
          string lsCliente = "0";
          int liCliente = 0;

          try
          {
              if (!string.IsNullOrEmpty(pVendedor) && int.Parse(pVendedor) > 0)
              {
                  string lsSql =
                      "Select Entero from VARIOS (NOLOCK) where IdEntorno='MACH4IDS' and IdIdentificador=@IdIdentificador";

                  using (SqlCommand lCmd = new SqlCommand(lsSql, GetConexionBD(_cadenaConexionBD)))
                  {
                      lCmd.CommandTimeout = 30;
                      lCmd.Parameters.AddWithValue("@IdIdentificador", pVendedor);
                      using (SqlDataReader lSqlDataReader = lCmd.ExecuteReader())
                      {
                          if (lSqlDataReader.Read())
                          {
                              lsCliente = lSqlDataReader.GetValue(0).ToString();
                          }
                          if (!lSqlDataReader.IsClosed)
                              lSqlDataReader.Close();
                      }
                  }
              }
              else
              {
                  lsCliente = "0";
              }

              // TryParse also covers an Entero value that is not numeric; a zero or negative id is
              // treated the same as no id.
              bool lbCliente = Int32.TryParse(lsCliente, out liCliente);
              if ((!lbCliente) || (liCliente <= 0))
              {
                  liCliente = _robotGlobal.GlobalRobotIdCliente;
              }
          }
          catch (Exception)
          {
              liCliente = 0;
          }

          return liCliente;
      }

      /// <summary>
      /// Calcula la identificación (cliente) que se ha de guardar para dicha dispensación.
      /// </summary>
      /// <param name="pVendedor"></param>
      /// <returns></returns>
      private int ROBOTARTICU_GetEntregaConColor(string pVendedor)
      {
          // Same seller lookup as ROBOTARTICU_GetIdentificacion, but the fallback follows
          // GlobalRobotEntCli like ROBOTARTICU_GetEntrega: DVL when false, client id when true.
          // Example: seller "5" with no VARIOS row keeps "0", so the fallback is returned.
          string lsCliente = "0";
          int liCliente = 0;

          try
          {
              if (!string.IsNullOrEmpty(pVendedor) && int.Parse(pVendedor) > 0)
              {
                  string lsSql = "Select Entero from VARIOS (NOLOCK) where IdEntorno='MACH4IDS' and IdIdentificador=@IdIdentificador";

                  using (SqlCommand lCmd = new SqlCommand(lsSql, GetConexionBD(_cadenaConexionBD)))
                  {
                      lCmd.CommandTimeout = 30;
                      lCmd.Parameters.AddWithValue("@IdIdentificador", pVendedor);
                      using (SqlDataReader lSqlDataReader = lCmd.ExecuteReader())
                      {
                          if (lSqlDataReader.Read())
                          {
                              lsCliente = lSqlDataReader.GetValue(0).ToString();
                          }
                          if (!lSqlDataReader.IsClosed)
                              lSqlDataReader.Close();
                      }
                  }
              }
              else
              {
                  lsCliente = "0";
              }


              bool lbCliente = Int32.TryParse(lsCliente, out liCliente);
              if ((!lbCliente) || (liCliente <= 0))
              {
                  if (!_robotGlobal.GlobalRobotEntCli)
                  {
                      liCliente = _robotGlobal.GlobalRobotDVL;
                  }
                  else
                  {
                      liCliente = _robotGlobal.GlobalRobotIdCliente;                      
                  }
              }
          }
          catch (Exception)
          {
              // Any failure, database errors included, becomes 0 instead of being thrown, so
              // SpoolRetrievalLote can end up writing 0 as the delivery id or observation value.
              liCliente = 0;
          }

          return liCliente;
      }
      #endregion Métodos publicos basicos del Robot

      #region Métodos de Acceso a BBDD

      /// <summary>
      /// Función para añadir un registro a la tabla histo.
      /// </summary>
      /// <param name="pPrioridad">Prioridad en la cola de ejecución</param>
      /// <param name="pIdCliente">Codigo del cliente</param>
      /// <param name="pDVL">Primer identificador de la entrega</param>
      /// <param name="pIdArticu">Identificador del artículo</param>
      /// <param name="pCantidad">Número de artículos a servir</param>
      /// <param name="pServido">Número de artículos servidos</param>
      /// <param name="pFechaInicio">Fecha de inicio de la toma</param>
      /// <param name="pEstado">Estado de la toma</param>
      /// <param name="pObservaciones">Observaciones que si queremos podemos añadir</param>
      /// <param name="pSqlTran">Transacción a usar si la hay</param>
      /// <returns></returns>
      private long HISTOROWA_Crear(int pPrioridad, int pIdCliente, int pDVL, string pIdArticu, int pCantidad, int pServido, DateTime pFechaInicio,
                                     int pEstado, string pObservaciones, SqlTransaction pSqlTran)
    {
      // Returns the new IdOrden, or -1 when the insert affected no rows. SpoolStatus later reads
      // Cantidad, Servido, Estado and Observaciones back from this row.
      long IdOrden = -1;
      List<SqlParameter> parameters = new List<SqlParameter>();

      try
      {
        parameters.Add(new SqlParameter("@Prioridad", pPrioridad));
        parameters.Add(new SqlParameter("@IdCliente", pIdCliente));
        parameters.Add(new SqlParameter("@DVL", pDVL));
        parameters.Add(new SqlParameter("@IdArticu", pIdArticu));
        parameters.Add(new SqlParameter("@Cantidad", pCantidad));
        parameters.Add(new SqlParameter("@Servido", pServido));
        parameters.Add(new SqlParameter("@FInicio", pFechaInicio));
        parameters.Add(new SqlParameter("@FFin", new DateTime(1899, 12, 30)));
        parameters.Add(new SqlParameter("@Estado", pEstado));
        parameters.Add(new SqlParameter("@Observaciones", pObservaciones));

        // Uses the connection from GetConexionBD because an optional transaction passed in belongs
        // to that same connection.
        using (SqlCommand lSqlCommand = new SqlCommand("INSERT INTO HistoRowa ([Prioridad], [IdCliente], [DVL], [IdArticu], [Cantidad], " +
                                                       "[Servido], [FInicio], [FFin], [Estado], [Observaciones]) VALUES (@Prioridad, " +
                                                       "@IdCliente, @DVL, @IdArticu, @Cantidad, @Servido, @FInicio, @FFin, @Estado, @Observaciones)",
                                                       GetConexionBD(_cadenaConexionBD)))
        {
          lSqlCommand.CommandTimeout = 30;
          lSqlCommand.Parameters.AddRange(parameters.ToArray());
          if (pSqlTran != null)
            lSqlCommand.Transaction = pSqlTran;

          if (lSqlCommand.ExecuteNonQuery() > 0)
          {
            // The id comes from a separate SELECT @@IDENTITY issued on the same connection and
            // transaction, so it belongs to the insert just run in this session.
            IdOrden = HISTOROWA_ObtenerIdOrdenCreado(pSqlTran);
          }
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Error en HISTOROWA_Crear: " + ex.Message, ex);
      }
      finally
      {
        parameters.Clear();
        parameters = null;
      }

      return IdOrden;
    }

    /// <summary>
    /// OBTIENE EL IDORDEN CREADO
    /// </summary>
    /// <returns></returns>
    private long HISTOROWA_ObtenerIdOrdenCreado(SqlTransaction pSqlTran)
    {
      // @@IDENTITY is NULL when the session has generated no identity value. Convert.ToInt64 of
      // DBNull then throws, and the error is wrapped and rethrown.
      long ANumber = -1;
      try
      {
        // usamos SlqCommand por el rollback
        using (SqlCommand lSqlComm = new SqlCommand("Select @@IDENTITY", GetConexionBD(_cadenaConexionBD)))
        {
          lSqlComm.CommandTimeout = 30;
          if (pSqlTran != null)
            lSqlComm.Transaction = pSqlTran;

          ANumber = Convert.ToInt64(lSqlComm.ExecuteScalar());
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Error en HISTOROWA_ObtenerIdOrdenCreado: " + ex.Message, ex);
      }
      return ANumber;
    }

    /// <summary>
    /// Obtiene el siguiente numero de idlote para el historial de seguimiento de operaciones del robot.
    /// </summary>
    /// <returns></returns>
    private long HISTOLOTES_GetNextIdLote(ref SqlTransaction pSqlTran)
    {
      // Besides computing the next lot id, this method starts the transaction SpoolRetrievalLote
      // uses for the whole batch and hands it back through the ref parameter; the caller must
      // commit or roll it back. Example: a highest IdLote of 41 gives 42, and an empty HistoLotes
      // gives 0 + 1 = 1.
      long Result = -1;
      try
      {
        // usamos SQLCommand por el rollback
        using (SqlCommand lSqlComm = new SqlCommand("Select Coalesce(Max(IdLote), 0) from HistoLotes", GetConexionBD(_cadenaConexionBD)))
        {
          lSqlComm.CommandTimeout = 30;
          // The transaction is begun before the command runs, so the MAX query is the first
          // statement inside it.
          pSqlTran = GetConexionBD(_cadenaConexionBD).BeginTransaction();
          lSqlComm.Transaction = pSqlTran;

          Result = Convert.ToInt64(lSqlComm.ExecuteScalar()) + 1;
        }
      }
      catch (Exception ex)
      {
          throw new Exception("Error en HISTOLOTES_GetNextIdLote: " + ex.Message, ex);
      }
      return Result;
    }

    /// <summary>
    /// Función para añadir un registro a la tabla histolotes.
    /// </summary>
    /// <param name="pSqlTran">Transacción a usar si la hay</param>
    /// <param name="pIdOrden">identificador de la orden</param>
    /// <param name="pNewIdLote">nuevo identificador del los artículos que componen lotes</param>
    /// <param name="pNewIdLineaLote">línea de lote del artículo o lote</param>
    private void HISTOLOTES_InsertQueryExt(ref SqlTransaction pSqlTran, long pIdOrden, long pNewIdLote, int pNewIdLineaLote)
    {
      // Links an order to its lot and to its position within the lot. The three numbers are
      // formatted into quoted literals that SQL Server converts to the column types. The
      // transaction is always assigned, so it must be the one open on the shared connection.
      try
      {
        // usamos SQLCommand por el rollback
        using (SqlCommand lSqlComm =
          new SqlCommand(
            "INSERT INTO HistoLotes (IdOrden, IdLote, IdLineaLote) VALUES (" + "'" + pIdOrden.ToString() + "', " + "'" +
            pNewIdLote.ToString() + "', " +
            "'" + pNewIdLineaLote.ToString() + "')", GetConexionBD(_cadenaConexionBD)))
        {
          lSqlComm.CommandTimeout = 30;
          lSqlComm.Transaction = pSqlTran;
          lSqlComm.ExecuteNonQuery();
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Error en HISTOLOTES_InsertQueryExt: " + ex.Message, ex);
      }
    }

    /// <summary>
    /// Devuelve el Stock base de datos de un articulo en particular
    /// </summary>
    /// <param name="AIdArticu">Artículo para el que se desea estadística</param>
    /// <param name="pSqlTran">Transacción a usar si la hay</param>
    /// <returns>El stock de un artículo en bd</returns>
    private int ARTICUROWA_GetStock(string AIdArticu, SqlTransaction pSqlTran)
    {
      // Returns 0 both when the article has no ArticuRowa row and when its robot stock is 0; case
      // 4 in SpoolRetrievalLote compares this with Articu stock.
      int Stock = 0;

      try
      {
        string strSql = "select Stock from ArticuRowa where IdArticu=@IdArticu";

        using (SqlCommand cmd = new SqlCommand(strSql, GetConexionBD(_cadenaConexionBD)))
        {
          cmd.CommandTimeout = 30;
          cmd.Parameters.AddWithValue("@IdArticu", AIdArticu ?? string.Empty);
          if (pSqlTran != null)
            cmd.Transaction = pSqlTran;

          using (SqlDataReader Rdr = cmd.ExecuteReader())
          {
            if (Rdr.Read())
              Stock = Rdr.GetInt32(0);

            if (!Rdr.IsClosed)
              Rdr.Close();
          }
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Error en ARTICUROWA_GetStock: " + ex.Message, ex);
      }

      return Stock;
    }

    /// <summary>
    /// Devuelve el stock actual en base de datos de un articulo en particular
    /// </summary>
    /// <param name="AIdArticu">Artículo para el que se desea estadística</param>
    /// <param name="pSqlTran">Transacción a usar si la hay</param>
    /// <returns>el stock actual de un artículo en bd</returns>
    private int ARTICUMIN_GetStockActual(string AIdArticu, SqlTransaction pSqlTran)
    {
      // Returns 0 both for a missing Articu row and for a stock of 0, the same convention as
      // ARTICUROWA_GetStock, so the two can be compared directly.
      int Stock = 0;

      try
      {
        string strSql = "SELECT StockActual FROM Articu WHERE IdArticu = @IdArticu";

        using (SqlCommand cmd = new SqlCommand(strSql, GetConexionBD(_cadenaConexionBD)))
        {
          cmd.CommandTimeout = 30;
          cmd.Parameters.AddWithValue("@IdArticu", AIdArticu ?? string.Empty);
          if (pSqlTran != null)
            cmd.Transaction = pSqlTran;

          using (SqlDataReader Rdr = cmd.ExecuteReader())
          {
            if (Rdr.Read())
              Stock = Rdr.GetInt32(0);

            if (!Rdr.IsClosed)
              Rdr.Close();
          }
        }
      }
      catch (Exception ex)
      {
        throw new Exception("Error en ARTICUMIN_GetStockActual: " + ex.Message, ex);
      }

      return Stock;
    }

      //*****************************************************
      //  Cosas para actualizar la base de datos del robot. -- INICIO
      //*****************************************************
    /// <summary>
    /// Gets the name of the robot.
    /// </summary>
    /// <param name="pNombreDLL">The p nombre DLL.</param>
    /// <returns></returns>
    private string GetRobotName(string pNombreDLL)
    {
        // Returns the trimmed Memo configured for this control DLL, or an empty string when none
        // matches. No CommandTimeout is set, so the SqlCommand default of 30 seconds applies.
        string strResul = string.Empty;

        string strQuery = "SELECT Memo FROM Varios WHERE IdEntorno = 'CONF_RE_ROBOT' AND Cadena = @Cadena";

        try
        {
            using (SqlCommand command = new SqlCommand(strQuery, GetConexionBD(_cadenaConexionBD)))
            {
                command.Parameters.AddWithValue("@Cadena", pNombreDLL ?? string.Empty);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        strResul = reader.GetValue(0).ToString().Trim();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw new Exception("Error en GetRobotName: " + ex.Message, ex);
        }

        return strResul;
    }

    /// <summary>
    /// UPDATE_ERDataBases the robot V10.
    /// </summary>
    /// <param name="pConexionBD">The p conexion BD.</param>
    /// <returns></returns>
    internal static bool UPDATE_ERDataBaseToV10(SqlConnection pConexionBD)
    {
        // Static and independent of instance state. It runs each batch of the SQLMapeoRobots
        // resource script on the given connection, which must already be open, and then records
        // version 1.0.
        bool lbResultado = true;

        StringBuilder lsbSql = null;
        // SqlClient does not understand GO, so the script is split into batches. Only a GO
        // preceded by "\n" and followed by Environment.NewLine splits, and empty pieces are
        // dropped.
        string[] saSeparator = new string[] { "\nGO" + Environment.NewLine };
        string[] saQueries = null;

        try
        {
            lsbSql = new StringBuilder(Resources.SQLMapeoRobots);
            saQueries = lsbSql.ToString().Split(saSeparator, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < saQueries.Length; i++)
            {
                using (SqlCommand lsqlCommand = pConexionBD.CreateCommand())
                {
                    // Each batch gets 60 seconds, twice the timeout the other queries in this
                    // class set.
                    lsqlCommand.CommandTimeout = 60;
                    lsqlCommand.CommandText = saQueries[i];
                    lsqlCommand.ExecuteNonQuery();
                }
            }
        }
        catch (Exception ex)
        {
            // lbResultado is cleared before the rethrow so the finally block skips writing the
            // version. The next construction then runs the whole script again, including batches
            // that already succeeded.
            lbResultado = false;
            throw new Exception("Error al tratar de actualizar la base de datos a la versión 1.0: " + ex.Message, ex);
        }
        finally
        {
            lsbSql = null;
            saSeparator = null;
            saQueries = null;
            if (lbResultado)
            {
                // Written only after every batch succeeded; from then on
                // UPDATE_ERDataBaseFromVersion reads a non-empty version and skips the script.
                CBDFarmatic.SET_TVariosPARAMETER(pConexionBD, "CONF_RE_ROBOT", "ERDBVersion", "1.0");
            }
        }

        return lbResultado;
    }

    /// <summary>
    /// Single access point for the shared connection. It creates the connection when missing,
    /// rebinds it when the requested string is not equivalent, and opens it when it is Closed or
    /// Broken. Callers never close it; Dispose does.
    /// </summary>
    private SqlConnection GetConexionBD(String pCadenaConexionBD)
    {
        try
        {
            if (_conexionBD == null)
            {
                _conexionBD = new SqlConnection();
            }

            // An empty argument keeps the current string. Equivalence ignores the password, so a
            // string differing only in password does not rebind the connection.
            if (!string.IsNullOrEmpty(pCadenaConexionBD) && !AreConnectionEquivalent(pCadenaConexionBD))
            {
                // ConnectionString can only be changed while the connection is closed. Closing
                // also rolls back any transaction still open on it.
                if (_conexionBD.State == ConnectionState.Open)
                {
                    _conexionBD.Close();
                }
                _conexionBD.ConnectionString = pCadenaConexionBD;
                _cadenaConexionBD = pCadenaConexionBD;
            }

            // An already open connection is returned as is, which lets a transaction begun on it
            // keep being used by later commands.
            if (_conexionBD.State == ConnectionState.Closed || _conexionBD.State == ConnectionState.Broken)
            {
                _conexionBD.Open();
            }
        }
        catch (Exception ex)
        {
            throw new Exception("***[ERROR]*** -GetDbConnection " + ex.Message, ex);
        }

        return _conexionBD;
    }

    /// <summary>
    /// Are the connection equivalent.
    /// </summary>
    /// <param name="pCadenaConexionBD">The p cadena conexion BD.</param>
    /// <returns></returns>
    private bool AreConnectionEquivalent(string pCadenaConexionBD)
    {
        // Parses both strings into builders, blanks their passwords and compares them with
        // EquivalentTo, where key order does not matter. Returns false when there is no connection
        // yet, and a malformed string makes the builder throw, which is wrapped.
        try
        {
            if (_conexionBD != null)
            {
                SqlConnectionStringBuilder lcsb = new SqlConnectionStringBuilder(pCadenaConexionBD);
                lcsb.Password = "";
                SqlConnectionStringBuilder lcsb1 = new SqlConnectionStringBuilder(_conexionBD.ConnectionString);
                lcsb1.Password = "";
                return lcsb1.EquivalentTo(lcsb);
            }
        }
        catch (Exception ex)
        {
            throw new Exception("Error en AreConnectionEquivalent: " + ex.Message, ex);
        }
        return false;
    }

    /// <summary>
    /// Only an empty version triggers the 1.0 script. Any recorded version, including unknown ones,
    /// is left untouched.
    /// </summary>
    private void UPDATE_ERDataBaseFromVersion()
    {
        // comprobación, actualización y resultado.
        string lsVersionBBDD = string.Empty;

        try
        {
            lsVersionBBDD = CBDFarmatic.GetDBVersion(GetConexionBD(_cadenaConexionBD), "CONF_RE_ROBOT", "");

            switch (lsVersionBBDD)
            {
                case "":
                    UPDATE_ERDataBaseToV10(GetConexionBD(_cadenaConexionBD));
                    break;
            }

            // Si llegamos aqui, es que no ha pasado nada o se ha actualizado desde la version 0
        }
        catch (Exception ex)
        {
            throw new Exception("Error al tratar de actualizar la base de datos del robot: " + ex.Message, ex);
        }
    }


    //*****************************************************
    //  Cosas para actualizar la base de datos del robot. -- FIN
    //*****************************************************

    #endregion métodos de acceso a BBDD

    #endregion

    #region Dispensacion Robot
    /// <summary>
    /// Envia una petición al robot para que se sirva unas unidades de un articulo concreto
    /// </summary>
    /// <param name="AIdArticus">Id del articulo o articulos a para retirar del robot.</param>
    /// <param name="ACantidades">Unidades a retirar de cada artículo.</param>
    /// <param name="ListaIdSpool">Resultado de la petición</param>
    private int SpoolRetrievalLote(string AIdArticus, string ACantidades, ref string ListaIdSpool)
    {
      // Creates one HistoRowa order per article in the ';'-separated lists, after deciding per
      // article whether it goes through the robot. It returns their ids through ListaIdSpool in
      // the same order. Success returns 0 and every failure is thrown. Both lists need the same
      // number of entries, and each quantity must parse as an int.
      int Result = 0;

      List<string> sIdArticus = null;
      List<string> sCantidades = null;
      List<string> sSpoolsAux = null;

      int intAux, intAux1, intAux2, intAux3;
      long lngAux;
      string strAux;
      bool lbAux;
      long lngNewIdLote = -1;
      int intNewIdLineaLote;
                
                SqlTransaction SqlTran = null;
      bool lsTransactions = false;

      string strObs = string.Empty;
      // Computed before the try block, so an error here is thrown without going through the
      // rollback handling.
      int liEntregaRobot = ROBOTARTICU_GetEntrega();
      

      try
      {
        // Usar Transaccion?
        if  ((_robotGlobal.GlobalNameRobot == Robot_Global.Enum_Nombre_Robot_Diferencias.Apostore.ToString()) ||
             (_robotGlobal.GlobalNameRobot == Robot_Global.Enum_Nombre_Robot_Diferencias.Apoteka.ToString()) ||
             (_robotGlobal.GlobalNameRobot == Robot_Global.Enum_Nombre_Robot_Diferencias.GollMann.ToString()) ||
             (_robotGlobal.GlobalNameRobot == Robot_Global.Enum_Nombre_Robot_Diferencias.MediTech.ToString()) ||
             (_robotGlobal.GlobalNameRobot == Robot_Global.Enum_Nombre_Robot_Diferencias.Movetec.ToString()) ||
             (_robotGlobal.GlobalNameRobot == Robot_Global.Enum_Nombre_Robot_Diferencias.PharmaTrack.ToString())
            )
        {
          // Only the robot names listed in this condition run the batch inside a transaction and
          // record a lot in HistoLotes; other robots get independent, immediately committed
          // inserts.
          lsTransactions = true;
        }

        // Positions pair up: the n-th article uses the n-th quantity and becomes the n-th entry of
        // ListaIdSpool.
        sIdArticus = new List<string>(AIdArticus.Split(';'));
        sCantidades = new List<string>(ACantidades.Split(';'));
        sSpoolsAux = new List<string>();

        // For this one robot name the observation text carries the seller. When GlobalNewMensajeA
        // is off, the delivery id also comes from the seller lookup instead of
        // ROBOTARTICU_GetEntrega. Example: seller "7" with the flag on gives "/VENDEDOR=7.
        // [IdVende=N]", with N from ROBOTARTICU_GetEntregaConColor.
        if (_robotGlobal.GlobalNameRobot == Robot_Global.Enum_Nombre_Robot_Diferencias.WESTFALIA.ToString())
        {
            if (_robotGlobal.GlobalNewMensajeA)
            {
                if ((!string.IsNullOrEmpty(vIdVendedor)) && (int.Parse(vIdVendedor) > 0))
                {
                    strObs = "/VENDEDOR=" + vIdVendedor + ". [IdVende=" + ROBOTARTICU_GetEntregaConColor(vIdVendedor).ToString() + "]";
                }
                else
                {
                    strObs = ". [IdVende=" + ROBOTARTICU_GetEntregaConColor(vIdVendedor).ToString() + "]";
                }
            }
            else
            {
                if ((!string.IsNullOrEmpty(vIdVendedor)) && (int.Parse(vIdVendedor) > 0))
                {
                    strObs = "/VENDEDOR=" + vIdVendedor;
                }
                else
                {
                    strObs = "";
                }
                liEntregaRobot = ROBOTARTICU_GetEntregaConColor(vIdVendedor);
            }
        }

        // HISTOLOTES_GetNextIdLote opens the transaction here, before any order is inserted. From
        // this point every command on the shared connection must carry SqlTran.
        if (lsTransactions)
        {
            Result = -2;
            lngNewIdLote = HISTOLOTES_GetNextIdLote(ref SqlTran);
            Result = 0;
        }

        for (intAux = 0; intAux < sIdArticus.Count; intAux++)
        {
            // The line number inside the lot is the zero-based position in the article list, so
            // skipped articles leave gaps in IdLineaLote.
            intNewIdLineaLote = intAux;
            strAux = sIdArticus[intAux];
            intAux1 = int.Parse(sCantidades[intAux]);

            // With the top-speed option, the configured top-speed code is sent without consulting
            // the per-host behaviour; this only applies to the robot name checked here.
            if ((_robotGlobal.GlobalNameRobot == Robot_Global.Enum_Nombre_Robot_Diferencias.ROWA.ToString()) &&
                (_robotGlobal.GlobalTopSpeed) && (strAux == _robotGlobal.GlobalTopSpeedCodigo))
            {
                lbAux = true;
            }
            else
            {
                // Behaviour comes from InfoRowa for this article and the current host, which is
                // the user name under terminal-server configuration.
                switch (GetComportamientoArticuHost(strAux, GetComputerName(), SqlTran))
                {
                    case 0:                 //Enviar exclusivamente por este host (El resto le ignora)
                    case 2:                 //Precarga, se envia dependiendo del stock
                        lbAux = true;
                        break;
                    case 1:
                        lbAux = false;
                        break;
                    case 3:                 //Preguntar antes de enviar
                        lbAux = eRGenFunctions.CMessageFunctions.ShowAskingMessage(
                          "Pulse <Sí> desea dispensación a través del robot dispensador.\n\n" +
                          "Pulse <No> para dispensación manual.", 
                          "Confirmación", 
                          MessageBoxDefaultButton.Button1);
                        break;
                    // Compares Articu stock with robot stock in ArticuRowa: equal stocks send
                    // without asking, different ones ask. Example: 5 and 5 send, 5 and 3 show the
                    // dialog. Any dialog here appears while SqlTran, if used, is still open.
                    case 4:                 //Solo envía si stock igual, preguntar en caso contrario.
                        intAux2 = ARTICUMIN_GetStockActual(strAux, SqlTran);
                        intAux3 = ARTICUROWA_GetStock(strAux, SqlTran);
                        if (intAux2 == intAux3)
                        {
                            lbAux = true;
                        }
                        else
                        {
                            lbAux = (intAux2 != intAux3) && eRGenFunctions.CMessageFunctions.ShowAskingMessage(
                            "Pulse <Sí> desea dispensación a través del robot dispensador.\n\n" +
                            "Pulse <No> para dispensación manual.",
                            "Confirmación",
                            MessageBoxDefaultButton.Button1);
                        }
                        break;
                    default:
                        lbAux = true;
                        break;
                }
            }

            if (lbAux)
            {
                // Each order starts in state -3 with nothing served, which SpoolStatus maps to 1.
                // IdCliente is GlobalRobotIdCliente, while the DVL column gets liEntregaRobot.
                lngAux = HISTOROWA_Crear(_robotGlobal.GlobalRobotPrioridad, _robotGlobal.GlobalRobotIdCliente, liEntregaRobot, strAux, intAux1, 0,
                                         DateTime.Now, -3, "Enviando Orden" + strObs, SqlTran);
                sSpoolsAux.Add(lngAux.ToString());

                if (lsTransactions)
                {
                    HISTOLOTES_InsertQueryExt(ref SqlTran, lngAux, lngNewIdLote, intNewIdLineaLote);
                }
            }
            else
            {
                // "-1" keeps the position of a skipped article so ids still line up with their
                // lines. DispensaRobotLote stores it in IdSpools without counting the units as
                // really requested.
                sSpoolsAux.Add("-1");
            }

        }

        // Assigned only on success. Example: articles "A;B" with quantities "2;1", where B's host
        // behaviour is 1, produce a list such as "57,-1".
        ListaIdSpool = string.Join(",", sSpoolsAux.ToArray());

        if (lsTransactions)
        {
            // Commit makes the order rows and lot rows visible together; without a transaction
            // each insert was already committed on its own.
            if (SqlTran != null)
                SqlTran.Commit();       // Confirma la transacción

        }

        Result = 0;
      }
      catch (Exception ex)
      {
        // When a transaction was used, rollback undoes every insert of the batch. If the rollback
        // itself fails, both messages go into the thrown exception.
        try
        {
          if (lsTransactions && SqlTran != null)
            SqlTran.Rollback();     // Anula la transacción
        }
        catch (Exception exRollBack)
        {
          throw new Exception("Error en SpoolRetrievalLote y al cerrar transacción: " + ex.Message + "\n\n" + exRollBack.Message , ex);
        }

        throw new Exception("Error en SpoolRetrievalLote: " + ex.Message, ex);
      }
      finally
      {
                    if ((sIdArticus != null))
                    {
                        sIdArticus.Clear();
                        sIdArticus = null;
                    }

                    if ((sCantidades != null))
                    {
                        sCantidades.Clear();
                        sCantidades = null;
                    }

                    if ((sSpoolsAux != null))
                    {
                        sSpoolsAux.Clear();
                        sSpoolsAux = null;
                    }

                    // The transaction object is released after commit or rollback, while the
                    // shared connection stays open for later queries.
                    if (SqlTran != null)
                    {
                        SqlTran.Dispose();
                        SqlTran = null;
                    }
                }
                return Result;
    }

    /// <summary>
    /// Obtiene el estado de un envio de tomas al robot
    /// </summary>
    /// <param name="IdOrden">Identificador del envio robot</param>
    /// <param name="Cantidad">Unidades solicitadas en la orden</param>
    /// <param name="Servidas">Unidades servidas de la orden</param>
    /// <param name="Mensaje">Observaciones de la orden</param>
    /// <returns>Código de estado del envio (0, 1, 2, 10, 11, 12 o 13)</returns>
    private int SpoolStatus(int IdOrden, ref int Cantidad, ref int Servidas, ref string Mensaje)
    {
      // Reads one order's quantities, state and message from HistoRowa and folds the raw Estado
      // into a result code for Robot_Estado.SetRobotStatus. A missing order zeroes the outputs and
      // is treated as Estado 0.
      int Result = 0, OrderStatus = 0;

      string strQuery;
      SqlCommand cmd = null;
      SqlDataReader Rdr = null;

      try
      {
        // IdOrden is an int, so the quoted text holds only digits and an optional minus sign,
        // which SQL Server converts for the comparison.
        strQuery = "SELECT Cantidad, Servido, Estado, Observaciones FROM HistoRowa WHERE IdOrden= '" + IdOrden.ToString() + "'";

        cmd = new SqlCommand(strQuery, GetConexionBD(_cadenaConexionBD));
        cmd.CommandTimeout = 30;
        Rdr = cmd.ExecuteReader();

        if (Rdr.Read())
        {
          Cantidad = System.Convert.ToInt32(Rdr.GetValue(0).ToString());
          Servidas = System.Convert.ToInt32(Rdr.GetValue(1).ToString());
          OrderStatus = System.Convert.ToInt32(Rdr.GetValue(2).ToString());
          Mensaje = Rdr.GetValue(3).ToString();
        }
        else
        {
          Cantidad = 0;
          Servidas = 0;
          OrderStatus = 0;
          Mensaje = string.Empty;
        }

        if (!Rdr.IsClosed)
          Rdr.Close();
      }
      catch (Exception ex)
      {
        throw new Exception("Error al tratar de cargar el estado de la orden:\n" + ex.Message, ex.InnerException);
      }
      finally
      {
        if (Rdr != null && !Rdr.IsClosed)
          Rdr.Close();

        if (cmd != null)
        {
          cmd.Dispose();
          cmd = null;
        }
        if (Rdr != null)
        {
          Rdr.Dispose();
          Rdr = null;
        }
      }

      // RefrescarEstadoRobot keeps the smallest code across a line's orders. That makes 0
      // (unlisted Estado) outrank 1 (Estado -3 to -1, 1 or 2), which outranks 2 (Estado 0 or 3, or
      // no row), which outranks 10 (Estado 5) and 11 to 13 (Estado 4).
      switch (OrderStatus)
      {
        case -3:
        case -2:
        case -1:
        case 1:
        case 2:
          Result = 1;
          break;

        case 0:
        case 3:
          Result = 2;
          break;

        // Estado 4 is split by what was served: everything gives 11, part gives 12, nothing gives
        // 13. Example: Cantidad 3 with Servido 1 gives 12, and Cantidad 3 with Servido 0 gives 13.
        case 4:
          if (Cantidad == Servidas)
            Result = 11;
          else if (Servidas > 0)
            Result = 12;
          else
            Result = 13;

          break;
        case 5:
          Result = 10;
          break;

        default:
          Result = 0;
          break;
      }

      return Result;
    }
    #endregion

    #region Métodos Publicos de Dispensación de robot
    /// <summary>
    /// Dispensa un Articulo en el Robot.
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    /// <param name="BotonImagen">Valor 0</param>
    /// <param name="BotonTexto">Preferiblemente mostrar texto del Boton Modificable por el usuario</param>
    /// <param name="BotonHabilitado">Si el boton esta habilitado</param>
    /// <returns>Numero total de artículos pendientes de ejecución</returns>
    public int DispensarRobot(ref DataRow[] Dispensaciones, ref string BotonImagen, ref string BotonTexto, ref bool BotonHabilitado)
    {
        // Lot mode only marks which lines the robot can serve; otherwise orders are sent now.
        // Either way RobotPendiente then sets the button and returns the units not yet requested
        // on InRobot lines.
        if (ModoLotes())
        {
            // Indentificar el producto en el robot
            IdentificaRobot(ref Dispensaciones);
        }
        else
        {
            // Proceder a la dispensado de los envases
            DispensaRobotLote(ref Dispensaciones);
        }

        return RobotPendiente(Dispensaciones, ref BotonImagen, ref BotonTexto, ref BotonHabilitado);
    }

    /// <summary>
    /// Dispensa un Articulo en el Robot.
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    /// <param name="BotonImagen">Valor 0</param>
    /// <param name="BotonTexto">Preferiblemente mostrar texto del Boton Modificable por el usuario</param>
    /// <param name="BotonHabilitado">Si el boton esta habilitado</param>
    /// <returns>Numero total de artículos pendientes de ejecución</returns>
    public int DispensarRobot(ref Robot_Estado[] Dispensaciones, ref string BotonImagen, ref string BotonTexto, ref bool BotonHabilitado)
    {
        // Same flow as the DataRow overload, applied to a Robot_Estado array.
        if (ModoLotes())
        {
            // Indentificar el producto en el robot
            IdentificaRobot(ref Dispensaciones);
        }
        else
        {
            // Proceder a la dispensado de los envases
            DispensaRobotLote(ref Dispensaciones);
        }

        return RobotPendiente(Dispensaciones, ref BotonImagen, ref BotonTexto, ref BotonHabilitado);
    }

    /// <summary>
    /// Dispensa un Articulo en el Robot.
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    /// <param name="BotonImagen">Valor 0</param>
    /// <param name="BotonTexto">Preferiblemente mostrar texto del Boton Modificable por el usuario</param>
    /// <param name="BotonHabilitado">Si el boton esta habilitado</param>
    /// <returns>Numero total de artículos pendientes de ejecución</returns>
    public int DispensarRobot(BindingList<Robot_Estado> Dispensaciones, ref string BotonImagen, ref string BotonTexto, ref bool BotonHabilitado)
    {
        // Same flow as the DataRow overload, applied to a BindingList whose items are updated in
        // place.
        if (ModoLotes())
        {
            // Indentificar el producto en el robot
            IdentificaRobot(Dispensaciones);
        }
        else
        {
            // Proceder a la dispensado de los envases
            DispensaRobotLote(Dispensaciones);
        }

        return RobotPendiente(Dispensaciones, ref BotonImagen, ref BotonTexto, ref BotonHabilitado);
    }

    #region DispensaRobotLote
    /// <summary>
    /// <para>Dispensa un Articulo en el Robot.</para>
    /// <para>Puede usarse la funcion CUsulib.RobotPendiente para saber si puede mostrarse el botón.</para>
    /// <para>Para ello utiliza los estados del BindingList del Grid.</para>
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    public void DispensaRobotLote(ref DataRow[] Dispensaciones)
    {
        // Builds one batch from all lines and sends it once through SpoolRetrievalLote. For each
        // line with units beyond Solicitadas it appends an article code and quantity to
        // ';'-separated lists and records the line index. It then attaches the returned ids to the
        // lines.
        DataRow LDataRow;
        string lsAux = string.Empty, lsAux1 = string.Empty;
        string IdArticus, indices, cantidades;

        List<int> lIndices = null;
        List<string> lSpoolsCreadas = null;
        string lsSpoolsCreadas = string.Empty;
        Robot_Estado lRobotEstado = null;

        int ii = 0, lIntUnidDisp = 0;

        // Set before any work and always cleared by the outer finally block, even when an
        // exception escapes, so refreshes resume afterwards.
        FRobotDispensado = true;
        try
        {
            IdArticus = string.Empty;
            indices = string.Empty;
            cantidades = string.Empty;
            lIndices = new List<int>();

            // The column check uses the first row's table, as in the other DataRow overloads.
            if (!Dispensaciones[0].Table.Columns.Contains("Robot_Estado"))
                throw new Exception("No existe la columna Robot_Estado en la fila.");
            
            for (int i = 0; i < Dispensaciones.Length; i++)
            {
                LDataRow = Dispensaciones[i];

                // Creamos/Obtenemos la estructura
                if (string.IsNullOrEmpty(LDataRow["Robot_Estado"].ToString()))
                    lRobotEstado = new Robot_Estado();
                else
                    lRobotEstado = (Robot_Estado)LDataRow["Robot_Estado"];

                // UltimasSolicitadas counts only what this call requests, so it is reset on every
                // line before the loops add to it.
                lRobotEstado.UltimasSolicitadas = 0;
                // Dispensación
                if (!string.IsNullOrEmpty(LDataRow["UnidadesDispensado"].ToString()))
                {
                    lIntUnidDisp = int.Parse(LDataRow["UnidadesDispensado"].ToString());
                    // One order per unit: j walks from 1 to the unit count, and each j above
                    // Solicitadas becomes an entry of quantity 1. Example: 4 units with
                    // Solicitadas 2 skip j = 1 and 2 and add two entries of 1, ending with
                    // Solicitadas 4 and UltimasSolicitadas 2.
                    if (vUnaOrdenPorEnvase)
                    {
                        for (int j = 1; j <= lIntUnidDisp; j++)
                        {
                            ii = j;
                            #region bucle
                            // IdSpools equal to exactly "-1" means the line's first send came back
                            // skipped from SpoolRetrievalLote, so the line is not offered again.
                            // The ii > 0 test always holds inside this loop.
                            if ((ii > 0) && (lRobotEstado.Solicitadas < ii) && (lRobotEstado.IdSpools != "-1"))
                            {
                                // In stand-by, or when the article is absent or outside the time
                                // window, nothing is sent, yet the else branch still raises
                                // Solicitadas. Such units therefore stop counting as pending.
                                if (!vRobotStandBy && Exists(LDataRow["CodigoDispensado"].ToString(), ref lsAux))
                                {
                                    Robot_Util.SetLogRobot(string.Empty, "Dispensación. Antes de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                    IdArticus = IdArticus + lsAux1 + LDataRow["CodigoDispensado"].ToString();
                                    indices = indices + lsAux1 + i.ToString();
                                    cantidades = cantidades + lsAux1 + (ii - lRobotEstado.Solicitadas).ToString();
                                    lRobotEstado.UltimasSolicitadas = lRobotEstado.UltimasSolicitadas + (ii - lRobotEstado.Solicitadas);
                                    lRobotEstado.Solicitadas = ii;
                                    // Without spool tracking the units count as served at once.
                                    // With it, Servidas is left for RefrescarEstadoRobot to
                                    // rebuild from HistoRowa.
                                    if (!rVariables.Spool)
                                        lRobotEstado.Servidas = ii;
                                    // Resetting every progress and result flag makes IconoRobot
                                    // show Robot_InRobot until a refresh sets the status from the
                                    // orders.
                                    lRobotEstado.InRobot = true;
                                    lRobotEstado.InQueue = false;
                                    lRobotEstado.InProcess = false;
                                    lRobotEstado.Nok = false;
                                    lRobotEstado.Ok = false;
                                    lRobotEstado.Parcial = false;
                                    Robot_Util.SetLogRobot(string.Empty, "Dispensación. Después de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                    // One index is recorded per entry, so in one-order-per-unit
                                    // mode a line's index repeats once per unit. The n-th index
                                    // later pairs with the n-th returned id and the n-th quantity.
                                    lIndices.Add(i);
                                    lsAux1 = ";";
                                }
                                else
                                {
                                    lRobotEstado.Solicitadas = ii;
                                }
                            }//if(ii > 0)
                            #endregion
                        }//end for (int j = 1; j <= lIntUnidDisp; j++)
                    }//end if (vUnaOrdenPorEnvase)
                    else  //Order per package
                    {
                        // Package mode adds one entry for the whole outstanding quantity. Example:
                        // 5 units with Solicitadas 2 add one entry of 3 and set Solicitadas to 5.
                        if (lIntUnidDisp > 0 && lRobotEstado.Solicitadas < lIntUnidDisp && lRobotEstado.IdSpools != "-1")
                        {
                            if (!vRobotStandBy && Exists(LDataRow["CodigoDispensado"].ToString(), ref lsAux))
                            {
                                Robot_Util.SetLogRobot(string.Empty, "Dispensación. Antes de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                IdArticus = IdArticus + lsAux1 + LDataRow["CodigoDispensado"].ToString();
                                indices = indices + lsAux1 + i.ToString();
                                cantidades = cantidades + lsAux1 + (lIntUnidDisp - lRobotEstado.Solicitadas).ToString();
                                lRobotEstado.UltimasSolicitadas = lRobotEstado.UltimasSolicitadas + (lIntUnidDisp - lRobotEstado.Solicitadas);
                                lRobotEstado.Solicitadas = lIntUnidDisp;
                                if (!rVariables.Spool)
                                    lRobotEstado.Servidas = lIntUnidDisp;
                                lRobotEstado.InRobot = true;
                                lRobotEstado.InQueue = false;
                                lRobotEstado.InProcess = false;
                                lRobotEstado.Nok = false;
                                lRobotEstado.Ok = false;
                                lRobotEstado.Parcial = false;
                                Robot_Util.SetLogRobot(string.Empty, "Dispensación. Después de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                lIndices.Add(i);
                                lsAux1 = ";";
                            }
                            else
                            {
                                lRobotEstado.Solicitadas = lIntUnidDisp;
                            }
                        }
                    }//end else ordenaes por paquete

                }//end if (LDataRow["UnidadesDispensado"].ToString() != string.Empty)

                // Almacenamos la estructura en la fila
                LDataRow["Robot_Estado"] = lRobotEstado;
            }//end for

            // When no entry was added, nothing is sent and no order or lot row is created.
            if (!string.IsNullOrEmpty(IdArticus))
            {
                // The ids come back comma-separated in the same positions as the quantities,
                // including "-1" for articles the per-host behaviour skipped.
                SpoolRetrievalLote(IdArticus, cantidades.ToString(), ref lsSpoolsCreadas);


                try
                {
                    lsAux1 = string.Empty;
                    // Example: a line with IdSpools "57" whose one unit gets id "58" ends with
                    // "57,58" and SolicitadasReales raised by 1.
                    lSpoolsCreadas = new List<string>(lsSpoolsCreadas.Split(','));
                    for (int i = 0; i < lIndices.Count; i++)
                    {
                        lRobotEstado = (Robot_Estado)Dispensaciones[lIndices[i]]["Robot_Estado"];
                        // The i-th returned id is appended to the row's IdSpools. Only real orders
                        // (not "-1") add their own quantity to SolicitadasReales. A row with no
                        // matching id has its IdSpools cleared.
                        if (i < lSpoolsCreadas.Count)
                        {
                            // A line whose IdSpools was empty and receives "-1" ends up with
                            // exactly "-1", which the send loops then treat as skipped for good.
                            lsAux1 = string.IsNullOrEmpty(lRobotEstado.IdSpools) ? string.Empty : ",";
                            
                            lRobotEstado.IdSpools = lRobotEstado.IdSpools + lsAux1 + lSpoolsCreadas[i];
                            if (lSpoolsCreadas[i] != "-1")
                                lRobotEstado.SolicitadasReales = lRobotEstado.SolicitadasReales + int.Parse(cantidades.Split(';')[i]);
                        }
                        else
                        {
                            lRobotEstado.IdSpools = "";
                        }
                        // Written back so the DataRow cell holds the updated state object.
                        Dispensaciones[lIndices[i]]["Robot_Estado"] = lRobotEstado;
                    }
                }
                finally
                {
                    lSpoolsCreadas = null;
                }
            }//end if (IdArticus != string.Empty
        }
        finally
        {
            LDataRow = null;
            lRobotEstado = null;
            lIndices.Clear();
            lIndices = null;
            FRobotDispensado = false;
        }

    }//end DispensaRobotLote

    /// <summary>
    /// <para>Dispensa un Articulo en el Robot.</para>
    /// <para>Puede usarse la funcion CUsulib.RobotPendiente para saber si puede mostrarse el botón.</para>
    /// <para>Para ello utiliza los estados del BindingList del Grid.</para>
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    public void DispensaRobotLote(ref Robot_Estado[] Dispensaciones)
    {
        // Same batching as the DataRow overload over Robot_Estado items. State changes land
        // directly on the array elements, so nothing is written back.
        string lsAux = string.Empty, lsAux1 = string.Empty;
        string IdArticus, indices, cantidades;

        List<int> lIndices = null;
        List<string> lSpoolsCreadas = null;
        string lsSpoolsCreadas = string.Empty;
        Robot_Estado lRobotEstado = null;

        int ii = 0;

        FRobotDispensado = true;
        try
        {
            IdArticus = string.Empty;
            indices = string.Empty;
            cantidades = string.Empty;
            lIndices = new List<int>();

            for (int i = 0; i < Dispensaciones.Length; i++)
            {
                lRobotEstado = Dispensaciones[i];

                // UnidadesDispensado is numeric here, so the text test below always passes; zero
                // or negative units simply add no entry.
                lRobotEstado.UltimasSolicitadas = 0;
                // Dispensación
                if (!string.IsNullOrEmpty(lRobotEstado.UnidadesDispensado.ToString()))
                {
                    if (vUnaOrdenPorEnvase)
                    {
                        int lIntUnidDisp = lRobotEstado.UnidadesDispensado;
                        for (int j = 1; j <= lIntUnidDisp; j++)
                        {
                            ii = j;
                            #region bucle
                            if ((ii > 0) && (lRobotEstado.Solicitadas < ii) && (lRobotEstado.IdSpools != "-1"))
                            {
                                if (!vRobotStandBy && Exists(lRobotEstado.CodigoDispensado, ref lsAux))
                                {
                                    Robot_Util.SetLogRobot(string.Empty, "Dispensación. Antes de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                    IdArticus = IdArticus + lsAux1 + lRobotEstado.CodigoDispensado;
                                    indices = indices + lsAux1 + i.ToString();
                                    cantidades = cantidades + lsAux1 + (ii - lRobotEstado.Solicitadas).ToString();
                                    lRobotEstado.UltimasSolicitadas = lRobotEstado.UltimasSolicitadas + (ii - lRobotEstado.Solicitadas);
                                    lRobotEstado.Solicitadas = ii;
                                    if (!rVariables.Spool)
                                        lRobotEstado.Servidas = ii;
                                    lRobotEstado.InRobot = true;
                                    lRobotEstado.InQueue = false;
                                    lRobotEstado.InProcess = false;
                                    lRobotEstado.Nok = false;
                                    lRobotEstado.Ok = false;
                                    lRobotEstado.Parcial = false;
                                    Robot_Util.SetLogRobot(string.Empty, "Dispensación. Después de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                    lIndices.Add(i);
                                    lsAux1 = ";";
                                }
                                else
                                {
                                    lRobotEstado.Solicitadas = ii;
                                }
                            }//if(ii > 0)
                            #endregion
                        }//end for (int j = 1; j <= lIntUnidDisp; j++)
                    }//end if (vUnaOrdenPorEnvase)
                    else  //Order per package
                    {
                        if (lRobotEstado.UnidadesDispensado > 0 && lRobotEstado.Solicitadas < lRobotEstado.UnidadesDispensado && lRobotEstado.IdSpools != "-1")
                        {
                            if (!vRobotStandBy && Exists(lRobotEstado.CodigoDispensado, ref lsAux))
                            {
                                Robot_Util.SetLogRobot(string.Empty, "Dispensación. Antes de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                IdArticus = IdArticus + lsAux1 + lRobotEstado.CodigoDispensado;
                                indices = indices + lsAux1 + i.ToString();
                                cantidades = cantidades + lsAux1 + (lRobotEstado.UnidadesDispensado - lRobotEstado.Solicitadas).ToString();
                                lRobotEstado.UltimasSolicitadas = lRobotEstado.UltimasSolicitadas + (lRobotEstado.UnidadesDispensado - lRobotEstado.Solicitadas);
                                lRobotEstado.Solicitadas = lRobotEstado.UnidadesDispensado;
                                if (!rVariables.Spool)
                                    lRobotEstado.Servidas = lRobotEstado.UnidadesDispensado;
                                lRobotEstado.InRobot = true;
                                lRobotEstado.InQueue = false;
                                lRobotEstado.InProcess = false;
                                lRobotEstado.Nok = false;
                                lRobotEstado.Ok = false;
                                lRobotEstado.Parcial = false;
                                Robot_Util.SetLogRobot(string.Empty, "Dispensación. Después de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                lIndices.Add(i);
                                lsAux1 = ";";
                            }
                            else
                            {
                                lRobotEstado.Solicitadas = lRobotEstado.UnidadesDispensado;
                            }
                        }
                    }//end else ordenaes por paquete

                }//end if (UnidadesDispensado != string.Empty)
            }//end for

            // The mapping below finds lines again by their recorded positions, so the array must
            // keep its order for the duration of the call.
            if (!string.IsNullOrEmpty(IdArticus))
            {
                SpoolRetrievalLote(IdArticus, cantidades.ToString(), ref lsSpoolsCreadas);


                try
                {
                    lsAux1 = string.Empty;
                    lSpoolsCreadas = new List<string>(lsSpoolsCreadas.Split(','));
                    for (int i = 0; i < lIndices.Count; i++)
                    {
                        lRobotEstado = Dispensaciones[lIndices[i]];
                        if (i < lSpoolsCreadas.Count)
                        {
                            lsAux1 = string.IsNullOrEmpty(lRobotEstado.IdSpools) ? string.Empty : ",";

                            lRobotEstado.IdSpools = lRobotEstado.IdSpools + lsAux1 + lSpoolsCreadas[i];
                            if (lSpoolsCreadas[i] != "-1")
                                lRobotEstado.SolicitadasReales = lRobotEstado.SolicitadasReales + int.Parse(cantidades.Split(';')[i]);
                        }
                        else
                        {
                            lRobotEstado.IdSpools = "";
                        }
                    }
                }
                finally
                {
                    lSpoolsCreadas = null;
                }
            }//end if (IdArticus != string.Empty
        }
        finally
        {
            lRobotEstado = null;
            lIndices.Clear();
            lIndices = null;
            FRobotDispensado = false;
        }

    }//end DispensaRobotLote

    /// <summary>
    /// <para>Dispensa un Articulo en el Robot.</para>
    /// <para>Puede usarse la funcion CUsulib.RobotPendiente para saber si puede mostrarse el botón.</para>
    /// <para>Para ello utiliza los estados del BindingList del Grid.</para>
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    public void DispensaRobotLote(BindingList<Robot_Estado> Dispensaciones)
    {
        // Same batching as the DataRow overload over a BindingList, with items changed in place
        // through their Robot_Estado references.
        string lsAux = string.Empty, lsAux1 = string.Empty;
        string IdArticus, indices, cantidades;

        List<int> lIndices = null;
        List<string> lSpoolsCreadas = null;
        string lsSpoolsCreadas = string.Empty;
        Robot_Estado lRobotEstado = null;

        int ii = 0;

        FRobotDispensado = true;
        try
        {
            IdArticus = string.Empty;
            indices = string.Empty;
            cantidades = string.Empty;
            lIndices = new List<int>();

            // An index loop rather than foreach lets lIndices record positions, which the second
            // pass uses to find the lines again.
            for (int i = 0; i < Dispensaciones.Count; i++)
            {
                lRobotEstado = Dispensaciones[i];

                // As in the array overload, the numeric UnidadesDispensado makes the following
                // text test always pass.
                lRobotEstado.UltimasSolicitadas = 0;
                // Dispensación
                if (!string.IsNullOrEmpty(lRobotEstado.UnidadesDispensado.ToString()))
                {
                    if (vUnaOrdenPorEnvase)
                    {
                        int lIntUnidDisp = lRobotEstado.UnidadesDispensado;
                        for (int j = 1; j <= lIntUnidDisp; j++)
                        {
                            ii = j;
                            #region bucle
                            if ((ii > 0) && (lRobotEstado.Solicitadas < ii) && (lRobotEstado.IdSpools != "-1"))
                            {
                                if (!vRobotStandBy && Exists(lRobotEstado.CodigoDispensado, ref lsAux))
                                {
                                    Robot_Util.SetLogRobot(string.Empty, "Dispensación. Antes de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                    IdArticus = IdArticus + lsAux1 + lRobotEstado.CodigoDispensado;
                                    indices = indices + lsAux1 + i.ToString();
                                    cantidades = cantidades + lsAux1 + (ii - lRobotEstado.Solicitadas).ToString();
                                    lRobotEstado.UltimasSolicitadas = lRobotEstado.UltimasSolicitadas + (ii - lRobotEstado.Solicitadas);
                                    lRobotEstado.Solicitadas = ii;
                                    if (!rVariables.Spool)
                                        lRobotEstado.Servidas = ii;
                                    lRobotEstado.InRobot = true;
                                    lRobotEstado.InQueue = false;
                                    lRobotEstado.InProcess = false;
                                    lRobotEstado.Nok = false;
                                    lRobotEstado.Ok = false;
                                    lRobotEstado.Parcial = false;
                                    Robot_Util.SetLogRobot(string.Empty, "Dispensación. Después de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                    lIndices.Add(i);
                                    lsAux1 = ";";
                                }
                                else
                                {
                                    lRobotEstado.Solicitadas = ii;
                                }
                            }//if(ii > 0)
                            #endregion
                        }//end for (int j = 1; j <= lIntUnidDisp; j++)
                    }//end if (vUnaOrdenPorEnvase)
                    else  //Order per package
                    {
                        if (lRobotEstado.UnidadesDispensado > 0 && lRobotEstado.Solicitadas < lRobotEstado.UnidadesDispensado && lRobotEstado.IdSpools != "-1")
                        {
                            if (!vRobotStandBy && Exists(lRobotEstado.CodigoDispensado, ref lsAux))
                            {
                                Robot_Util.SetLogRobot(string.Empty, "Dispensación. Antes de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                IdArticus = IdArticus + lsAux1 + lRobotEstado.CodigoDispensado;
                                indices = indices + lsAux1 + i.ToString();
                                cantidades = cantidades + lsAux1 + (lRobotEstado.UnidadesDispensado - lRobotEstado.Solicitadas).ToString();
                                lRobotEstado.UltimasSolicitadas = lRobotEstado.UltimasSolicitadas + (lRobotEstado.UnidadesDispensado - lRobotEstado.Solicitadas);
                                lRobotEstado.Solicitadas = lRobotEstado.UnidadesDispensado;
                                if (!rVariables.Spool)
                                    lRobotEstado.Servidas = lRobotEstado.UnidadesDispensado;
                                lRobotEstado.InRobot = true;
                                lRobotEstado.InQueue = false;
                                lRobotEstado.InProcess = false;
                                lRobotEstado.Nok = false;
                                lRobotEstado.Ok = false;
                                lRobotEstado.Parcial = false;
                                Robot_Util.SetLogRobot(string.Empty, "Dispensación. Después de asignar estructura Robot.", lRobotEstado, _saveLogDir);
                                lIndices.Add(i);
                                lsAux1 = ";";
                            }
                            else
                            {
                                lRobotEstado.Solicitadas = lRobotEstado.UnidadesDispensado;
                            }
                        }
                    }//end else ordenaes por paquete

                }//end if (UnidadesDispensado != string.Empty)

            }//end for

            // The second pass looks lines up by the recorded positions, so the list must not be
            // reordered between the two passes.
            if (!string.IsNullOrEmpty(IdArticus))
            {
                SpoolRetrievalLote(IdArticus, cantidades.ToString(), ref lsSpoolsCreadas);


                try
                {
                    lsAux1 = string.Empty;
                    lSpoolsCreadas = new List<string>(lsSpoolsCreadas.Split(','));
                    for (int i = 0; i < lIndices.Count; i++)
                    {
                        lRobotEstado = Dispensaciones[lIndices[i]];
                        if (i < lSpoolsCreadas.Count)
                        {
                            lsAux1 = string.IsNullOrEmpty(lRobotEstado.IdSpools) ? string.Empty : ",";

                            lRobotEstado.IdSpools = lRobotEstado.IdSpools + lsAux1 + lSpoolsCreadas[i];
                            if (lSpoolsCreadas[i] != "-1")
                                lRobotEstado.SolicitadasReales = lRobotEstado.SolicitadasReales + int.Parse(cantidades.Split(';')[i]);
                        }
                        else
                        {
                            lRobotEstado.IdSpools = "";
                        }
                    }
                }
                finally
                {
                    lSpoolsCreadas = null;
                }
            }//end if (IdArticus != string.Empty
        }
        finally
        {
            lRobotEstado = null;
            lIndices.Clear();
            lIndices = null;
            FRobotDispensado = false;
        }

    }//end DispensaRobotLote
    #endregion

    /// <summary>
    /// Comprueba en el Robot si hay procesos pendientes dando información.
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    /// <returns>True si ha habido cambios en algún registro.</returns>
    public bool RefrescarEstadoRobot(ref DataRow[] Dispensaciones)
    {
        // Polls every order id recorded on each line and rebuilds Servidas, the status and the
        // message from HistoRowa. Returns true when at least one line had ids.
        int CantidadServida = 0;
        int ServidasServida = 0;
        string Mensaje = string.Empty;
        string[] ids;
        Robot_Estado lRobotEstado = null;
        int lDBResult = 0, ii = 0;
        bool lbResult = false;

        // seguro que no se dispensa de cabeza, no debe grabar
        if (FRobotDispensado)
            return lbResult;

        // Null or empty input returns false without touching anything.
        if (((Dispensaciones != null)) && (Dispensaciones.Length > 0))
        {
            try
            {
                if (!Dispensaciones[0].Table.Columns.Contains("Robot_Estado"))
                    throw new Exception("No existe la columna Robot_Estado en la fila.");
                
                for (int i = 0; i < Dispensaciones.Length; i++)
                {
                    if (!string.IsNullOrEmpty(Dispensaciones[i]["Robot_Estado"].ToString()))
                        lRobotEstado = (Robot_Estado)Dispensaciones[i]["Robot_Estado"];
                    else
                        lRobotEstado = new Robot_Estado();


                    // Lines without ids are written back unchanged, so a DBNull cell receives a
                    // new, empty Robot_Estado.
                    if (!string.IsNullOrEmpty(lRobotEstado.IdSpools))       //IdSpools Valido
                    {
                        ids = lRobotEstado.IdSpools.Split(',');
                        ii = 0;
                        // Servidas is rebuilt from zero on each poll, so it always equals the sum
                        // over the orders. lDBResult starts at 999 so that the first code replaces
                        // it.
                        lRobotEstado.Servidas = 0;
                        lDBResult = 999;
                        for (int j = 0; j < ids.Length; j++)
                        {
                            // Each id, "-1" included, goes through int.Parse and SpoolStatus like
                            // any other.
                            int intAux = SpoolStatus(int.Parse(ids[j]), ref CantidadServida, ref ServidasServida, ref Mensaje);

                            // The smallest code wins, so one order still pending (1) keeps the
                            // line pending even when the others are finished.
                            lDBResult = (lDBResult < intAux ? lDBResult : intAux);

                            // ii sums the quantities requested by the orders, while Mensaje keeps
                            // only the last order's observations.
                            ii = ii + CantidadServida;
                            lRobotEstado.Servidas = lRobotEstado.Servidas + ServidasServida;
                            lRobotEstado.Mensaje = Mensaje;
                        }

                        // A smallest code of 11 does not prove every order was complete, because
                        // 12 and 13 are larger, so the totals decide. Example: one order 1 of 1
                        // served (11) and one 0 of 1 (13) give min 11, with totals 2 requested and
                        // 1 served, so the line becomes 12.
                        if ((lDBResult == 11) && (ii != lRobotEstado.Servidas))
                        {
                            if (lRobotEstado.Servidas > 0)
                                lDBResult = 12;
                            else
                                lDBResult = 13;
                        }

                        lRobotEstado.SetRobotStatus(lDBResult);
                        
                        // When the orders reported quantities, the message becomes a summary that
                        // lists both totals when they disagree. Example: Solicitadas 3, orders 2
                        // and served 2 give "Solicitadas: 3, Solicitadas s/Órdenes: 2, Servidas:
                        // 2".
                        if (ii != 0)
                        {
                            if (ii != lRobotEstado.Solicitadas)
                                lRobotEstado.Mensaje = "Solicitadas: " + lRobotEstado.Solicitadas.ToString() + ", Solicitadas s/Órdenes: " +
                                    ii.ToString() + ", Servidas: " + lRobotEstado.Servidas.ToString();
                            else
                                lRobotEstado.Mensaje = "Unidades Solicitadas: " + ii.ToString() + ", Servidas: " + lRobotEstado.Servidas;

                        }

                        // Set for any line that has ids, whether or not its values changed since
                        // the last poll.
                        lbResult = true;
                    }
                    Dispensaciones[i]["Robot_Estado"] = lRobotEstado;
                }
            }
            finally
            {
                lRobotEstado = null;
            }
        }

        return lbResult;
    }

    /// <summary>
    /// Comprueba en el Robot si hay procesos pendientes dando información
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    /// <returns></returns>
    public bool RefrescarEstadoRobot(ref Robot_Estado[] Dispensaciones)
    {
        // Same polling as the DataRow overload over Robot_Estado items.
        int CantidadServida = 0;
        int ServidasServida = 0;
        string Mensaje = string.Empty;
        string[] ids;
        Robot_Estado lRobotEstado = null;
        int lDBResult = 0, ii = 0;
        bool lbResult = false;

        // seguro que no se dispensa de cabeza, no debe grabar
        if (FRobotDispensado)
            return lbResult;

        if (((Dispensaciones != null)) && (Dispensaciones.Length > 0))
        {
            try
            {
                for (int i = 0; i < Dispensaciones.Length; i++)
                {
                    lRobotEstado = Dispensaciones[i];

                    if (!string.IsNullOrEmpty(lRobotEstado.IdSpools))       //IdSpools Valido
                    {
                        ids = lRobotEstado.IdSpools.Split(',');
                        ii = 0;
                        lRobotEstado.Servidas = 0;
                        lDBResult = 999;
                        for (int j = 0; j < ids.Length; j++)
                        {
                            int intAux = SpoolStatus(int.Parse(ids[j]), ref CantidadServida, ref ServidasServida, ref Mensaje);

                            lDBResult = (lDBResult < intAux ? lDBResult : intAux);

                            ii = ii + CantidadServida;
                            lRobotEstado.Servidas = lRobotEstado.Servidas + ServidasServida;
                            lRobotEstado.Mensaje = Mensaje;
                        }

                        if ((lDBResult == 11) && (ii != lRobotEstado.Servidas))
                        {
                            if (lRobotEstado.Servidas > 0)
                                lDBResult = 12;
                            else
                                lDBResult = 13;
                        }

                        lRobotEstado.SetRobotStatus(lDBResult);

                        if (ii != 0)
                        {
                            if (ii != lRobotEstado.Solicitadas)
                                lRobotEstado.Mensaje = "Solicitadas: " + lRobotEstado.Solicitadas.ToString() + ", Solicitadas s/Órdenes: " +
                                    ii.ToString() + ", Servidas: " + lRobotEstado.Servidas.ToString();
                            else
                                lRobotEstado.Mensaje = "Unidades Solicitadas: " + ii.ToString() + ", Servidas: " + lRobotEstado.Servidas;

                        }

                        lbResult = true;
                    }
                    // Assigning the same reference back leaves the array as it was; the item was
                    // already updated in place.
                    Dispensaciones[i] = lRobotEstado;
                }
            }
            finally
            {
                lRobotEstado = null;
            }
        }

        return lbResult;
    }

    /// <summary>
    /// Comprueba en el Robot si hay procesos pendientes dando información
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    /// <returns></returns>
    public bool RefrescarEstadoRobot(BindingList<Robot_Estado> Dispensaciones)
    {
        // Same polling over a BindingList; the foreach updates items in place and needs no
        // write-back.
        int CantidadServida = 0;
        int ServidasServida = 0;
        string Mensaje = string.Empty;
        string[] ids;
        int lDBResult = 0, ii = 0;
        bool lbResult = false;

        // seguro que no se dispensa de cabeza, no debe grabar
        if (FRobotDispensado)
            return lbResult;

        if (((Dispensaciones != null)) && (Dispensaciones.Count > 0))
        {
            try
            {
                foreach(Robot_Estado lRobotEstado in Dispensaciones)
                {
                    if (!string.IsNullOrEmpty(lRobotEstado.IdSpools))       //IdSpools Valido
                    {
                        ids = lRobotEstado.IdSpools.Split(',');
                        ii = 0;
                        lRobotEstado.Servidas = 0;
                        lDBResult = 999;
                        for (int j = 0; j < ids.Length; j++)
                        {
                            int intAux = SpoolStatus(int.Parse(ids[j]), ref CantidadServida, ref ServidasServida, ref Mensaje);

                            lDBResult = (lDBResult < intAux ? lDBResult : intAux);

                            ii = ii + CantidadServida;
                            lRobotEstado.Servidas = lRobotEstado.Servidas + ServidasServida;
                            lRobotEstado.Mensaje = Mensaje;
                        }

                        if ((lDBResult == 11) && (ii != lRobotEstado.Servidas))
                        {
                            if (lRobotEstado.Servidas > 0)
                                lDBResult = 12;
                            else
                                lDBResult = 13;
                        }

                        lRobotEstado.SetRobotStatus(lDBResult);

                        if (ii != 0)
                        {
                            if (ii != lRobotEstado.Solicitadas)
                                lRobotEstado.Mensaje = "Solicitadas: " + lRobotEstado.Solicitadas.ToString() + ", Solicitadas s/Órdenes: " +
                                    ii.ToString() + ", Servidas: " + lRobotEstado.Servidas.ToString();
                            else
                                lRobotEstado.Mensaje = "Unidades Solicitadas: " + ii.ToString() + ", Servidas: " + lRobotEstado.Servidas;

                        }

                        lbResult = true;
                    }
                }
            }
            finally
            {
                ids = null;
            }
        }

        return lbResult;
    }

    #region Métodos de Botón
    /// <summary>
    /// Función para la inicialización en condiciones normales del botón de Dispensación Robot
    /// </summary>
    /// <param name="BotonImagen">Valor Fijo 0</param>
    /// <param name="BotonTexto">Preferiblemente mostrar texto del Boton Modificable por el usuario</param>
    /// <param name="BotonHabilitado">Si el boton esta habilitado</param>
    public void IniBotonRobot(ref string BotonImagen, ref string BotonTexto, ref bool BotonHabilitado)
    {
      // Lot mode starts with the button disabled, because RobotPendiente enables it only while
      // units are pending; outside lot mode it starts enabled. Stand-by always shows the off image
      // and "Desactivado" text.
      if (ModoLotes())
      {
        BotonHabilitado = false;
        if (!vRobotStandBy)
        {
          BotonImagen = ROBOT_ON;
          BotonTexto = ROBOT_PREFIJO;
        }
        else
        {
          BotonImagen = ROBOT_OFF;
          BotonTexto = "Robot\nDesactivado";
        }//endif (RobotVariables.StandBy);

      }//if (RobotVariables.ControlLotes)
      else
      {
        BotonHabilitado = true;
        if (!vRobotStandBy)
        {
          BotonImagen = ROBOT_ON;
          BotonTexto = "Robot\nActivado";
        }
        else
        {
          BotonImagen = ROBOT_OFF;
          BotonTexto = "Robot\nDesactivado";
        }//endif (RobotVariables.StandBy)
      }
    }//end IniBotonRobot

    /// <summary>
    /// <para>Comprueba si hay envases pendientes de ser dispensados por el Robot</para>
    /// <para>y actualiza el botón.</para>
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    /// <param name="BotonImagen">Valor Fijo 0</param>
    /// <param name="BotonTexto">Preferiblemente mostrar texto del Boton Modificable por el usuario</param>
    /// <param name="BotonHabilitado">Si el boton esta habilitado</param>
    /// <returns>El número total de spools pendientes</returns>
    public int RobotPendiente(DataRow[] Dispensaciones, ref string BotonImagen, ref string BotonTexto, ref bool BotonHabilitado)
    {
        // Counts units not yet requested on lines the robot stocks, and turns the total into the
        // button's image, text and enabled state.
        DataRow LDataRow;
        Robot_Estado lRobotEstado = null;
        int ii = 0, lIntUnidDisp = 0;

        // The column check uses the first row's table and is skipped for a null or empty array.
        if (((Dispensaciones != null)) && (Dispensaciones.Length > 0) && (!Dispensaciones[0].Table.Columns.Contains("Robot_Estado")))
            throw new Exception("No existe la columna Robot_Estado en la fila.");

        try
        {
            for (int i = 0; i < Dispensaciones.Length; i++)
            {
                LDataRow = Dispensaciones[i];

                if (!string.IsNullOrEmpty(LDataRow["Robot_Estado"].ToString()))
                    lRobotEstado = (Robot_Estado)LDataRow["Robot_Estado"];
                else
                    lRobotEstado = new Robot_Estado();

                lIntUnidDisp = 0;
                if (!string.IsNullOrEmpty(LDataRow["UnidadesDispensado"].ToString()))
                    lIntUnidDisp = int.Parse(LDataRow["UnidadesDispensado"].ToString());
                
                // Only InRobot lines count, and only the units above Solicitadas. Example: 5 units
                // with Solicitadas 3 add 2, while lines handled in stand-by have Solicitadas equal
                // to their units and add 0.
                if ((lRobotEstado.InRobot) && (lIntUnidDisp > 0) && (lRobotEstado.Solicitadas < lIntUnidDisp))
                {
                    ii = ii + lIntUnidDisp - lRobotEstado.Solicitadas;
                }
            }
        }
        finally
        {
            LDataRow = null;
            lRobotEstado = null;
        }


        // In lot mode the button is enabled only while units are pending, with text such as
        // "Robot\n2 Ptes.". Outside lot mode it stays enabled, and the text shows the count or
        // "Activado".
        if (ModoLotes())
        {
            if (!vRobotStandBy)
            {
                BotonImagen = ROBOT_ON;
                if (ii > 0)
                {
                    BotonTexto = "Robot\n" + ii.ToString() + " Ptes.";
                    BotonHabilitado = true;
                }
                else
                {
                    BotonTexto = ROBOT_PREFIJO;
                    BotonHabilitado = false;
                }
            }
            else
            {
                // Stand-by disables the button only in lot mode; outside lot mode it stays enabled
                // with the off image.
                BotonHabilitado = false;
                BotonImagen = ROBOT_OFF;
                BotonTexto = "Robot\nDesactivado";
            }//endif (RobotVariables.StandBy);

        }//if (RobotVariables.ControlLotes)
        else
        {
            BotonHabilitado = true;
            if (!vRobotStandBy)
            {
                BotonImagen = ROBOT_ON;
                if (ii > 0)
                {
                    BotonTexto = "Robot\n" + ii.ToString() + " Ptes.";
                }
                else
                {
                    BotonTexto = "Robot\nActivado";
                }
            }
            else
            {
                BotonImagen = ROBOT_OFF;
                BotonTexto = "Robot\nDesactivado";
            }//endif (RobotVariables.StandBy)
        }

        return ii;

    }//end RobotPendiente

    /// <summary>
    /// <para>Comprueba si hay envases pendientes de ser dispensados por el Robot</para>
    /// <para>y actualiza el botón.</para>
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    /// <param name="BotonImagen">Valor Fijo 0</param>
    /// <param name="BotonTexto">Preferiblemente mostrar texto del Boton Modificable por el usuario</param>
    /// <param name="BotonHabilitado">Si el boton esta habilitado</param>
    /// <returns>El número total de spools pendientes</returns>
    public int RobotPendiente(Robot_Estado[] Dispensaciones, ref string BotonImagen, ref string BotonTexto, ref bool BotonHabilitado)
    {
        // Same count and button rules as the DataRow overload, reading UnidadesDispensado directly
        // from each Robot_Estado.
        Robot_Estado lRobotEstado = null;
        int ii = 0;

        try
        {
            for (int i = 0; i < Dispensaciones.Length; i++)
            {
                lRobotEstado = Dispensaciones[i];
               
                if ((lRobotEstado.InRobot) && (lRobotEstado.UnidadesDispensado > 0) && (lRobotEstado.Solicitadas < lRobotEstado.UnidadesDispensado))
                {
                    ii = ii + lRobotEstado.UnidadesDispensado - lRobotEstado.Solicitadas;
                }
            }
        }
        finally
        {
            lRobotEstado = null;
        }


        if (ModoLotes())
        {
            if (!vRobotStandBy)
            {
                BotonImagen = ROBOT_ON;
                if (ii > 0)
                {
                    BotonTexto = "Robot\n" + ii.ToString() + " Ptes.";
                    BotonHabilitado = true;
                }
                else
                {
                    BotonTexto = ROBOT_PREFIJO;
                    BotonHabilitado = false;
                }
            }
            else
            {
                BotonHabilitado = false;
                BotonImagen = ROBOT_OFF;
                BotonTexto = "Robot\nDesactivado";
            }//endif (RobotVariables.StandBy);

        }//if (RobotVariables.ControlLotes)
        else
        {
            BotonHabilitado = true;
            if (!vRobotStandBy)
            {
                BotonImagen = ROBOT_ON;
                if (ii > 0)
                {
                    BotonTexto = "Robot\n" + ii.ToString() + " Ptes.";
                }
                else
                {
                    BotonTexto = "Robot\nActivado";
                }
            }
            else
            {
                BotonImagen = ROBOT_OFF;
                BotonTexto = "Robot\nDesactivado";
            }//endif (RobotVariables.StandBy)
        }

        return ii;

    }//end RobotPendiente

    /// <summary>
    /// <para>Comprueba si hay envases pendientes de ser dispensados por el Robot</para>
    /// <para>y actualiza el botón.</para>
    /// </summary>
    /// <param name="Dispensaciones">Array de filas a modificar</param>
    /// <param name="BotonImagen">Valor Fijo 0</param>
    /// <param name="BotonTexto">Preferiblemente mostrar texto del Boton Modificable por el usuario</param>
    /// <param name="BotonHabilitado">Si el boton esta habilitado</param>
    /// <returns>El número total de spools pendientes</returns>
    public int RobotPendiente(BindingList<Robot_Estado> Dispensaciones, ref string BotonImagen, ref string BotonTexto, ref bool BotonHabilitado)
    {
        // Same count and button rules. Here an exception while counting is swallowed, and the
        // button is set from the units summed up to that point.
        int ii = 0;

        try
        {
            foreach (Robot_Estado lRobotEstado in Dispensaciones)
            {
              if ((lRobotEstado.InRobot) && (lRobotEstado.UnidadesDispensado > 0) && (lRobotEstado.Solicitadas < lRobotEstado.UnidadesDispensado))
              {
                ii = ii + lRobotEstado.UnidadesDispensado - lRobotEstado.Solicitadas;
              }
            }
        }
        catch
        {
        }


        if (ModoLotes())
        {
            if (!vRobotStandBy)
            {
                BotonImagen = ROBOT_ON;
                if (ii > 0)
                {
                    BotonTexto = "Robot\n" + ii.ToString() + " Ptes.";
                    BotonHabilitado = true;
                }
                else
                {
                    BotonTexto = ROBOT_PREFIJO;
                    BotonHabilitado = false;
                }
            }
            else
            {
                BotonHabilitado = false;
                BotonImagen = ROBOT_OFF;
                BotonTexto = "Robot\nDesactivado";
            }//endif (RobotVariables.StandBy);

        }//if (RobotVariables.ControlLotes)
        else
        {
            BotonHabilitado = true;
            if (!vRobotStandBy)
            {
                BotonImagen = ROBOT_ON;
                if (ii > 0)
                {
                    BotonTexto = "Robot\n" + ii.ToString() + " Ptes.";
                }
                else
                {
                    BotonTexto = "Robot\nActivado";
                }
            }
            else
            {
                BotonImagen = ROBOT_OFF;
                BotonTexto = "Robot\nDesactivado";
            }//endif (RobotVariables.StandBy)
        }

        return ii;

    }//end RobotPendiente
    #endregion

    /// <summary>
    /// <para>Obtiene la clase en función al estado del robot.</para>
    /// <para>Se usa con el RefrescarEstadoRobot</para>
    /// </summary> 
    /// <param name="row">fila del Datatable con los datos obtenidos del robot</param>
    /// <returns>string con la clase que tiene que tomar la celda del datagridview</returns>
    public string IconoRobot(DataRow row)
    {
        // A missing column throws. A DBNull cell maps to a new Robot_Estado, so the result is
        // whatever the Robot_Estado overload returns for its default flags.
        string iconoDevuelto = string.Empty;

        if (!row.Table.Columns.Contains("Robot_Estado"))
            throw new Exception("No existe la columna Robot_Estado en la fila.");

        Robot_Estado lRobotEstado;
        try
        {
            if (!string.IsNullOrEmpty(row["Robot_Estado"].ToString()))
                lRobotEstado = (Robot_Estado)row["Robot_Estado"];
            else
                lRobotEstado = new Robot_Estado();

            iconoDevuelto = IconoRobot(lRobotEstado);
                
        }
        finally
        {
            lRobotEstado = null;
        }

        return iconoDevuelto;
    }// end IconoRobot 

    /// <summary>
    /// Obtiene la clase en función al estado del robot.
    /// </summary>
    /// <param name="RobAux">estructura Robot_Estado con la información de estado del robot</param>
    /// <returns>Clase css que se debe aplicar a la celda del datagridview</returns>
    public string IconoRobot(Robot_Estado RobAux)
    {
        // Returns a class name for the grid cell, or an empty string in stand-by or when no flag
        // matches.
        string iconoDevuelto = string.Empty;
               
        if (!vRobotStandBy)
        {
            // Plain InRobot wins only when no progress or result flag is set. After that the order
            // of precedence is InProcess, InQueue, Nok, Ok, Parcial. Example: InRobot with Ok
            // gives "Robot_OK", and InQueue with Nok gives "Robot_InQueue".
            if (RobAux.InRobot && !RobAux.InProcess && !RobAux.InQueue && !RobAux.Ok && !RobAux.Nok  && !RobAux.Parcial)
            {
                iconoDevuelto = "Robot_InRobot";
            } 
            else if (RobAux.InProcess)
            {
                iconoDevuelto = "Robot_InProcess";
            } 
            else if (RobAux.InQueue)
            {
                iconoDevuelto = "Robot_InQueue";
            } 
            else if (RobAux.Nok)
            {
                iconoDevuelto = "Robot_NOK";
            } 
            else if (RobAux.Ok)
            {
                iconoDevuelto = "Robot_OK";
            } 
            else if (RobAux.Parcial)
            {
                iconoDevuelto = "Robot_Parcial";
            }
        }
            

        return iconoDevuelto;
    }// end IconoRobot 

    /// <summary>
    /// <para>Indica si el artículo existe en el robot.</para>
    /// </summary>
    /// <param name="IdArticu">Identificador del artículo</param> 
    /// <returns>(bool) si existe el articulo en el robot</returns>
    public bool ExisteEnRobot(string IdArticu)
    {
        // Public form of Exists, so the time window applies as well: a stocked article reports
        // false outside it.
        string lsLocation = string.Empty;
        return Exists(IdArticu, ref lsLocation);
    }
    #endregion

    #region Metodos estáticos públicos
    /// <summary>
    /// Devuelve si el Robot esta configurado para TS.
    /// </summary>
    /// <returns>True si Robot configurado para TS</returns>
    public static bool IsRobotConfiguredForTerminalServer(string pConnectionString)
    {
        // An empty string falls back to the last login connection string, and the lookup receives
        // a new SqlConnection built from it that has not been opened here.
        if (string.IsNullOrEmpty(pConnectionString))
        {
            pConnectionString = CBDFarmaticBase.GetLastLoginConnectionString();
        }
        return IsRobotConfiguredForTerminalServer(new SqlConnection(pConnectionString));
    }

    /// <summary>
    /// Devuelve si el Robot esta configurado para TS.
    /// </summary>
    /// <returns>True si Robot configurado para TS</returns>
    public static bool IsRobotConfiguredForTerminalServer(SqlConnection pConexionBD)
    {
        // False unless the TerminalServer parameter is found; a null result from the lookup leaves
        // false.
        bool bIsRobotConfiguredForTerminalServer = false;
        // Obtenemos si la aplicación es de servidor de Terminales
        Object lsValor = CBDFarmaticBase.GetFarmaticParam("Opciones Avanzadas", "TerminalServer", "*", pConexionBD);
        if (lsValor != null)
        {
            // The comparison upper-cases the value, so "true", "True" and "TRUE" all count, while
            // any other text is false.
            bIsRobotConfiguredForTerminalServer = lsValor.ToString().ToUpper().Equals("TRUE");
        }

        return bIsRobotConfiguredForTerminalServer;
    }
    #endregion
  }

}
