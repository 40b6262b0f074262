// Sustituto de FileAssociation.FileAssociationInfo (librería FileAssociation, que lee las asociaciones de
// archivos del registro de Windows). Aquí la asociación sale de la tabla de tipos MIME del sistema.
using System;
using System.IO;

namespace FileAssociation
{
    /// <summary>
    /// Asociación de una extensión de archivo con su tipo. El ProgID es el tipo MIME que la tabla
    /// del sistema (/etc/mime.types) da a la extensión, por ejemplo "text/plain" para ".txt".
    /// </summary>
    public class FileAssociationInfo
    {
        #region Constantes

        /// <summary>
        /// Tabla de tipos MIME del sistema: cada línea es "tipo ext1 ext2 ...".
        /// </summary>
        internal const string TablaTiposMime = "/etc/mime.types";

        #endregion

        #region Campos

        private string _extension;
        private string _progId;

        #endregion

        #region Constructor

        /// <param name="extension">Extensión con el punto delante, por ejemplo ".txt".</param>
        public FileAssociationInfo(string extension)
        {
            this._extension = extension;
            this._progId = BuscarTipo(extension.TrimStart('.'));
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Indica si la extensión tiene un tipo asociado.
        /// </summary>
        public bool Exists
        {
            get { return !string.IsNullOrEmpty(this._progId); }
        }

        /// <summary>
        /// Tipo asociado a la extensión, o cadena vacía si no tiene.
        /// </summary>
        public string ProgID
        {
            get { return this._progId ?? string.Empty; }
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Busca la extensión (sin punto, sin distinguir mayúsculas) en la tabla de tipos MIME.
        /// </summary>
        private static string BuscarTipo(string extension)
        {
            if (extension.Length == 0 || !File.Exists(TablaTiposMime))
                return null;
            foreach (string linea in File.ReadAllLines(TablaTiposMime))
            {
                if (linea.StartsWith("#"))
                    continue;
                string[] campos = linea.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 1; i < campos.Length; i++)
                {
                    if (string.Equals(campos[i], extension, StringComparison.OrdinalIgnoreCase))
                        return campos[0];
                }
            }
            return null;
        }

        #endregion
    }
}
