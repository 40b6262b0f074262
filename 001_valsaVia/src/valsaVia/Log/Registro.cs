/*
 * Wraps a RegistroBase and forwards each property and method to it, converting its own nested
 * enums to RegistroBase's by cast. The casts go by underlying integer, so REGISTRYTYPE and
 * REGISTRYTYPEDETAILED must keep the same member order as the matching RegistroBase enums. Both
 * constructors create the wrapped instance, so _registroBase is set before any member can be used.
 */
using System;
using System.Windows.Forms;
using Minetra.eRGenCommons.Log;

namespace valsaVia.Log
{
    [Obsolete("Esta clase está obsoleta, usar en su lugar Minetra.eRGenCommons.Log.RegistroBase")]
    public class Registro
    {
        #region Atributos
        private RegistroBase _registroBase;
        #endregion

        #region Enumerados públicos
        /// <summary>
        /// Values 0 to 3 are cast straight to RegistroBase.REGISTRYTYPE; reordering or inserting
        /// members here changes which type is logged.
        /// </summary>
        public enum REGISTRYTYPE
        {
            Suceso,
            ErrorGeneral,
            ErrorInesperado,
            Informacion
        }

        /// <summary>
        /// Enviar = 0 and Recibir = 1 are cast to RegistroBase.REGISTRYTYPEDETAILED by value, so
        /// their order must match that enum.
        /// </summary>
        public enum REGISTRYTYPEDETAILED
        {
            Enviar,
            Recibir
        }
        #endregion

        #region Propiedades
        public RichTextBox RichTextBox
        {
            get { return _registroBase.RichTextBox; }
            set { _registroBase.RichTextBox = value; }
        }

        public Logger Logger
        {
            get { return (Logger) _registroBase.Logger; }
            set { _registroBase.Logger = value; }
        }

        public string HeaderInfo
        {
            get { return _registroBase.HeaderInfo; }
            set { _registroBase.HeaderInfo = value; }
        }
        #endregion

        #region Constructor - Destructor
        public Registro(RichTextBox ptRichTextBox, Logger ptLogger)
        {
            _registroBase = new RegistroBase(ptRichTextBox, ptLogger);
        }

        public Registro()
        {
            _registroBase = new RegistroBase();
        }
        #endregion

        #region Métodos públicos
        //Registra solo eventos y errores
        public void EventRegister(REGISTRYTYPE pt_RegistryType, Exception pt_Exception)
        {
            _registroBase.EventRegister((RegistroBase.REGISTRYTYPE) pt_RegistryType, pt_Exception);
        }

        public void EventRegister(REGISTRYTYPE pt_RegistryType, string[] pt_ParameterList, Exception pt_Exception)
        {
            _registroBase.EventRegister((RegistroBase.REGISTRYTYPE) pt_RegistryType, pt_ParameterList, pt_Exception);
        }

        public void EventRegister(REGISTRYTYPE pt_RegistryType, string pt_Description, string[] pt_ParameterList, Exception pt_Exception)
        {
            // Overloads without a project name pass null for it, and this one passes null for the
            // class and function names as well.
            _registroBase.EventRegister((RegistroBase.REGISTRYTYPE) pt_RegistryType, null, null, null, pt_Description, pt_ParameterList, pt_Exception);
        }

        public void EventRegister(REGISTRYTYPE pt_RegistryType, string pt_ClassName, string pt_FunctionName, string pt_Description, string[] pt_ParameterList, Exception pt_Exception)
        {
            _registroBase.EventRegister((RegistroBase.REGISTRYTYPE) pt_RegistryType, null, pt_ClassName, pt_FunctionName, pt_Description, pt_ParameterList, pt_Exception);
        }

        public void EventRegister(REGISTRYTYPE pt_RegistryType, String pt_ProjectName, string pt_ClassName, string pt_FunctionName, string pt_Description, string[] pt_ParameterList, Exception pt_Exception)
        {
            _registroBase.EventRegister((RegistroBase.REGISTRYTYPE) pt_RegistryType, pt_ProjectName, pt_ClassName, pt_FunctionName, pt_Description, pt_ParameterList, pt_Exception);
        }

        //Registra Envios y llamadas a WS y peticiones Response
        public void DetailedRegister(REGISTRYTYPEDETAILED ptIn_registryType, string[] ptIn_requestParameters, object[] ptIn_requestObjects, object ptIn_object, bool ptIn_detailedRegistryEnabled)
        {
            // The enabled flag is forwarded unchanged; what happens when it is false is decided
            // inside RegistroBase.
            _registroBase.DetailedRegister((RegistroBase.REGISTRYTYPEDETAILED) ptIn_registryType, ptIn_requestParameters, ptIn_requestObjects, ptIn_object, ptIn_detailedRegistryEnabled);
        }

        //Registra el objeto devuelto por un WS
        /// <summary>
        /// Deja en registro los datos del objeto que se pasa como parámetro
        /// </summary>
        /// <param name="ptIn_lastUsedTabulator">Indica el último tabulador utilizado en el registro.
        /// Sirve para mantener una línea de tabulación común en objetos anidados.</param>
        /// <param name="ptIn_object">Objeto del que extraer las propiedades para almacenarlas en el registro</param>
        public void RegisterObject(string ptIn_lastUsedTabulator, object ptIn_object)
        {
           // ptIn_lastUsedTabulator is passed through as given, so nested calls keep the
           // indentation level the caller supplied.
           _registroBase.RegisterObject(ptIn_lastUsedTabulator, ptIn_object);
        }
        #endregion
    }
}
