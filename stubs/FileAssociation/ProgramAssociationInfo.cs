// Sustituto de FileAssociation.ProgramAssociationInfo (librería FileAssociation, que lee los verbos
// shell\<verbo>\command de un ProgID en el registro de Windows). Aquí los verbos de impresión los da CUPS.
using System;
using System.Collections.Generic;
using System.IO;

namespace FileAssociation
{
    /// <summary>
    /// Verbos del programa asociado a un tipo. "open" abre el archivo con el programa del
    /// escritorio; "print" y "printto" lo envían a CUPS con lp, y sólo existen cuando CUPS tiene
    /// un filtro para ese tipo. En las órdenes, %1 es el archivo y %2 la impresora.
    /// </summary>
    public class ProgramAssociationInfo
    {
        #region Constantes

        /// <summary>
        /// Carpetas con las tablas de conversión de CUPS (*.convs): "origen destino coste filtro".
        /// </summary>
        private static readonly string[] CarpetasConversiones = { "/usr/share/cups/mime", "/etc/cups" };

        #endregion

        #region Campos

        private ProgramVerb[] _verbs;

        #endregion

        #region Constructor

        /// <param name="progId">Tipo MIME, tal como lo devuelve FileAssociationInfo.ProgID.</param>
        public ProgramAssociationInfo(string progId)
        {
            List<ProgramVerb> verbos = new List<ProgramVerb>();
            verbos.Add(new ProgramVerb("open", "xdg-open \"%1\""));
            if (CupsImprimeTipo(progId))
            {
                verbos.Add(new ProgramVerb("print", "lp \"%1\""));
                verbos.Add(new ProgramVerb("printto", "lp -d \"%2\" \"%1\""));
            }
            this._verbs = verbos.ToArray();
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Verbos disponibles para el tipo.
        /// </summary>
        public ProgramVerb[] Verbs
        {
            get { return this._verbs; }
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Indica si alguna tabla de conversión de CUPS admite el tipo como origen.
        /// </summary>
        private static bool CupsImprimeTipo(string tipo)
        {
            if (string.IsNullOrEmpty(tipo))
                return false;
            foreach (string carpeta in CarpetasConversiones)
            {
                if (!Directory.Exists(carpeta))
                    continue;
                foreach (string tabla in Directory.GetFiles(carpeta, "*.convs"))
                {
                    foreach (string linea in File.ReadAllLines(tabla))
                    {
                        string[] campos = linea.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        if (campos.Length > 0 && string.Equals(campos[0], tipo, StringComparison.OrdinalIgnoreCase))
                            return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
