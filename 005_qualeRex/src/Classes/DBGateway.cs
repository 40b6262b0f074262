/*
 * Reads and writes the pharmacy database's settings table Varios and the per-workstation table
 * InfoRowa, and upgrades the contribution-regime rows stored in Varios under the REGIMEN_RE_VAS
 * environment. The configuration and InfoRowa methods run through DbConnection and catch every
 * exception, recording it in the session's ErrorList and in the event log, then return an empty
 * string or -1. The UpdateDataBaseTo methods call InsertAportacion, UpdateAportacion and
 * GetAportacionCode in a fixed order and write the new version under CONF_RE_VAS/ERDBVersion only
 * when every step reports success. GetDBVersion reads back that same key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using eRGenFunctions;
using System.Text;
using valsaVia.Tools;
using System.Windows.Forms;

namespace qualeRex.Classes
{
    /// <summary>
    /// All members are static and keep no state between calls, so each method builds its own SQL
    /// and parameters and takes the session context or a connection string from the caller.
    /// </summary>
    public class DBGateway
    {
        private const string REGIMEN_ID_ENTORNO = "REGIMEN_RE_VAS";
        private const string IDENTORNO = "VAS";
        /// <summary>
        /// These two literals are how boolean values are written in Farmatic text fields;
        /// GetBooleanFarmatic is the only place here that picks between them.
        /// </summary>
        public const string SI = "Sí";
        public const string NO = "No";

        public static string GetBooleanFarmatic(bool value)
        {
            if ( value )
            {
                return SI;
            }
            else
            {
                return NO;
            }
        }

        #region  Parámetros

        /// <summary>
        /// Returns the Cadena text of the first Varios row under environment CONFIG_RE_VAS with the
        /// given identifier, or an empty string when there is no row. On failure it also returns an
        /// empty string, so a caller can only tell an error from a missing row by checking
        /// Context.ErrorList.
        /// </summary>
        internal static string GetConfig( SessionContext Context , string IdIdentificador )
        {
            string ConsultaSQL;
            DataTable DataSet = new DataTable();
            string ValorConfiguracion = string.Empty;
            ConsultaSQL = "SELECT     Cadena FROM         Varios WHERE     (IdEntorno = 'CONFIG_RE_VAS') AND (IdIdentificador = @IdIdentificador)";
            try
            {
                List<SqlParameter> lister = new List<SqlParameter>();
                lister.Add( new SqlParameter( "@IdIdentificador" , IdIdentificador ) );
                // The query fills DataSet by reference, and only the first column of the first row
                // is read, so if duplicate identifiers exist, the row that comes back first wins.
                DbConnection.ExecuteExecuteReader( Context , ConsultaSQL , ref DataSet , lister );
                if ( DataSet.Rows.Count > 0 )
                {
                    ValorConfiguracion = DataSet.Rows[0][0].ToString();
                }
            }
            catch ( Exception ex )
            {
                // The failing identifier is attached as an IEParam so the error entry shows which
                // key was asked for before the exception goes to the event log.
                IEInfo error = new IEInfo( "DBGateway" , "GetConfig" , ex );
                IEParam incidence = new IEParam( "IdIdentificador" );
                incidence.SetValor<string>( IdIdentificador );
                error.ListaParams.Add( incidence );
                Context.ErrorList.Add( error );
                CUtilReceta.EventRegister( Context , RegisterType.ErrorInesperado , "DBGateway" , "GetConfig" , string.Empty , null , ex );
            }

            return ValorConfiguracion;
        }

        /// <summary>
        /// Returns the Estado text stored in InfoRowa for this article on this machine, or an empty
        /// string when there is no row or the query throws.
        /// </summary>
        internal static string GetRobotConfig( SessionContext context , string codigoProducto )
        {

            DataTable DataSet = new DataTable();
            string state = string.Empty;
            try
            {
                List<SqlParameter> lister = new List<SqlParameter>();
                lister.Add( new SqlParameter( "@CodigoProducto" , codigoProducto ) );
                // The key includes Environment.MachineName, so every workstation reads and writes
                // its own InfoRowa row for the same article.
                lister.Add( new SqlParameter( "@Host" , Environment.MachineName ) );
                DbConnection.ExecuteExecuteReader( context , "SELECT     Estado FROM         InfoRowa WHERE     (IdHost = @Host) AND (IdArticu = @CodigoProducto)" , ref DataSet , lister );
                if ( DataSet.Rows.Count > 0 )
                {
                    state = DataSet.Rows[0][0].ToString();
                }
            }
            catch ( Exception ex )
            {
                IEInfo error = new IEInfo( "DBGateway" , "GetRobotConfig" , ex );
                IEParam incidence = new IEParam( "CodigoProducto" );
                incidence.SetValor<string>( codigoProducto );
                IEParam host = new IEParam( "Host" );
                host.SetValor<string>( System.Environment.MachineName );
                error.ListaParams.Add( incidence );
                error.ListaParams.Add( host );
                context.ErrorList.Add( error );
                CUtilReceta.EventRegister( context , RegisterType.ErrorInesperado , "DBGateway" , "GetRobotConfig" , string.Empty , null , ex );
            }

            return state;
        }

        /// <summary>
        /// Inserts a new CONFIG_RE_VAS row in Varios and returns the count that
        /// ExecuteNonQueryCommand reports. It stays at -1 when an exception is caught. It does not
        /// check for an existing row first, so callers decide whether to use it only when GetConfig
        /// came back empty.
        /// </summary>
        internal static int NewConfig( SessionContext Context , string IdIdentificador , int Entero , float Real , string Cadena , string Memo )
        {

            int nRegistrados = -1;
            string ConsultaSQL;
            DataTable DataSet = new DataTable();
            string ValorConfiguracion = string.Empty;
            ConsultaSQL = "INSERT INTO [Varios] ([IdEntorno] ,[IdIdentificador] ,[Entero] ,[Real] ,[Cadena] ,[Memo]) VALUES ('CONFIG_RE_VAS' ,@IdIdentificador ,@Entero ,@Real ,@Cadena ,@Memo)";
            try
            {
                List<SqlParameter> lister = new List<SqlParameter>();
                lister.Add( new SqlParameter( "@IdIdentificador" , IdIdentificador ) );
                lister.Add( new SqlParameter( "@Entero" , Entero ) );
                lister.Add( new SqlParameter( "@Real" , Real ) );
                lister.Add( new SqlParameter( "@Cadena" , Cadena ) );
                lister.Add( new SqlParameter( "@Memo" , Memo ) );
                nRegistrados = DbConnection.ExecuteNonQueryCommand( Context , ConsultaSQL , lister );
            }
            catch ( Exception ex )
            {
                IEInfo error = new IEInfo( "DBGateway" , "NewConfig" , ex );
                IEParam incidence = new IEParam( "IdIdentificador" );
                incidence.SetValor<string>( IdIdentificador );
                error.ListaParams.Add( incidence );
                Context.ErrorList.Add( error );
                CUtilReceta.EventRegister( Context , RegisterType.ErrorInesperado , "DBGateway" , "NewConfig" , string.Empty , null , ex );
            }
            return nRegistrados;
        }

        /// <summary>
        /// Adds the InfoRowa row for this article on this machine. The result is the count from
        /// ExecuteNonQueryCommand, or -1 if the insert threw, for example when a row with that key
        /// already exists and the table enforces uniqueness.
        /// </summary>
        internal static int InsertRobotConfig( SessionContext context , string codigoProducto , int estado )
        {

            int nRegistrados = -1;
            DataTable DataSet = new DataTable();
            string ValorConfiguracion = string.Empty;
            try
            {
                List<SqlParameter> lister = new List<SqlParameter>();
                lister.Add( new SqlParameter( "@CodigoProducto" , codigoProducto ) );
                lister.Add( new SqlParameter( "@Host" , System.Environment.MachineName ) );
                lister.Add( new SqlParameter( "@Estado" , estado ) );
                nRegistrados = DbConnection.ExecuteNonQueryCommand( context , "INSERT INTO [InfoRowa] ([IdArticu] ,[IdHost] ,[Estado] ) VALUES (@CodigoProducto ,@Host ,@Estado )" , lister );
            }
            catch ( Exception ex )
            {
                IEInfo error = new IEInfo( "DBGateway" , "InsertRobotConfig" , ex );
                IEParam incidence = new IEParam( "CodigoProducto" );
                incidence.SetValor<string>( codigoProducto );
                IEParam host = new IEParam( "Host" );
                host.SetValor<string>( System.Environment.MachineName );
                IEParam stateParam = new IEParam( "Estado" );
                // The state is stored as text in the error entry because the IEParam here is
                // filled through SetValor<string>.
                stateParam.SetValor<string>( estado.ToString() );
                error.ListaParams.Add( incidence );
                error.ListaParams.Add( host );
                error.ListaParams.Add( stateParam );
                context.ErrorList.Add( error );
                CUtilReceta.EventRegister( context , RegisterType.ErrorInesperado , "DBGateway" , "InsertRobotConfig" , string.Empty , null , ex );
            }
            return nRegistrados;
        }

        /// <summary>
        /// Changes Estado only for the row keyed by this article and the current machine name; a
        /// result of 0 means no such row, and the caller may then use InsertRobotConfig instead.
        /// </summary>
        internal static int UpdateRobotConfig( SessionContext context , string codigoProducto , int estado )
        {

            int nRegistrados = -1;
            DataTable DataSet = new DataTable();
            string ValorConfiguracion = string.Empty;
            try
            {
                List<SqlParameter> lister = new List<SqlParameter>();
                lister.Add( new SqlParameter( "@CodigoProducto" , codigoProducto ) );
                lister.Add( new SqlParameter( "@Host" , System.Environment.MachineName ) );
                lister.Add( new SqlParameter( "@Estado" , estado ) );
                nRegistrados = DbConnection.ExecuteNonQueryCommand( context , "Update [InfoRowa] SET [Estado] = @Estado WHERE [IdArticu] = @CodigoProducto AND [IdHost] = @Host" , lister );
            }
            catch ( Exception ex )
            {
                IEInfo error = new IEInfo( "DBGateway" , "UpdateRobotConfig" , ex );
                IEParam incidence = new IEParam( "CodigoProducto" );
                incidence.SetValor<string>( codigoProducto );
                IEParam host = new IEParam( "Host" );
                host.SetValor<string>( System.Environment.MachineName );
                IEParam stateParam = new IEParam( "Estado" );
                stateParam.SetValor<string>( estado.ToString() );
                error.ListaParams.Add( incidence );
                error.ListaParams.Add( host );
                error.ListaParams.Add( stateParam );
                context.ErrorList.Add( error );
                CUtilReceta.EventRegister( context , RegisterType.ErrorInesperado , "DBGateway" , "UpdateRobotConfig" , string.Empty , null , ex );
            }
            return nRegistrados;
        }

        /// <summary>
        /// Removes this machine's InfoRowa row for the article; rows that other hosts hold for the
        /// same article are left alone because the WHERE clause includes IdHost.
        /// </summary>
        internal static int DeleteRobotConfig( SessionContext context , string codigoProducto )
        {

            int nRegistrados = -1;
            DataTable DataSet = new DataTable();
            string ValorConfiguracion = string.Empty;
            try
            {
                List<SqlParameter> lister = new List<SqlParameter>();
                lister.Add( new SqlParameter( "@CodigoProducto" , codigoProducto ) );
                lister.Add( new SqlParameter( "@Host" , System.Environment.MachineName ) );
                nRegistrados = DbConnection.ExecuteNonQueryCommand( context , "DELETE FROM [InfoRowa]  WHERE [IdArticu] = @CodigoProducto AND [IdHost] = @Host" , lister );
            }
            catch ( Exception ex )
            {
                IEInfo error = new IEInfo( "DBGateway" , "DeleteRobotConfig" , ex );
                IEParam incidence = new IEParam( "CodigoProducto" );
                incidence.SetValor<string>( codigoProducto );
                IEParam host = new IEParam( "Host" );
                host.SetValor<string>( System.Environment.MachineName );
                error.ListaParams.Add( incidence );
                error.ListaParams.Add( host );
                context.ErrorList.Add( error );
                CUtilReceta.EventRegister( context , RegisterType.ErrorInesperado , "DBGateway" , "DeleteRobotConfig" , string.Empty , null , ex );
            }
            return nRegistrados;
        }

        #endregion

        #region Script BD

        /// <summary>
        /// XORs each character of the text with the key character at the same position modulo the
        /// key length. Applying it twice with the same key gives back the original text, so one
        /// method both encrypts and decrypts.
        /// </summary>
        public static class StringEncrypt
        {
            #region Parameters

            /// <summary>
            /// Key used by the one-argument overload.
            /// </summary>
            internal const string CODBLOQUEO_PASSPHRASE = "PLACEHOLDER_PASSPHRASE";

            #endregion

            #region Methods

            public static string EncryptOrDecrypt( string pt_Text )
            {
                return ( EncryptOrDecrypt( pt_Text , CODBLOQUEO_PASSPHRASE ) );
            }

            public static string EncryptOrDecrypt( string pt_Text , string pt_Key )
            {
                StringBuilder sbReturn = new StringBuilder();

                // A null pt_Text throws before the loop, and an empty pt_Key makes the modulo
                // below throw DivideByZeroException. An empty text returns an empty string.
                for ( int l_x = 0 ; l_x < pt_Text.Length ; l_x++ )
                {
                    // The key repeats: with a 3-character key, text index 4 uses key index 4 % 3 =
                    // 1. The XOR result is cast back to char, so the output may hold control
                    // characters.
                    sbReturn.Append( (char)( pt_Text[l_x] ^ pt_Key[l_x % pt_Key.Length] ) );
                }
                return sbReturn.ToString();
            }

            #endregion
        }

        /// <summary>
        /// Reads the schema version that the UpdateDataBaseTo methods write to Varios under
        /// CONF_RE_VAS/ERDBVersion. It returns an empty string when the row is absent or the read
        /// fails, and that failure is only logged, not added to ErrorList.
        /// </summary>
        public static string GetDBVersion( SessionContext Context )
        {
            string ConsultaSQL;
            DataTable DataSet = new DataTable();
            string Version = string.Empty;

            ConsultaSQL = "SELECT     Cadena FROM         Varios WHERE     " +
                            "(IdEntorno = 'CONF_RE_VAS' AND IdIdentificador = 'ERDBVersion')";
            try
            {

                DbConnection.ExecuteExecuteReader( Context , ConsultaSQL , ref DataSet );
                if ( DataSet.Rows.Count > 0 )
                {
                    Version = DataSet.Rows[0][0].ToString();
                }
            }
            catch ( Exception ex )
            {
                CUtilReceta.EventRegister( Context , RegisterType.ErrorInesperado , "DBGateway" , "GetDBVersion" , string.Empty , null , ex );
            }

            return Version;
        }

        /// <summary>
        /// Adds the NOFINANCIADA regime row and then records version 1.0. It returns true only when
        /// the row was missing, the insert reported affected rows and the version write succeeded.
        /// If the row already exists, it returns false and the version is not written. Every
        /// exception is swallowed and also gives false.
        /// </summary>
        internal static bool UpdateDataBaseTov10( SessionContext Context )
        {
            bool correcto = false;
            string sqlInsert = "INSERT INTO [Varios] ([IdEntorno] ,[IdIdentificador] ,[Entero] ,[Real] ,[Cadena] ,[Memo]) " +
                    " VALUES ('REGIMEN_RE_VAS','NOFINANCIADA' ,10 ,0 ,'' ,'No Financiadas')";
            try
            {

                // ExecuteCount counts matching Varios rows, so the insert runs only when that
                // count is 0 or less.
                if ( DbConnection.ExecuteCount( Context , "Varios" , "WHERE IdEntorno = 'REGIMEN_RE_VAS' AND (IdIdentificador = 'NOFINANCIADA') " ) <= 0 )
                {
                    correcto = DbConnection.ExecuteNonQueryCommand( Context , sqlInsert ) > 0;
                    if ( correcto )
                    {
                        // The version write goes straight through the connection string with
                        // CBDFarmatic rather than through DbConnection, so it is a separate call
                        // and is not undone if it fails.
                        correcto = CBDFarmatic.SET_TVariosPARAMETER( Context.Configuracion.Parametros.CadenaConexionBD , "CONF_RE_VAS" , "ERDBVersion" , "1.0" );
                    }
                }
            }
            catch
            {
            }

            return correcto;
        }

        /// <summary>
        /// Ensures the Activo/Pensionista regime rows and their EA, DT and FM variants exist with
        /// the expected descriptions, then records version 2.0. The variant rows copy the Cadena
        /// code already stored for Activo or Pensionista, read once before any writes.
        /// </summary>
        internal static bool UpdateDataBaseTov20( SessionContext Context )
        {
            bool correcto = false;

            string strCodActivo = string.Empty;
            string strCodPensionista = string.Empty;

            strCodActivo = GetAportacionCode( Context.Configuracion.Parametros.CadenaConexionBD , "Activo" );
            strCodPensionista = GetAportacionCode( Context.Configuracion.Parametros.CadenaConexionBD , "Pensionista" );

            // The && chain stops at the first pair where both calls fail. For the variants,
            // InsertAportacion runs first and UpdateAportacion only if it fails; for Activo the
            // order is reversed. Because && binds tighter than ||, the trailing InsertAportacion
            // for Pensionista runs only when everything before it is false, and its result then
            // decides correcto.
            correcto = ( ( ( ( ( ( ( InsertAportacion( Context , "ActivoEA" , strCodActivo , "Trabajadores Activos Efectos y Accesorios" , 0 , 0 ) ||
                             UpdateAportacion( Context , "ActivoEA" , "Trabajadores Activos Efectos y Accesorios" ) ) &&
                         ( InsertAportacion( Context , "ActivoDT" , strCodActivo , "Trabajadores Activos Dietoterápicos" , 0 , 0 ) ||
                             UpdateAportacion( Context , "ActivoDT" , "Trabajadores Activos Dietoterápicos" ) ) ) &&
                     ( InsertAportacion( Context , "ActivoFM" , strCodActivo , "Trabajadores Fórmulas" , 0 , 0 ) ||
                         UpdateAportacion( Context , "ActivoFM" , "Trabajadores Fórmulas" ) ) ) &&
                     ( InsertAportacion( Context , "PensionistaEA" , strCodPensionista , "Pensionistas Efectos y Accesorios" , 0 , 0 ) ||
                         UpdateAportacion( Context , "PensionistaEA" , "Pensionistas Efectos y Accesorios" ) ) ) &&
                 ( InsertAportacion( Context , "PensionistaDT" , strCodPensionista , "Pensionistas Dietoterápicos" , 0 , 0 ) ||
                     UpdateAportacion( Context , "PensionistaDT" , "Pensionistas Dietoterápicos" ) ) ) &&
                 ( InsertAportacion( Context , "PensionistaFM" , strCodPensionista , "Pensionistas Fórmulas" , 0 , 0 ) ||
                     UpdateAportacion( Context , "PensionistaFM" , "Pensionistas Fórmulas" ) ) ) &&
             ( ( UpdateAportacion( Context , "Activo" , "Trabajadores Activos Medicamentos" ) ||
                 InsertAportacion( Context , "Activo" , strCodActivo , "Trabajadores Activos Medicamentos" , 0 , 0 ) ) &&
             UpdateAportacion( Context , "Pensionista" , "Pensionistas Medicamentos" ) ) ) || InsertAportacion( Context , "Pensionista" , strCodPensionista , "Pensionistas Medicamentos" , 0 , 0 );

            if ( correcto )
            {
                correcto = CBDFarmatic.SET_TVariosPARAMETER( Context.Configuracion.Parametros.CadenaConexionBD , "CONF_RE_VAS" , "ERDBVersion" , "2.0" );
            }
            return correcto;
        }

        /// <summary>
        /// Renames the version 2.0 regime rows to the code form product|ST|colour and adds the
        /// Blanca rows linked to the NOFINANCIADA code, then records version 3.0. Each step must
        /// succeed for the version to be written, and steps after the first failure are not
        /// attempted.
        /// </summary>
        internal static bool UpdateDataBaseTov30( SessionContext Context )
        {
            bool correcto = false;
            string strNoFinanciada = string.Empty;

            // Read before the renames so the Blanca rows can store the NOFINANCIADA Cadena code.
            strNoFinanciada = GetAportacionCode( Context.Configuracion.Parametros.CadenaConexionBD , "NOFINANCIADA" );

            // Worked case: if Activo exists and M|ST|V does not, the five-argument update renames
            // Activo to M|ST|V, sets its Memo and clears Cadena because null is passed. If M|ST|V
            // already exists, the guarded UPDATE changes nothing and InsertAportacion then
            // refreshes that row's Memo instead.
            correcto = ( UpdateAportacion( Context , "Activo" , "Medicamentos - SIN TSI - Verde" , "M|ST|V" , null ) ||
                     InsertAportacion( Context , "M|ST|V" , string.Empty , "Medicamentos - SIN TSI - Verde" , 0 , 0 ) ) &&
                     ( UpdateAportacion( Context , "ActivoDT" , "Dietoterápicos - SIN TSI - Verde" , "D|ST|V" , null ) ||
                     InsertAportacion( Context , "D|ST|V" , string.Empty , "Dietoterápicos - SIN TSI - Verde" , 0 , 0 ) ) &&
                     ( UpdateAportacion( Context , "ActivoEA" , "Efectos y Accesorios - SIN TSI - Verde" , "E|ST|V" , null ) ||
                     InsertAportacion( Context , "E|ST|V" , string.Empty , "Efectos y Accesorios - SIN TSI - Verde" , 0 , 0 ) ) &&
                     ( UpdateAportacion( Context , "ActivoFM" , "Fórmulas - SIN TSI - Verde" , "F|ST|V" , null ) ||
                     InsertAportacion( Context , "F|ST|V" , string.Empty , "Fórmulas - SIN TSI - Verde" , 0 , 0 ) ) &&
                     ( UpdateAportacion( Context , "Pensionista" , "Medicamentos - SIN TSI - Roja" , "M|ST|R" , null ) ||
                     InsertAportacion( Context , "M|ST|R" , string.Empty , "Medicamentos - SIN TSI - Roja" , 0 , 0 ) ) &&
                     ( UpdateAportacion( Context , "PensionistaDT" , "Dietoterápicos - SIN TSI - Roja" , "D|ST|R" , null ) ||
                     InsertAportacion( Context , "D|ST|R" , string.Empty , "Dietoterápicos - SIN TSI - Roja" , 0 , 0 ) ) &&
                     ( UpdateAportacion( Context , "PensionistaEA" , "Efectos y Accesorios - SIN TSI - Roja" , "E|ST|R" , null ) ||
                     InsertAportacion( Context , "E|ST|R" , string.Empty , "Efectos y Accesorios - SIN TSI - Roja" , 0 , 0 ) ) &&
                     ( UpdateAportacion( Context , "PensionistaFM" , "Fórmulas - SIN TSI - Roja" , "F|ST|R" , null ) ||
                     InsertAportacion( Context , "F|ST|R" , string.Empty , "Fórmulas - SIN TSI - Roja" , 0 , 0 ) ) &&
                     ( InsertAportacion( Context , "M|B" , strNoFinanciada , "Medicamentos - Blanca" , 0 , 0 ) ||
                     UpdateAportacion( Context , "M|B" , "Medicamentos - Blanca" , "M|B" , strNoFinanciada ) ) &&
                     ( InsertAportacion( Context , "D|B" , strNoFinanciada , "Dietoterápicos - Blanca" , 0 , 0 ) ||
                     UpdateAportacion( Context , "D|B" , "Dietoterápicos - Blanca" , "D|B" , strNoFinanciada ) ) &&
                     ( InsertAportacion( Context , "E|B" , strNoFinanciada , "Efectos y Accesorios - Blanca" , 0 , 0 ) ||
                     UpdateAportacion( Context , "E|B" , "Efectos y Accesorios - Blanca" , "E|B" , strNoFinanciada ) ) &&
                     ( UpdateAportacion( Context , "NOFINANCIADA" , "Fórmulas - Blanca" , "F|B" ) ||
                     InsertAportacion( Context , "F|B" , string.Empty , "Fórmulas - Blanca" , 0 , 0 ) );

            if ( correcto )
            {
                correcto = CBDFarmatic.SET_TVariosPARAMETER( Context.Configuracion.Parametros.CadenaConexionBD , "CONF_RE_VAS" , "ERDBVersion" , "3.0" );
            }
            return correcto;
        }

        /// <summary>
        /// Compares the regimes listed in the XML configuration with the REGIMEN_RE_VAS rows in the
        /// database. It returns true without any dialog when every listed regime is accounted for.
        /// Otherwise it creates or updates the missing rows, asks the user whether to open the
        /// assignment window, and returns true whichever answer is given. It returns false only
        /// when the XML cannot be loaded, has no regimes node, or an unexpected error escapes the
        /// loop.
        /// </summary>
        internal static bool MismaCantidadAportaciones( SessionContext pContext )
        {
            bool lState = false;

            string identificador;
            string strNombre;
            System.Xml.XmlDocument pXmlDatos = null;
            System.Xml.XmlNode pNodeRegimenes = null;
            int numOk = 0;
            int numRegimenes = 0;
            List<string> strListBlanca = null;
            string strBlanca = string.Empty;
            eRGenForms.Plantillas.Frm_ConfiguracionEReceta pfrmConfEReceta;
            try
            {
                pXmlDatos = new System.Xml.XmlDocument();
                try
                {
                    // Any load failure, such as a missing or malformed file, is turned into a null
                    // document so the single error message below handles both cases.
                    pXmlDatos.Load( SessionContext.XMLCONF );
                }
                catch
                {
                    pXmlDatos = null;
                }

                if ( pXmlDatos == null )
                {
                    CMessageFunctions.ShowErrorMessage( "No se encuentra el fichero de configuración, por favor revise la instalación realizada." , "Fichero de configuración inexistente" );
                    return lState;
                }

                pNodeRegimenes = pXmlDatos.SelectSingleNode( "configuracion/regimenes" );
                if ( pNodeRegimenes == null )
                {
                    CMessageFunctions.ShowErrorMessage( "No se han encontrado regímenes dentro del fichero de configuración." , "Fichero de configuración sin regímenes" );
                    return lState;
                }

                // Nodes without a tipo or descripcion child are skipped, but they are still
                // counted in numRegimenes further down.
                foreach ( System.Xml.XmlNode pNode in pNodeRegimenes.ChildNodes )
                {
                    try
                    {
                        if ( pNode.SelectSingleNode( "tipo" ) != null )
                        {
                            identificador = pNode.SelectSingleNode( "tipo" ).InnerText;
                        }
                        else
                        {
                            continue;
                        }

                        if ( pNode.SelectSingleNode( "descripcion" ) != null )
                        {
                            strNombre = pNode.SelectSingleNode( "descripcion" ).InnerText;
                        }
                        else
                        {
                            continue;
                        }

                        if ( !string.IsNullOrEmpty( identificador ) && !string.IsNullOrEmpty( strNombre ) )
                        {
                            // A regime counts as present when GetAportacionCode finds a non-empty
                            // Cadena for it. That method returns an empty string on a missing row,
                            // an empty code and a database error alike, so all three take the else
                            // branch.
                            if ( !string.IsNullOrEmpty( GetAportacionCode( pContext.Configuracion.Parametros.CadenaConexionBD , identificador ) ) )
                            {
                                numOk++;
                            }
                            else
                            {
                                // The four Blanca identifiers count as present even without a
                                // code, because their Cadena may legitimately be empty. The
                                // comparison upper-cases the XML identifier, so m|b matches M|B.
                                strListBlanca = new List<string>() { "M|B" , "D|B" , "E|B" , "F|B" };
                                strBlanca = strListBlanca.Find( id => id.Equals( identificador.ToUpper() ) );
                                if ( !string.IsNullOrEmpty( strBlanca ) )
                                {
                                    numOk++;
                                }
                                // Missing regimes are written as an update of Memo first and an
                                // insert with an empty Cadena second. They are stored but not
                                // counted, so the dialog below is offered.
                                if ( !UpdateAportacion( pContext , identificador , strNombre ) )
                                {
                                    InsertAportacion( pContext , identificador , string.Empty , strNombre , 0 , 0 );
                                }
                            }
                        }
                    }
                    catch ( Exception ex )
                    {
                        // A failure on one node is logged and the loop moves on to the next
                        // regime.
                        CUtilReceta.EventRegister( pContext , RegisterType.ErrorInesperado , "DBGateway" , "MismaCantidadAportaciones" , "Ha ocurrido un error al intentar insertar las nuevas aportaciones en base de datos." , null , ex );
                        continue;
                    }
                }

                // The total is every child node of regimenes. Example: 5 children of which one
                // lacks tipo, 3 with codes and one M|B without a code give numOk 4 < 5, so the
                // dialog is offered.
                numRegimenes = ( pNodeRegimenes != null && pNodeRegimenes.HasChildNodes ) ? pNodeRegimenes.ChildNodes.Count : 0;
                if ( numOk >= numRegimenes )
                {
                    return true;
                }

                // Reaching this point means at least one regime had no code, so the user is asked
                // whether to open the assignment window.
                if ( CMessageFunctions.ShowAskingMessage( "Se han añadido aportaciones nuevas." + "\r\n" +
                                              "¿Desea abrir la ventana de asignación de aportaciones Farmatic?" ,
                                              eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Nuevas aportaciones" ,
                                              System.Windows.Forms.MessageBoxDefaultButton.Button1 ) )
                {
                    // The same XML path is passed for both file arguments, and IDENTORNO selects
                    // this environment's rows in the form. Dispose follows the modal ShowDialog
                    // because a form shown as a dialog is not disposed when it closes.
                    pfrmConfEReceta = new eRGenForms.Plantillas.Frm_ConfiguracionEReceta( SessionContext.XMLCONF , SessionContext.XMLCONF , IDENTORNO , pContext.Configuracion.Parametros.CadenaConexionBD , 1.0f );
                    pfrmConfEReceta.CreacionAportacionesRDLVisible = true;
                    pfrmConfEReceta.ExeNuevasAportaciones = "NuevasAportacionesPaisVascoRE.exe";
                    pfrmConfEReceta.TablaNuevasAportaciones = "NuevasAportacionesPVRE";
                    pfrmConfEReceta.ShowDialog();
                    pfrmConfEReceta.Dispose();
                }
                lState = true;
            }
            catch ( Exception ex )
            {
                CMessageFunctions.ShowErrorMessage( "Ha ocurrido un error al intentar obtener las aportaciones existentes en la versión de receta electrónica." , "Error lectura Aportaciones" );
                CUtilReceta.EventRegister( pContext , RegisterType.ErrorInesperado , "DBGateway" , "MismaCantidadAportaciones" , string.Empty , null , ex );
            }

            return lState;
        }

        /// <summary>
        /// Opens its own connection from the given string instead of going through a
        /// SessionContext, so it can be called with only a connection string. It returns the Cadena
        /// of the first REGIMEN_RE_VAS row for the regime, or an empty string when there is no row
        /// or any exception is swallowed.
        /// </summary>
        internal static string GetAportacionCode( string CadenaConexionBD , string CodRegimen )
        {
            string CodigoAportacion = "";

            string mysql = "SELECT [Cadena] FROM [Varios] WHERE [IdEntorno] = 'REGIMEN_RE_VAS' AND [IdIdentificador] = @CodRegimen";
            try
            {
                // La instancia de conexión para ejecutar la sentencia
                using ( SqlConnection cnx = new SqlConnection( CadenaConexionBD ) )
                {
                    using ( SqlCommand sqlcmd = new SqlCommand( mysql , cnx ) )
                    {
                        sqlcmd.CommandTimeout = 30;
                        // A null regime code is sent as an empty string, because a parameter
                        // holding a .NET null is not sent to SQL Server as a value.
                        sqlcmd.Parameters.AddWithValue( "@CodRegimen" , CodRegimen ?? string.Empty );
                        cnx.Open();

                        // Utilizamos DataReader para obtener los datos de la consulta.
                        SqlDataReader dr = sqlcmd.ExecuteReader();
                        if ( dr.Read() )
                        {
                            // A DBNull value converts to an empty string here, so callers see a
                            // NULL code the same way as a missing row.
                            CodigoAportacion = dr.GetValue( 0 ).ToString();
                        }
                        dr.Close();

                    }
                }
            }
            catch
            {
            }

            return CodigoAportacion;
        }

        /// <summary>
        /// Despite its name this is an upsert. It first updates Entero, Real and Memo of an
        /// existing REGIMEN_RE_VAS row and inserts a full row only when that update touched
        /// nothing. An existing row therefore keeps its Cadena. It returns true when
        /// ExecuteNonQueryCommand reports more than zero rows, and false on any swallowed
        /// exception.
        /// </summary>
        internal static bool InsertAportacion( SessionContext Context , string IdIdentificador , string Cadena , string Memo , int Entero , double Real )
        {

            bool correcto = false;
            StringBuilder sbScript = new StringBuilder();
            sbScript.AppendLine( "UPDATE Varios SET" );
            sbScript.AppendLine( "Entero = @Entero," );
            sbScript.AppendLine( "Real = @Real," );
            sbScript.AppendLine( "Memo = @Memo" );
            sbScript.AppendLine( "WHERE IdEntorno = 'REGIMEN_RE_VAS' AND IdIdentificador = @IdIdentificador" );
            // @@ROWCOUNT holds the count of the UPDATE just above, so the INSERT runs only when no
            // row had that identifier.
            sbScript.AppendLine( "IF @@ROWCOUNT = 0" );
            sbScript.AppendLine( "INSERT INTO [varios] ( " );
            sbScript.AppendLine( "[IdEntorno]," );
            sbScript.AppendLine( "[IdIdentificador]," );
            sbScript.AppendLine( "[Entero]," );
            sbScript.AppendLine( "[Real]," );
            sbScript.AppendLine( "[Cadena]," );
            sbScript.AppendLine( "[Memo])" );
            sbScript.AppendLine( " VALUES " );
            sbScript.AppendLine( "('REGIMEN_RE_VAS'," );
            sbScript.AppendLine( "@IdIdentificador," );
            sbScript.AppendLine( "@Entero," );
            sbScript.AppendLine( "@Real," );
            sbScript.AppendLine( "@Cadena," );
            sbScript.AppendLine( "@Memo)" );
            string sqlInsert = sbScript.ToString();

            try
            {
                List<SqlParameter> lister = new List<SqlParameter>();
                lister.Add( new SqlParameter( "@IdIdentificador" , IdIdentificador ) );
                lister.Add( new SqlParameter( "@Entero" , Entero ) );
                lister.Add( new SqlParameter( "@Real" , Real ) );
                lister.Add( new SqlParameter( "@Cadena" , Cadena ) );
                lister.Add( new SqlParameter( "@Memo" , Memo ) );
                correcto = DbConnection.ExecuteNonQueryCommand( Context , sqlInsert , lister ) > 0;
            }
            catch
            {
            }

            return correcto;
        }

        /// <summary>
        /// Changes only Memo. The WHERE clause filters on IdIdentificador alone, with no IdEntorno,
        /// so it matches rows with that identifier in any environment. It returns false when
        /// nothing matched or on a swallowed exception, and callers use that to fall back to
        /// InsertAportacion.
        /// </summary>
        internal static bool UpdateAportacion( SessionContext Context , string IdIdentificador , string Memo )
        {
            bool correcto = false;
            StringBuilder sbScript = new StringBuilder();
            sbScript.AppendLine( "UPDATE [varios] SET " );
            sbScript.AppendLine( "[Memo] = " );
            sbScript.AppendLine( "@Memo" );
            sbScript.AppendLine( " WHERE " );
            sbScript.AppendLine( "[IdIdentificador] = " );
            sbScript.AppendLine( "@IdIdentificador" );
            string strUpdate = sbScript.ToString();
            try
            {
                List<SqlParameter> lister = new List<SqlParameter>();
                lister.Add( new SqlParameter( "@IdIdentificador" , IdIdentificador ) );
                lister.Add( new SqlParameter( "@Memo" , Memo ) );
                correcto = DbConnection.ExecuteNonQueryCommand( Context , strUpdate , lister ) > 0;
            }
            catch
            {
            }
            return correcto;
        }

        /// <summary>
        /// Renames a row to NuevoIdentificador and sets its Memo, leaving Cadena as it was. It runs
        /// only when no REGIMEN_RE_VAS row already has the new identifier, so the rename cannot
        /// create a duplicate in that environment.
        /// </summary>
        internal static bool UpdateAportacion( SessionContext Context , string IdIdentificador , string Memo , string NuevoIdentificador )
        {
            bool correcto = false;
            StringBuilder sbScript = new StringBuilder();
            // When the target identifier already exists the UPDATE is skipped, no rows are
            // reported, and the method returns false.
            sbScript.AppendLine( "IF (SELECT COUNT(*) FROM Varios WHERE IdEntorno ='REGIMEN_RE_VAS' AND IdIdentificador = @IdNuevoIdentificador) <= 0" );
            sbScript.AppendLine( "UPDATE [varios] SET " );
            sbScript.AppendLine( "[Memo] = " );
            sbScript.AppendLine( "@Memo," );
            sbScript.AppendLine( "[IdIdentificador] = " );
            sbScript.AppendLine( "@IdNuevoIdentificador" );
            sbScript.AppendLine( " WHERE " );
            sbScript.AppendLine( "[IdIdentificador] = " );
            sbScript.AppendLine( "@IdIdentificador" );
            string strUpdate = sbScript.ToString();
            try
            {
                List<SqlParameter> lister = new List<SqlParameter>();
                lister.Add( new SqlParameter( "@IdIdentificador" , IdIdentificador ) );
                lister.Add( new SqlParameter( "@IdNuevoIdentificador" , NuevoIdentificador ) );
                lister.Add( new SqlParameter( "@Memo" , Memo ) );
                correcto = DbConnection.ExecuteNonQueryCommand( Context , strUpdate , lister ) > 0;
            }
            catch
            {
            }
            return correcto;
        }

        internal static bool UpdateAportacion( SessionContext Context , string IdIdentificador , string Memo , string NuevoIdentificador , string Cadena )
        {
            bool correcto = false;
            StringBuilder sbScript = new StringBuilder();
            sbScript.AppendLine( "IF (SELECT COUNT(*) FROM Varios WHERE IdEntorno ='REGIMEN_RE_VAS' AND IdIdentificador = @IdNuevoIdentificador) <= 0" );
            sbScript.AppendLine( "UPDATE [varios] SET " );
            sbScript.AppendLine( "[Memo] = " );
            sbScript.AppendLine( "@Memo," );
            sbScript.AppendLine( "[IdIdentificador] = " );
            sbScript.AppendLine( "@IdNuevoIdentificador," );
            sbScript.AppendLine( "[Cadena] = " );
            // The SQL text and the parameter list must stay in step: @Cadena appears in the
            // statement only when it is also added to lister below.
            if ( !string.IsNullOrEmpty( Cadena ) )
            {
                sbScript.AppendLine( "@Cadena" );
            }
            else
            {
                sbScript.AppendLine( "''" );
            }
            sbScript.AppendLine( " WHERE " );
            sbScript.AppendLine( "[IdIdentificador] = " );
            sbScript.AppendLine( "@IdIdentificador" );
            string strUpdate = sbScript.ToString();
            try
            {
                List<SqlParameter> lister = new List<SqlParameter>();
                lister.Add( new SqlParameter( "@IdIdentificador" , IdIdentificador ) );
                lister.Add( new SqlParameter( "@IdNuevoIdentificador" , NuevoIdentificador ) );
                lister.Add( new SqlParameter( "@Memo" , Memo ) );
                if ( !string.IsNullOrEmpty( Cadena ) )
                {
                    lister.Add( new SqlParameter( "@Cadena" , Cadena ) );
                }
                correcto = DbConnection.ExecuteNonQueryCommand( Context , strUpdate , lister ) > 0;
            }
            catch
            {
            }
            return correcto;
        }

        /// <summary>
        /// Copies an existing regime's Cadena code to a new identifier, storing pos in Entero and 0
        /// in Real. Because InsertAportacion is an upsert, an existing target row keeps its own
        /// Cadena and only gets Memo, Entero and Real.
        /// </summary>
        internal static bool CloneAportacion( SessionContext Context , string IdIdentificador , string Memo , string NuevoIdentificador , int pos )
        {
            string Cadena = GetAportacionCode( Context.Configuracion.Parametros.CadenaConexionBD , IdIdentificador );
            // A source with no code, or a failed lookup, counts as success, and nothing is cloned.
            if ( string.IsNullOrEmpty( Cadena ) )
            {
                return true;
            }

            return InsertAportacion( Context , NuevoIdentificador , Cadena , Memo , pos , 0.0 );
        }

        #endregion
    }
}
