using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace valsaVia
{
    /// <summary>
    /// Clase de información extendida de un artículo/medicamento.
    /// </summary>
    public class CMedicineExtendedInfo : CMedicineBasicInfo
    {
        CMedicineGrupoGenerico _grupoGenericoConjunto = null;
        CMedicineGrupoGenerico _grupoGenericoPrecioMenor = null;
        string _idGrupoPrecioMenor = String.Empty;
        bool _tieneGrupoVMPP = false;

        #region VMPP
        private string vCodigoVMPP = "";
        private string vDescripcionVMPP = "";
        private string vPrecioVMPP = "";
        #endregion

        #region Constructores

        public CMedicineExtendedInfo(string CadConexionBD)
        {
            if (String.IsNullOrEmpty(CadConexionBD))
            {
                this.CadConexionBD = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
            }
            else
	        {
                this.CadConexionBD = CadConexionBD;
	        }
        }

        /// <summary>
        /// Crea una instancia de la clase CMedicineExtendedInfo rellenando los campos con la
        /// información del medicamento del IdArticu pasado por parámetro usando la CadConexionBD pasada por parámetro.
        /// <remarks>Si no se especifica la CadConexionBD se utilizará la última de CBDFarmaticBase.GetLastLoginConnectionString()</remarks>
        /// </summary>
        /// <param name="CodMedicamento"></param>
        public CMedicineExtendedInfo(string CadConexionBD, string CodMedicamento)
            : this(CadConexionBD)
        {
            LoadEF(CodMedicamento);
        }

        /// <summary>
        /// Crea una instancia de la clase CMedicineExtendedInfo rellenando los campos que contenga la
        /// información del artículo en Farmatic.
        /// <remarks>Si no se especifica la CadConexionBD se utilizará la última de CBDFarmaticBase.GetLastLoginConnectionString()</remarks>
        /// </summary>
        /// <param name="CodMedicamento"></param>
        public CMedicineExtendedInfo(string CadConexionBD, string CodMedicamento, string IdBaseExterna)
            : this(CadConexionBD)
        {
            LoadEF(CodMedicamento, IdBaseExterna);
        }

        #endregion

        #region Propiedades Calculadas
        
        /// <summary>
        /// Devuelve si el medicamento tiene un grupo genérico asociado
        /// comprobando que la propiedad Grupo_Generico no esté vacía 
        /// y que _grupoGenericoConjunto esté cargado.
        /// </summary>
        public bool TieneGrupoGenerico
        {
            get
            {
                return (!String.IsNullOrEmpty(Grupo_Generico)) && (_grupoGenericoConjunto != null);
            }
        }

        /// <summary>
        /// Devuelve si el medicamento tiene un grupo prec.menor asociado
        /// comprobando que la propiedad IdGrupoPrecioMenor no esté vacía 
        /// y que _grupoGenericoPrecioMenor esté cargado.
        /// </summary>
        public bool TieneGrupoPrecioMenor
        {
            get
            {
                return (!String.IsNullOrEmpty(IdGrupoPrecioMenor)) && (_grupoGenericoPrecioMenor != null);
            }
        }


        public bool ExisteEnBda
        {
            get
            {
                // ExisteEnBda is false only when the base load left the not-found placeholder
                // description in Descripcion.
                return !this.Descripcion.Equals(CONST_DESC_ARTNOENCONTRADO);
            }
        }


        #endregion

        public CMedicineGrupoGenerico GrupoGenericoConjunto
        {
            get
            {
                return _grupoGenericoConjunto;
            }
            set
            {
                _grupoGenericoConjunto = value;
            }
        }

        public CMedicineGrupoGenerico GrupoGenericoPrecioMenor
        {
            get
            {
                return _grupoGenericoPrecioMenor;
            }
            set
            {
                _grupoGenericoPrecioMenor = value;
                // The group's IdGrupoGen is copied only while IdGrupoPrecioMenor is empty, so an
                // id that is already set is never overwritten. For example, with the id empty and
                // a group of IdGrupoGen 500123 assigned, the id becomes "500123".
                if (!TieneGrupoPrecioMenor && _grupoGenericoPrecioMenor != null)
                {
                    IdGrupoPrecioMenor = _grupoGenericoPrecioMenor.IdGrupoGen.ToString();
                }
            }
        }

        public string IdGrupoPrecioMenor
        {
            get
            {
                return _idGrupoPrecioMenor;
            }
            set
            {
                _idGrupoPrecioMenor = value;
            }
        }

        public bool EsSustituible
        {
            get
            {
                return eRGenFunctions.CBDFarmatic.IsMedicamentoSustituible(Codigo, CadConexionBD);
            }
        }

        public bool EsDeObligadaSustitucion
        {
            get
            {
                return eRGenFunctions.CBDFarmatic.IsForcedSubstitutionMedicine(this.Codigo);
            }
        }


        #region VMPP

        public bool TieneGrupoVMPP
        {
            get
            {
                return _tieneGrupoVMPP;
            }
            set
            {
                _tieneGrupoVMPP = value;
            }
        }
        public string CodigoVMPP
        {
            get
            {
                return vCodigoVMPP;
            }
            set
            {
                vCodigoVMPP = value;
            }
        }

        public string DescripcionVMPP
        {
            get
            {
                return vDescripcionVMPP;
            }
            set
            {
                vDescripcionVMPP = value;
            }
        }
        public string PrecioVMPP
        {
            get
            {
                return vPrecioVMPP;
            }
            set
            {
                try
                {
                    decimal precioVMPP;
                    // TryParse and ToString both use the current culture. Under es-ES, "1234,5" is
                    // stored as "1.234,50". Text that does not parse is kept exactly as given.
                    if (decimal.TryParse(value, out precioVMPP))
                        vPrecioVMPP = precioVMPP.ToString("#,##0.00");
                    else
                        vPrecioVMPP = value;
                }
                catch
                {
                    vPrecioVMPP = value;
                }
            }
        }
        #endregion
        #region Métodos Públicos

        /// <summary>
        /// Rellena el objeto actual con los datos del medicamento con el IdArticu pasado como parámetro.<br />
        /// También rellena o limpia (cargando null), según corresponda, los objetos de negocio del propio medicamento y
        /// los del campo PrincipioActivo relacionados con el grupo genérico y el grupo precio menor:<br />
        /// <br />
        /// - <see cref="GrupoGenericoConjunto"/><br />
        /// - <see cref="GrupoGenericoPrecioMenor"/>.<br />
        ///
        /// <remarks>
        /// El método trabajará sobre la BD actual de DatosLogico.<br />
        /// Si no existe la BD actual, se intentará trabajar sobre la última BD configurada para ERGEN usando CBDFarmaticBase.GetLastLoginConnectionString().<br />
        /// </remarks>
        /// </summary>
        /// <param name="CodMedicamento">IdArticu para cargar la información.</param>
        /// <returns></returns>
        public override Boolean LoadEF(string CodMedicamento, string IdBaseExterna)
        {
            // Carga normal de los datos del objeto
            Boolean Resultado = base.LoadEF(CodMedicamento, IdBaseExterna);


            // Carga de la relación con los grupos de precio menor
            IdGrupoPrecioMenor = GetIdGrupoGenPrecioMenor(CodMedicamento);

            // Carga de la relación con los grupos con el mismo principio activo
            if (Resultado && !String.IsNullOrEmpty(Grupo_Generico))
            {
                // Grupo_Generico must hold an integer. Convert.ToInt32 throws on any other text,
                // and nothing in this method catches that.
                GrupoGenericoConjunto = new CMedicineGrupoGenerico(CadConexionBD, Convert.ToInt32(Grupo_Generico));
                if (GrupoGenericoConjunto != null)
                {
                    // This overwrites any PrecioRef that LoadGrupo filled from the GrupoGenerico
                    // row. The reference price comes from the article's homogeneous-set price
                    // instead.
                    GrupoGenericoConjunto.PrecioRef = eRGenFunctions.CBDFarmatic.getPVPRefConjuntosHomogeneos(CodMedicamento, CadConexionBD);
                }
            }
            else
            {
                GrupoGenericoConjunto = null;
            }

            // Carga de la relación con los grupos de precio menor
            if (Resultado && !String.IsNullOrEmpty(IdGrupoPrecioMenor))
            {
                // By this point IdGrupoPrecioMenor is already set, so the setter does not change
                // the id again.
                GrupoGenericoPrecioMenor = new CMedicineGrupoGenerico(CadConexionBD, Convert.ToInt32(IdGrupoPrecioMenor));
                if (GrupoGenericoPrecioMenor != null)
                {
                    GrupoGenericoPrecioMenor.PrecioRef = eRGenFunctions.CBDFarmatic.getPVPRefPreciosMenores(CodMedicamento, CadConexionBD);
                }
            }
            else
            {
                // Both groups are reset to null on a failed load or an empty id, so values from an
                // earlier article do not stay attached.
                GrupoGenericoPrecioMenor = null;
            }

            return Resultado;
        }

        /// <summary>
        /// Rellena el objeto actual con los datos del medicamento con el IdArticu pasado como parámetro.<br />
        ///
        /// <remarks>
        /// El método trabajará sobre la BD actual de DatosLogico.<br />
        /// Si no existe la BD actual, se intentará trabajar sobre la última BD configurada para ERGEN usando CBDFarmaticBase.GetLastLoginConnectionString().<br />
        /// </remarks>
        /// </summary>
        /// <param name="CodMedicamento">IdArticu para cargar la información.</param>
        /// <returns></returns>
        public override Boolean LoadEF(string CodMedicamento)
        {
            // Carga normal de los datos del objeto
            Boolean Resultado = base.LoadEF(CodMedicamento);
            return Resultado;
        }

        private string GetIdGrupoGenPrecioMenor(string CodMedicamento)
        {
            String id = "";

            if (!String.IsNullOrEmpty(CadConexionBD))
            {
                SqlConnection SQLconEmpresa = new SqlConnection();
                SqlCommand SQLcmdEmpresa = new SqlCommand();

                SqlDataReader SQLreaderEmpresa = null;

                // Only rows with IdGrupoGen of at least 500000 are considered. If several match,
                // only the first row read is used.
                string SQL = "Select IdGrupoGen " + Environment.NewLine +
                             "From GeneArti " + Environment.NewLine +
                             "Where IdArticu = @IdArticu and IdGrupoGen >= 500000";

                try
                {
                    SQLconEmpresa = new SqlConnection(CadConexionBD);
                    SQLcmdEmpresa = new SqlCommand(SQL, SQLconEmpresa);
                    // A null code is sent as an empty string, so the parameter always carries a
                    // value.
                    SQLcmdEmpresa.Parameters.AddWithValue("@IdArticu", CodMedicamento ?? String.Empty);
                    SQLcmdEmpresa.CommandTimeout = 30;
                    SQLconEmpresa.Open();
                    SQLreaderEmpresa = SQLcmdEmpresa.ExecuteReader();

                    if (SQLreaderEmpresa.Read())
                    {
                        id = SQLreaderEmpresa.GetValue(0).ToString();
                    }

                }
                catch { }
                finally
                {
                    if (SQLreaderEmpresa != null && !SQLreaderEmpresa.IsClosed)
                    {
                        SQLreaderEmpresa.Close();
                    }
                    SQLconEmpresa.Close();
                    SQLcmdEmpresa = null;
                    SQLreaderEmpresa = null;
                }
            }

            // The method returns an empty string when there is no connection string, when no row
            // matches, or when any error is swallowed above.
            return id;
        }

        /// <summary>
        /// Rellena el objeto actual con los datos del medicamento con el IdArticu pasado como parámetro.<br />
        /// También rellena o limpia (cargando null), según corresponda, los objetos de negocio del propio medicamento y
        /// los del campo PrincipioActivo relacionados con el grupo genérico y el grupo precio menor:<br />
        /// <br />
        /// - <see cref="GrupoGenericoConjunto"/><br />
        /// - <see cref="GrupoGenericoPrecioMenor"/>.<br />
        ///
        /// <remarks>
        /// El método trabajará sobre la BD actual de DatosLogico.<br />
        /// Si no existe la BD actual, se intentará trabajar sobre la última BD configurada para ERGEN usando CBDFarmaticBase.GetLastLoginConnectionString().<br />
        /// </remarks>
        /// </summary>
        /// <param name="CodMedicamento">IdArticu para cargar la información.</param>
        /// <returns></returns>
        public Boolean LoadPA(string CodPrincipioActivo, Boolean LoadGrupoPrecioMenor)
        {
            return LoadPA(CodPrincipioActivo, LoadGrupoPrecioMenor, false);
        }

        /// Rellena el objeto actual con los datos del medicamento con el IdArticu pasado como parámetro.<br />
        /// También rellena o limpia (cargando null), según corresponda, los objetos de negocio del propio medicamento y
        /// los del campo PrincipioActivo relacionados con el grupo genérico y el grupo precio menor:<br />
        /// <br />
        /// - <see cref="GrupoGenericoConjunto"/><br />
        /// - <see cref="GrupoGenericoPrecioMenor"/>.<br />
        ///
        /// <remarks>
        /// El método trabajará sobre la BD actual de DatosLogico.<br />
        /// Si no existe la BD actual, se intentará trabajar sobre la última BD configurada para ERGEN usando CBDFarmaticBase.GetLastLoginConnectionString().<br />
        /// </remarks>
        /// </summary>
        /// <param name="CodMedicamento">IdArticu para cargar la información.</param>
        /// <returns></returns>
        public Boolean LoadPA(string CodPrincipioActivo, Boolean LoadGrupoPrecioMenor, Boolean BuscarGrupoPrecioMenorEnDescripcion)
        {
            // Carga normal de los datos del objeto
            Boolean Resultado = LoadPA(CodPrincipioActivo);

            if (LoadGrupoPrecioMenor)
            {
                // Carga de la relación con los grupos de precio menor
                IdGrupoPrecioMenor = GetIdGrupoGenPrecioMenorPA(CodPrincipioActivo, BuscarGrupoPrecioMenorEnDescripcion);

                // Carga de la relación con los grupos de precio menor
                if (Resultado && !String.IsNullOrEmpty(IdGrupoPrecioMenor))
                {
                    GrupoGenericoPrecioMenor = new CMedicineGrupoGenerico(CadConexionBD, Convert.ToInt32(IdGrupoPrecioMenor));
                    if (GrupoGenericoPrecioMenor != null)
                    {
                        // The reference price here is looked up by the active-principle code, not
                        // by an article code.
                        GrupoGenericoPrecioMenor.PrecioRef = eRGenFunctions.CBDFarmatic.getPVPRefPreciosMenores(CodPrincipioActivo, CadConexionBD);
                    }
                }
                else
                {
                    GrupoGenericoPrecioMenor = null;
                }
            }
            return Resultado;
        }

        private string GetIdGrupoGenPrecioMenorPA(string CodPrincipioActivo)
        {
            return GetIdGrupoGenPrecioMenorPA(CodPrincipioActivo, false);
        }

        private string GetIdGrupoGenPrecioMenorPA(string CodPrincipioActivo, Boolean buscarEnDescripcion)
        {
            String id = "";

            if (!String.IsNullOrEmpty(CadConexionBD))
            {
                SqlConnection SQLconEmpresa = new SqlConnection();
                SqlCommand SQLcmdEmpresa = new SqlCommand();

                SqlDataReader SQLreaderEmpresa = null;

                // The parameters are concatenated inside SQL rather than into the command text, so
                // the code stays a parameter value. With code "EQF12", the description patterns
                // are ":EQF12)", "(PEQF12)", "(PEQF12-", "-PEQF12-", "-EQF12)" and "(EQF12)". The
                // EQF pattern uses the stripped value, giving "EQF12".
                string SQL = String.Format("Select IdGrupoGen From GrupoGenerico Where (CodigoOficial = @CodPrincipioActivo{0}) and IdGrupoGen >= 500000", buscarEnDescripcion ? String.Format(" {0} '%:{1})%' {0} '%(P{1})%' {0} '%EQF{2}%' {0} '%(P{1}-%' {0} '%-P{1}-%' {0} '%-{1})%' {0} '%({1})%'", "OR Descripcion like", "' + @CodPrincipioActivo + '", "' + @CodPrincipioActivoSinEQF + '") : String.Empty);

                try
                {
                    SQLconEmpresa = new SqlConnection(CadConexionBD);
                    SQLcmdEmpresa = new SqlCommand(SQL, SQLconEmpresa);
                    SQLcmdEmpresa.Parameters.AddWithValue("@CodPrincipioActivo", CodPrincipioActivo ?? String.Empty);
                    // Every occurrence of "EQF" is removed, not just a leading one. This parameter
                    // is always added, even when the query does not reference it.
                    SQLcmdEmpresa.Parameters.AddWithValue("@CodPrincipioActivoSinEQF", (CodPrincipioActivo ?? String.Empty).Replace("EQF", ""));
                    SQLcmdEmpresa.CommandTimeout = 30;
                    SQLconEmpresa.Open();
                    SQLreaderEmpresa = SQLcmdEmpresa.ExecuteReader();

                    if (SQLreaderEmpresa.Read())
                    {
                        id = SQLreaderEmpresa.GetValue(0).ToString();
                    }
                }
                catch { }
                finally
                {
                    if (SQLreaderEmpresa != null && !SQLreaderEmpresa.IsClosed)
                    {
                        SQLreaderEmpresa.Close();
                    }

                    SQLconEmpresa.Close();
                    SQLcmdEmpresa = null;
                    SQLreaderEmpresa = null;
                }
            }

            return id;
        }

        #endregion

        #region VMPP
        public bool LoadPAFromVMPP()
        {
            string codigoVMPP = string.Empty;
            string precioVMPP = string.Empty;

            try
            {
                // The return value of CargarVMPP goes to _tieneGrupoVMPP. This method still
                // returns true when no VMPP code exists, so callers must check TieneGrupoVMPP.
                _tieneGrupoVMPP = this.CargarVMPP(ref codigoVMPP, ref precioVMPP);
                // PrecioVMPP goes through the formatting setter, so a PRef of "0" becomes "0.00"
                // or "0,00" depending on culture. DescripcionVMPP is not filled here;
                // GetDescripcionVMPP reads CodigoVMPP, so call it after this method.
                this.PrecioVMPP = precioVMPP;
                this.CodigoVMPP = codigoVMPP;
                return true;
            }
            catch { }

            return false;
        }

        public string GetDescripcionVMPP()
        {
            String Descripcion = String.Empty;
            // This looks up the description by the current CodigoVMPP. It returns an empty string
            // when there is no match or on any error.
            string SQL = @"SELECT Descripcion FROM Consejo..GTVMPP WHERE CODIGO = @Codigo";

            try
            {
                using (SqlConnection SQLconEmpresa = new SqlConnection(CadConexionBD))
                {
                    using (SqlCommand SQLcmdEmpresa = new SqlCommand(SQL, SQLconEmpresa))
                    {
                        SQLcmdEmpresa.Parameters.AddWithValue("@Codigo", this.CodigoVMPP ?? String.Empty);
                        SQLconEmpresa.Open();
                        using (SqlDataReader SQLreaderEmpresa = SQLcmdEmpresa.ExecuteReader())
                        {
                            if (SQLreaderEmpresa.Read())
                            {
                                Descripcion = SQLreaderEmpresa.GetValue(0).ToString();
                            }
                        }
                    }
                }
            }
            catch { }
            return Descripcion;
        }

        public bool CargarVMPP(ref string pCodigoVMPP, ref string pPvpRef)
        {
            bool returnValue = false;

            // Coalesce turns a null PRef into 0 and a null GTVMPP into an empty string. Without a
            // matching row, both ref arguments are left unchanged.
            string SQL = @"SELECT Coalesce(PRef, 0) as PRef, Coalesce(GTVMPP, '') as GTVMPP FROM Consejo..EspeciAux WHERE CODIGO = @Codigo";

            try
            {
                using (SqlConnection SQLconEmpresa = new SqlConnection(CadConexionBD))
                {

                    using (SqlCommand SQLcmdEmpresa = new SqlCommand(SQL, SQLconEmpresa))
                    {
                        SQLcmdEmpresa.Parameters.AddWithValue("@Codigo", this.Codigo ?? String.Empty);
                        SQLconEmpresa.Open();
                        using (SqlDataReader SQLreaderEmpresa = SQLcmdEmpresa.ExecuteReader())
                        {
                            if (SQLreaderEmpresa.Read())
                            {

                                pPvpRef = SQLreaderEmpresa.GetValue(0).ToString();
                                pCodigoVMPP = SQLreaderEmpresa.GetValue(1).ToString();
                                // The result is true only when a non-empty VMPP code was read. A
                                // row with a price but no code still sets pPvpRef.
                                if (!string.IsNullOrEmpty(pCodigoVMPP))
                                {
                                    returnValue = true;
                                }
                            }
                        }


                    }
                }


            }
            catch { }

            return returnValue;

        }


        #endregion

    }

    /// <summary>
    /// Clase de información de un grupo genérico.
    /// </summary>
    public class CMedicineGrupoGenerico
    {
        int _idGrupoGen;
        string _descripcion;
        int _unidades;
        int _fFarmaceutica;
        double _precioRef;
        int _libre;
        string _codigoOficial;
        decimal _precioMenor;
        string _via;
        int _numeroPA;
        string _cadConexionBD = String.Empty;

        #region Constructores

        public CMedicineGrupoGenerico(string CadConexionBD)
        {
            if (String.IsNullOrEmpty(CadConexionBD))
            {
                // An empty connection string falls back to the last login connection string. The
                // same rule applies to CMedicineExtendedInfo.
                this.CadConexionBD = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
            }
            else
            {
                this.CadConexionBD = CadConexionBD;
            }
        }

        /// <summary>
        /// Crea una instancia de la clase CMedicineGrupoGenerico rellenando los campos con la
        /// información del grupo genérico del IdGrupoGen pasado por parámetro usando la CadConexionBD pasada por parámetro.
        /// <remarks>Si no se especifica la CadConexionBD se utilizará la última de CBDFarmaticBase.GetLastLoginConnectionString()</remarks>
        /// </summary>
        /// <param name="CodMedicamento"></param>
        public CMedicineGrupoGenerico(string CadConexionBD, int IdGrupoGen)
            : this(CadConexionBD)
        {
            LoadFromIdGrupoGen(IdGrupoGen);
        }

        /// <summary>
        /// Crea una instancia de la clase CMedicineGrupoGenerico rellenando los campos con la
        /// información del grupo genérico del PrincipioActivo pasado por parámetro usando la CadConexionBD pasada por parámetro.
        /// <remarks>Si no se especifica la CadConexionBD se utilizará la última de CBDFarmaticBase.GetLastLoginConnectionString()</remarks>
        /// </summary>
        /// <param name="CodMedicamento"></param>
        public CMedicineGrupoGenerico(string CadConexionBD, string PrincipioActivo)
            : this(CadConexionBD)
        {
            LoadFromPrincipio(PrincipioActivo);
        }

        /// <summary>
        /// Crea una instancia de la clase CMedicineGrupoGenerico rellenando los campos con la
        /// información del grupo genérico del PrincipioActivo pasado por parámetro
        /// y utilizando la CadConexionBD y Receta pasadas por parámetro.
        /// </summary>
        /// <param name="CadConexionBD">Forzado de Base de Datos a utilizar</param>
        /// <param name="PrincipioActivo"></param>
        /// <param name="Receta">Receta utilizada</param>
        public CMedicineGrupoGenerico(string CadConexionBD, string PrincipioActivo, ServicioSaludReceta Receta)
            : this(CadConexionBD)
        {
            LoadFromPrincipio(PrincipioActivo, Receta);
        }

        #endregion

        #region Métodos
        public Boolean LoadFromIdGrupoGen(int IdGrupoGen)
        {
            string SQL = GetSQLForEFInArticu(IdGrupoGen);
            return LoadGrupo(SQL);
        }

        public Boolean LoadFromPrincipio(string PrincipioActivo)
        {
            string SQL = GetSQLForEFInArticu(PrincipioActivo);
            return LoadGrupo(SQL);
        }

        public Boolean LoadFromPrincipio(string PrincipioActivo, ServicioSaludReceta Receta)
        {
            string SQL = GetSQLForEFInArticu(PrincipioActivo, Receta);
            return LoadGrupo(SQL);
        }

        public Double? GetPrecioMasBajoGrupo()
        {
            // This returns null without querying when the BP_ESTAESPE view is not present in the
            // Consejo database.
            if (!eRGenFunctions.CBDFarmatic.GetExisteTablaVista("BP_ESTAESPE", "Consejo", CadConexionBD)) { return null; }

            SqlConnection SQLconEmpresa = new SqlConnection();
            SqlCommand SQLcmdEmpresa = new SqlCommand();

            StringBuilder stbSQL = new StringBuilder();
            stbSQL.AppendLine("SELECT MIN( ");
            stbSQL.AppendLine("       CASE ");
            // The article's own PVP takes precedence over the PRECIOVENTA in ESPEPARA. For
            // example, PVP null with PRECIOVENTA 3.5 counts as 3.5. Only prices above 0 and
            // statuses 'ALTA' or 'ALTA NO COMERCIALIZADA' take part.
            stbSQL.AppendLine("              WHEN A.PVP IS NULL ");
            stbSQL.AppendLine("              THEN C.PRECIOVENTA ");
            stbSQL.AppendLine("              ELSE A.PVP ");
            stbSQL.AppendLine("       END ) AS PVPMASBAJO ");
            stbSQL.AppendLine("FROM   VGENEARTI G ");
            stbSQL.AppendLine("       LEFT JOIN CONSEJO..ESPEPARA C ");
            stbSQL.AppendLine("       ON     C.CODIGO = G.IDARTICU ");
            stbSQL.AppendLine("       LEFT JOIN ARTICU A ");
            stbSQL.AppendLine("       ON     A.IDARTICU = G.IDARTICU ");
            // This INNER JOIN on C.CODESTA drops articles that have no ESPEPARA row, even when
            // ARTICU has a price for them.
            stbSQL.AppendLine("       INNER JOIN CONSEJO..BP_ESTAESPE E ");
            stbSQL.AppendLine("       ON C.CODESTA = E.CODESTA ");
            stbSQL.AppendLine("WHERE  ( ");
            stbSQL.AppendLine("              COALESCE(A.PVP, C.PRECIOVENTA) > 0 ");
            stbSQL.AppendLine("       ) ");
            stbSQL.AppendLine("AND    G.IDGRUPOGEN = '" + this.IdGrupoGen + "' ");
            stbSQL.AppendLine("AND E.DESCRIPC IN ('ALTA', 'ALTA NO COMERCIALIZADA')");

            try
            {
                SQLconEmpresa = new SqlConnection(CadConexionBD);
                SQLcmdEmpresa = new SqlCommand(stbSQL.ToString(), SQLconEmpresa);
                SQLcmdEmpresa.CommandTimeout = 30;
                SQLconEmpresa.Open();

                Object obj = SQLcmdEmpresa.ExecuteScalar();

                return (obj == null) ? null : (Double?)Convert.ToDouble(obj);

            }
            catch (Exception) { }
            finally
            {
                SQLconEmpresa.Close();
                SQLcmdEmpresa = null;
            }

            return null;
        }

        /// <summary>
        /// Obtiene el stock total del grupo genérico
        /// </summary>
        public string GetStock()
        {
            string strStock = string.Empty;

            string sql = string.Empty;

            if (string.IsNullOrEmpty(CadConexionBD))
            {
                return string.Empty;
            }

            try
            {
                // The WHERE on A.StockActual removes articles without an ARTICU row, and only
                // positive stocks are summed. For example, stocks 5, 0 and -2 give "5". With no
                // such rows, SUM returns DBNull, which yields an empty string.
                sql = @"Select SUM(A.StockActual) from GeneArti GA left join Articu A on GA.IdArticu = A.IdArticu where A.StockActual > 0 " +
                    string.Format("AND GA.IdGrupoGen = '{0}'", IdGrupoGen);
              

                Object oStock = eRGenFunctions.DbQueryManager.ExecuteScalar(CadConexionBD, sql);

                strStock = string.IsNullOrEmpty(oStock.ToString()) ? string.Empty : oStock.ToString();

            }
            catch
            { }

            return strStock;
        }
        #endregion

        #region Métodos Privados
        /// <summary>
        /// Each column of the first row is copied to the property with exactly the same name,
        /// matched case-sensitively. Columns with no matching property, or with values of the wrong
        /// type, are skipped one by one. DBNull columns leave the previous value in place.
        /// </summary>
        private Boolean LoadGrupo(string SQL)
        {
            Boolean Resultado = false;

            SqlConnection SQLconEmpresa = new SqlConnection();
            SqlCommand SQLcmdEmpresa = new SqlCommand();

            SqlDataReader SQLreaderEmpresa = null;

            try
            {
                SQLconEmpresa = new SqlConnection(CadConexionBD);
                SQLcmdEmpresa = new SqlCommand(SQL, SQLconEmpresa);
                SQLcmdEmpresa.CommandTimeout = 30;
                SQLconEmpresa.Open();

                SQLreaderEmpresa = SQLcmdEmpresa.ExecuteReader();

                if (SQLreaderEmpresa.Read())
                {
                    for (int i = 0; i < SQLreaderEmpresa.VisibleFieldCount; i++)
                    {
                        try
                        {
                            if (!SQLreaderEmpresa.IsDBNull(i))
                            {
                                string FieldName = SQLreaderEmpresa.GetName(i);
                                System.Reflection.PropertyInfo PropInfo = this.GetType().GetProperty(FieldName);
                                object Valor = SQLreaderEmpresa.GetValue(i);
                                if (Valor != null && PropInfo != null)
                                {
                                    PropInfo.SetValue(this, Valor, null);
                                }
                            }
                        }
                        catch { }
                    }
                    // The result is true whenever a row was read, even if no column could be
                    // mapped to a property. With several matching rows, only the first returned is
                    // used, since no ORDER BY is applied.
                    Resultado = true;
                }

            }
            catch (Exception) { Resultado = false; }
            finally
            {
                if (SQLreaderEmpresa != null && !SQLreaderEmpresa.IsClosed)
                {
                    SQLreaderEmpresa.Close();
                }

                SQLconEmpresa.Close();
                SQLcmdEmpresa = null;
                SQLreaderEmpresa = null;
            }

            return Resultado;
        }

        private string GetSQLForEFInArticu(int IdGrupoGen)
        {
            string SQL = "Select * from GrupoGenerico where idgrupogen = " + IdGrupoGen.ToString();
            return SQL;
        }

        private string GetSQLForEFInArticu(string Principio)
        {
            // Single quotes are doubled because the code is concatenated into string literals.
            Principio = (Principio ?? String.Empty).Replace("'", "''");

            // The tagged patterns "(Cod:X)", "(PX)", "(DOE:X)", "(PX-", "-PX-" and "-PX)" are
            // tried first. Only when none of them matches a group of at least 500000 does the
            // plain "(X)" pattern apply. With "123", "(P123)" is preferred over "(123)".
            return
                "IF ((SELECT Count(IdGrupoGen) FROM GrupoGenerico" + Environment.NewLine +
                " WHERE (Descripcion LIKE '%(Cod:" + Principio + ")%'" + Environment.NewLine +
                " OR Descripcion LIKE '%(P" + Principio + ")%'" + Environment.NewLine +
                " OR Descripcion LIKE '%(DOE:" + Principio + ")%'" + Environment.NewLine +
                " OR Descripcion LIKE '%(P" + Principio + "-%' OR Descripcion LIKE '%-P" + Principio + "-%' OR Descripcion LIKE '%-P" + Principio + ")%')" + Environment.NewLine +
                " AND IdGrupoGen >= 500000) = 0)" + Environment.NewLine +
                "BEGIN" + Environment.NewLine +
                " SELECT * FROM GrupoGenerico" + Environment.NewLine +
                " WHERE (Descripcion LIKE '%(" + Principio + ")%')" + Environment.NewLine +
                " AND IdGrupoGen >= 500000" + Environment.NewLine +
                "END ELSE BEGIN" + Environment.NewLine +
                " SELECT * FROM GrupoGenerico" + Environment.NewLine +
                " WHERE (Descripcion LIKE '%(Cod:" + Principio + ")%'" + Environment.NewLine +
                " OR Descripcion LIKE '%(P" + Principio + ")%'" + Environment.NewLine +
                " OR Descripcion LIKE '%(DOE:" + Principio + ")%'" + Environment.NewLine +
                " OR Descripcion LIKE '%(P" + Principio + "-%' OR Descripcion LIKE '%-P" + Principio + "-%' OR Descripcion LIKE '%-P" + Principio + ")%')" + Environment.NewLine +
                " AND IdGrupoGen >= 500000" + Environment.NewLine +
                "END";
        }

        private string GetSQLForEFInArticu(string Principio, ServicioSaludReceta Receta)
        {
            StringBuilder sb = new StringBuilder();

            Principio = (Principio ?? String.Empty).Replace("'", "''");

            sb.AppendLine("SELECT * FROM GrupoGenerico WHERE IdGrupoGen >= 500000");

            // PaísVasco matches only "(DOE:X)". Aragon matches "(PX)" or "(Cod:X)". For any other
            // service no description filter is added, so LoadGrupo takes the first group row
            // returned.
            switch (Receta)
            {
                case ServicioSaludReceta.PaísVasco:
                    sb.AppendLine("AND Descripcion LIKE '%(DOE:" + Principio + ")%'");
                    break;
                case ServicioSaludReceta.Aragon:
                    sb.AppendLine("AND (    Descripcion LIKE '%(P" + Principio + ")%' ");
                    sb.AppendLine("      OR Descripcion LIKE '%(Cod:" + Principio + ")%'");
                    sb.AppendLine("    )");
                    break;
                default:
                    break;
            }

            return sb.ToString();
        }
        #endregion

        #region Propiedades
        public string CadConexionBD
        {
            get { return _cadConexionBD; }
            set { _cadConexionBD = value; }
        }

        public int IdGrupoGen
        {
            get { return _idGrupoGen; }
            set { _idGrupoGen = value; }
        }

        public string Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }

        public int Unidades
        {
            get { return _unidades; }
            set { _unidades = value; }
        }

        public int FFarmaceutica
        {
            get { return _fFarmaceutica; }
            set { _fFarmaceutica = value; }
        }

        public double PrecioRef
        {
            get { return _precioRef; }
            set { _precioRef = value; }
        }

        public int Libre
        {
            get { return _libre; }
            set { _libre = value; }
        }

        public string CodigoOficial
        {
            get { return _codigoOficial; }
            set { _codigoOficial = value; }
        }

        public decimal PrecioMenor
        {
            get { return _precioMenor; }
            set { _precioMenor = value; }
        }

        public string Via
        {
            get { return _via; }
            set { _via = value; }
        }

        public int NumeroPA
        {
            get { return _numeroPA; }
            set { _numeroPA = value; }
        }
        #endregion

    }
}
