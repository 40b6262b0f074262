/*
 * Holds one row of pending prescriptions, loaded by column position from a DataRow through
 * LoadFromDataRow. The row's type flag classifies it as current or deferred collection. The nested
 * predicate classes wrap a search criterion in a Predicate<RecetaPendiente>, so List<T>.Find or
 * FindAll can select rows by code or by group id. Tag carries any caller object alongside the row.
 * IconoRP exposes a shared resource bitmap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

using eRGenFunctions.Properties;

namespace eRGenFunctions
{
    /// <summary>
    /// Esta clase guarda los datos correspondientes a una línea
    /// de la tabla de recetas pendientes de cobrar, tanto las de
    /// cobro actual como las de cobro diferido.
    /// </summary>
    public class RecetaPendiente
    {
        /// <summary>
        /// Opaque caller data set and read only through Tag; nothing in this class inspects it.
        /// </summary>
        private object _tag;
        /// <summary>
        /// Defaults to COBRO_ACTUAL (value 0) until LoadFromDataRow or the Tipo setter assigns it.
        /// </summary>
        private enTipoRecetaPendiente _tipo;

        /// <summary>
        /// Stays null unless column 6 of the loaded row holds a non-DBNull value.
        /// </summary>
        private int? _IdGrupoGen;
        private string _codigo = string.Empty;
        private string _descripcion = string.Empty;
        /// <summary>
        /// Quantity, price and date stay null when their column text fails validation, so null
        /// means "not loaded or not valid" rather than zero.
        /// </summary>
        private int? _cantidad = null;
        private decimal? _pvp = null;
        private DateTime? _fecha = null;

        public RecetaPendiente()
        {
        }

        // *********************************************************************
        // *  Atributos
        // *********************************************************************

        public int? IdGrupoGen
        {
            get
            {
                return _IdGrupoGen;
            }

            set
            {
                _IdGrupoGen = value;
            }
        }

        public string Codigo
        {
            get
            {
                return _codigo;
            }

            set
            {
                _codigo = value;
            }
        }

        public string Descripcion
        {
            get
            {
                return _descripcion;
            }

            set
            {
                _descripcion = value;
            }
        }

        public int? Cantidad
        {
            get
            {
                return _cantidad;
            }

            set
            {
                _cantidad = value;
            }
        }

        public decimal? PVP
        {
            get
            {
                return _pvp;
            }

            set
            {
                _pvp = value;
            }
        }

        public DateTime? Fecha
        {
            get
            {
                return _fecha;
            }

            set
            {
                _fecha = value;
            }
        }

        public enTipoRecetaPendiente Tipo
        {
            get
            {
                return _tipo;
            }

            set
            {
                _tipo = value;
            }
        }

        /// <summary>
        /// The numeric values 0 and 1 match the cast values; LoadFromDataRow sets COBRO_DIFERIDO
        /// only from a "D" flag.
        /// </summary>
        public enum enTipoRecetaPendiente
        {
            COBRO_ACTUAL = 0,
            COBRO_DIFERIDO = 1
        }

        public object Tag
        {
            get
            {
                return _tag;
            }

            set
            {
                _tag = value;
            }
        }

        /// <summary>
        /// Static, so every row shares the same icon, which is read from the project resources on
        /// each get.
        /// </summary>
        public static Bitmap IconoRP
        {
            get
            {
                return Resources.IconoRP;
            }
        }

        // *********************************************************************
        // *  Métodos públicos
        // *********************************************************************

        public bool LoadFromDataRow(DataRow ptIn_dataRow)
        {
            // Becomes true only after the last assignment, so any exception inside the try yields
            // false.
            bool blnOperacionCorrecta = false;

            try
            {
                if (ptIn_dataRow == null)
                {
                    return false;
                }
                // Guards positional access to columns 0 to 5 with a minimum column count.
                if (ptIn_dataRow.Table.Columns.Count < 6)
                {
                    return false;
                }

                // Column layout by index: 0 code, 1 description, 2 quantity, 3 price, 4 date, 5
                // type flag, 6 group id.
                this._codigo = ptIn_dataRow[0].ToString();
                this._descripcion = ptIn_dataRow[1].ToString();
                // Quantity is assigned only when CValidaciones.IsNumericString accepts the text;
                // otherwise the field keeps its earlier value.
                if (CValidaciones.IsNumericString(ptIn_dataRow[2].ToString()))
                {
                    this._cantidad = Convert.ToInt32(ptIn_dataRow[2].ToString());
                }
                if (CValidaciones.IsNumericString(ptIn_dataRow[3].ToString()))
                {
                    // Convert.ToDecimal on a string parses with the current culture, so the
                    // decimal separator follows the machine's settings.
                    this._pvp = Convert.ToDecimal(ptIn_dataRow[3].ToString());
                }
                if (CValidaciones.IsDateString(ptIn_dataRow[4].ToString()))
                {
                    this._fecha = Convert.ToDateTime(ptIn_dataRow[4].ToString());
                }
                // The match ignores case: "d" or "D" gives deferred; any other text, including
                // empty text from DBNull, gives current.
                if (ptIn_dataRow[5].ToString().ToUpper().Equals("D"))
                {
                    this._tipo = enTipoRecetaPendiente.COBRO_DIFERIDO;
                }
                else
                {
                    this._tipo = enTipoRecetaPendiente.COBRO_ACTUAL;
                }
                // DBNull is checked explicitly because Convert.ToInt32 would throw on it.
                if (!DBNull.Value.Equals(ptIn_dataRow[6]))
                {
                    this._IdGrupoGen = Convert.ToInt32(ptIn_dataRow[6]);
                }
                // If a conversion throws first, fields already assigned keep their new values
                // while the method still returns false.
                blnOperacionCorrecta = true;
            }
            catch
            { }

            return blnOperacionCorrecta;
        }

        // *********************************************************************
        // *  Predicates
        // *********************************************************************
        public class Predicate
        {
            // *********************************************************************
            // *  Predicate BusquedaPorCodigo
            // *********************************************************************
            public class BusquedaPorCodigo
            {
                /// <summary>
                /// Accepted codes; a row matches when its Codigo equals any entry.
                /// </summary>
                private List<string> _Codigos = new List<string>();

                public BusquedaPorCodigo(string ptCodigo)
                {
                    _Codigos.Add(ptCodigo);
                }

                public BusquedaPorCodigo(string ptCodigo, string ptSinonimo)
                {
                    _Codigos.Add(ptCodigo);
                    // The synonym is added only when it is non-empty, so a blank synonym cannot
                    // match rows whose code is empty.
                    if (!string.IsNullOrEmpty(ptSinonimo))
                    {
                        _Codigos.Add(ptSinonimo);
                    }
                }

                public BusquedaPorCodigo(List<string> ptCodigos)
                {
                    // Stores the caller's list itself, so later changes to that list change what
                    // matches.
                    _Codigos = ptCodigos;
                }

                public Predicate<RecetaPendiente> Match
                {
                    get
                    {
                        // Each get wraps IsMatch in a new delegate, e.g. list.FindAll(new
                        // BusquedaPorCodigo("A1").Match).
                        return new Predicate<RecetaPendiente>(IsMatch);
                    }
                }

                private bool IsMatch(RecetaPendiente ptRecetaPendiente)
                {
                    // A null list, possible through the list constructor, or an empty one matches
                    // nothing.
                    if (_Codigos == null || _Codigos.Count == 0)
                    {
                        return false;
                    }

                    // List.Contains uses default string equality, which is exact and
                    // case-sensitive.
                    return _Codigos.Contains(ptRecetaPendiente.Codigo);
                }
            }

            // *********************************************************************
            // *  Predicate BusquedaPorIdGrupoGenerico
            // *********************************************************************
            public class BusquedaPorIdGrupoGenerico
            {
                private int _IdGrupoGenerico;

                public BusquedaPorIdGrupoGenerico(int ptIdGrupoGenerico)
                {
                    _IdGrupoGenerico = ptIdGrupoGenerico;
                }

                public Predicate<RecetaPendiente> Match
                {
                    get
                    {
                        return new Predicate<RecetaPendiente>(IsMatch);
                    }
                }

                private bool IsMatch(RecetaPendiente ptRecetaPendiente)
                {
                    // Both sides are boxed: a null IdGrupoGen boxes to null and never matches,
                    // while IdGrupoGen 5 with a search for 5 compares two boxed ints and matches.
                    if (object.Equals(ptRecetaPendiente.IdGrupoGen, _IdGrupoGenerico))
                    {
                        return true;
                    }
                    return false;
                }
            }

        }
    }
}
