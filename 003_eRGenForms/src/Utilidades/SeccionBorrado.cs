/*
 * Groups a named section with two lists of SQL text, one for deleting by a number of months and
 * one for deleting by a date range. A flag and a format string describe dates stored as text. The
 * static names are written in SQL parameter form for that text to refer to.
 */
using System.Collections.Generic;



namespace eRGenForms.Utilidades {
    public class SeccionBorrado {
        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool _EsFechaVarChar;
        private string _NombreSeccion = string.Empty;
        private List<string> _SqlBorradoMeses = new List<string>();
        private List<string> _SqlBorradoFechas = new List<string>();

        public static string VAR_NUM_MESES = "@numMeses";
        public static string VAR_FECHA_DESDE = "@fechaDesde";
        public static string VAR_FECHA_HASTA = "@fechaHasta";

        /// <summary>
        /// Four-digit year, two-digit month and two-digit day with no separators.
        /// </summary>
        private string _FormatoFechaVarChar = "yyyyMMdd";

        /// <summary>
        /// The given lists are stored as the same references, replacing the empty lists from the
        /// field initializers, so a null argument leaves that property null.
        /// </summary>
        public SeccionBorrado(string pNombreSeccion, List<string>pSqlBorradoMeses, List<string>pSqlBorradoFechas) {
            _NombreSeccion = pNombreSeccion;
            _SqlBorradoMeses = pSqlBorradoMeses;
            _SqlBorradoFechas = pSqlBorradoFechas;
        }

        public string NombreSeccion {
            get { return _NombreSeccion; }
            set { _NombreSeccion = value; }
        }

        public List<string> SqlBorradoMeses {
            get { return _SqlBorradoMeses; }
            set { _SqlBorradoMeses = value; }
        }

        public List<string> SqlBorradoFechas {
            get { return _SqlBorradoFechas; }
            set { _SqlBorradoFechas = value; }
        }

        public bool EsFechaVarChar {
            get { return _EsFechaVarChar; }
            set { _EsFechaVarChar = value; }
        }

        public string FormatoFechaVarChar {
            get { return _FormatoFechaVarChar; }
            set { _FormatoFechaVarChar = value; }
        }
    }
}
