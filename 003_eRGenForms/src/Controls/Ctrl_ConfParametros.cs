/*
 * Shows configuration parameters in a DevExpress grid bound to a one-table DataSet keyed by Clave,
 * and stores them in a SQL Server table named Varios. Init first fills the table from the
 * "parametro" elements of an XML file. If the database already holds rows for the prefixed
 * environment id, Init then merges them over the XML rows by key. Setting PathXMLParam or
 * IDEntornoConfig calls Init once both are non-empty and nothing has loaded yet, and the Load
 * event calls Init again outside design mode. Grid events pick a text or combo editor per
 * DataType, fill combos for list (3) and yes/no (4) rows, and block typing in the value cell; save
 * upserts all rows in one transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Xml;
using eRGenForms.Controls;
using eRGenForms.Clases;
using eRGenForms.Structures;
using eRGenFunctions;
using Minetra.eRGenCommons;
using DevExpress.XtraEditors.Repository;

namespace eRGenForms.Controls
{
    public class Ctrl_ConfParametros : System.Windows.Forms.UserControl
    {
         #region Variables privadas
        /// <summary>
        /// Put in front of IDEntornoConfig to build the IdEntorno used by every query and write.
        /// For example, IDEntornoConfig "X" gives "CONFIG_RE_X".
        /// </summary>
        private string _Prefijo_Parametros = "CONFIG_RE_";
        private string _pathXMLParam = "";
        /// <summary>
        /// Set to true only at the end of an Init that runs to completion. The property setters
        /// check it, so they start Init automatically only until the first full load.
        /// </summary>
        private bool _loaded = false;
        private string _sIDEntornoConfig = "";
        /// <summary>
        /// Holds the message of the last caught exception; every catch block that rethrows sets it
        /// first.
        /// </summary>
        private string _sError = "";
        /// <summary>
        /// When empty, each database method fills it from
        /// CBDFarmaticBase.GetLastLoginConnectionString before connecting, so the value stays for
        /// later calls.
        /// </summary>
        private string _CadenaConexion = "";
        /// <summary>
        /// When null or empty, all parameters are kept. Otherwise both the XML reader and the
        /// database reader keep only keys contained in this list.
        /// </summary>
        private List<string> _listaParamAMostrar;
        #endregion Variables privadas

        #region Controles
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The grid's DataSource; its single table TParametros holds one row per parameter.
        /// </summary>
        private System.Data.DataSet DSConfiguracionParam;
        private DevExpress.XtraGrid.GridControl gridControlParametros;
        internal DevExpress.XtraGrid.Views.Grid.GridView gridViewParametros;
        private DevExpress.XtraGrid.Columns.GridColumn gColclave;
        private DevExpress.XtraGrid.Columns.GridColumn gColComentario;
        private DevExpress.XtraGrid.Columns.GridColumn gColValor;
        private DevExpress.XtraGrid.Columns.GridColumn gColAuxComentario;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.Data.DataTable dtParametros;
        private System.Data.DataColumn dColClave;
        private System.Data.DataColumn dColValor;
        private System.Data.DataColumn dColComentario;
        private System.Data.DataColumn dColRowReadyParam;
        /// <summary>
        /// Column index 4 of TParametros; Init sets it to true on rows that came from the database.
        /// </summary>
        private System.Data.DataColumn dColLoadedParam;
        private System.Data.DataColumn dColDataType;
        /// <summary>
        /// Text shown in the visible description column; Init derives it from Comentario according
        /// to DataType.
        /// </summary>
        private System.Data.DataColumn dColAuxComentario;
        #endregion Controles

        #region Propiedades

       
        

        public string Prefijo_Parametros
        {
            get { return _Prefijo_Parametros; }
            set { _Prefijo_Parametros = value; }
        }

        public string PathXMLParam
        {
            get { return _pathXMLParam; }
            set 
            {
                _pathXMLParam = value;
                // Needs both the path and the environment id, so the two properties can be
                // assigned in either order and Init runs on the second one.
                if (this.CanAccess() && !this._loaded && !string.IsNullOrEmpty(value))
                {
                    this.Init();
                }
            }
        }

        /// <summary>
        /// ID referido a la tabla de varios, para obtener información de los parametros.
        /// </summary>
        public string IDEntornoConfig
        {
            get { return _sIDEntornoConfig; }
            set 
            {
                _sIDEntornoConfig = value;
                if (this.CanAccess() && !this._loaded && !string.IsNullOrEmpty(value))
                {
                    this.Init();
                }
            }
        }

        public string Error
        {
            get { return _sError; }
            set { _sError = value; }
        }

        public string CadenaConexion
        {
            get { return _CadenaConexion; }
            set { _CadenaConexion = value; }
        }


        /// <summary>
        /// Lista de parámetros a mostrar
        /// </summary>
        public List<string> ListaParamAMostrar
        {
            get { return _listaParamAMostrar; }
            set { _listaParamAMostrar = value; }
        }


        #endregion Propiedades

        #region Constructores

        public Ctrl_ConfParametros()
        {
            InitializeComponent();
        }

        public Ctrl_ConfParametros(string PathXMLParam, string IDEntornoConfig)
        {
            InitializeComponent();
            // The path and id are written straight to the fields, so the setters' automatic Init
            // does not run here; loading happens later, through the Load event or an explicit Init
            // call.
            this._CadenaConexion = this.CadenaConexion;
            this._sIDEntornoConfig = IDEntornoConfig;
            this._pathXMLParam = PathXMLParam;
            
        }


        #endregion Constructores

        #region Métodos públicos
        /// <summary>
        /// The widths are given in the grid's column units and replace whatever the designer set.
        /// </summary>
        public void SetColumnWidth(int pt_ColumnDescription, int pt_ColumnValue)
        {
            this.gColComentario.Width = pt_ColumnDescription;
            this.gColValor.Width = pt_ColumnValue;
        }

        #endregion Métodos públicos

        #region Métodos privados


        /// <summary>
        /// Comprobamos si la configuración esta vacía y retornar falso
        /// </summary>
        /// <returns></returns>
        private bool CanAccess()
        {
            // True only when the XML path and the environment id are both non-empty; Init does
            // nothing otherwise.
            return !string.IsNullOrEmpty(this._pathXMLParam) && !string.IsNullOrEmpty(this._sIDEntornoConfig);
        }

        /// <summary>
        /// Inicializa el control.
        /// </summary>
        public void Init()
        {
            try
            {
                if (this.CanAccess())
                {
                    // The XML always fills the table first, so every parameter defined there
                    // appears even when the database has no row for it.
                    this.PopulateGridsFromXML();

                    DataTable tabParam = this.DSConfiguracionParam.Tables["TParametros"];
                    //Verificamos que en la tabla Varios existan los parametros.
                    //Si no existen se recuperan los del xml
                    if (this.CheckParametrosMapping())
                    {
                        // Runs only when Varios holds at least one row for the prefixed
                        // environment id.
                        ConfParam[] pms = this.PopulateParameters();

                        // Clone copies only the schema, including the primary key on Clave, so the
                        // database rows go into an empty table of the same shape.
                        DataTable aux = this.DSConfiguracionParam.Tables["TParametros"].Clone();
                        CGridUtils.PopulateGrid(ref aux, pms, true);

                        foreach (DataRow dr in aux.Rows)
                        {
                            // Index 4 is LoadedParam, which marks these rows as coming from the
                            // database.
                            dr[4] = true;
                        }
                        // Merge matches rows on the primary key Clave. A database row overwrites
                        // the values of the XML row with the same key, and keys found only in the
                        // database are added as new rows.
                        tabParam.Merge(aux);

                        // Marks the merged rows as unchanged, so the loaded state is the baseline.
                        tabParam.AcceptChanges();
                    }

                    //PARA MOSTRAR LA DESCRIPCION / EL TEXTO
                    foreach (DataRow dr in tabParam.Rows)
                    {
                        //Si es de tipo lista, se necesita solo la descripcion para mostrarla.
                        if (Convert.ToInt32(dr[dColDataType]) == 3)
                        {
                            // A list parameter (type 3) keeps its comment as
                            // "description:option,option,…". For example, "Modo:'A','B'" gives
                            // AuxComentario "Modo".
                            if (dr[dColComentario].ToString() == String.Empty)
                            {
                                // An empty comment, or one without ':', leaves Init through return
                                // rather than skipping the row. Later rows then keep an empty
                                // AuxComentario and _loaded stays false.
                                return;
                            }
                            string[] aux = dr[dColComentario].ToString().Split(':');

                            if (aux.Length <= 1)
                            {
                                return;
                            }
                            //Hacemos el split de la cadena que mete el usuario y cogemos solo la descripción
                            dr[dColAuxComentario] = aux[0].ToString();
                        }
                        else
                        {
                            // Non-list types show the whole comment as their description.
                            dr[dColAuxComentario] = dr[dColComentario].ToString();
                        }
                    }

                    _loaded = true;
                }
            }
            catch (Exception ex)
            {
                this.Error = ex.Message;
                // The original exception is kept as the inner exception, unlike the other methods,
                // which rethrow only the message.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Verificamos que en la tabla varios de la base de datos existan esos parámetros
        /// </summary>
        /// <returns></returns>
        private bool CheckParametrosMapping()
        {
            // Counts the Varios rows for the prefixed environment id; any count above zero makes
            // Init read the database values.
            string sSqlString = "SELECT count(IdEntorno) FROM Varios WHERE IdEntorno = @IdEntorno";

            SqlConnection myCon = new SqlConnection();
            SqlCommand myCommand = new SqlCommand();
            bool retorno = false;

            try
            {
                if (string.IsNullOrEmpty(this.CadenaConexion))
                {
                    this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
                }

                myCon = new SqlConnection(this.CadenaConexion);
                myCommand = new SqlCommand(sSqlString, myCon);
                myCommand.Parameters.Add("@IdEntorno", SqlDbType.VarChar).Value = _Prefijo_Parametros + this._sIDEntornoConfig;
                myCommand.CommandTimeout = 30;
                myCon.Open();
                // COUNT returns an int, so the boxed result unboxes directly into nParam.
                int nParam = (int)myCommand.ExecuteScalar();


                if (nParam > 0)
                {
                    retorno = true;
                }

            }
            catch (Exception exc)
            {
                this.Error = exc.Message;
                // Only the message is passed on; the original stack trace is not attached.
                throw new Exception(exc.Message);
            }
            finally
            {
                //Cerramos la conexión
                if (myCon != null)
                {
                    // Runs on success and failure alike, so the connection is closed even when the
                    // query throws.
                    myCon.Close();
                }
                myCommand = null;
            }
            return retorno;
        }

        /// <summary>
        /// Recupera los parámetros desde la tabla Varios de la base de datos
        /// </summary>
        /// <returns></returns>
        private ConfParam[] PopulateParameters()
        {
            // COALESCE turns NULL Memo and Cadena into '' and NULL Entero and Real into 0, so the
            // typed readers below never meet DBNull. The ERDBVersion identifier is left out of the
            // result.
            string sSqlString = "SELECT [IdEntorno],[IdIdentificador], COALESCE([Memo], ''), COALESCE([Cadena], ''), COALESCE([Entero], 0), COALESCE([Real], 0) " +
                                "FROM Varios WHERE identorno = @IdEntorno " + 
                                "AND IdIdentificador <> 'ERDBVersion'";

            SqlConnection myCon = new SqlConnection();
            SqlCommand myCommand = new SqlCommand();
            SqlDataReader lector = null;

            string sClave = "";
            string sComentario = "";
            float nValor = 0;
            int nDataType = 0;
            string sMemo = "";

            List<eRGenForms.Structures.ConfParam> confparamlist = new List<eRGenForms.Structures.ConfParam>();

            try
            {
                if (string.IsNullOrEmpty(this.CadenaConexion))
                {
                    this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
                }

                myCon = new SqlConnection(this.CadenaConexion);
                myCommand = new SqlCommand(sSqlString, myCon);
                myCommand.Parameters.Add("@IdEntorno", SqlDbType.VarChar).Value = _Prefijo_Parametros + this._sIDEntornoConfig;
                myCommand.CommandTimeout = 30;
                myCon.Open();
                lector = myCommand.ExecuteReader();

                // Columns are read by position: 1 key, 2 Memo as the comment, 5 Real parsed into a
                // float, 4 Entero as the data type, and 3 Cadena as the value. This mirrors
                // SaveParameters, which writes those same fields.
                while (lector.Read())
                {
                    //Obtenemos el nombre del parámetro (Tal y como esta en la base de datos)
                    sClave = lector.GetString(1);
                    //Obtenemos la etiqueta del comentario del parámetro
                    sComentario = lector.GetString(2);
                    //Obtenemos el valor del campo Real.
                    nValor = float.Parse(lector.GetValue(5).ToString());
                    //Obtenemos el tipo de dato.
                    nDataType = lector.GetInt32(4);
                    //Obtenemos el valor del campo Cadena.
                    sMemo = lector.GetString(3);

                    //Creamos un objeto con los datos obtenidos de la base de datos.
                    eRGenForms.Structures.ConfParam conf_param = new eRGenForms.Structures.ConfParam(sClave, sComentario, nValor, nDataType, sMemo);
                    
                    //Solo estareán los paráemtros que se quieran mostrar
                    if (ListaParamAMostrar != null && ListaParamAMostrar.Count > 0)
                    {
                        // Applies the same display filter as the XML reader, so both sources
                        // return the same key set.
                        if (ListaParamAMostrar.Contains(sClave))
                        {
                            confparamlist.Add(conf_param);
                        }
                    }
                    else
                    {
                        confparamlist.Add(conf_param);
                    }
                }
            }
            catch (Exception exc)
            {
                this.Error = exc.Message;
                throw new Exception(exc.Message);
            }
            finally
            {
                // Closes the reader before the connection, and does so whether or not reading
                // failed.
                if (lector != null && !lector.IsClosed)
                {
                    lector.Close();
                }
                //Cerramos la conexión
                if (myCon != null)
                {
                    myCon.Close();
                }
                
                myCommand = null;
                lector = null;
            }
            return confparamlist.ToArray();
        }

        /// <summary>
        /// Recupera los parámetros desde el archivo XML.
        /// </summary>
        /// <returns></returns>
        private ConfParam[] GetParametros()
        {
            List<eRGenForms.Structures.ConfParam> confparamlist = new List<eRGenForms.Structures.ConfParam>();
            //Creamos objeto de tipo XmlDocument
            XmlDocument myXmlDoc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities referenced by the
            // file.
            myXmlDoc.XmlResolver = null;
            //Cargamos el XML
            try
            {
                myXmlDoc.Load(this._pathXMLParam);
                //Obtenemos un array de Nodos 
                XmlNodeList myNodeList = myXmlDoc.GetElementsByTagName("parametro");

                //Recorremos los nodos
                for (int i = 0; i < myNodeList.Count; i++)
                {
                    eRGenForms.Structures.ConfParam conf_param = null;

                    // Each "parametro" element needs the tipodato, clave, comentario and valor
                    // attributes; a missing one throws and ends up in the catch below. For type 3,
                    // single quotes are trimmed from both ends of valor, so "'A'" becomes "A". The
                    // element index i is passed as the third argument, in the slot where the
                    // database path passes Real.
                    if (Convert.ToInt32(myNodeList[i].Attributes["tipodato"].Value) == 3)
                    {
                        conf_param = new eRGenForms.Structures.ConfParam(myNodeList[i].Attributes["clave"].Value,
                            myNodeList[i].Attributes["comentario"].Value, i, Convert.ToInt32(myNodeList[i].Attributes["tipodato"].Value), myNodeList[i].Attributes["valor"].Value.Trim('\''));
                    }
                    else
                    {
                        conf_param = new eRGenForms.Structures.ConfParam(myNodeList[i].Attributes["clave"].Value,
                         myNodeList[i].Attributes["comentario"].Value, i, Convert.ToInt32(myNodeList[i].Attributes["tipodato"].Value), myNodeList[i].Attributes["valor"].Value);
                    }

                    //Solo estareán los paráemtros que se quieran mostrar
                    if (ListaParamAMostrar != null && ListaParamAMostrar.Count > 0)
                    {
                        // Filters on the clave attribute against the display list.
                        if (ListaParamAMostrar.Contains(myNodeList[i].Attributes["clave"].Value))
                        {
                            confparamlist.Add(conf_param);
                        }
                    }
                    else
                    {
                        confparamlist.Add(conf_param);
                    }
                }
            }
            catch (Exception ex)
            {
                this.Error = ex.Message;
                // The detailed message goes to Error, while the thrown exception names only the
                // XML path.
                throw new Exception("Error recuperando los parametros desde el XML: " + this._pathXMLParam);
            }
            finally
            {
                myXmlDoc = null;
            }

            return confparamlist.ToArray();
        }

        /// <summary>
        /// Rellenamos el grid que contiene los datos que se mostraran
        /// </summary>
        private void PopulateGridsFromXML()
        {
            // dt is the bound TParametros table itself, not a copy, so PopulateGrid fills the rows
            // the grid shows.
            try
            {
                //Vaciamos la tabla de parámetros
                this.DSConfiguracionParam.Tables["TParametros"].Clear();
                // Clearing and then accepting changes leaves the table empty with no pending row
                // states before the XML rows are added.
                this.DSConfiguracionParam.Tables["TParametros"].AcceptChanges();
                this.DSConfiguracionParam.AcceptChanges();

                //Recuperamos los parámetros desde el XML
                ConfParam[] pms = this.GetParametros();

                //Recuperamos la tabla vacia con columnas.
                DataTable dt = this.DSConfiguracionParam.Tables["TParametros"];

                //Cargamos la tabla vacia con los datos. 
                CGridUtils.PopulateGrid(ref dt, pms);

            }
            catch (Exception exc)
            {
                this.Error = exc.Message;
                throw new Exception(exc.Message);
            }
        }

        /// <summary>
        /// Modifica o inserta un nuevo parámetro.
        /// </summary>
        /// <param name="oRow"></param>
        private void SaveParameters(DataRow oRow)
        {
            // Wraps the single row in an array so both overloads share one transactional write
            // path.
            DataRow[] oRows = { oRow };
            SaveParameters(oRows);
        }

        /// <summary>
        /// Guarda los parámetros movidos por el usuario.
        /// </summary>
        /// <param name="oRows"></param>
        private void SaveParameters(DataRow[] oRows)
        {
            string sSql = "";
            SqlTransaction myTrans = null;
            SqlConnection myCon = null;


            try
            {
                // When the connection string is empty, it is filled here in the same way as in the
                // readers.
                if (string.IsNullOrEmpty(this.CadenaConexion))
                {
                    this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
                }

                myCon = new SqlConnection(this.CadenaConexion);

                if (myCon.State != ConnectionState.Open)
                {
                    // A SqlException while opening is swallowed. BeginTransaction below then
                    // throws on the closed connection, and that exception reaches Error and the
                    // caller.
                    myCon.Open();
                }
            }
            catch (SqlException) //Si no se puede abrir la conexión entrará por aqui
            {
            }

            try
            {
                // One transaction covers all rows, so either every row is written or, after any
                // failure, none are.
                myTrans = myCon.BeginTransaction();

                //INSERCIONES O UPDATES SEGÚN LAS NUEVAS LÍNEAS
                for (int i = 0; i < oRows.Length; i++)
                {
                    float valor = 0;

                    int indice = 0;
                    // Finds the row's position in its own table by matching Clave, which is unique
                    // through the primary key. That index is stored in Real; for example, the
                    // third row of the table stores 2.
                    for (indice = 0; indice < oRows[i].Table.Rows.Count; indice++)
                    {
                        if (oRows[i].Table.Rows[indice][dColClave].ToString() == oRows[i][dColClave].ToString())
                        {
                            valor = indice;
                            break;
                        }
                    }

                    //Si el dato es una lista, se guarda el atributo 'comentario' de la configuración de parámetros, si no se guarda el campo 'valor'
                    string comentario = "";
                    // For lists, single quotes in the comment become double quotes before it is
                    // stored in Memo, so "Modo:'A','B'" is saved as Modo:"A","B". ShownEditor
                    // trims both quote kinds, so the options read the same after a reload.
                    if (Convert.ToInt32(oRows[i][dColDataType]) == 3)
                    {
                        comentario = oRows[i][dColComentario].ToString().Replace('\'', '"');
                    }
                    else
                    {
                        comentario = oRows[i][dColComentario].ToString();
                    }

                    // UPDATE followed by IF @@ROWCOUNT = 0 INSERT runs as one batch. It updates
                    // the row with this IdEntorno and IdIdentificador, or inserts it when no row
                    // matched.
                    sSql = "UPDATE Varios " +
                            "SET  " +
                            "[IdEntorno] = @IdEntorno," +
                            "[IdIdentificador] =@IdIdentificador," +
                            "[Memo]=@Memo," +
                            "[Cadena]=@Cadena, " +
                            "[Entero]=@Entero, " +
                            "[Real]= @Real " +
                        "WHERE " +
                            "[IdIdentificador]=@IdIdentificador " +
                        "AND [IdEntorno] = @IdEntorno " +
                        "IF @@ROWCOUNT = 0 " +
                            "INSERT INTO Varios ([IdEntorno],[IdIdentificador], [Memo], [Cadena], [Entero], [Real]) " +
                            "VALUES (@IdEntorno, @IdIdentificador, @Memo, @Cadena, @Entero, @Real)";

                    SqlCommand myCommand = new SqlCommand(sSql, myCon, myTrans);

                    // Parameters are bound by name, so the order in which they are added need not
                    // follow the SQL text.
                    SqlParameter prmIDentificador = myCommand.Parameters.Add("@IdIdentificador", SqlDbType.VarChar);
                    SqlParameter prmMemo = myCommand.Parameters.Add("@Memo", SqlDbType.Text);
                    SqlParameter prmCadena = myCommand.Parameters.Add("@Cadena", SqlDbType.VarChar);
                    SqlParameter prmEntorno = myCommand.Parameters.Add("@IdEntorno", SqlDbType.VarChar);
                    SqlParameter prmEntero = myCommand.Parameters.Add("@Entero", SqlDbType.Int);
                    SqlParameter prmReal = myCommand.Parameters.Add("@Real", SqlDbType.Real);

                    prmIDentificador.Value = oRows[i][dColClave].ToString();
                    prmMemo.Value = comentario;
                    // The comment goes to Memo, the value to Cadena and the data type to Entero,
                    // matching the columns PopulateParameters reads back.
                    prmCadena.Value = oRows[i][dColValor].ToString();
                    prmEntorno.Value = _Prefijo_Parametros + this._sIDEntornoConfig;
                    prmEntero.Value = Convert.ToInt32(oRows[i][dColDataType]);
                    prmReal.Value = valor;

                    myCommand.ExecuteNonQuery();
                    myCommand.Parameters.Clear();
                }

                //Si llega hasta aqui es que esta todo correcto y se commitea.              
                myTrans.Commit();
            }
            catch (Exception ex)
            {
                //Controlamos si da error
                if (myTrans != null)
                {
                    // Undoes every row already written in this call.
                    myTrans.Rollback();
                }
                this.Error = ex.Message;
                throw new Exception(ex.Message);
            }
            finally
            {
                // The connection is closed and the transaction disposed on both paths.
                if (myCon != null)
                {
                    myCon.Close();
                }

                if (myTrans != null)
                {
                    myTrans.Dispose();
                }
            }


        }

        /// <summary>
        /// Sends every current row of the table, not only edited ones, so each call rewrites all
        /// displayed parameters.
        /// </summary>
        public void save()
        {
            DataRow[] listaRow = this.DSConfiguracionParam.Tables["TParametros"].Select();
            SaveParameters(listaRow);
        }
        #endregion Métodos privados

        #region Eventos
        /// <summary>
        /// The grid's DataRowView reports whether the row is new; only new rows get RowReadyParam
        /// set to true.
        /// </summary>
        private void gridViewParametros_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow actrow = gridViewParametros.GetDataRow(e.RowHandle);

            if (((DataRowView)e.Row).IsNew)
            {
                if (!(Boolean)actrow[dColRowReadyParam])
                {
                    actrow[dColRowReadyParam] = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds the combo's options each time an editor opens. indice stays -1 when no option
        /// matches the stored value, which leaves the combo with no selection.
        /// </summary>
        private void gridViewParametros_ShownEditor(object sender, EventArgs e)
        {
            int indice = -1;

            try
            {
                DataRow actrow = gridViewParametros.GetDataRow(gridViewParametros.FocusedRowHandle);

                //NOTA: El comboBox que se abre es el comboBoxEdit
                DevExpress.XtraEditors.BaseEdit be = ((GridView)sender).ActiveEditor;
                // Text editors are ignored; only the combo editor assigned to types 3 and 4 is
                // filled.
                if (be.GetType().Name == "ComboBoxEdit")
                {
                    DevExpress.XtraEditors.ComboBoxEdit myCombo = (DevExpress.XtraEditors.ComboBoxEdit)gridViewParametros.ActiveEditor;
                    // Clears the options so those of a previously opened row do not remain.
                    myCombo.Properties.Items.Clear();

                    if (Convert.ToInt32(actrow[dColDataType]) == 3) //LISTA
                    {
                        if (actrow[dColComentario].ToString() == String.Empty)
                        {
                            return;
                        }
                        // Only the text between the first and second ':' supplies the options. For
                        // example, "Modo: 'A', 'B'" gives the options A and B after trimming
                        // spaces and quotes, and a stored Valor of "B" selects index 1.
                        string[] aux = actrow[dColComentario].ToString().Split(':');

                        if (aux.Length <= 1)
                        {
                            return;
                        }

                        string[] lista = aux[1].ToString().Split(',');
                        for (int i = 0; i < lista.Length; i++)
                        {
                            myCombo.Properties.Items.Add(lista[i].ToString().TrimStart().TrimEnd().Trim('\'').Trim('"'));

                            if (actrow[dColValor].ToString().Equals(lista[i].ToString().TrimStart().TrimEnd().Trim('\'').Trim('"')))
                            {
                                indice = i;
                            }
                        }
                        //Seleccionamos el indice del parámetro configurado en la tabla varios
                        myCombo.SelectedIndex = indice;
                    }
                    else if (Convert.ToInt32(actrow[dColDataType]) == 4) //BOOLEAN
                    {
                        // Boolean rows offer "Sí" and "No"; any stored value other than "Sí"
                        // selects "No".
                        myCombo.Properties.Items.Add("Sí");
                        myCombo.Properties.Items.Add("No");
                        if (actrow[dColValor].ToString().Equals("Sí"))
                        {
                            myCombo.SelectedIndex = 0;
                        }
                        else
                        {
                            myCombo.SelectedIndex = 1;
                        }
                    }

                }
            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// After any editor closes, focus moves to the Comentario column.
        /// </summary>
        private void gridViewParametros_HiddenEditor(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            view.FocusedColumn = this.gColComentario;
        }

        private void gridControlParametros_EditorKeyDown(object sender, KeyEventArgs e)
        {
            string columnaEnfocada = "";
            try
            {
                //NOTA: El comboBox que se abre es el comboBoxEdit
                DevExpress.XtraEditors.BaseEdit be = ((GridControl)sender).FocusedView.ActiveEditor;
                // Key filtering applies only while a combo is open in the Valor column.
                if (be.GetType().Name == "ComboBoxEdit")
                {
                    columnaEnfocada = gridViewParametros.FocusedColumn.Name;

                    if (columnaEnfocada == gColValor.Name)
                    {
                        // KeyValue 13 Enter
                        if (e.KeyCode == Keys.Return)
                        {
                            // Enter moves focus to the next row through
                            // XtraGridUtils.SelectNextRow.
                            XtraGridUtils.SelectNextRow(gridViewParametros, gridViewParametros.FocusedColumn.Name, true);
                        }
                        else if (e.KeyCode == System.Windows.Forms.Keys.F10 || e.KeyCode == System.Windows.Forms.Keys.F9)
                        {
                            // F9 and F10 go to the control's own OnKeyDown, which raises its
                            // KeyDown event for the host.
                            base.OnKeyDown(e);
                        }
                        else if (e.KeyValue < 37 || e.KeyValue > 40)
                        {
                            // Besides the arrows, only backspace (8), delete (46) and tab (9)
                            // pass. Any other key is suppressed, so the value can be chosen from
                            // the list but not typed.
                            if (e.KeyValue != 8 && e.KeyValue != 46 && e.KeyValue != 9) // No pulsar backspace, ni supr ni tabulador
                            {
                                e.SuppressKeyPress = true;// No deja escribir en la celda
                                return;
                            }

                        }
                    }
                }
            }
            catch (Exception)
            {
            }


        }


        /// <summary>
        /// The data type is read from the focused row, and an editor is assigned only while the
        /// Valor column has focus.
        /// </summary>
        private void gridViewParametros_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            DataRow actrow = gridViewParametros.GetDataRow(gridViewParametros.FocusedRowHandle);

            int TipoDato = Convert.ToInt32(actrow[dColDataType]);
            //si la columna en la que se esta es la del value
            if (gridViewParametros.FocusedColumn.Name == gColValor.Name)
            {
                try
                {
                    //Comprobamos en que celda estamos y el tipo para poner un editor u otro según el caso. 
                    switch (TipoDato)
                    {
                        // Types 3 and 4 get the shared combo, while type 0 and any other value get
                        // the plain text editor.
                        case 0:
                            e.RepositoryItem = repositoryItemTextEdit1;
                            break;

                        case 3:
                            //Si el dato es 'Lista', se usa el combo
                            e.RepositoryItem = repositoryItemComboBox1;
                            break;

                        case 4:
                            //Si el dato es 'Lógico', se usa el combo
                            e.RepositoryItem = repositoryItemComboBox1;
                            break;
                        default:
                            e.RepositoryItem = repositoryItemTextEdit1;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    this.Error = "Error al gestionar la carga de los tipos de parametro en el editor.";
                    throw new Exception(ex.Message);
                }
            }
        }

        #endregion Eventos

        /// <summary>
        /// Runs Init even if a property setter has already loaded the grid, so the table is rebuilt
        /// from the XML and the database.
        /// </summary>
        private void Ctrl_ConfParametros_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                this.Init();
            }
        }

        private void gridControlParametros_KeyDown(object sender, KeyEventArgs e)
        {

        }

        #region Diseñador

        /// <summary>
        /// TParametros has Clave as its primary key with a unique constraint, which Init's Merge
        /// relies on, and adding two rows with the same Clave fails. Valor is at visible index 1
        /// and AuxComentario at index 0; sorting, grouping and column moving are disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.DSConfiguracionParam = new System.Data.DataSet();
            this.dtParametros = new System.Data.DataTable();
            this.dColClave = new System.Data.DataColumn();
            this.dColValor = new System.Data.DataColumn();
            this.dColComentario = new System.Data.DataColumn();
            this.dColRowReadyParam = new System.Data.DataColumn();
            this.dColLoadedParam = new System.Data.DataColumn();
            this.dColDataType = new System.Data.DataColumn();
            this.dColAuxComentario = new System.Data.DataColumn();
            this.gridControlParametros = new DevExpress.XtraGrid.GridControl();
            this.gridViewParametros = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gColclave = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColComentario = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColValor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColAuxComentario = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.DSConfiguracionParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtParametros)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlParametros)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParametros)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // DSConfiguracionParam
            // 
            this.DSConfiguracionParam.DataSetName = "DSConfiguracionParam";
            this.DSConfiguracionParam.Tables.AddRange(new System.Data.DataTable[] {
            this.dtParametros});
            // 
            // dtParametros
            // 
            this.dtParametros.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColClave,
            this.dColValor,
            this.dColComentario,
            this.dColRowReadyParam,
            this.dColLoadedParam,
            this.dColDataType,
            this.dColAuxComentario});
            this.dtParametros.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "Clave"}, true)});
            this.dtParametros.PrimaryKey = new System.Data.DataColumn[] {
        this.dColClave};
            this.dtParametros.TableName = "TParametros";
            // 
            // dColClave
            // 
            this.dColClave.AllowDBNull = false;
            this.dColClave.ColumnName = "Clave";
            this.dColClave.DefaultValue = "";
            // 
            // dColValor
            // 
            this.dColValor.AllowDBNull = false;
            this.dColValor.ColumnName = "Valor";
            this.dColValor.DefaultValue = "";
            // 
            // dColComentario
            // 
            this.dColComentario.ColumnName = "Comentario";
            this.dColComentario.DefaultValue = "";
            // 
            // dColRowReadyParam
            // 
            this.dColRowReadyParam.ColumnName = "RowReadyParam";
            this.dColRowReadyParam.DataType = typeof(bool);
            this.dColRowReadyParam.DefaultValue = false;
            // 
            // dColLoadedParam
            // 
            this.dColLoadedParam.ColumnName = "LoadedParam";
            this.dColLoadedParam.DataType = typeof(bool);
            this.dColLoadedParam.DefaultValue = false;
            // 
            // dColDataType
            // 
            this.dColDataType.ColumnName = "DataType";
            this.dColDataType.DataType = typeof(int);
            this.dColDataType.DefaultValue = 0;
            // 
            // dColAuxComentario
            // 
            this.dColAuxComentario.ColumnName = "AuxComentario";
            this.dColAuxComentario.DefaultValue = "";
            // 
            // gridControlParametros
            // 
            this.gridControlParametros.DataMember = "TParametros";
            this.gridControlParametros.DataSource = this.DSConfiguracionParam;
            this.gridControlParametros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlParametros.EmbeddedNavigator.Name = "";
            this.gridControlParametros.Location = new System.Drawing.Point(0, 0);
            this.gridControlParametros.MainView = this.gridViewParametros;
            this.gridControlParametros.Name = "gridControlParametros";
            this.gridControlParametros.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemTextEdit1});
            this.gridControlParametros.Size = new System.Drawing.Size(509, 326);
            this.gridControlParametros.TabIndex = 3;
            this.gridControlParametros.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewParametros});
            this.gridControlParametros.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlParametros_EditorKeyDown);
            this.gridControlParametros.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlParametros_KeyDown);
            // 
            // gridViewParametros
            // 
            this.gridViewParametros.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.gridViewParametros.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewParametros.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.gridViewParametros.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.gridViewParametros.Appearance.FocusedRow.BorderColor = System.Drawing.Color.Green;
            this.gridViewParametros.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewParametros.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Green;
            this.gridViewParametros.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewParametros.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gridViewParametros.Appearance.FocusedRow.Options.UseFont = true;
            this.gridViewParametros.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewParametros.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridViewParametros.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Green;
            this.gridViewParametros.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewParametros.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewParametros.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
            this.gridViewParametros.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewParametros.Appearance.Row.BackColor = System.Drawing.Color.LemonChiffon;
            this.gridViewParametros.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridViewParametros.Appearance.Row.Options.UseBackColor = true;
            this.gridViewParametros.Appearance.Row.Options.UseFont = true;
            this.gridViewParametros.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.gridViewParametros.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gridViewParametros.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.gridViewParametros.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridViewParametros.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewParametros.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gridViewParametros.Appearance.SelectedRow.Options.UseFont = true;
            this.gridViewParametros.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gColclave,
            this.gColComentario,
            this.gColValor,
            this.gColAuxComentario});
            this.gridViewParametros.GridControl = this.gridControlParametros;
            this.gridViewParametros.Name = "gridViewParametros";
            this.gridViewParametros.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewParametros.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewParametros.OptionsCustomization.AllowGroup = false;
            this.gridViewParametros.OptionsCustomization.AllowSort = false;
            this.gridViewParametros.OptionsMenu.EnableColumnMenu = false;
            this.gridViewParametros.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewParametros.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewParametros.OptionsView.ShowGroupPanel = false;
            this.gridViewParametros.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridViewParametros_ValidateRow);
            this.gridViewParametros.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewParametros_CustomRowCellEdit);
            this.gridViewParametros.ShownEditor += new System.EventHandler(this.gridViewParametros_ShownEditor);
            this.gridViewParametros.HiddenEditor += new System.EventHandler(this.gridViewParametros_HiddenEditor);
            // 
            // gColclave
            // 
            this.gColclave.Caption = "Clave";
            this.gColclave.FieldName = "Clave";
            this.gColclave.Name = "gColclave";
            this.gColclave.OptionsColumn.AllowEdit = false;
            this.gColclave.OptionsFilter.AllowFilter = false;
            // 
            // gColComentario
            // 
            this.gColComentario.Caption = "Descripción";
            this.gColComentario.FieldName = "Comentario";
            this.gColComentario.Name = "gColComentario";
            this.gColComentario.OptionsColumn.AllowEdit = false;
            this.gColComentario.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColComentario.OptionsFilter.AllowFilter = false;
            // 
            // gColValor
            // 
            this.gColValor.Caption = "Valor";
            this.gColValor.FieldName = "Valor";
            this.gColValor.Name = "gColValor";
            this.gColValor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColValor.OptionsFilter.AllowFilter = false;
            this.gColValor.Visible = true;
            this.gColValor.VisibleIndex = 1;
            // 
            // gColAuxComentario
            // 
            this.gColAuxComentario.Caption = "Descripción";
            this.gColAuxComentario.FieldName = "AuxComentario";
            this.gColAuxComentario.Name = "gColAuxComentario";
            this.gColAuxComentario.OptionsColumn.AllowEdit = false;
            this.gColAuxComentario.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColAuxComentario.OptionsFilter.AllowFilter = false;
            this.gColAuxComentario.Visible = true;
            this.gColAuxComentario.VisibleIndex = 0;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", 14, true, true, false, DevExpress.Utils.HorzAlignment.Default, null)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // Ctrl_ConfParametros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlParametros);
            this.Name = "Ctrl_ConfParametros";
            this.Size = new System.Drawing.Size(509, 326);
            this.Load += new System.EventHandler(this.Ctrl_ConfParametros_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DSConfiguracionParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtParametros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlParametros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParametros)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Diseñador
    }
}
