/*
 * Loads one row of the Medico table into a plain object whose public properties mirror its
 * columns. A constructor fixes the connection string, using
 * CBDFarmaticBase.GetLastLoginConnectionString() when given none, and the two-argument constructor
 * loads at once. LoadMedico runs a parameterised query by IdMedico, blanks every property through
 * ClearData by reflection, then copies the fields of the first row by column position. Apart from
 * the field values, the only state kept is the connection string, which every load reuses.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Minetra.eRGenCommons;

namespace valsaVia.BDFarmatic
{
    public class CMedico
    {
        #region VARIABLES PRIVADAS
        /// <summary>
        /// Set only by the constructors and read by every LoadMedico call, so all loads of one
        /// object use the same database.
        /// </summary>
        private string CadenaConexion;
        private string vIdMedico;
        private string vNombre;
        private string vProvincia;
        private string vAlias;
        private string vCalle;
        private string vPoblacion;
        private string vCodPostal;
        private string vTelefono;
        private string vFax;
        private string vEmail;
        private string vObservaciones;
        /// <summary>
        /// Nullable, like vBaja, so that a NULL IdContador or Baja column can stay null instead of
        /// becoming a default value.
        /// </summary>
        private int? vIdContador;
        private string vEspecialidad;
        private char? vBaja;
        private string vNIF;
        #endregion

        #region CONSTRUCTORES
        /// <summary>
        /// Creates an empty object; a null or empty CadenaConexion falls back to the last login
        /// connection string, and no query runs until LoadMedico is called.
        /// </summary>
        public CMedico(string CadenaConexion)
        {
            if (string.IsNullOrEmpty(CadenaConexion))
            {               
                this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();                
            }
            else
            {
                this.CadenaConexion = CadenaConexion;
            }
        }

        /// <summary>
        /// Same fallback as the other constructor, then loads IdMedico at once, so a load error
        /// leaves the constructor as the exception thrown by LoadMedico.
        /// </summary>
        public CMedico(string CadenaConexion, string IdMedico)
        {
            if (string.IsNullOrEmpty(CadenaConexion))
            {                
                this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
            }
            else
            {
                this.CadenaConexion = CadenaConexion;
            }
            LoadMedico(IdMedico);
        }
        #endregion

        #region PROPERTIES DEL OBJETO
        public string IdMedico
        {
            get { return vIdMedico; }
            set { vIdMedico = value; }
        }

        public string Nombre
        {
            get { return vNombre; }
            set { vNombre = value; }
        }

        public string Provincia
        {
            get { return vProvincia; }
            set { vProvincia = value; }
        }

        public string Alias
        {
            get { return vAlias; }
            set { vAlias = value; }
        }

        public string Calle
        {
            get { return vCalle; }
            set { vCalle = value; }
        }

        public string Poblacion
        {
            get { return vPoblacion; }
            set { vPoblacion = value; }
        }

        public string CodPostal 
        {
            get { return vCodPostal; }
            set { vCodPostal = value; }
        }

        public string Telefono
        {
            get { return vTelefono; }
            set { vTelefono = value; }
        }

        public string Fax
        {
            get { return vFax; }
            set { vFax = value; }
        }

        public string Email
        {
            get { return vEmail; }
            set { vEmail = value; }
        }

        public string Observaciones
        {
            get { return vObservaciones; }
            set { vObservaciones = value; }
        }

        public int? IdContador
        {
            get { return vIdContador; }
            set { vIdContador = value; }
        }

        public string Especialidad
        {
            get { return vEspecialidad; }
            set { vEspecialidad = value; }
        }

        public char? Baja
        {
            get { return vBaja; } 
            set { vBaja = value; }
        }

        public string NIF
        {
            get { return vNIF; }
            set { vNIF = value; }
        }
        #endregion

        #region FUNCIONES DEL OBJETO
        /// <summary>
        /// Sets every public property to null by reflection. Convert.ChangeType on null with a
        /// reference type returns null, and the type given here is that of the PropertyInfo object,
        /// so each setter receives null, which both the strings and the int? and char? properties
        /// accept. An exception stops the loop and is swallowed, leaving the remaining properties
        /// as they were.
        /// </summary>
        public void ClearData()
        {
            try
            {
                object[] oValue;

                System.Reflection.PropertyInfo[] oPropInfoList = this.GetType().GetProperties();

                foreach (System.Reflection.PropertyInfo oPropInfo in oPropInfoList)
                {
                    object oEmpty = null;
                    oEmpty = Convert.ChangeType(oEmpty, oPropInfo.GetType());
                    oValue = new object[] { oEmpty };
                    this.GetType().InvokeMember(oPropInfo.Name, System.Reflection.BindingFlags.SetProperty, null, this, oValue);
                }
            }
            catch
            {
                // El elemento no se inicializa
            }
        }

        /// <summary>
        /// Returns true whether or not a row is found. On any failure it clears the fields,
        /// restores IdMedico and throws a new Exception carrying only the original message, so it
        /// never returns false.
        /// </summary>
        public bool LoadMedico(string IdMedico)
        {
            bool Resultado = false;
            string sConsulta = "";
            SqlConnection SQLCon = new SqlConnection();
            SqlCommand SQLComm = new SqlCommand();
            SqlDataReader oLector = null;
                        
            // Columns are read back by position, so the order of this select list must match the
            // GetValue indexes below; the NumColegiado alias is never used by the reader.
            sConsulta = "Select " + Environment.NewLine +
                                "IdMedico as NumColegiado," + Environment.NewLine +
                                "Nombre, Provincia, Alias, Calle, Poblacion, " + Environment.NewLine +
                                "CodPostal, Telefono, Fax, Email, Observaciones, " + Environment.NewLine +
                                "IdContador, Especialidad, Baja, NIF " + Environment.NewLine +
                                "From Medico " + Environment.NewLine +
                                "Where IdMedico = @IdMedico";
                       
            try
            {
                SQLCon = new SqlConnection(CadenaConexion);
                SQLComm = new SqlCommand(sConsulta, SQLCon);
                // A null id is sent as an empty string, because a parameter whose value is null
                // counts as not supplied.
                SQLComm.Parameters.AddWithValue("@IdMedico", IdMedico ?? string.Empty);
                // Seconds before the query is abandoned with an exception, which ends in the catch
                // below.
                SQLComm.CommandTimeout = 30;
                SQLCon.Open();
                oLector = SQLComm.ExecuteReader();
                // Cleared only after the query has run but before reading, so a missing row leaves
                // every field null except IdMedico.
                ClearData();
                if (oLector.Read())
                {
                    // DBNull.ToString() gives an empty string, so a NULL text column becomes ""
                    // here, not null as after ClearData.
                    this.IdMedico = oLector.GetValue(0).ToString();
                    Nombre = oLector.GetValue(1).ToString();
                    Provincia = oLector.GetValue(2).ToString();
                    Alias = oLector.GetValue(3).ToString();
                    Calle = oLector.GetValue(4).ToString();
                    Poblacion = oLector.GetValue(5).ToString();
                    CodPostal = oLector.GetValue(6).ToString();
                    Telefono = oLector.GetValue(7).ToString();
                    Fax = oLector.GetValue(8).ToString();
                    Email = oLector.GetValue(9).ToString();
                    Observaciones = oLector.GetValue(10).ToString();
                    // Convert on DBNull throws InvalidCastException, so a null IdContador or Baja
                    // column is kept as null instead of being converted.
                    IdContador = oLector.IsDBNull(11) ? (int?)null : Convert.ToInt32(oLector.GetValue(11));
                    Especialidad = oLector.GetValue(12).ToString();
                    // Convert.ToChar throws unless the value is a single character or a number in
                    // char range, so a non-null Baja must be one character.
                    Baja = oLector.IsDBNull(13) ? (char?)null : Convert.ToChar(oLector.GetValue(13));
                    NIF = oLector.GetValue(14).ToString();
                }
                else
                {
                    // No matching row: the object keeps the requested id with all other properties
                    // null, and the call still counts as success.
                    this.IdMedico = IdMedico;
                }
                Resultado = true;
            }
            catch (Exception Excep)
            {
                Resultado = false;
                ClearData();
                this.IdMedico = IdMedico;
                throw new Exception("Error al Cargar datos del Médico '" + IdMedico + "': " + Excep.Message);
            }
            finally
            {
                if (oLector != null && !oLector.IsClosed) oLector.Close();
                // SQLCon is never null because it starts as an unopened connection, and closing a
                // connection that never opened does nothing.
                SQLCon.Close();
                SQLComm = null;
                oLector = null;
            }

            return Resultado;
        }
        #endregion
    }
}
