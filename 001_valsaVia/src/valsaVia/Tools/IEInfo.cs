/*
 * Data holders for an error report. IEParam is a named value, IEInfo gathers a class name, a
 * function name, an exception and a list of IEParam, and IECabecera carries the Farmacia, Receta
 * and Version heading. InformeError renders these as HTML. IEParam holds either plain text or an
 * object serialised to XML, and IsSerialized tells which.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;


namespace valsaVia.Tools
{
    public class IEParam
    {
        /// <summary>
        /// True only after a successful SetValor; assigning Valor resets it, and the report uses it
        /// to decide whether to space out XML tags.
        /// </summary>
        private bool isSerialized;
        private string _nombre = string.Empty;
        private string _valor = string.Empty;

        #region Constructores

        public IEParam() { }

        public IEParam(string Nombre)
            : 
            this(Nombre, string.Empty)
        { }

        public IEParam(string Nombre, string Valor)
        {
            _nombre = Nombre;
            _valor = Valor;
        }

        #endregion


        #region Propiedades

        public string Nombre
        {
            set { _nombre = value; }
            get { return _nombre; }
        }
        
        public string Valor
        {
            set { _valor = value; isSerialized = false; }
            get { return _valor; }
        }

        public bool IsSerialized { get { return isSerialized; } }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Serialises the object with an XmlSerializer for T into a string with default writer
        /// settings, so there is no indentation and elements arrive as one line of adjacent tags.
        /// On failure the exception message replaces the value and false is returned, while
        /// IsSerialized keeps its previous state.
        /// </summary>
        public bool SetValor<T>(object SerializableObject)
        {
            try
            {
                XmlSerializer oXS = new XmlSerializer(typeof(T));
                StringBuilder oSB = new StringBuilder();

                XmlWriter oXW = XmlWriter.Create(oSB);
                oXS.Serialize(oXW, SerializableObject);
                oXW.Close();

                _valor = oSB.ToString();
                isSerialized = true;

                return true;
            }
            catch (Exception Excep)
            {
                _valor = Excep.Message;
                return false;
            }
        }

        #endregion
    }

    public class IEInfo
    {
        private string _clase;
        private string _funcion;
        private Exception _iEException;
        /// <summary>
        /// Starts as an empty list, so ListaParams is never null even when no list is given.
        /// </summary>
        private List<IEParam> _listaParams = new List<IEParam>();

        #region Constructores

        public IEInfo() { }

        public IEInfo(string Clase, string Funcion, Exception exc)
            : 
            this(Clase, Funcion, exc, null) 
        { }

        public IEInfo(string Clase, string Funcion, Exception exc, List<IEParam> ListaParam)
        {
            _iEException = exc;
            _clase = Clase;
            _funcion = Funcion;
            // A given list is kept by reference, so items added to it later still appear in the
            // report.
            if (ListaParam != null)
                _listaParams = ListaParam;
        }

        #endregion


        #region Propiedades

        public string Clase
        {
            set { _clase = value; }
            get { return _clase; }
        }

        public string Funcion
        {
            set { _funcion = value; }
            get { return _funcion; }
        }

        public Exception IEException
        {
            set { _iEException = value; }
            get { return _iEException; }
        }

        public List<IEParam> ListaParams { get { return _listaParams; } }

        #endregion
    }

    public class IECabecera
    {
        private string _farmacia;
        private string _receta;
        private string _version;

        public IECabecera() { }

        public IECabecera(string Farmacia, string Receta, string Version)
        {
            this.Farmacia = Farmacia;
            this.Receta = Receta;
            this.Version = Version;
        }
        
        public string Farmacia
        {
            set { _farmacia = value; }
            get { return _farmacia; }
        }

        public string Receta
        {
            set { _receta = value; }
            get { return _receta; }
        }

        public string Version
        {
            set { _version = value; }
            get { return _version; }
        }
    }
}
