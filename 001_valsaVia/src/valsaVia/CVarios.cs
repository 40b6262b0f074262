/*
 * Maps one row of the varios table, keyed by the pair IdEntorno and IdIdentificador, to an object
 * carrying an integer, a real, a string and a memo value. Load reads the row and copies each
 * column whose name matches a public property by reflection; Save calls Exists first to choose
 * between UPDATE and INSERT, and Exists counts matching rows. Each method opens and closes its own
 * SqlConnection from CadConexionBD and reports failure through its bool result rather than by
 * throwing. The three-argument constructor sets the key and loads at once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Minetra.eRGenCommons;

namespace valsaVia
{
    public class CVarios
    {
        #region Atributos
        private string _idEntorno;
        private string _idIdentificador;
        private int? _entero;
        private double? _real;
        private string _cadena;
        private string _memo;
        private string _cadConexionBD = string.Empty;
        #endregion

        #region Constructores
        /// <summary>
        /// A null or empty string falls back to CBDFarmaticBase.GetLastLoginConnectionString.
        /// </summary>
        public CVarios(string CadConexionBD)
        {
            if (string.IsNullOrEmpty(CadConexionBD))
                this.CadConexionBD = CBDFarmaticBase.GetLastLoginConnectionString();
            else
                this.CadConexionBD = CadConexionBD;
        }

        /// <summary>
        /// Chaining to the first constructor sets CadConexionBD before Load runs. Load's result is
        /// discarded, so if no row matches, Entero, Real, Cadena and Memo all stay null.
        /// </summary>
        public CVarios(string CadConexionBD, string IdEntorno, string IdIdentificador) : this(CadConexionBD)
        {
            this.IdEntorno = IdEntorno;
            this.IdIdentificador = IdIdentificador;
            Load();
        }
        #endregion

        #region Propiedades
        public string CadConexionBD
        {
            get { return _cadConexionBD; }
            set { _cadConexionBD = value; }
        }

        public string IdEntorno
        {
            get { return _idEntorno; }
            set { _idEntorno = value; }
        }

        public string IdIdentificador
        {
            get { return _idIdentificador; }
            set { _idIdentificador = value; }
        }

        public int? Entero
        {
            get { return _entero; }
            set { _entero = value; }
        }

        public double? Real
        {
            get { return _real; }
            set { _real = value; }
        }

        public string Cadena
        {
            get { return _cadena; }
            set { _cadena = value; }
        }

        public string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }

        #endregion

        #region Métodos públicos
        /// <summary>
        /// Returns true only when a matching row is read; no row or any exception gives false, and
        /// in the no-row case the properties are left as they were.
        /// </summary>
        public bool Load()
        {
            bool LoadOk = false;
            string strQuery =
                @"select * from varios where " +
                                " identorno = @IdEntorno" +
                                " and ididentificador = @IdIdentificador";
            SqlConnection fConex = new SqlConnection();
            SqlCommand Cursor = new SqlCommand();
            SqlDataReader rs = null;
            try
            {
                fConex = new SqlConnection(CadConexionBD);
                Cursor = new SqlCommand(strQuery, fConex);
                // Null keys are sent as empty strings, so a null IdEntorno matches rows whose
                // identorno is '' rather than NULL.
                Cursor.Parameters.AddWithValue("@IdEntorno", IdEntorno ?? string.Empty);
                Cursor.Parameters.AddWithValue("@IdIdentificador", IdIdentificador ?? string.Empty);
                Cursor.CommandTimeout = 30;
                fConex.Open();
                rs = Cursor.ExecuteReader();
                if (rs.Read())
                {
                    // Every public property is tried, keys and CadConexionBD included. GetOrdinal
                    // throws for a name with no matching column and the inner catch skips it; it
                    // falls back to a case-insensitive match, so the column identorno fills
                    // IdEntorno.
                    System.Reflection.PropertyInfo[] propiedades = this.GetType().GetProperties();
                    //Cargo todos los campos en las propiedades de la clase
                    foreach (System.Reflection.PropertyInfo propiedad in propiedades)
                    {
                        try
                        {
                            int indiceDataSource;
                            object value;
                            indiceDataSource = rs.GetOrdinal(propiedad.Name);
                            // A NULL column is skipped, leaving the property's current value. A
                            // value whose type differs from the property type makes SetValue
                            // throw, and that property is skipped without notice.
                            if (!rs.IsDBNull(indiceDataSource))
                            {
                                value = rs.GetValue(indiceDataSource);
                                if (value != null)
                                {
                                    propiedad.SetValue(this, value, null);
                                }
                            }
                        }
                        catch { }
                    }
                    LoadOk = true;
                }
            }
            catch
            {
                LoadOk = false;
            }
            finally
            {
                if (rs != null)
                {
                    if (!rs.IsClosed)
                        rs.Close();
                }
                // Close on a connection that was never opened does nothing, so cleanup still works
                // after an early failure.
                fConex.Close();
                Cursor = null;
                rs = null;
            }

            return LoadOk;
        }

        /// <summary>
        /// Makes two round trips: Exists on its own connection, then the write on another, with no
        /// transaction joining them.
        /// </summary>
        public bool Save()
        {
            bool SaveOk = false;

            string strQuery = string.Empty;

            if (Exists())
            {
                strQuery = strQuery + "Update [Varios]" + Environment.NewLine;
                strQuery = strQuery + "SET" + Environment.NewLine;
                // All four value columns are written, so a property left null is stored as NULL
                // for Entero and Real and as '' for Cadena and Memo.
                strQuery = strQuery + "[Entero] = @Entero," + Environment.NewLine;
                strQuery = strQuery + "[Real] = @Real," + Environment.NewLine;
                strQuery = strQuery + "[Cadena] = @Cadena," + Environment.NewLine;
                strQuery = strQuery + "[Memo] = @Memo" + Environment.NewLine;
                strQuery = strQuery + "where identorno = @IdEntorno and ididentificador = @IdIdentificador";
            }
            else
            {
                strQuery = strQuery + "INSERT INTO [Varios]" + Environment.NewLine;
                strQuery = strQuery + "([IdEntorno]" + Environment.NewLine;
                strQuery = strQuery + ",[IdIdentificador]" + Environment.NewLine;
                strQuery = strQuery + ",[Entero]" + Environment.NewLine;
                strQuery = strQuery + ",[Real]" + Environment.NewLine;
                strQuery = strQuery + ",[Cadena]" + Environment.NewLine;
                strQuery = strQuery + ",[Memo])" + Environment.NewLine;
                strQuery = strQuery + "VALUES (@IdEntorno" + Environment.NewLine;
                strQuery = strQuery + ",@IdIdentificador" + Environment.NewLine;
                strQuery = strQuery + ",@Entero" + Environment.NewLine;
                strQuery = strQuery + ",@Real" + Environment.NewLine;
                strQuery = strQuery + ",@Cadena" + Environment.NewLine;
                strQuery = strQuery + ",@Memo" + Environment.NewLine;
                strQuery = strQuery + ")";
            }

            SqlConnection fConex = new SqlConnection();
            SqlCommand Cursor = new SqlCommand();
            SqlDataReader rs = null;
            try
            {
                fConex = new SqlConnection(CadConexionBD);
                Cursor = new SqlCommand(strQuery, fConex);
                Cursor.Parameters.AddWithValue("@IdEntorno", IdEntorno ?? string.Empty);
                Cursor.Parameters.AddWithValue("@IdIdentificador", IdIdentificador ?? string.Empty);
                // Empty nullables become DBNull. AddWithValue infers the SQL type from the boxed
                // value, so Entero goes as int and Real as float.
                Cursor.Parameters.AddWithValue("@Entero", Entero.HasValue ? (object)Entero.Value : DBNull.Value);
                Cursor.Parameters.AddWithValue("@Real", Real.HasValue ? (object)Real.Value : DBNull.Value);
                Cursor.Parameters.AddWithValue("@Cadena", Cadena ?? string.Empty);
                Cursor.Parameters.AddWithValue("@Memo", Memo ?? string.Empty);
                Cursor.CommandTimeout = 30;
                fConex.Open();
                // SaveOk is set right after the statement runs, so a completed write returns true
                // even though an UPDATE or INSERT returns no row for Read.
                rs = Cursor.ExecuteReader();
                SaveOk = true;
                if (rs.Read())
                {
                    System.Reflection.PropertyInfo[] propiedades = this.GetType().GetProperties();
                    //Cargo todos los campos en las propiedades de la clase
                    foreach (System.Reflection.PropertyInfo propiedad in propiedades)
                    {
                        try
                        {
                            int indiceDataSource;
                            object value;
                            indiceDataSource = rs.GetOrdinal(propiedad.Name);
                            if (!rs.IsDBNull(indiceDataSource))
                            {
                                value = rs.GetValue(indiceDataSource);
                                if (value != null)
                                {
                                    propiedad.SetValue(this, value, null);
                                }
                            }
                        }
                        catch { }
                    }
                    SaveOk = true;
                }
            }
            catch
            {
                // Any exception, such as a key violation on INSERT, returns false.
                SaveOk = false;
            }
            finally
            {
                if (rs != null)
                {
                    if (!rs.IsClosed)
                        rs.Close();
                }
                fConex.Close();
                Cursor = null;
                rs = null;
            }
            return SaveOk;
        }

        /// <summary>
        /// True when one or more rows have the key. A failed query also returns false, which leads
        /// Save to try an INSERT.
        /// </summary>
        public bool Exists()
        {
            bool Existe = false;
            string strQuery =
                @"select count(*) as Cont from varios where " +
                    " identorno = @IdEntorno" +
                    " and ididentificador = @IdIdentificador";

            SqlConnection fConex = new SqlConnection();
            SqlCommand Cursor = new SqlCommand();
            SqlDataReader rs = null;
            try
            {
                fConex = new SqlConnection(CadConexionBD);
                Cursor = new SqlCommand(strQuery, fConex);
                Cursor.Parameters.AddWithValue("@IdEntorno", IdEntorno ?? string.Empty);
                Cursor.Parameters.AddWithValue("@IdIdentificador", IdIdentificador ?? string.Empty);
                Cursor.CommandTimeout = 30;
                fConex.Open();
                rs = Cursor.ExecuteReader();
                if (rs.Read())
                {
                    int indiceCont;
                    object value;
                    int Valor = 0;

                    indiceCont = rs.GetOrdinal("Cont");
                    if (!rs.IsDBNull(indiceCont))
                    {
                        value = rs.GetValue(indiceCont);
                        if (value != null)
                        {
                            Valor = Convert.ToInt32(value);
                        }
                    }

                    // If Cont were NULL or missing from the result, Valor would stay 0 and the
                    // method would return false.
                    Existe = Valor > 0;
                }
            }
            catch
            {
                Existe = false;
            }
            finally
            {
                if (rs != null)
                {
                    if (!rs.IsClosed)
                        rs.Close();
                }
                fConex.Close();
                Cursor = null;
                rs = null;
            }
            return Existe;
        }
        #endregion
    }
}
