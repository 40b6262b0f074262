// Sustituto de FileAssociation.ProgramVerb (librería FileAssociation: un verbo de shell con su orden).
namespace FileAssociation
{
    /// <summary>
    /// Verbo del programa asociado ("open", "print", "printto") y la orden que lo ejecuta.
    /// </summary>
    public class ProgramVerb
    {
        #region Campos

        private string _name;
        private string _command;

        #endregion

        #region Constructor

        public ProgramVerb(string name, string command)
        {
            this._name = name;
            this._command = command;
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Nombre del verbo.
        /// </summary>
        public string Name
        {
            get { return this._name; }
        }

        /// <summary>
        /// Orden del verbo: programa y argumentos, con %1 en lugar del archivo y %2 en lugar de la impresora.
        /// </summary>
        public string Command
        {
            get { return this._command; }
        }

        #endregion
    }
}
