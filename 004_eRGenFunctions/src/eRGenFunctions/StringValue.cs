using System;

namespace eRGenFunctions
{
    /// <summary>
    /// Clase Value que define un String
    /// </summary>
    public class StringValue
    {
        #region Variables Locales

        /// <summary>
        /// The default is an empty string, never null, until a caller assigns null.
        /// </summary>
        string _Resultado = string.Empty;
    
        #endregion
    
        #region Propiedades
    
        public string Resultado
        {
            get { return _Resultado; }
            set { _Resultado = value; }
        }
        
        #endregion
    }

    /// <summary>
    /// Clase Value que define un Valor Entero
    /// </summary>
    public class Int32Value
    {
        #region Variables Locales

        /// <summary>
        /// The default -1 can act as a "no result yet" marker, matching the -1 that ExecuteCount
        /// returns when no row came back.
        /// </summary>
        int _Resultado = -1;
    
        #endregion
    
        #region Propiedades
    
        public int Resultado
        {
            get { return _Resultado; }
            set { _Resultado = value; }
        }
        
        #endregion
    }
}
