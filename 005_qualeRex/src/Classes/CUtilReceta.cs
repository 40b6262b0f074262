/*
 * Static helpers shared by the prescription screens. They validate identifiers typed by the user,
 * write web-service calls and events into the rich-text log held by the session context, compute
 * patient and entity co-payment shares, query the pharmacy SQL Server database, and read and write
 * a small XML settings file. Most methods take a SessionContext or a connection string and keep no
 * state; the exceptions are the cached version text and the single progress window, which
 * IniciarProcesoLlamada opens and FinalizarProcesoLlamada closes, so those two are called in
 * pairs. Many methods swallow exceptions and fall back to an empty string, zero, -1 or false,
 * which callers must read as "not available".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using DevExpress.XtraEditors;
using valsaVia;
using valsaVia.Tools;
using eRGenForms;
using eRGenFunctions;
using Minetra.eRGenCommons;
using qualeRex.Beans.Ncd;
using qualeRex.Model;
using qualeRex.View.Forms;
using API_NCD_ComunV3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace qualeRex.Classes
{
    /// <summary>
    /// Clase con los datos resultantes de acceder
    /// al Web Service de Consultas Recetas
    /// </summary>
    public class CUtilReceta
    {
        #region Inicialización de variables Privadas.
        /// <summary>
        /// Ruta para la clave del Registro que guarda la configuración del puerto para Terminal Server.
        /// </summary>
        public const string RUTA_REGISTRO_TERMINAL_SERVER = @"HKEY_CURRENT_USER\SOFTWARE\Minetra\Farmatic\Settings\qualeRex";
        /// <summary>
        /// Cache filled lazily by the AppVersion getter. It stays null until the assembly's file
        /// version has been read and parsed once, so a failed read is simply tried again on the
        /// next access.
        /// </summary>
        private static string _appVersion;

        /// <summary>
        /// The single progress window for the whole process. While it is non-null,
        /// IniciarProcesoLlamada returns without opening another window; FinalizarProcesoLlamada
        /// closes it and sets it back to null.
        /// </summary>
        private static Animacion FProgresConsulta = null;
        #endregion

        #region Constantes
        /// <summary>
        /// Values of the "SASMaximo" parameter read in the long GetAportacionPaciente and mapped in
        /// CalcularValorTipoVenta for groups with id 500000 or higher. PMenor_PrecioMasBajo also
        /// selects the lowest-group-price branch of GetAportacionPaciente.
        /// </summary>
        private const int PMenor_PrecioMaximo = 0;
        private const int PMenor_PvpArticulo = 1;
        private const int PMenor_PvpArticuloSinDiferencial = 2;
        private const int PMenor_PrecioMasBajo = 3;

        /// <summary>
        /// Values of the "TipoPvpRef" sales parameter, mapped in CalcularValorTipoVenta for groups
        /// with id below 500000. Only 0 and 2 have their own case there; any other value, 1
        /// included, falls to the default and yields TipoVenta_Pvp.
        /// </summary>
        private const int Ventas_PrecioReferencia = 0;
        private const int Ventas_PvpArticulo = 1;
        private const int Ventas_PvpArticuloSinDiferencial = 2;

        /// <summary>
        /// Results of CalcularValorTipoVenta. Zero doubles as "not decided yet" inside that method,
        /// and it is also what GetTipoGestionVentas returns when it finds nothing, so that method's
        /// steps run in turn until one produces a non-zero value.
        /// </summary>
        private const int TipoVenta_SegunParametro = 0;
        private const int TipoVenta_Pvp = 1;
        private const int TipoVenta_PrecioMenor = 2;
        private const int TipoVenta_PvpSinDiferencial = 3;
        private const int TipoVenta_PrecioMasBajo = 4;
        #endregion

        #region Constantes Aportaciones
        /// <summary>
        /// Calculation-type codes compared with the value read for a contribution code;
        /// CalcularImporteAportacionFarmatic picks its formula by them. A type matching none of the
        /// four, outside the reduced branch, leaves that method's result at its starting value of
        /// -1.
        /// </summary>
        private const string TipoAportacion_Porcentaje = "P";           //%Precio
        private const string TipoAportacion_M75 = "M";                  //75%
        private const string TipoAportacion_Limite = "L";               //%+Importe
        private const string TipoAportacion_Mixta = "X";                //Mixta
        #endregion

        /// <summary>
        /// Direction of a detailed-log entry. DetailedRegister casts it by numeric value to the
        /// logging library's detailed type, so reordering these members changes which direction is
        /// recorded.
        /// </summary>
        public enum DetailedRegisterType
        {
            Enviar,
            Recibir
        }

        public enum TipoPeticion
        {
            Credito,
            Prescrito,
            Dispensado,
            Voluntaria,
            Todo
        }


        #region Funciones Públicas

        /// <summary>
        /// Simple name of the assembly containing this class, looked up through reflection on every
        /// access; nothing is cached.
        /// </summary>
        public static string AssemblyName
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Name;
            }
        }

        /// <summary>
        /// File version string read from this assembly's file on disk on every access. Unlike
        /// AppVersion it is neither cached nor shortened to three parts.
        /// </summary>
        public static string AssemblyVersion
        {
            get
            {
                return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            }
        }

        public static string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return string.Empty;
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        /// <summary>
        /// Guarda un objeto en el fichero indicado.
        /// </summary>
        /// <param name="ObjToSave">Objeto a guardar</param>
        /// <param name="FilePath">Fichero destino</param>
        /// <returns>Devuelve true si ha guardado el objeto false en caso de error.</returns>
        public static bool SaveObject(object ObjToSave, string FilePath)
        {
            // Stays false unless every step completes. Any exception, such as a missing folder or
            // an object type that BinaryFormatter cannot serialize, is swallowed and shows up only
            // as this false return.
            bool res = false;
            try
            {
                FileStream fs = new FileStream(FilePath, FileMode.Create);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(fs, ObjToSave);
                // The stream is closed here, after serialization has succeeded. LoadObject reads
                // the file back with the same formatter.
                fs.Close();
                res = true;
            }
            catch { };
            return res;
        }

        /// <summary>
        /// Carga un objeto en el fichero indicado.
        /// </summary>
        /// <param name="FilePath">Fichero destino</param>
        /// <returns>Devuelve el objeto cargado o nulo.</returns>
        public static object LoadObject(string FilePath)
        {
            // Null is returned both when the file is missing and when its content cannot be
            // deserialized, so callers cannot tell these apart. The caller casts the result back
            // to the type it passed to SaveObject.
            object res = null;
            try
            {
                FileStream fs = new FileStream(FilePath, FileMode.Open);
                BinaryFormatter bf = new BinaryFormatter();
                res = bf.Deserialize(fs);
                fs.Close();
            }
            catch { };
            return res;
        }

        internal static bool IsIDFarmacia(string IDFarmacia)
        {
            return true;
        }

        internal static bool IsIDPrescripcion(string IDPrescripcion)
        {
            return true;
        }

        /// <summary>
        /// Comprueba si el Pin especificado es válido.
        /// </summary>
        /// <param name="Pin">Pin a evaluar.</param>
        /// <returns>Devuelve true si es un pin válido. False en caso contrario.</returns>
        public static bool IsPin(string Pin)
        {
            // Accepts strings of 0 to 4 characters that CValidaciones.IsNumericString accepts. For
            // example "1234" passes the length test and is checked for digits, while "12345" is
            // rejected without that check. A null Pin throws on the Length access.
            bool blnResult = false;
            //El Pin debe tener menos de 5 dígitos
            if (Pin.Length < 5)
            {
                blnResult = CValidaciones.IsNumericString(Pin);
            }
            return blnResult;
        }

        /// <summary>
        /// Comprueba si el DNI Pasado como parámetro es válido (Nif o Nie).
        /// </summary>
        public static bool IsDni(string dni)
        {
            // Passes ShowMessage as true, so for an invalid value the user is asked whether to
            // continue; this overload can therefore return true for a DNI that failed validation.
            return IsDni(dni, true);
        }

        /// <summary>
        /// Comprueba si el DNI Pasado como parámetro es válido (Nif o Nie).
        /// </summary>
        /// <param name="dni">Dni a Comprobar.</param>
        /// <param name="ShowMessage">Indica si queremos que se notifique de que el NIF/NIE a seleccionar, no es válido.</param>
        /// <returns>Devuelve true si es un DNI/NIF válido. False en caso contrario.</returns>
        public static bool IsDni(string dni, bool ShowMessage)
        {
            // Without a message the result is exactly CValidaciones.IsValidNIF. With ShowMessage
            // set, the user's Yes turns an invalid NIF/NIE into true and No keeps it false.
            bool res = false;

            res = CValidaciones.IsValidNIF(dni);
            if (!res)
            {
                if (ShowMessage)
                {
                    if (MessageBox.Show(
                        "El DNI/NIE: " + dni + "  no cumple los criterios de validación.\n\n" + "¿Desea continuar de todas formas? ",
                         "DNI no válido",
                         MessageBoxButtons.YesNo,
                         MessageBoxIcon.Warning
                        )
                             == DialogResult.Yes)
                    {
                        res = true;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Writes the request objects to the general logger first and unconditionally. Only when
        /// detailed logging is enabled in the configuration does it append a formatted block to the
        /// on-screen rich-text log: a bold grey header with date and time, the web-service method
        /// name, the URL, each parameter and then a property dump of the request objects.
        /// </summary>
        internal static void RegisterWSRequest(SessionContext Context, string MethodName, string URL, string[] Parameters, object[] RequestObjets)
        {
            // This call sits before the configuration check and outside the try block, so it runs
            // even with detailed logging off, and an exception raised here reaches the caller.
            Context.oGenLogger.Save(RequestObjets, valsaVia.Log.RegisterType.Request);
            if (!Context.Configuracion.Parametros.RegistroDetallado)
                return;
            // All writes to the rich-text control are inside this try. A failure part-way leaves a
            // truncated block in the log, and it is not reported to the caller.
            try
            {
                // The current selection font is captured once and reused as the base for every
                // bold/regular switch below. A font or colour set on the selection applies to the
                // text appended after it.
                Font currentFont = Context.LogRtf.SelectionFont;
                // SelectionColor is set only once, so the whole block, parameter lines and object
                // dump included, comes out in grey.
                Color color = Color.Gray;
                string symbol = "[WS]";
                Context.LogRtf.AppendText("\n\n");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);

                Context.LogRtf.SelectionColor = color;
                Context.LogRtf.AppendText(symbol + " Registro de Tipo: 'REGISTRO DETALLADO' Fecha: " + System.DateTime.Now.ToString("dd/MM/yyyy") + " Hora: " + System.DateTime.Now.ToString("[HH:mm:ss.fff]"));
                Context.LogRtf.AppendText("\n");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                Context.LogRtf.AppendText("\tDescripción: ");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                Context.LogRtf.AppendText("Llamada al Método '" + MethodName + "' del WebService.\n");

                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                Context.LogRtf.AppendText("\tURL del WebService: ");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                Context.LogRtf.AppendText(URL);
                Context.LogRtf.AppendText("\n");
                // Each parameter string is expected as "name:value". The text before the first
                // colon is written in bold and the rest follows " : ", so "Receta:AB1234567890"
                // prints "Receta : AB1234567890". A string without a colon makes Substring throw,
                // and the remaining lines of the block are not written.
                if (Parameters != null)
                {
                    Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                    Context.LogRtf.AppendText("\tParámetros: ");
                    for (int i = 0; i < Parameters.Length; i++)
                    {
                        Context.LogRtf.AppendText("\n\t\t");

                        Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                        Context.LogRtf.AppendText(Parameters[i].Substring(0, Parameters[i].IndexOf(':')));
                        Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                        Context.LogRtf.AppendText(" : " + Parameters[i].Substring(Parameters[i].IndexOf(':') + 1));
                    }
                    Context.LogRtf.AppendText("\n");
                }

                // Request objects are dumped through RegisterWSObjetos, which reflects over their
                // public properties and recurses into nested objects and arrays.
                if (RequestObjets != null)
                {
                    RegisterWSObjetos(Context, RequestObjets);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Counterpart of RegisterWSRequest for the server's answer. The response objects always go
        /// to the general logger. The formatted block is written only when detailed logging is on:
        /// a header, the method name, the ResponseParams as name : value pairs, and then the
        /// property dump of the response objects. This block carries no URL.
        /// </summary>
        internal static void RegisterWSResponse(SessionContext Context, string MethodName, object[] ResponseObjects, string[] ResponseParams)
        {
            Context.oGenLogger.Save(ResponseObjects, valsaVia.Log.RegisterType.Response);
            if (!Context.Configuracion.Parametros.RegistroDetallado)
                return;
            try
            {
                Font currentFont = Context.LogRtf.SelectionFont;
                Color color = Color.Gray;
                string symbol = "[WS]";
                Context.LogRtf.AppendText("\n\n");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);

                Context.LogRtf.SelectionColor = color;
                Context.LogRtf.AppendText(symbol + " Registro de Tipo: 'REGISTRO DETALLADO' Fecha: " + System.DateTime.Now.ToString("dd/MM/yyyy") + " Hora: " + System.DateTime.Now.ToString("[HH:mm:ss.fff]"));
                Context.LogRtf.AppendText("\n");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                Context.LogRtf.AppendText("\tDescripción: ");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                Context.LogRtf.AppendText("Respuesta del Servidor en la llamada al Método '" + MethodName + "'.");
                Context.LogRtf.AppendText("\n");
                // ResponseParams follow the same "name:value" convention and are split at the
                // first colon, so a value containing further colons, such as a time, stays whole
                // in the value part.
                if (ResponseParams != null)
                {
                    Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                    Context.LogRtf.AppendText("\tRespuesta Obtenida: ");
                    for (int i = 0; i < ResponseParams.Length; i++)
                    {
                        Context.LogRtf.AppendText("\n\t\t");

                        Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                        Context.LogRtf.AppendText(ResponseParams[i].Substring(0, ResponseParams[i].IndexOf(':')));
                        Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                        Context.LogRtf.AppendText(" : " + ResponseParams[i].Substring(ResponseParams[i].IndexOf(':') + 1));
                    }
                    Context.LogRtf.AppendText("\n");
                }

                if (ResponseObjects != null)
                {
                    RegisterWSObjetos(Context, ResponseObjects);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Recursive property dump. For each call it writes a count line naming the runtime type of
        /// the first element, then goes through every public property of each element. Array-typed
        /// properties recurse element by element, properties declared with a type outside the
        /// System namespace recurse as a single object, and the rest are written as "Name : value".
        /// Nested objects print their own "Recibidos 1 Elementos" heading, so the nesting shows as
        /// repeated headings rather than indentation.
        /// </summary>
        internal static void RegisterWSObjetos(SessionContext Context, object[] ResponseObjects)
        {
            Font currentFont = Context.LogRtf.SelectionFont;
            Color color = Color.Gray;
            try
            {
                string numElems = ResponseObjects.Length.ToString();
                // An empty array prints "Recibidos 0 Elementos del Tipo ." and nothing more. The
                // type name comes from the first element only, so an array of mixed types is
                // labelled by that element.
                string typeName = ResponseObjects.Length > 0 ? ResponseObjects[0].GetType().ToString() : string.Empty;
                Context.LogRtf.AppendText("\tRecibidos " + numElems + " Elementos del Tipo ");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                Context.LogRtf.AppendText(typeName + ".");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                Context.LogRtf.AppendText("\n");

                for (int i = 0; i < ResponseObjects.Length; i++)
                {
                    Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                    Context.LogRtf.AppendText("\n\tPropiedades del Elemento Nº" + (i + 1).ToString() + ": ");
                    //Obtenemos el objeto
                    object Response = ResponseObjects[i];
                    // GetProperties returns only public properties, so fields and non-public
                    // members of the web-service objects never appear in the log.
                    PropertyInfo[] PropertyInfos = Response.GetType().GetProperties();

                    string infoName = string.Empty;
                    foreach (PropertyInfo field in PropertyInfos)
                    {
                        try
                        {
                            infoName = field.Name;
                            object infoValue = field.GetValue(Response, null);
                            // For a property declared with a System type, a null value is replaced
                            // by an empty string and prints as "Name : " with nothing after it.
                            if (infoValue == null)
                            {
                                infoValue = string.Empty;
                            }
                            //Si es un array de objetos desplegamos y las propiedades de cada elemento del array.
                            if (infoValue != null && field.PropertyType.IsArray)
                            {
                                //Mostramos cada uno de los elementos del Array
                                RegisterWSObjetos(Context, infoValue as object[]);
                            }
                            else
                            {
                                // The declared property type decides the branch, not the runtime
                                // value. An int or string property (namespace System) prints
                                // inline, while a property typed with a bean class is expanded
                                // recursively. Generic collections report the namespace
                                // System.Collections.Generic, which is not equal to "System", so
                                // they are expanded as objects too.
                                if (infoValue != null && !field.PropertyType.Namespace.Equals("System"))
                                {
                                    RegisterWSObjetos(Context, new object[] { infoValue });
                                }
                                else
                                {
                                    Context.LogRtf.AppendText("\n\t\t");
                                    Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                                    Context.LogRtf.AppendText(infoName + " : ");
                                    Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                                    Context.LogRtf.AppendText(infoValue.ToString());
                                }
                            }
                        }
                        catch
                        {
                            // If reading or printing one property fails, for example an indexer
                            // that GetValue cannot read without index arguments, the object's
                            // ToString is written after "Contenido:" and the loop goes on to the
                            // next property.
                            Context.LogRtf.AppendText("\n\t\t");
                            Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                            Context.LogRtf.AppendText("Contenido: ");
                            Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                            Context.LogRtf.AppendText(Response.ToString());
                        }
                    }

                    Context.LogRtf.AppendText("\n");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shortest overload: it passes neither a parameter list nor an exception.
        /// </summary>
        public static void EventRegister(SessionContext Context, RegisterType Type, string ClassName, string FunctionName, string Description)
        {
            EventRegister(Context, Type, ClassName, FunctionName, Description, null, null);
        }

        /// <summary>
        /// Overload for an exception without a parameter list; it forwards to the full overload
        /// with Parameters set to null.
        /// </summary>
        public static void EventRegister(SessionContext Context, RegisterType Type, string ClassName, string FunctionName, string Description, Exception except)
        {
            EventRegister(Context, Type, ClassName, FunctionName, Description, null, except);
        }

        /// <summary>
        /// All the overloads end here. RegisterType is cast by numeric value to the logging
        /// library's registry type, so both enums must keep their members in the same order. Every
        /// exception inside the try is swallowed, a null Context included, so calling this overload
        /// cannot throw.
        /// </summary>
        public static void EventRegister(SessionContext Context, RegisterType Type, string ClassName, string FunctionName, string Description, string[] Parameters, Exception except)
        {
            try
            {
                Context.Registro.EventRegister((valsaVia.Log.Registro.REGISTRYTYPE)Type, ClassName, FunctionName, Description, Parameters, except);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Obtiene la versión del módulo.
        /// </summary>
        public static string AppVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_appVersion))
                {
                    try
                    {
                        // The dll is looked up by the assembly's own location.
                        FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                        Version ver = new Version(fvi.FileVersion);
                        _appVersion = " Versión del módulo: v." + ver.Major.ToString() + "." + ver.Minor.ToString() + "." + ver.Build.ToString();
                    }
                    catch { }
                }
                return _appVersion;
            }
        }

        /// <summary>
        /// Registra un evento de Excepción en el archivo de registro.
        /// </summary>
        /// <param name="Context">Contexto actual.</param>
        /// <param name="Type">Tipo de evento a regitrar.</param>
        /// <param name="ClassName">Nombre de la clase donde ocurre el evento.</param>
        /// <param name="FunctionName">Nombre de la función donde ocurre el evento.</param>
        /// <param name="Description">Descripción del evento.</param>
        /// <param name="Parameters">Parámetros del proceso.</param>
        /// <param name="sErrorMsg">Mensaje de error.</param>
        public static void EventRegisterStringMsg(SessionContext Context, RegisterType Type, string ProjectName, string ClassName, string FunctionName, string Description, string[] Parameters, string sErrorMsg)
        {
            // Writes straight into the rich-text log instead of going through Context.Registro,
            // using the same layout: a coloured header with symbol, type text, date, time and
            // Context.AppVersion, then the description, the optional class and function, the
            // optional parameters, and finally sErrorMsg under "Excepción Ocurrida". Every failure
            // is swallowed.
            try
            {
                Font currentFont = Context.LogRtf.SelectionFont;
                // Colour, symbol and type text come from the three Registry helpers below. A
                // RegisterType value added later needs a case in all three switches, or it is
                // shown with their fallback values.
                Color c = RegistryColor(Type);
                string s = RegistrySymbol(Type);
                Context.LogRtf.AppendText("\n\n");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                Context.LogRtf.SelectionColor = c;
                // The version text comes from Context.AppVersion, which is separate from this
                // class's static AppVersion property.
                Context.LogRtf.AppendText(s + " Registro de Tipo: '" + RegistryTextType(Type) + "' Fecha: " + DateTime.Now.ToString("dd/MM/yyyy") + " Hora: " + DateTime.Now.ToString("[HH:mm:ss.fff]") + " " + Context.AppVersion);
                Context.LogRtf.AppendText("\n");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                Context.LogRtf.AppendText("\tDescripción: ");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                Context.LogRtf.AppendText(Description);
                Context.LogRtf.AppendText("\n");

                // The "Ocurrido en" line is written only when ClassName or FunctionName is
                // non-empty, and each of the two parts appears only when it is present itself.
                if (!string.IsNullOrEmpty(ClassName) || !string.IsNullOrEmpty(FunctionName))
                {
                    Context.LogRtf.AppendText("\tOcurrido en ");
                    if (!string.IsNullOrEmpty(ClassName))
                    {
                        Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                        Context.LogRtf.AppendText("Clase: ");
                        Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                        Context.LogRtf.AppendText(ClassName + " ");
                    }
                    if (!string.IsNullOrEmpty(FunctionName))
                    {
                        Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                        Context.LogRtf.AppendText("Función: ");
                        Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                        Context.LogRtf.AppendText(FunctionName);
                    }
                    Context.LogRtf.AppendText("\n");
                }

                // Parameters use the "name:value" format described for RegisterWSRequest. A string
                // without a colon throws, and the lines after it, including the error message, are
                // not written.
                if (Parameters != null)
                {
                    Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                    Context.LogRtf.AppendText("\tParámetros: ");
                    for (int i = 0; i < Parameters.Length; i++)
                    {
                        Context.LogRtf.AppendText("\n\t\t");

                        Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                        Context.LogRtf.AppendText(Parameters[i].Substring(0, Parameters[i].IndexOf(':')));
                        Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                        Context.LogRtf.AppendText(" : " + Parameters[i].Substring(Parameters[i].IndexOf(':') + 1));
                    }
                    Context.LogRtf.AppendText("\n");
                }

                // The error text is always written, even when sErrorMsg is empty, so every entry
                // ends with the "Excepción Ocurrida" heading and a "Message:" line.
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                Context.LogRtf.AppendText("\tExcepción Ocurrida: ");

                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Bold);
                Context.LogRtf.AppendText("\n\t\tMessage: ");
                Context.LogRtf.SelectionFont = new Font(currentFont.FontFamily, currentFont.Size, FontStyle.Regular);
                Context.LogRtf.AppendText(sErrorMsg);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Obtiene el color correspondiente al tipo de evento.
        /// </summary>
        /// <param name="Type">Tipo de evento.</param>
        /// <returns>Color.</returns>
        public static Color RegistryColor(RegisterType Type)
        {
            // Any RegisterType value without a case below gets the system window-text colour.
            Color colorUnknown = Color.FromKnownColor(KnownColor.WindowText);
            Color colorSucees = Color.SteelBlue;
            Color colorError = Color.Tomato;
            Color colorErrorException = Color.DarkRed;
            Color colorInfo = Color.SkyBlue;

            switch (Type)
            {
                case RegisterType.Suceso:
                    return colorSucees;
                case RegisterType.Informacion:
                    return colorInfo;
                case RegisterType.ErrorGeneral:
                    return colorError;
                case RegisterType.ErrorInesperado:
                    return colorErrorException;
            }
            return colorUnknown;
        }

        /// <summary>
        /// Obtiene el símbolo correspondiente al tipo de evento.
        /// </summary>
        /// <param name="Type">Tipo de evento.</param>
        /// <returns>Símbolo.</returns>
        public static string RegistrySymbol(RegisterType Type)
        {
            switch (Type)
            {
                case RegisterType.Suceso:
                    return "[-]";
                case RegisterType.Informacion:
                    return "[*]";
                case RegisterType.ErrorGeneral:
                    return "[x]";
                case RegisterType.ErrorInesperado:
                    return "[!]";
            }
            // Values without a case get the blank symbol "[ ]".
            return "[ ]";
        }

        /// <summary>
        /// Obitne la descripción del tipo de evento.
        /// </summary>
        /// <param name="Type">Tipo de evento.</param>
        /// <returns>Descripción del tipo de evento.</returns>
        public static string RegistryTextType(RegisterType Type)
        {
            switch (Type)
            {
                case RegisterType.Suceso:
                    return "SUCESO";
                case RegisterType.Informacion:
                    return "INFORMACIÓN";
                case RegisterType.ErrorGeneral:
                    return "ERROR GENERAL";
                case RegisterType.ErrorInesperado:
                    return "ERROR INESPERADO";

            }
            // Values without a case are labelled "DESCONOCIDO".
            return "DESCONOCIDO";
        }
        #endregion

        /// <summary>
        /// Comprueba si el numero de receta cumple los requisitos de formato para realizar la consulta.
        /// 12 digitos y solo puede tener letras en los 2 primeros digitos.
        /// </summary>
        public static bool IsNumReceta(string numReceta)
        {
            // Checks only that the length is exactly 12 and that the first two characters pass
            // CValidaciones.IsAlfabeticString. The other ten characters are not examined, so "AB"
            // followed by any ten characters is accepted. A null argument throws on Length.
            bool blnResult = false;
            if (numReceta.Length == 12)
            {
                if (CValidaciones.IsAlfabeticString(numReceta.Substring(0, 2)))
                {
                    blnResult = true;
                }
            }
            return blnResult;
        }
        
        /// <summary>
        /// Validación del código de bloqueo.
        /// </summary>
        /// <param name="Codigo">Código del Bloqueo a validar.</param>
        /// <returns>Verdadero si el Código de Bloqueo es Correcto. Falso en caso contrario.</returns>
        public static bool IsCodBloqueo(string Codigo)
        {
            // Both conditions must hold: CValidaciones.IsNumericString accepts the code, and the
            // code has at most 20 characters. The numeric test runs first, so how it treats null
            // decides what happens for a null code.
            return (CValidaciones.IsNumericString(Codigo) && Codigo.Length < 21);
        }

        /// <summary>
        /// Obtiene el código de un objeto contenido en una cadena de texto.
        /// </summary>
        /// <param name="cadena">Cadena en la que está contenido el código.</param>
        /// <returns>Cadena de caracteres con el código.</returns>
        internal static string ObtenerCodigo(string cadena)
        {
            // Expects the code after a leading character and before the last "]". For "[123456]
            // Name" the last "]" is at index 7, so Substring(1, 6) returns "123456". Because the
            // last bracket is used, "[12] a [b]" returns "12] a [b". A string with no "]" gives a
            // negative length, and Substring throws.
            int indiceFinal = cadena.LastIndexOf("]");
            string strRes = cadena.Substring(1, indiceFinal - 1);
            return strRes;
        }

        /// <summary>
        /// Calcula el importe de Aportación a pagar por el Pacinete.
        /// </summary>
        /// <param name="Regimen">Tipo de régimen del paciente.</param>
        /// <param name="Aportacion">Tipo de aportación del paciente.</param>
        /// <param name="AporEntidadDisp">Aportación que debe hacer la Entidad.</param>
        /// <param name="AporPacienteDisp">Aportación que debe hacer el paciente.</param>
        /// <param name="Medicamento">Información sobre el medicamento.</param>
        public static void GetAportPaciente(SessionContext Context, int Regimen, int Aportacion, ref float AporEntidadDisp, ref float AporPacienteDisp, valsaVia.CMedicineBasicInfo Medicamento)
        {
            // Uses the medicine's own PVP string as the price. The overload below describes what
            // happens when that string is empty.
            GetAportPaciente(Context, Regimen, Aportacion, ref AporEntidadDisp, ref AporPacienteDisp, Medicamento, Medicamento.PVP);
        }


        /// <summary>
        /// Calcula el importe de Aportación a pagar por el Pacinete.
        /// </summary>
        /// <param name="Regimen">Tipo de régimen del paciente.</param>
        /// <param name="Aportacion">Tipo de aportación del paciente.</param>
        /// <param name="AporEntidadDisp">Aportación que debe hacer la Entidad.</param>
        /// <param name="AporPacienteDisp">Aportación que debe hacer el paciente.</param>
        /// <param name="Medicamento">Información sobre el medicamento.</param>
        /// <param name="PVPMod">Pvp del medicamento a calcular la Aportación a Pagar por el Paciente. (Si viene vacio no se Calcula, pero se Tiene en cuenta.</param>
        public static void GetAportPaciente(SessionContext Context, int Regimen, int Aportacion, ref float AporEntidadDisp, ref float AporPacienteDisp, valsaVia.CMedicineBasicInfo Medicamento, string PVPMod)
        {
            try
            {
                // An empty price returns at once, and both ref values keep whatever the caller
                // passed in.
                if (string.IsNullOrEmpty(PVPMod))
                {
                    return;
                }
                // float.Parse follows the current culture's number format. If parsing fails, the
                // exception is logged in the catch below and both ref values are left as they
                // were.
                float PVP = float.Parse(PVPMod);
                // The database lookup is tried first, with one unit. A non-empty answer is the
                // patient's share, and the entity gets the rest of the price. Only an empty answer
                // makes the fixed regime table below apply.
                string apor = CBDFarmatic.GetAportacionPaciente(CBDFarmatic.RegimenRecetaAportacion.Paciente, Regimen.ToString(), Aportacion.ToString(), Medicamento.Codigo, PVPMod, "1", Medicamento.Grupo_Generico, Medicamento.IsCicero, Context.Configuracion.Parametros.CadenaConexionBD);
                if (!string.IsNullOrEmpty(apor))
                {
                    // For example, PVP "10,00" with an answer of "4,00" gives AporPacienteDisp 4
                    // and AporEntidadDisp 6.
                    AporPacienteDisp = float.Parse(apor);
                    AporEntidadDisp = PVP - AporPacienteDisp;
                }
                else if (Regimen == 2 || Regimen == 3 || Regimen == 5 || Regimen == 6 || Regimen == 8)//B, T3, T4, T5, Financiación B 
                {
                    // Regime fallback: regimes 2, 3, 5, 6 and 8 leave the patient at 0. Regimes 1,
                    // 4, 7 and 9 charge 40 %, so PVP 12.50 gives 5.00 for the patient and 7.50 for
                    // the entity. Any other number, 0 included, charges the whole price to the
                    // patient.
                    AporPacienteDisp = 0;
                    AporEntidadDisp = PVP;
                }
                else if (Regimen == 1 || Regimen == 4)//T1, T2
                {
                    AporPacienteDisp = (float)(PVP * 0.4);
                    AporEntidadDisp = PVP - AporPacienteDisp;
                }
                else if (Regimen == 7 || Regimen == 9)//T6, Financiación V
                {
                    AporPacienteDisp = (float)(PVP * 0.4);
                    AporEntidadDisp = PVP - AporPacienteDisp;
                }
                else //ST
                {
                    AporPacienteDisp = PVP;
                    AporEntidadDisp = 0;
                }
            }
            catch (Exception Ex)
            {
                EventRegister(Context, RegisterType.ErrorInesperado, null, "GetAportPaciente", "Error al Calcular las Aportaciones de la Prescripción Seleccionada.", null, Ex);
            }
        }

        /// <summary>
        /// Obtiene las aportaciones que debe realizar el paciente
        /// </summary>
        /// <param name="Context">Contexto de la Aplicación.</param>
        /// <param name="PVP">Precio original del producto.</param>
        /// <param name="TipoAportacion">Tipo de aportación.</param>
        /// <param name="AporEntidadDisp">Devuelve la aportación que debe realizar la entidad.</param>
        /// <param name="AporPacienteDisp">Obtiene el precio que debe aportar el Paciente.</param>
        public static void GetAportPacientePorTipoAportacion(SessionContext Context, Double PVP, int TipoAportacion, ref Double AporEntidadDisp, ref Double AporPacienteDisp)
        {
            try
            {
                // Patient share by contribution type. Type 0 charges 40 %. Type 1 charges 10 %
                // capped at 2.64, so PVP 20 gives 2.00 and PVP 40 gives 4.00, which is cut to
                // 2.64. Type 2 charges a flat 0.45 whatever the price. Type 3 charges nothing, and
                // any other type charges the full price.
                switch (TipoAportacion)
                {
                    case 0:
                        AporPacienteDisp = PVP * 0.4;
                        break;
                    case 1:
                        Double calculo = PVP * 0.1;
                        // The comparison is strict, so exactly 2.64 passes through unchanged.
                        // Every result stays at or below the cap.
                        AporPacienteDisp = (calculo > 2.64) ? 2.64 : calculo;
                        break;
                    case 2:
                        // Se calcula la aportacion de forma unitaria
                        AporPacienteDisp = 0.45;
                        break;
                    case 3:
                        AporPacienteDisp = 0;
                        break;
                    default:
                        AporPacienteDisp = PVP;
                        break;
                }
                // The entity share is always the price minus the patient share, so with type 2 and
                // a PVP below 0.45 it comes out negative.
                AporEntidadDisp = PVP - AporPacienteDisp;
            }
            catch (Exception Ex)
            {
                EventRegister(Context, RegisterType.ErrorInesperado, null, "GetAportPacientePorTipoAportacion", "Error al Calcular las Aportaciones de la Prescripción Seleccionada.", null, Ex);
            }
        }

        /// <summary>
        /// Obtiene los parámetros de un objeto y lo pasa a un array para poder registrarlo.
        /// </summary>
        /// <param name="Tarjet">Objeto a registrar.</param>
        /// <returns>Array de parámetros del objeto.</returns>
        public static string[] GetParamsFromObject(object Tarjet)
        {
            // Produces the "name: value" strings that the logging methods split at the first
            // colon. Null input returns null. Arrays are flattened: each element becomes one
            // string that joins that element's own property lines.
            string[] res = null;
            if (Tarjet == null)
                return res;
            // The base type of every array type is System.Array, so any array takes this branch,
            // and the element strings are built by recursion.
            if (Tarjet.GetType().BaseType.Equals(typeof(System.Array)))
            {
                // The result has one entry per array element. Elements that are arrays themselves
                // are flattened into a single string by the same recursion.
                res = new string[((System.Array)Tarjet).Length];
                int i = 0;
                foreach (object other in (Array)Tarjet)
                {
                    res[i] = String.Concat(GetParamsFromObject(other));
                    i++;
                }
            }
            else
            {
                // One slot is reserved per public property. A property whose getter throws is
                // skipped without advancing i, so later entries move up and the array ends with
                // one null per skipped property.
                PropertyInfo[] infos = Tarjet.GetType().GetProperties();
                res = new string[infos.Length];
                int i = 0;
                foreach (PropertyInfo info in infos)
                {
                    try
                    {
                        // Convert.ToString turns a null value into an empty string. The trailing
                        // newline ends up in the value part when the logging methods split at the
                        // colon.
                        string value = info.Name + ": " + Convert.ToString(info.GetValue(Tarjet, null)) + "\n";
                        res[i] = value;
                        i++;
                    }
                    catch
                    { }
                }
            }
            return res;
        }

        /// <summary>
        /// Obtiene la información básica del Medicamento.
        /// </summary>
        /// <param name="CNMedicamento">CN del medicamento a obtener la información.</param>
        /// <returns>Objeto con la información básica sobre el medicamento.</returns>
        public static valsaVia.CMedicineBasicInfo GetMedicamento(SessionContext Context, string CNMedicamento)
        {
            // Codes longer than six characters are cut to their first six, so "6543210" becomes
            // "654321", before the medicine is loaded from the configured database. A null code
            // throws on Length.
            if (CNMedicamento.Length > 6) CNMedicamento = CNMedicamento.Substring(0, 6);
            return new valsaVia.CMedicineBasicInfo(Context.Configuracion.Parametros.CadenaConexionBD, CNMedicamento);
        }

        /// <summary>
        /// Mueve el Splitter que contiene los filtros y Acciones a realizar.
        /// </summary>
        /// <param name="SplitContainer">Control Contenedor.</param>
        /// <param name="MoveButton">Botón que contiene el boton de ocultar mostrar.</param>
        /// <returns>Verdadero si estaba visible y lo ha ocultado, falso si estaba oculto y lo ha mostrado.</returns>
        public static bool GeneralMoveSplitter(SplitContainerControl SplitContainer, SimpleButton MoveButton)
        {
            // blnVisible is true when PanelVisibility is anything other than Both. In that case
            // both panels are shown and true is returned. Otherwise only Panel2 is left visible
            // and false is returned. The button's image and tooltip are switched to match.
            bool blnVisible = SplitContainer.PanelVisibility != SplitPanelVisibility.Both;

            //Si estaba visible.
            if (blnVisible)
            {
                //Cambiamos el panel que es visible.
                SplitContainer.PanelVisibility = SplitPanelVisibility.Both;
                //Cambiamos la imagen por una flecha a la izquierda.
                MoveButton.Image = Properties.Resources.x16NavLeft;
                //Guardamos el texto de ayuda.
                MoveButton.ToolTip = "Ocultar Acciones y Filtros";
            }
            else //Si estaba oculto.
            {
                //Cambiamos el panel que es visible.
                SplitContainer.PanelVisibility = SplitPanelVisibility.Panel2;
                //Cambiamos la imagen por una flecha a la derecha.
                MoveButton.Image = Properties.Resources.x16NavRight;
                //Guardamos el texto de ayuda.
                MoveButton.ToolTip = "Mostrar Acciones y Filtros";
            }
            // True means the side panel has just been shown; false means it has just been hidden.
            return blnVisible;
        }

        /// <summary>
        /// Obtiene la descripción de los errores de eReceta
        /// </summary>
        /// <param name="CodigoErrorEReceta">Código de error recibido.</param>
        public static string DescripcionErrorEReceta(string CodigoErrorEReceta)
        {
            // Only the empty code has a fixed text. Every other code, null included, reaches the
            // default branch and is echoed inside the "Código de Error Desconocido" text.
            string Res = string.Empty;
            switch (CodigoErrorEReceta)
            {
                case "":
                    Res = "No se devolvió Ningún Código de Error.";
                    break;
                default:
                    Res = "Código de Error Desconocido: '" + CodigoErrorEReceta + "'";
                    break;
            }
            return Res;
        }

        /// <summary>
        /// Realiza la gestión de errores ocurridos, mostrando al usuario el mensaje de error recibido del servidor.
        /// </summary>
        /// <param name="CodigoErrorDispensacion">Código de error recibido del servidor.</param>
        public static void GestionarError(string CodigoErrorDispensacion)
        {
            // Null or empty codes show nothing. Any other text is shown to the user as received,
            // with no lookup through DescripcionErrorEReceta.
            if (string.IsNullOrEmpty(CodigoErrorDispensacion)) return;
            CMessageFunctions.ShowExtErrorMessage(GlobalProperties.STR_MESSAGEBOX_PRETITLE, "Mensaje de Error: " + CodigoErrorDispensacion, "Error en Solicitud");
        }

        #region " Gestión del Proceso de Llamada "
        /// <summary>
        /// Inicia el Proceso de Llamada.
        /// </summary>
        public static void IniciarProcesoLlamada()
        {
            // Same as the overload below, with a generic "communication in progress" message.
            IniciarProcesoLlamada("Comunicación con el Servidor en Curso...");
        }

        /// <summary>
        /// Inicia el Proceso de Llamada.
        /// </summary>
        public static void IniciarProcesoLlamada(string Mensaje)
        {
            // Calls made while a window is already set are ignored: neither a second window nor
            // the new message is shown.
            if (FProgresConsulta == null)
            {
                FProgresConsulta = new Animacion();
            }
            else
            {
                return;
            }

            // The window is opened through ShowThreaded with the wheel animation, a title and the
            // message. Application.DoEvents then lets this thread process pending window messages
            // before the caller goes on to the request.
            FProgresConsulta.ShowThreaded(Animacion.TipoAnimacion.Rueda, "Llamando al Servicio", Mensaje, 0.6, FormStartPosition.CenterScreen, new Point());
            Application.DoEvents();
        }

        /// <summary>
        /// Finaliza el Proceso de Llamada.
        /// </summary>
        public static void FinalizarProcesoLlamada()
        {
            // Every call waits one second before closing, even when no window is open. The field
            // is reset only when Close succeeds; if Close throws, the field stays set, and later
            // IniciarProcesoLlamada calls return without opening a window.
            System.Threading.Thread.Sleep(1000);
            if (FProgresConsulta != null)
            {
                try
                {
                    FProgresConsulta.Close();
                    FProgresConsulta = null;
                }
                catch { }
            }
        }
        #endregion

        /// <summary>
        /// Gestionar los mensajes de error que recibimos.
        /// </summary>
        /// <param name="Message">Mensaje de error.</param>
        /// <param name="ExtendedMessage">Mensaje de error extendido.</param>
        /// <param name="Title">Título del mensaje de error.</param>
        public static void ManageError(SessionContext Context, string Message, string ExtendedMessage, string Title)
        {
            // Shows the extended error dialog with a notify option. Only a Yes answer builds an
            // error report and sends it; any other answer ends the method.
            DialogResult Dres = CMessageFunctions.ShowExtErrorMessageNotify(Message, ExtendedMessage, Title);
            if (Dres == DialogResult.Yes)
            {
                //Notificación al proveedor.
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                InformeError IE = new InformeError();
                // The report header holds the pharmacy name read from the database, the assembly
                // name and its file version. The body is the session's accumulated ErrorList.
                IE.Cabecera = new IECabecera(CBDFarmatic.GetPharmacyName(Context.Configuracion.Parametros.CadenaConexionBD), Assembly.GetExecutingAssembly().GetName().Name, fvi.FileVersion);
                IE.Info = Context.ErrorList;
                IE.Send();
            }
        }

        #region Funciones Privadas

        /// <summary>
        /// Stores a seller's Huella value and encoded PIN in the settings XML, keyed by the Usuario
        /// element's Nombre attribute. A missing file is first created with defaults. A Usuario
        /// with the same name is updated in place; otherwise a new one is appended under the first
        /// Usuarios element. Errors from load to save are swallowed, so a failed save is silent.
        /// </summary>
        internal static void HuellaPinToXml(string Ruta, string IdVendedor, string Huella, string Pin)
        {
            //Comprobar si el fichero existe, sino, lo crea.
            if (!File.Exists(Ruta))
            {
                try
                {
                    // The -1 that CrearXmlConfig returns on failure is not checked here. If
                    // creation failed, the Load below throws, the catch swallows it, and nothing
                    // is saved.
                    CrearXmlConfig(Ruta);
                }
                catch (Exception Ex)
                {
                    throw new Exception("Error al crear el fichero de configuración.", Ex.InnerException);
                }
            }
            XmlDocument XmlDoc = new XmlDocument();
            // With XmlResolver set to null, loading does not fetch external resources referenced
            // by the document.
            XmlDoc.XmlResolver = null;
            bool encontrado = false;
            string Pin16;

            try
            {
                XmlDoc.Load(Ruta);
                //Encriptamos el Pin.
                try
                {
                    // The PIN is encoded by PakMas16 with the numeric seller id as key, and a
                    // non-numeric id falls back to key 0. PinFromXml decodes with int.Parse of the
                    // id and has no such fallback, so for a non-numeric id that decode throws and
                    // PinFromXml returns -1.
                    Pin16 = CBDFarmatic.PakMas16(int.Parse(IdVendedor), Pin);
                }
                catch
                {
                    Pin16 = CBDFarmatic.PakMas16(0, Pin);
                }
                // All Usuario elements in the document are scanned, wherever they sit, not only
                // those under Usuarios.
                XmlNodeList Usuarios = XmlDoc.GetElementsByTagName("Usuario");
                foreach (XmlElement Usuario in Usuarios)
                {
                    string nombre = Usuario.GetAttribute("Nombre");
                    // Names are compared exactly, so a difference in case or spacing counts as a
                    // different seller. Only the first matching element is updated.
                    if (nombre == IdVendedor)
                    {
                        encontrado = true;
                        Usuario.SetAttribute("Huella", Huella);
                        Usuario.SetAttribute("Pin", Pin16);
                        break;
                    }
                }
                if (!encontrado)
                {
                    // If the file has no Usuarios element, the indexer returns null, AppendChild
                    // throws, and the new entry is lost without notice.
                    XmlNode nodoUsuario = XmlDoc.GetElementsByTagName("Usuarios")[0];
                    XmlElement nuevoUsuario = XmlDoc.CreateElement("Usuario");
                    nuevoUsuario.SetAttribute("Nombre", IdVendedor);
                    nuevoUsuario.SetAttribute("Huella", Huella);
                    nuevoUsuario.SetAttribute("Pin", Pin16);
                    nodoUsuario.AppendChild(nuevoUsuario);
                }
                // The whole document is written back, so updated attributes and any new Usuario
                // element are saved together.
                XmlDoc.Save(Ruta);
            }
            catch (Exception)
            {
            }
            finally
            {
                XmlDoc = null;
            }
        }

        /// <summary>
        /// Returns 0 and sets NombreProveedor when the first CryptographicServiceProvider element
        /// has a non-empty valor attribute. Returns -2 when the element or its value is missing or
        /// empty, and -1 when the file cannot be loaded. A newly created default file contains a
        /// provider name, so it yields 0.
        /// </summary>
        internal static short ProviderNameFromXml(string Ruta, ref string NombreProveedor)
        {
            //Comprobar si el fichero existe, sino, lo crea.
            if (!File.Exists(Ruta))
            {
                try
                {
                    CrearXmlConfig(Ruta);
                }
                catch (Exception Ex)
                {
                    throw new Exception("Error al crear el fichero de configuración.", Ex.InnerException);
                }
            }
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;

            try
            {
                XmlDoc.Load(Ruta);
                // Casting a null list item to XmlElement gives null, which the check below
                // handles.
                XmlElement appSetting = (XmlElement)XmlDoc.GetElementsByTagName("CryptographicServiceProvider")[0];
                NombreProveedor = string.Empty;
                if (appSetting != null)
                {
                    // GetAttribute returns an empty string, never null, when the attribute is
                    // absent, so that case ends in -2.
                    NombreProveedor = appSetting.GetAttribute("valor");
                }

                if (!string.IsNullOrEmpty(NombreProveedor))
                {
                    return 0;
                }

                return -2;
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                XmlDoc = null;
            }
        }

        /// <summary>
        /// Returns 0 and sets HuellaCertificado when UsarUltimoCertificado is "1" and the seller
        /// has a non-empty Huella. Returns -2 when the seller is missing or has no Huella, and also
        /// right after a missing file has been created. Returns -3 when reuse is off and -1 on load
        /// errors. HuellaCertificado is cleared only after a successful load, so on -1 and on the
        /// creation -2 it keeps the caller's value.
        /// </summary>
        internal static short HuellaFromXml(string Ruta, string IdVendedor, ref string HuellaCertificado)
        {
            //Comprobar si el fichero existe, sino, lo crea.
            if (!File.Exists(Ruta))
            {
                try
                {
                    CrearXmlConfig(Ruta);
                    return -2;
                }
                catch (Exception Ex)
                {
                    throw new Exception("Error al crear el fichero de configuración.", Ex.InnerException);
                }
            }
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;

            try
            {
                XmlDoc.Load(Ruta);
                // A missing UsarUltimoCertificado element leaves the default "0", which leads to
                // -3.
                XmlElement appSetting = (XmlElement)XmlDoc.GetElementsByTagName("UsarUltimoCertificado")[0];
                string UsarUltHuella = "0";
                if (appSetting != null)
                {
                    UsarUltHuella = appSetting.GetAttribute("valor");
                }

                HuellaCertificado = string.Empty;
                // Only the exact string "1" turns reuse on; values such as "true" or " 1" count as
                // off.
                if (UsarUltHuella == "1")
                {
                    XmlNodeList Usuarios = XmlDoc.GetElementsByTagName("Usuario");
                    foreach (XmlElement Usuario in Usuarios)
                    {
                        string nombre = Usuario.GetAttribute("Nombre");
                        if (nombre == IdVendedor)
                        {
                            // The first Usuario whose Nombre matches is used. An empty Huella on
                            // that element gives -2 even if a later duplicate holds a value.
                            HuellaCertificado = Usuario.GetAttribute("Huella");
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(HuellaCertificado))
                    {
                        return 0;
                    }
                    else
                    {
                        return -2;
                    }
                }
                else
                {
                    return -3;
                }
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                XmlDoc = null;
            }
        }

        /// <summary>
        /// Returns the Nombre attribute of every Usuario element in document order, duplicates
        /// included. Unlike the other readers, it does not create a missing file. Any failure,
        /// including a Usuario without a Nombre attribute, is replaced by a new Exception that
        /// carries no message and no inner exception.
        /// </summary>
        internal static ArrayList GetUsuarios(string sPath)
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;

            try
            {
                XmlDoc.Load(sPath);
                XmlNodeList Usuarios = XmlDoc.GetElementsByTagName("Usuario");
                ArrayList ListaUsuarios = new ArrayList();
                foreach (XmlNode Usuario in Usuarios)
                {
                    ListaUsuarios.Add(Usuario.Attributes["Nombre"].Value.ToString());
                }
                return ListaUsuarios;
            }
            catch (Exception)
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Writes the default settings file: a provider name, reuse of the last certificate and of
        /// the last PIN both set to "1", a stock warning of "0", and an empty Usuarios list. Every
        /// reader and writer in this class depends on these element names. An existing file is
        /// overwritten; any error, such as a missing folder, returns -1 and success returns 0.
        /// </summary>
        internal static short CrearXmlConfig(string RutaFich)
        {
            try
            {
                // StreamWriter writes UTF-8 by default, which matches the encoding declared on the
                // first line.
                StreamWriter archivo = new StreamWriter(RutaFich);
                archivo.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                archivo.WriteLine("<Configuracion>");
                archivo.WriteLine("<appSettings>");
                archivo.WriteLine("<CryptographicServiceProvider valor=\"SafeSign Standard Cryptographic Service Provider\" />");
                archivo.WriteLine("<UsarUltimoCertificado valor=\"1\" />");
                archivo.WriteLine("<UsarUltimoPin valor=\"1\" />");
                archivo.WriteLine("<AvisoStock valor=\"0\" />");
                archivo.WriteLine("</appSettings>");
                archivo.WriteLine("<Usuarios>");
                archivo.WriteLine("</Usuarios>");
                archivo.WriteLine("</Configuracion>");
                archivo.Close();
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Same return codes as HuellaFromXml, driven by UsarUltimoPin: 0 with the decoded PIN, -2
        /// after creating the file or when the seller has no stored PIN, -3 when reuse is off, and
        /// -1 on load errors or when the seller id is not numeric, because int.Parse throws inside
        /// the try.
        /// </summary>
        internal static short PinFromXml(string Ruta, string IdVendedor, ref string Pin)
        {
            //Comprobar si el fichero existe, sino, lo crea.
            if (!File.Exists(Ruta))
            {
                try
                {
                    CrearXmlConfig(Ruta);
                    return -2;
                }
                catch (Exception Ex)
                {
                    throw new Exception("Error al crear el fichero de configuración.", Ex.InnerException);
                }
            }
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;

            try
            {
                XmlDoc.Load(Ruta);
                // A missing UsarUltimoPin element leaves the default "0", which leads to -3.
                XmlElement appSetting = (XmlElement)XmlDoc.GetElementsByTagName("UsarUltimoPin")[0];
                string UsarUltimoPin = "0";
                if (appSetting != null)
                {
                    UsarUltimoPin = appSetting.GetAttribute("valor");
                }

                Pin = string.Empty;
                if (UsarUltimoPin == "1")
                {
                    XmlNodeList Usuarios = XmlDoc.GetElementsByTagName("Usuario");
                    foreach (XmlElement Usuario in Usuarios)
                    {
                        string nombre = Usuario.GetAttribute("Nombre");
                        if (nombre == IdVendedor)
                        {
                            // Decoding uses the numeric seller id as key, the same key
                            // HuellaPinToXml used for encoding when the id is numeric.
                            Pin = CBDFarmatic.UnPakMas16(int.Parse(IdVendedor), Usuario.GetAttribute("Pin"));
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(Pin))
                    {
                        return 0;
                    }
                    else
                    {
                        return -2;
                    }
                }
                else
                {
                    return -3;
                }
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                XmlDoc = null;
            }
        }

        /// <summary>
        /// Right after creating a missing file it returns true, matching the "1" that
        /// CrearXmlConfig writes. Otherwise it returns true only for the exact value "1". Load
        /// errors give false, so a damaged file reads as "do not reuse".
        /// </summary>
        internal static bool GetUseLastCert(string Ruta)
        {
            //Comprobar si el fichero existe, sino, lo crea.
            if (!File.Exists(Ruta))
            {
                try
                {
                    CrearXmlConfig(Ruta);
                    return true;
                }
                catch (Exception Ex)
                {
                    throw new Exception("Error al crear el fichero de configuración.", Ex.InnerException);
                }
            }
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;

            try
            {
                XmlDoc.Load(Ruta);
                // Reads the same element that HuellaFromXml uses to decide between returning a
                // Huella and returning -3.
                XmlElement appSetting = (XmlElement)XmlDoc.GetElementsByTagName("UsarUltimoCertificado")[0];
                string UsarUltHuella = "0";
                if (appSetting != null)
                {
                    UsarUltHuella = appSetting.GetAttribute("valor");
                }

                if (UsarUltHuella == "1")
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                XmlDoc = null;
            }
        }

        /// <summary>
        /// Same rules as GetUseLastCert, applied to the UsarUltimoPin element.
        /// </summary>
        internal static bool GetUseLastPin(string Ruta)
        {
            //Comprobar si el fichero existe, sino, lo crea.
            if (!File.Exists(Ruta))
            {
                try
                {
                    CrearXmlConfig(Ruta);
                    return true;
                }
                catch (Exception Ex)
                {
                    throw new Exception("Error al crear el fichero de configuración.", Ex.InnerException);
                }
            }
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;

            try
            {
                XmlDoc.Load(Ruta);
                XmlElement appSetting = (XmlElement)XmlDoc.GetElementsByTagName("UsarUltimoPin")[0];
                string UsarUltimoPin = "0";
                if (appSetting != null)
                {
                    UsarUltimoPin = appSetting.GetAttribute("valor");
                }

                if (UsarUltimoPin == "1")
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                XmlDoc = null;
            }
        }

        /// <summary>
        /// Updates the valor attribute of the first CryptographicServiceProvider element, or
        /// appends a new one under the first appSettings element when none exists. Errors after the
        /// file check, including a missing appSettings element, are swallowed and leave the file
        /// unchanged.
        /// </summary>
        internal static void ProviderNameToXml(string Ruta, string ProviderName)
        {
            //Comprobar si el fichero existe, sino, lo crea.
            if (!File.Exists(Ruta))
            {
                try
                {
                    CrearXmlConfig(Ruta);
                }
                catch (Exception Ex)
                {
                    throw new Exception("Error al crear el fichero de configuración.", Ex.InnerException);
                }
            }
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            bool setted = false;

            try
            {
                XmlDoc.Load(Ruta);
                // Only the first matching element is updated; any later duplicates keep their old
                // value. ProviderNameFromXml also reads only the first.
                XmlNodeList Certi = XmlDoc.GetElementsByTagName("CryptographicServiceProvider");
                if (Certi.Count > 0)
                {
                    XmlElement nodoUsarUltimoCertificado = (XmlElement)Certi[0];
                    nodoUsarUltimoCertificado.SetAttribute("valor", ProviderName);
                    setted = true;
                }

                if (!setted)
                {
                    XmlNode nodoAppSettings = XmlDoc.GetElementsByTagName("appSettings")[0];
                    XmlElement nuevoUsarUltimoCertificado = XmlDoc.CreateElement("CryptographicServiceProvider");
                    nuevoUsarUltimoCertificado.SetAttribute("valor", ProviderName);
                    nodoAppSettings.AppendChild(nuevoUsarUltimoCertificado);
                }

                XmlDoc.Save(Ruta);
            }
            catch (Exception)
            {
            }
            finally
            {
                XmlDoc = null;
            }
        }

        /// <summary>
        /// Stores Valor as "1" or "0" in UsarUltimoCertificado, creating the element under
        /// appSettings if it is absent. Those are the only values GetUseLastCert and HuellaFromXml
        /// test, so writing any other text would read as off.
        /// </summary>
        internal static void SetUseLastCert(string Ruta, bool Valor)
        {
            //Comprobar si el fichero existe, sino, lo crea.
            if (!File.Exists(Ruta))
            {
                try
                {
                    CrearXmlConfig(Ruta);
                }
                catch (Exception Ex)
                {
                    throw new Exception("Error al crear el fichero de configuración.", Ex.InnerException);
                }
            }
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            bool setted = false;

            try
            {
                XmlDoc.Load(Ruta);
                XmlNodeList UsarUltimoCertificados = XmlDoc.GetElementsByTagName("UsarUltimoCertificado");
                if (UsarUltimoCertificados.Count > 0)
                {
                    XmlElement nodoUsarUltimoCertificado = (XmlElement)UsarUltimoCertificados[0];
                    nodoUsarUltimoCertificado.SetAttribute("valor", Valor ? "1" : "0");
                    setted = true;
                }

                if (!setted)
                {
                    XmlNode nodoAppSettings = XmlDoc.GetElementsByTagName("appSettings")[0];
                    XmlElement nuevoUsarUltimoCertificado = XmlDoc.CreateElement("UsarUltimoCertificado");
                    nuevoUsarUltimoCertificado.SetAttribute("valor", Valor ? "1" : "0");
                    nodoAppSettings.AppendChild(nuevoUsarUltimoCertificado);
                }

                XmlDoc.Save(Ruta);
            }
            catch (Exception)
            {
            }
            finally
            {
                XmlDoc = null;
            }
        }

        /// <summary>
        /// Same as SetUseLastCert for UsarUltimoPin, the element read by GetUseLastPin and
        /// PinFromXml.
        /// </summary>
        internal static void SetUseLastPin(string Ruta, bool Valor)
        {
            //Comprobar si el fichero existe, sino, lo crea.
            if (!File.Exists(Ruta))
            {
                try
                {
                    CrearXmlConfig(Ruta);
                }
                catch (Exception Ex)
                {
                    throw new Exception("Error al crear el fichero de configuración.", Ex.InnerException);
                }
            }
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            bool setted = false;

            try
            {
                XmlDoc.Load(Ruta);
                XmlNodeList UsarUltimoPins = XmlDoc.GetElementsByTagName("UsarUltimoPin");
                if (UsarUltimoPins.Count > 0)
                {
                    XmlElement nodoUsarUltimoPin = (XmlElement)UsarUltimoPins[0];
                    nodoUsarUltimoPin.SetAttribute("valor", Valor ? "1" : "0");
                    setted = true;
                }

                if (!setted)
                {
                    XmlNode nodoAppSettings = XmlDoc.GetElementsByTagName("appSettings")[0];
                    XmlElement nuevoUsarUltimoPin = XmlDoc.CreateElement("UsarUltimoPin");
                    nuevoUsarUltimoPin.SetAttribute("valor", Valor ? "1" : "0");
                    nodoAppSettings.AppendChild(nuevoUsarUltimoPin);
                }

                XmlDoc.Save(Ruta);
            }
            catch (Exception)
            {
            }
            finally
            {
                XmlDoc = null;
            }
        }

        /// <summary>
        /// Parses the observations field of a dispensation. An optional "/IdDispensacion:value/"
        /// marker is extracted into IdDispensacion and removed. What remains is either
        /// "Origen|DescripcionOrigen|Observaciones" or plain text. Any parse error resets all
        /// outputs to their defaults and returns an empty string.
        /// </summary>
        internal static string GetCamposObservaciones(ref string Origen, ref string DescripcionOrigen, ref string IdDispensacion, string CampoObservaciones)
        {
            string Observaciones = string.Empty;
            string strCadena = string.Empty;
            // Origen is set before any parsing, so even a null or empty field leaves it as "SNS".
            // DescripcionOrigen and IdDispensacion keep the caller's values in that case.
            Origen = "SNS"; //Por defecto.

            try
            {
                if (!string.IsNullOrEmpty(CampoObservaciones))
                {
                    // The marker is found regardless of case; the offset 16 is the length of
                    // "/IDDISPENSACION:". For "x/IdDispensacion:77/y" the id is "77". Without a
                    // closing "/", everything after the colon becomes the id.
                    if (CampoObservaciones.ToUpper().IndexOf("/IDDISPENSACION:") != -1)
                    {
                        strCadena = CampoObservaciones.Substring(CampoObservaciones.ToUpper().IndexOf("/IDDISPENSACION:") + 16);
                        if (strCadena.IndexOf("/") != -1)
                        {
                            IdDispensacion = strCadena.Substring(0, strCadena.IndexOf("/"));
                        }
                        else
                        {
                            IdDispensacion = strCadena;
                        }
                        // The removal uses the exact casing "/IdDispensacion:" and needs a closing
                        // "/", so a marker written in another case, or one at the very end without
                        // a slash, stays in the observations text.
                        CampoObservaciones = CampoObservaciones.Replace("/IdDispensacion:" + IdDispensacion + "/", string.Empty);
                    }

                    // Trim removes carriage returns only at the two ends. With a "|", fields 0, 1
                    // and 2 become Origen, DescripcionOrigen and Observaciones, so "X|Desc|nota"
                    // gives "X", "Desc" and "nota". Text with only one "|" has no third field; the
                    // index throws and the catch resets everything. Fields after the third are
                    // dropped.
                    string s2 = CampoObservaciones.Trim(new char[] { '\r' });
                    if (s2.IndexOf('|') != -1)
                    {
                        DescripcionOrigen = s2.Split('|')[1];
                        Origen = s2.Split('|')[0];
                        Observaciones = s2.Split('|')[2];
                    }
                    else
                    {
                        Observaciones = s2;
                    }
                }
            }
            catch
            {
                Observaciones = string.Empty;
                Origen = "SNS";
                IdDispensacion = string.Empty;
                DescripcionOrigen = string.Empty;
            }

            return Observaciones;
        }
        #endregion

        /// <summary>
        /// Obtiene los datos de la farmacia de la configuración.
        /// </summary>
        public static void GetInfoFarmacia(string CadenaConexionBD, ref string codfarmacia, ref string nombre, ref string nif)
        {
            // Reads three values from the "Datos Farmacia" parameter section, in order and under
            // one shared catch. If the second read fails, the first value has already been
            // assigned and the others keep the caller's values.
            string seccion = "Datos Farmacia";
            try
            {
                codfarmacia = CBDFarmaticBase.GetFarmaticParam(seccion, "FarmaciaCodigo", CadenaConexionBD).ToString();
                nombre = CBDFarmaticBase.GetFarmaticParam(seccion, "FarmaciaNombre", CadenaConexionBD).ToString();
                nif = CBDFarmaticBase.GetFarmaticParam(seccion, "FarmaciaNif", CadenaConexionBD).ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Genera una clave de la longitud indicada.
        /// </summary>
        public static string GetUniqueKey(int length)
        {
            // Builds the key from the hexadecimal form of GUID-string hash codes, each 1 to 8
            // characters long, and appends them until the length is reached. The result is then
            // cut to exactly length characters. For a positive length the range check below cannot
            // fail. For zero or a negative length the loop does not run, and the empty key throws
            // ArgumentException.
            string key = string.Empty;
            while (key.Length < length)
            {
                // A negative hash code is formatted as its 8-digit two's-complement hex, so every
                // piece contains only characters 0-9 and a-f.
                key += Guid.NewGuid().ToString().GetHashCode().ToString("x");
            }
            if (length <= 0 || length > key.Length)
            {
                throw new ArgumentException("Length must be between 1 and " + key.Length);
            }
            return key.Substring(0, length);
        }

        public static byte[] StringToBytes(string cadena)
        {
            // ASCIIEncoding replaces every character outside 0–127, such as "ñ" or accented
            // vowels, with "?" (byte 63), so the byte count always equals the string length.
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetBytes(cadena);
        }

        internal static void DetailedRegister(SessionContext Context, DetailedRegisterType Tipo, string XMLData)
        {
            try
            {
                // Stamps the entry with DateTime.Now and hands it to the full overload. Exceptions
                // are swallowed here as well.
                DetailedRegister(Context, Tipo, XMLData, DateTime.Now);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Null and empty both map to the shared no-information text; a string of only spaces is
        /// returned as it is.
        /// </summary>
        internal static string NullString2NoInfoText(string p_Cadena)
        {
            if (!string.IsNullOrEmpty(p_Cadena))
            {
                return p_Cadena;
            }
            return GlobalProperties.STR_NOINFO_TEXT;
        }

        public static void DetailedRegister(SessionContext Context, DetailedRegisterType Tipo, string XMLData, DateTime Fecha)
        {
            try
            {
                // Tipo is cast by numeric value to the registry's detailed type and passed along
                // with the configured RegistroDetallado flag. Any error is discarded.
                Context.Registro.DetailedRegister((valsaVia.Log.Registro.REGISTRYTYPEDETAILED)Tipo, null, null, XMLData, Context.Configuracion.Parametros.RegistroDetallado);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Obtiene la ip y el puerto de acceso al API para las sesiones de Terminal Server.
        /// </summary>
        public static bool GetPort(SessionContext pContext)
        {
            // Outside a Terminal Server session the port is set to 4444, Ip is left untouched, and
            // the method returns true. Inside a session the Ip and Puerto values stored under
            // RUTA_REGISTRO_TERMINAL_SERVER are used when both are present; otherwise the user may
            // open Frm_Puerto. The method returns false when the user declines, cancels the form
            // or an error occurs.
            bool res = false;
            Frm_Puerto frmPuerto = null;
            // SystemInformation.TerminalServerSession is true when the process runs in a remote
            // desktop session.
            if (!SystemInformation.TerminalServerSession)
            {
                pContext.Puerto = "4444";
                return true;
            }
            try
            {
                // Registry.GetValue returns null when the key or value is missing. A value stored
                // with a non-string type makes the string cast throw; the catch then logs the
                // error and forces port 4444.
                string ip = (string)Registry.GetValue(RUTA_REGISTRO_TERMINAL_SERVER, "Ip", null);
                string puerto = (string)Registry.GetValue(RUTA_REGISTRO_TERMINAL_SERVER, "Puerto", null);
                if (string.IsNullOrEmpty(ip) || string.IsNullOrEmpty(puerto))
                {
                    if (CMessageFunctions.ShowAskingMessage("Se ha detectado que se está ejecutando una sesión Terminal Server y el usuario actual no está configurado para esta operatoria.\n\n¿Desea configurarlo ahora?", "Configurar Terminal Server", MessageBoxDefaultButton.Button1))
                    {
                        // Only a dialog result of OK counts as configured. Whatever happens, the
                        // form is disposed in the finally block.
                        frmPuerto = new Frm_Puerto(pContext);
                        if (frmPuerto.ShowDialog() != DialogResult.OK)
                        {
                            CMessageFunctions.ShowErrorMessage("Finalmente no se ha configurado el puerto para Terminal Server, se utilizará el puerto por defecto 4444 y la ip de localhost'.", "Cancelado");
                        }
                        else
                        {
                            res = true;
                        }
                    }
                }
                else
                {
                    // Both values come from the registry as they are stored, without checking that
                    // the port is numeric.
                    pContext.Ip = ip;
                    pContext.Puerto = puerto;
                    res = true;
                }
            }
            catch (Exception Ex)
            {
                EventRegister(pContext, RegisterType.ErrorInesperado, "CUtilReceta", "GetPort", "Ha ocurrido un error inesperado al obtener la información de acceso al API guardada en el registro.", null, Ex);
                // Only the error path sets the default port. When the user declines or cancels,
                // Puerto keeps whatever it held before.
                pContext.Puerto = "4444";
                res = false;
            }
            finally
            {
                if (frmPuerto != null)
                    frmPuerto.Dispose();
            }
            // In a session this returns true only if the port was read or configured.
            return res;
        }

        public static bool EsTratadaComoRecetaBlanca(qualeRex.Model.CreditoPrescripcion creditoPres)
        {
            return EsTratadaComoRecetaBlanca(creditoPres, TipoPeticion.Todo);
        }

        /// <summary>
        /// Indica si la prescripción debe tratarse como receta blanca según el tipo de petición.
        /// </summary>
        public static bool EsTratadaComoRecetaBlanca(qualeRex.Model.CreditoPrescripcion creditoPres, TipoPeticion t)
        {
            bool res;
            try
            {
                // Three of four independent flags, each guarded against null along its path. The
                // first says the credit is financed as BLANCA. The second says a prescribed
                // product exists in the reference database (ExisteEnBda) and is flagged
                // ExcluidoSS. The third makes the same check on the dispensed medicine.
                bool esCreditoBlanca = creditoPres != null && creditoPres.credito != null && API_NCD_ComunV3.tipoFinanciacionCredito.BLANCA.Equals(creditoPres.credito.tipoFinanciacion);
                bool esPrescritoExcluido = creditoPres != null && creditoPres.credito != null && creditoPres.credito.elementoPrescrito != null && creditoPres.credito.elementoPrescrito.tipoElemento != null && creditoPres.credito.elementoPrescrito.tipoElemento.esProducto && creditoPres.MedicamentoPRESCRITO != null && creditoPres.MedicamentoPRESCRITO.ExtendedInfo != null && creditoPres.MedicamentoPRESCRITO.ExtendedInfo.ExisteEnBda && creditoPres.MedicamentoPRESCRITO.ExtendedInfo.ExcluidoSS;
                bool esDispensadoExcluido = creditoPres != null && creditoPres.MedicamentoDISPENSADO != null && creditoPres.MedicamentoDISPENSADO.ExtendedInfo != null && creditoPres.MedicamentoDISPENSADO.ExtendedInfo.ExisteEnBda && creditoPres.MedicamentoDISPENSADO.ExtendedInfo.ExcluidoSS;
                // The fourth flag marks a voluntary case: a Diligencia with motivo code "OTR" and
                // observations exactly "[aportacion100%]". The same marker is matched in
                // ObtenerRegimenPrescripcion.
                bool esVoluntaria = creditoPres != null && creditoPres.MedicamentoDISPENSADO != null && creditoPres.MedicamentoDISPENSADO.ExtendedInfo != null && creditoPres.Diligencia != null && creditoPres.Diligencia.motivo.codigo == "OTR" && creditoPres.Diligencia.observaciones == "[aportacion100%]";

                switch (t)
                {
                    case TipoPeticion.Credito:
                        res = esCreditoBlanca;
                        break;
                    case TipoPeticion.Dispensado:
                        res = esDispensadoExcluido;
                        break;
                    case TipoPeticion.Prescrito:
                        res = esPrescritoExcluido;
                        break;
                    case TipoPeticion.Voluntaria:
                        res = esVoluntaria;
                        break;
                    default:
                        res = esCreditoBlanca || esPrescritoExcluido || esDispensadoExcluido || esVoluntaria;
                        break;
                }
            }
            catch (Exception Ex)
            {
                // With a null creditoPres every flag above is simply false and no exception
                // occurs. This catch is therefore reached only when a property access fails on a
                // non-null object.
                EventRegister(creditoPres.Context, RegisterType.ErrorInesperado, "CUtilReceta", "EsTratadaComoRecetaBlanca", string.Format("Ha ocurrido un error inesperado al intentar obtener la información sobre la prescripción {0}.", creditoPres.IdCredito), Ex);
                CMessageFunctions.ShowErrorMessage(string.Format("Ha ocurrido un error inesperado al intentar obtener la información sobre la prescripción {0}.\n\n{1}", creditoPres.IdCredito, Ex.Message), "Error Acceso Propiedades");
                // After logging and showing the message, the exception is thrown again, so callers
                // still have to handle it.
                throw Ex;
            }
            return res;
        }

        /// <summary>
        /// Obtiene la cadena de regímenes de la prescripción (tipo de producto, TSI y financiación).
        /// </summary>
        public static string ObtenerRegimenPrescripcion(qualeRex.Model.CreditoPrescripcion pPres)
        {
            // Builds a "|"-separated code from a product letter (M, D, E or F, empty for other
            // classes), a TSI code from the session's co-payment data and a financing letter. A
            // "B" financing takes precedence and gives "product|B". Otherwise, missing co-payment
            // data gives "product|ST|financing", and any other case gives "product|TSI". Errors
            // are logged and return an empty string.
            string res;
            try
            {
                string regimenProducto = string.Empty;
                string regimenTsi = string.Empty;
                string regimenFinanciacion = string.Empty;

                // The product letter stays empty when the credit or its prescribed element is
                // missing, or when the class is not one of the four listed.
                if (pPres != null && pPres.credito != null && pPres.credito.elementoPrescrito != null)
                {
                    switch (pPres.credito.elementoPrescrito.tipo)
                    {
                        case API_NCD_ComunV3.tipoClaseProducto.MEDICAMENTO:
                            regimenProducto = "M";
                            break;
                        case API_NCD_ComunV3.tipoClaseProducto.DIETOTERAPICO:
                            regimenProducto = "D";
                            break;
                        case API_NCD_ComunV3.tipoClaseProducto.EFECTO_Y_ACCESORIOS:
                            regimenProducto = "E";
                            break;
                        case API_NCD_ComunV3.tipoClaseProducto.FORMULA:
                            regimenProducto = "F";
                            break;
                    }
                }

                // The TSI text is trimmed and matched exactly: "TSI 003" and "F 003" both give T3.
                // "NOFAR" sets financing "B" instead of a TSI. Any unlisted text leaves the TSI
                // empty, which gives a result like "M|". A null TSI throws, and the catch returns
                // an empty string.
                if (pPres.Context.DatosCopago != null)
                {
                    switch (pPres.Context.DatosCopago.TSI.Trim())
                    {
                        case "TSI 001":
                            regimenTsi = "T1";
                            break;
                        case "TSI 002":
                            regimenTsi = "T2";
                            break;
                        case "TSI 003":
                        case "F 003":
                            regimenTsi = "T3";
                            break;
                        case "TSI 004":
                        case "F 004":
                            regimenTsi = "T4";
                            break;
                        case "TSI 005":
                            regimenTsi = "T5";
                            break;
                        case "TSI 006":
                            regimenTsi = "T6";
                            break;
                        case "NOFAR":
                            regimenFinanciacion = "B";
                            break;
                    }
                }
                else
                {
                    // Missing co-payment data is the only case that produces "ST", and it selects
                    // the three-part output below.
                    regimenTsi = "ST";
                }

                // Medicine details are loaded on demand while ExtendedInfo is still null. A
                // prescribed product flagged ExcluidoSS forces "B". The dispensed medicine is
                // checked only when the prescribed one did not already give "B".
                if (pPres.credito.elementoPrescrito.tipoElemento.esProducto && pPres.MedicamentoPRESCRITO != null)
                {
                    if (pPres.MedicamentoPRESCRITO.ExtendedInfo == null)
                    {
                        pPres.MedicamentoPRESCRITO.LoadExtendedInfo();
                    }
                    if (pPres.MedicamentoPRESCRITO.ExtendedInfo != null && pPres.MedicamentoPRESCRITO.ExtendedInfo.ExcluidoSS)
                    {
                        regimenFinanciacion = "B";
                    }
                }

                if (string.IsNullOrEmpty(regimenFinanciacion) && pPres.MedicamentoDISPENSADO != null)
                {
                    if (pPres.MedicamentoDISPENSADO.ExtendedInfo == null)
                    {
                        pPres.MedicamentoDISPENSADO.LoadExtendedInfo();
                    }
                    if (pPres.MedicamentoDISPENSADO.ExtendedInfo != null && pPres.MedicamentoDISPENSADO.ExtendedInfo.ExcluidoSS)
                    {
                        regimenFinanciacion = "B";
                    }
                }

                // The credit's own financing type is the last source. VERDE gives "V", ROJA gives
                // "R", and every other value, BLANCA included, gives "B". For example, "TSI 002"
                // with a VERDE credit and nothing excluded gives "M|T2"; the "V" shows only in the
                // ST form, such as "M|ST|V".
                if (string.IsNullOrEmpty(regimenFinanciacion) && pPres != null && pPres.credito != null)
                {
                    switch (pPres.credito.tipoFinanciacion)
                    {
                        case API_NCD_ComunV3.tipoFinanciacionCredito.VERDE:
                            regimenFinanciacion = "V";
                            break;
                        case API_NCD_ComunV3.tipoFinanciacionCredito.ROJA:
                            regimenFinanciacion = "R";
                            break;
                        default:
                            regimenFinanciacion = "B";
                            break;
                    }
                }

                // A resident-patient session with the voluntary Diligencia marker overrides
                // everything with "B". When UtilizarPacienteResidenciado has no value, this step
                // is skipped.
                if (pPres.Context.UtilizarPacienteResidenciado.HasValue)
                {
                    if (pPres.Context.UtilizarPacienteResidenciado.Value && pPres.Diligencia != null && pPres.Diligencia.motivo.codigo == "OTR" && pPres.Diligencia.observaciones == "[aportacion100%]")
                    {
                        regimenFinanciacion = "B";
                    }
                }

                // Precedence of the output: "B" financing first, then missing co-payment data
                // ("ST"), then the plain TSI form. In the TSI form any "V" or "R" is dropped.
                if ("B".Equals(regimenFinanciacion))
                {
                    res = regimenProducto + "|" + regimenFinanciacion;
                }
                else if ("ST".Equals(regimenTsi))
                {
                    res = regimenProducto + "|" + regimenTsi + "|" + regimenFinanciacion;
                }
                else
                {
                    res = regimenProducto + "|" + regimenTsi;
                }
            }
            catch (Exception Ex)
            {
                EventRegister(pPres.Context, RegisterType.ErrorInesperado, "CUtilReceta", "ObtenerRegimenPrescripcion", string.Format("Ha ocurrido un error al tratar de obtener los regímenes de la Prescripción {0}.", pPres.IdCredito), Ex);
                res = string.Empty;
            }
            return res;
        }

        /// <summary>
        /// Comprueba si el artículo del grupo indicado es EFG, avisando en caso contrario si así está configurado.
        /// </summary>
        public static bool ConsultarEFG(SessionContext ptIn_Context, string ptIn_IdGrupoGen, string ptIn_IdArticu)
        {
            // The warning parameter is read before the arguments are checked, so it is read even
            // when the method returns false because an id is empty.
            string avisoNoEFG = CBDFarmaticBase.GetFarmaticParam("Grupos P.Menor", "AvisoPrecioMenorNoEFG", ptIn_Context.Configuracion.Parametros.CadenaConexionBD).ToString();
            // Returns false when either id is empty, or when the article is found in the group and
            // is not EFG (with an alert if one is configured). Returns true when it is EFG, and
            // also when the query finds no row for that group and article.
            if (!string.IsNullOrEmpty(ptIn_IdGrupoGen) && !string.IsNullOrEmpty(ptIn_IdArticu))
            {
                valsaVia.CMedicineBasicInfo medicamento = new valsaVia.CMedicineBasicInfo(ptIn_Context.Configuracion.Parametros.CadenaConexionBD, ptIn_IdArticu);
                // The article id is replaced by the code that CMedicineBasicInfo resolves, and the
                // query below uses that code.
                ptIn_IdArticu = medicamento.Codigo;

                StringBuilder strQuery = new StringBuilder();
                // An ArticuAux.EFG value overrides the reference table: 1 means "EFG" and 0 means
                // empty. ESPEPARA.EFG decides only when the ArticuAux value is null.
                strQuery.AppendLine("SELECT G.IdArticu, ");
                strQuery.AppendLine("Case  ");
                strQuery.AppendLine("When Ax.EFG IS NULL then ");
                strQuery.AppendLine("  Case  ");
                strQuery.AppendLine("  when C.EFG = 'EFG' then 'EFG' ");
                strQuery.AppendLine("   else '' ");
                strQuery.AppendLine("  end  ");
                strQuery.AppendLine("Else  ");
                strQuery.AppendLine("  Case  ");
                strQuery.AppendLine("   When Ax.Efg=1 THEN 'EFG' ");
                strQuery.AppendLine("   When Ax.Efg=0 THEN '' ");
                strQuery.AppendLine("  end ");
                strQuery.AppendLine("End as EFG  ");
                strQuery.AppendLine("FROM Genearti G ");
                strQuery.AppendLine("LEFT JOIN CONSEJO..ESPEPARA C ON C.Codigo = G.IdArticu ");
                strQuery.AppendLine("LEFT JOIN ArticuAux Ax on G.IdArticu = Ax.CodigoArt ");
                strQuery.AppendLine("WHERE G.IdGrupoGen = @IdGrupoGen AND G.IdArticu = @IdArticu");

                List<SqlParameter> parametros = new List<SqlParameter>();
                parametros.Add(new SqlParameter("@IdGrupoGen", ptIn_IdGrupoGen));
                parametros.Add(new SqlParameter("@IdArticu", ptIn_IdArticu));

                DataTable dtResultado = new DataTable();
                // Runs through the shared DbConnection helper with the two parameters; the rows
                // land in dtResultado, which is read by column index below.
                DbConnection.ExecuteExecuteReader(ptIn_Context, strQuery.ToString(), ref dtResultado, parametros);

                // Column 1 is the computed EFG text. The first row alone decides the result.
                if (dtResultado.Rows.Count > 0 && !"EFG".Equals(dtResultado.Rows[0][1].ToString()))
                {
                    // The alert appears only when the parameter reads "TRUE" in any case; the
                    // method returns false either way.
                    if (!string.IsNullOrEmpty(avisoNoEFG) && "TRUE".Equals(avisoNoEFG.ToUpper()))
                    {
                        CMessageFunctions.ShowAlertMessage("El medicamento que se intenta dispensar, no es EFG.\nRecuerde que para prescripciones DOE, se deben\ndispensar medicamentos Genéricos.", "Prescripción DOE: Medicamento no EFG");
                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Comprueba si existe algún artículo EFG en el grupo indicado.
        /// </summary>
        public static bool ConsultarExisteEFG(string ptInCadenaConexionBd, string ptIn_IdGrupoGen)
        {
            // An empty group id skips the query and returns false. Database errors are not caught
            // and reach the caller.
            bool existe = false;
            if (!string.IsNullOrEmpty(ptIn_IdGrupoGen))
            {
                StringBuilder strQuery = new StringBuilder();
                // Counts the group's EFG articles using the same precedence as ConsultarEFG:
                // ArticuAux.EFG = 1, or no ArticuAux value and the reference table marks "EFG".
                strQuery.AppendLine("SELECT Count(G.IdArticu)");
                strQuery.AppendLine("FROM Genearti G ");
                strQuery.AppendLine("    LEFT JOIN CONSEJO..ESPEPARA C ON C.Codigo = G.IdArticu ");
                strQuery.AppendLine("    LEFT JOIN ArticuAux Ax on G.IdArticu = Ax.CodigoArt ");
                strQuery.AppendLine("WHERE");
                strQuery.AppendLine("    (Ax.EFG = 1 OR (AX.EFG IS NULL AND C.EFG = 'EFG'))");
                strQuery.AppendLine("    AND G.IdGrupoGen = @IdGrupoGen");

                SqlDataReader drData = null;
                try
                {
                    // Both using blocks dispose the command and the connection even if the reader
                    // throws; the finally block below disposes the reader.
                    using (SqlConnection cnExe = new SqlConnection(ptInCadenaConexionBd))
                    using (SqlCommand cmdExe = new SqlCommand(strQuery.ToString(), cnExe))
                    {
                        cmdExe.CommandTimeout = 30;
                        cmdExe.Parameters.Add(new SqlParameter("@IdGrupoGen", ptIn_IdGrupoGen));
                        cnExe.Open();
                        drData = cmdExe.ExecuteReader();
                        if (drData.Read())
                        {
                            // COUNT returns an int, so GetInt32 reads it directly, and any count
                            // above zero means at least one EFG article.
                            existe = drData.GetInt32(0) > 0;
                        }
                        drData.Close();
                    }
                }
                finally
                {
                    if (drData != null)
                    {
                        drData.Dispose();
                    }
                    drData = null;
                }
            }
            return existe;
        }

        /// <summary>
        /// Obtiene los artículos EFG en alta del grupo con PVP menor o igual al precio menor indicado, separados por ';'.
        /// </summary>
        internal static string EFGGrupoAltaPVPMenorPrecioGrupo(string pIdGrupo, decimal pPrecioMenor, string pCadenaConexion)
        {
            // The state column and its join are added only when the reference database has the
            // BP_ESTAESPE table, so column 3 exists only then. Without that table, every article
            // counts as active.
            bool blnExisteEstado = CBDFarmatic.GetExisteTablaVista("BP_ESTAESPE", "Consejo", pCadenaConexion);

            StringBuilder strQuery = new StringBuilder();
            strQuery.AppendLine("SELECT G.IdArticu, ");
            strQuery.AppendLine("CASE ");
            strQuery.AppendLine("    WHEN Ax.EFG IS NULL THEN ");
            strQuery.AppendLine("        CASE WHEN C.EFG = 'EFG' THEN 'EFG'");
            strQuery.AppendLine("        ELSE ''");
            strQuery.AppendLine("        END ");
            strQuery.AppendLine("    ELSE ");
            strQuery.AppendLine("        CASE ");
            strQuery.AppendLine("            WHEN Ax.Efg=1 THEN 'EFG'");
            strQuery.AppendLine("            WHEN Ax.Efg=0 THEN ''");
            strQuery.AppendLine("        END ");
            strQuery.AppendLine("    END as EFG, ");
            strQuery.AppendLine("CASE ");
            strQuery.AppendLine("    WHEN A.Pvp is null THEN C.PrecioVenta ");
            strQuery.AppendLine("    ELSE A.Pvp ");
            strQuery.AppendLine("    END as Pvp ");
            if (blnExisteEstado)
            {
                strQuery.AppendLine(",CASE ");
                strQuery.AppendLine("    WHEN B.DESCRIPC = 'ALTA' THEN 'ALTA' ");
                strQuery.AppendLine("    WHEN B.DESCRIPC = 'ALTA NO COMERCIALIZADA' THEN 'ALTA NO COMERC.' ");
                strQuery.AppendLine("    WHEN B.DESCRIPC IS NULL THEN '' ");
                strQuery.AppendLine("    ELSE 'BAJA' ");
                strQuery.AppendLine("    END as EstadoComerc ");
            }
            strQuery.AppendLine("FROM Genearti G ");
            strQuery.AppendLine("   LEFT JOIN CONSEJO..ESPEPARA C ON C.Codigo = G.IdArticu ");
            strQuery.AppendLine("   LEFT JOIN ARTICU A ON A.IdArticu = G.IdArticu ");
            strQuery.AppendLine("   LEFT JOIN ArticuAux Ax ON G.IdArticu = Ax.CodigoArt ");
            if (blnExisteEstado)
            {
                strQuery.AppendLine("    LEFT JOIN Consejo..BP_ESTAESPE B ON C.CODESTA=B.CODESTA ");
            }
            strQuery.AppendLine("WHERE G.IdGrupoGen = @IdGrupo");
            // Articles with either exclusion date set are removed in SQL. EFG status, the price
            // limit and the active state are checked in the loop below.
            strQuery.AppendLine("AND C.FECHAEXCSS IS NULL AND C.FECHAEXCFINANCIACION IS NULL");

            SqlConnection sqlConnection = new SqlConnection();
            SqlCommand sqlCommand = new SqlCommand();
            SqlDataReader dataReader = null;
            string idArticu = "";
            string efg = "";
            string pvp = "";
            string estado = "";
            bool esAlta = true;
            string resultado = "";

            try
            {
                // An empty connection string falls back to the last login's connection string.
                if (string.IsNullOrEmpty(pCadenaConexion))
                {
                    pCadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
                }
                sqlConnection = new SqlConnection(pCadenaConexion);
                sqlCommand = new SqlCommand(strQuery.ToString(), sqlConnection);
                sqlCommand.CommandTimeout = 30;
                sqlCommand.Parameters.AddWithValue("@IdGrupo", pIdGrupo ?? string.Empty);
                sqlConnection.Open();
                dataReader = sqlCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    esAlta = true;
                    // Columns are read by position: 0 is the article id, 1 the EFG text, 2 the
                    // price (the article's own Pvp, or the reference table's PrecioVenta when Pvp
                    // is null), and 3 the state when present.
                    idArticu = dataReader.GetValue(0).ToString();
                    efg = dataReader.GetValue(1).ToString();
                    pvp = dataReader.GetValue(2).ToString();
                    if (blnExisteEstado)
                    {
                        estado = dataReader.GetValue(3).ToString();
                        esAlta = string.IsNullOrEmpty(estado) || estado == "ALTA";
                    }
                    // The result starts with ";", so two qualifying articles give
                    // ";111111;222222". A PVP exactly equal to pPrecioMenor qualifies. A state of
                    // "" or "ALTA" counts as active; "ALTA NO COMERC." and "BAJA" do not.
                    // decimal.Parse uses the current culture, and an empty or unparsable price
                    // makes the catch return "" for the whole group.
                    if (efg == "EFG" && decimal.Parse(pvp) <= pPrecioMenor)
                    {
                        if (esAlta)
                        {
                            resultado = resultado + ";" + idArticu;
                        }
                    }
                }
            }
            catch
            {
                resultado = "";
            }
            finally
            {
                if (dataReader != null && !dataReader.IsClosed)
                {
                    dataReader.Close();
                }
                sqlConnection.Close();
                sqlCommand = null;
                dataReader = null;
            }
            return resultado;
        }

        /// <summary>
        /// Obtiene el número de unidades del envase del artículo.
        /// </summary>
        internal static int ObtenerTamañoEnvase(string pCadenaConexion, string pCodigoArticulo, bool pEsPrescripcionPA)
        {
            // Returns -1 when, for a PA prescription, no lower-price group names the code, and
            // also when the article has no row. Otherwise it returns the units from the reference
            // table: Unidades for type "E", ESPUNIE1 for other types, and 0 when that value is
            // null. Errors are wrapped with the method name and thrown again.
            int unidades = -1;
            StringBuilder strQuery = new StringBuilder();
            strQuery.AppendLine("SELECT COALESCE(CASE WHEN TIPO = 'E' THEN Unidades ELSE ESPUNIE1\tEND, '0') as Unidades");
            strQuery.AppendLine("FROM CONSEJO..ESPEPARA C ");
            strQuery.AppendLine("WHERE");
            strQuery.AppendLine("    Codigo = @IdArticulo");

            SqlDataReader drData = null;
            valsaVia.CMedicineBasicInfo medicamento = new valsaVia.CMedicineBasicInfo(pCadenaConexion);
            try
            {
                if (pEsPrescripcionPA)
                {
                    // For PA prescriptions the code is swapped for an article of the lower-price
                    // group whose description names it. Otherwise LoadEF resolves the code that is
                    // queried.
                    if (!ObtenerCNPertenecienteGrupoPrecioMenor(ref pCodigoArticulo, pCadenaConexion))
                    {
                        return -1;
                    }
                }
                else
                {
                    medicamento.LoadEF(pCodigoArticulo);
                    pCodigoArticulo = medicamento.Codigo;
                }

                // The using blocks dispose the connection and the command on every path, including
                // the early exception; the finally block disposes the reader.
                using (SqlConnection cnExe = new SqlConnection(pCadenaConexion))
                using (SqlCommand cmdExe = new SqlCommand(strQuery.ToString(), cnExe))
                {
                    cmdExe.CommandTimeout = 30;
                    cmdExe.Parameters.Add(new SqlParameter("@IdArticulo", pCodigoArticulo));
                    cnExe.Open();
                    drData = cmdExe.ExecuteReader();
                    if (drData.Read())
                    {
                        unidades = drData.GetInt32(0);
                    }
                    drData.Close();
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("ObtenerTamañoEnvase:\n" + Ex.Message, Ex);
            }
            finally
            {
                if (drData != null)
                {
                    drData.Dispose();
                }
                drData = null;
                medicamento = null;
            }
            return unidades;
        }

        /// <summary>
        /// Comprueba si el medicamento prescrito y el dispensado tienen el mismo principio activo, cantidad, unidad y forma farmacéutica.
        /// </summary>
        internal static bool EsMismoPrincipioActivo(string pCodigoPrescrito, string pCodigoDispensado, string pCadenaConexionBD, bool pEsPrescripcionMarca)
        {
            // Compares the prescribed and dispensed articles by one composition row each: active
            // ingredient, amount, unit and pharmaceutical form. Empty inputs return false. Each
            // article must first have at least one composition row, or the method returns false.
            // Errors are wrapped with the method name and thrown again.
            bool blnResult = false;
            // UNION removes identical rows, so one row back means the two selected rows match in
            // all four columns, and two rows mean they differ.
            string strQuery = "SELECT TOP 1 C.Pactivo, C.Cantidad, C.UNIDAD, E.FORMAFARMACEUTICA FROM consejo..compos C, Consejo..ESPEPARA E WHERE C.CODIGO = E.CODIGO AND C.CODIGO = @CodigoPrescrito " +
                              "UNION SELECT TOP 1 C.Pactivo, C.Cantidad, C.UNIDAD, E.FORMAFARMACEUTICA FROM consejo..compos C, Consejo..ESPEPARA E WHERE C.CODIGO = E.CODIGO AND C.CODIGO = @CodigoDispensado";
            SqlDataReader drData = null;
            short numFilas = 0;
            string strQueryCount = "SELECT COUNT(C.CODIGO) FROM consejo..compos C, Consejo..ESPEPARA E WHERE C.CODIGO = E.CODIGO AND C.CODIGO = @Codigo";
            valsaVia.CMedicineBasicInfo medicamento = new valsaVia.CMedicineBasicInfo(pCadenaConexionBD);
            try
            {
                // A fixed set of prescribed codes paired with a fixed set of dispensed codes
                // returns false at once, before any database access.
                if (pCodigoPrescrito == "679945" || pCodigoPrescrito == "679946" || pCodigoPrescrito == "695767" || pCodigoPrescrito == "695775" || pCodigoPrescrito == "605411")
                {
                    if (pCodigoDispensado == "794834" || pCodigoDispensado == "656967" || pCodigoDispensado == "656959" || pCodigoDispensado == "794941" || pCodigoDispensado == "609420" || pCodigoDispensado == "659183" || pCodigoDispensado == "663238" || pCodigoDispensado == "605881")
                    {
                        return false;
                    }
                }

                if (!string.IsNullOrEmpty(pCodigoPrescrito) && !string.IsNullOrEmpty(pCodigoDispensado))
                {
                    // For brand prescriptions both codes are resolved through LoadEF. Otherwise
                    // only the dispensed code is resolved, and the prescribed code is swapped by
                    // ObtenerCNPertenecienteGrupoPrecioMenor, which returns false when no
                    // lower-price group names it.
                    if (pEsPrescripcionMarca)
                    {
                        medicamento.LoadEF(pCodigoPrescrito);
                        pCodigoPrescrito = medicamento.Codigo;
                    }
                    medicamento.LoadEF(pCodigoDispensado);
                    pCodigoDispensado = medicamento.Codigo;

                    if (!pEsPrescripcionMarca && !ObtenerCNPertenecienteGrupoPrecioMenor(ref pCodigoPrescrito, pCadenaConexionBD))
                    {
                        return false;
                    }

                    // Both counts run on one connection object, closed and reopened between the
                    // commands. The early returns leave the using blocks, which dispose the
                    // connection.
                    using (SqlConnection cnExe = new SqlConnection(pCadenaConexionBD))
                    {
                        using (SqlCommand cmdExe = new SqlCommand(strQueryCount, cnExe))
                        {
                            cmdExe.CommandTimeout = 30;
                            cmdExe.Parameters.AddWithValue("@Codigo", pCodigoPrescrito);
                            cnExe.Open();
                            drData = cmdExe.ExecuteReader();
                            if (drData.Read())
                            {
                                string cuenta = drData.GetValue(0).ToString();
                                // A count that is empty or below 1 means the article has no
                                // composition data, and the comparison cannot be made.
                                if (string.IsNullOrEmpty(cuenta) || int.Parse(cuenta) < 1)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                            if (drData != null && !drData.IsClosed)
                            {
                                drData.Close();
                            }
                            if (cnExe.State != ConnectionState.Closed)
                            {
                                cnExe.Close();
                            }
                        }

                        using (SqlCommand cmdExe = new SqlCommand(strQueryCount, cnExe))
                        {
                            cmdExe.CommandTimeout = 30;
                            cmdExe.Parameters.AddWithValue("@Codigo", pCodigoDispensado);
                            cnExe.Open();
                            drData = cmdExe.ExecuteReader();
                            if (drData.Read())
                            {
                                string cuenta = drData.GetValue(0).ToString();
                                if (string.IsNullOrEmpty(cuenta) || int.Parse(cuenta) < 1)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                            if (drData != null && !drData.IsClosed)
                            {
                                drData.Close();
                            }
                            if (cnExe.State != ConnectionState.Closed)
                            {
                                cnExe.Close();
                            }
                        }
                    }

                    using (SqlConnection cnExe = new SqlConnection(pCadenaConexionBD))
                    using (SqlCommand cmdExe = new SqlCommand(strQuery, cnExe))
                    {
                        cmdExe.CommandTimeout = 30;
                        cmdExe.Parameters.AddWithValue("@CodigoPrescrito", pCodigoPrescrito);
                        cmdExe.Parameters.AddWithValue("@CodigoDispensado", pCodigoDispensado);
                        cnExe.Open();
                        drData = cmdExe.ExecuteReader();
                        while (drData.Read())
                        {
                            numFilas++;
                        }
                        if (drData != null && !drData.IsClosed)
                        {
                            drData.Close();
                        }
                        if (cnExe.State != ConnectionState.Closed)
                        {
                            cnExe.Close();
                        }
                    }

                    // For example, if both articles list the same ingredient, amount, unit and
                    // form, UNION merges the two rows into one and the result is true. The same
                    // article on both sides also gives one row.
                    if (numFilas == 1)
                    {
                        blnResult = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                throw new Exception("EsMismoPrincipioActivo:\n" + Ex.Message, Ex);
            }
            finally
            {
                drData = null;
                medicamento = null;
            }
            return blnResult;
        }

        #region Variables de Clase
        //Lista de Presentaciones para el parseo.
        internal static string[,] ListaSustitucionesPresentacion = new string[21,2]{{"CAP ","CAPSULAS "},
                                                                                    {"CAPS ","CAPSULAS "},
                                                                                    {"COMP ","COMPRIMIDOS "},
                                                                                    {"COMPR ","COMPRIMIDOS "},
                                                                                    {"JER ","JERINGA "},
                                                                                    {"VIAL ","VIALES "},
                                                                                    {"AMP ","AMPOLLA "},
                                                                                    {"TAB ","TABLETAS "},
                                                                                    {"GRAG ","GRAGEAS "},
                                                                                    {"PAST ","PASTILLAS "},
                                                                                    {"EFERV ","EFERVESCENTE "},
                                                                                    {"DISOL ","DISOLVENTE "},
                                                                                    {"DISOLV ","DISOLVENTE "},
                                                                                    {"MASTIC ","MASTICABLES "},
                                                                                    {"PREC ","PRECARGADAS "},
                                                                                    {"SOL ","SOLUCION "},
                                                                                    {"LIB ","LBERACION "},
                                                                                    {"PROL ","PROLONGADA "},
                                                                                    {"SUSP ","SUSPENSION "},
                                                                                    {"INHAL ","INHALACION "},
                                                                                    {"INH ","INHALACION "}};

        #endregion

        /// <summary>
        /// Limpia el string para obtener solo la forma farmacéutica
        /// </summary>
        /// <param name="Descripcion">Descripción</param>
        /// <returns>Forma farmacéutica en la cadena</returns>
        private static string CortarYLimpiarPresentacion(string Descripcion)
        {
            string RetStr;

            // Keeps the upper-cased text after the last digit, expands the abbreviations in
            // ListaSustitucionesPresentacion in table order, then removes every "S" and trims. For
            // example, "XYZ 20 COMP " gives " COMP ", then " COMPRIMIDOS ", then "COMPRIMIDO".
            // Text with no digit is kept whole. Each abbreviation needs a trailing space, so one
            // at the very end is not expanded.
            RetStr = Descripcion.ToUpper().Substring(Descripcion.LastIndexOfAny(@"1234567890".ToCharArray()) + 1);

            for (int i = 0; i < ListaSustitucionesPresentacion.GetLength(0); i++)
            {
                RetStr = RetStr.Replace(ListaSustitucionesPresentacion[i, 0], ListaSustitucionesPresentacion[i, 1]);
            }

            RetStr = RetStr.Replace("S", "").Trim();

            return RetStr;
        }

        /// <summary>
        /// Obtiene/cambia el CN  de un medicamento que pertenezca a un grupo de precio menor, para obtener sus DOEs asociadas.
        /// </summary>
        /// <param name="pCodigoPrescrito">CN. Cambia pone el del medicamento que pertenezca a un grupo de precio menor.</param>
        /// <returns>True si pertenece a un grupo de precio menor, False en cc.</returns>
        internal static bool ObtenerCNPertenecienteGrupoPrecioMenor(ref string pCodigoPrescrito, string pCadenaConexionBD)
        {
            SqlDataReader drData = null;
            bool blnResult = true;
            // Looks for a group with id 500000 or higher whose description contains "DOE:<code>)",
            // with leading zeros removed from the code, so "012345" searches for "DOE:12345)". On
            // a match, pCodigoPrescrito becomes the first article the server returns from that
            // group and the method returns true. Otherwise the code is unchanged and it returns
            // false. Database errors reach the caller.
            string strQuery = "SELECT ga.IdArticu, gg.IdGrupoGen, gg.Descripcion " +
                                    "FROM GrupoGenerico gg, GeneArti ga " +
                                    "WHERE gg.IdGrupoGen = ga.IdGrupoGen " + 
                                            "AND gg.IdGrupoGen >= 500000 " +
                                            "AND gg.Descripcion like '%DOE:' + @Codigo + ')%'";

            using (SqlConnection cnExe = new SqlConnection(pCadenaConexionBD))
            using (SqlCommand cmdExe = new SqlCommand(strQuery, cnExe))
            {
                cmdExe.CommandTimeout = 30;
                // TrimStart('0') turns an all-zero code into an empty string, which matches any
                // description containing "DOE:)".
                cmdExe.Parameters.AddWithValue("@Codigo", pCodigoPrescrito.TrimStart('0'));
                cnExe.Open();
                drData = cmdExe.ExecuteReader();
                if (drData.Read())
                {
                    // The query has no ORDER BY, so when a group holds several articles, the one
                    // returned first is the one that is used.
                    pCodigoPrescrito = drData.GetValue(0).ToString();
                }
                else
                    blnResult = false;
                
                if (drData != null && !drData.IsClosed)
                {
                    drData.Close();
                }

                if (cnExe.State != ConnectionState.Closed)
                {
                    cnExe.Close();
                }
            }

            return blnResult;
        }

        /// <summary>
        /// Obtiene la ruta completa del fichero en la carpeta de datos común de la aplicación.
        /// </summary>
        /// <param name="fileName">Nombre del fichero</param>
        public static String GetRuta(String fileName)
        {
            // Joins the common application-data folder, a fixed subfolder path and the file name
            // by plain concatenation. The folder is not created here.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Farmatic\eRecetaGallania\" + fileName;
        }
        
        /// <summary>
        /// Ejecuta el proceso localizado en la ruta indicada
        /// </summary>
        /// <param name="ruta">Ruta del ejecutable</param>
        /// <param name="eliminarAlFinalizar">Flag que indica que se debe eliminar el ejecutable al finalizar</param>
        public static void EjecutarProceso(string ruta, Boolean eliminarAlFinalizar)
        {
            // Blocks the calling thread until the started process exits, then deletes the
            // executable if asked; deletion errors are ignored. Start failures, such as a missing
            // file, reach the caller, and no deletion happens then.
            Process proceso = new Process();
            proceso.StartInfo.FileName = ruta;
            proceso.Start();
            proceso.WaitForExit();
            proceso.Close();

            if (eliminarAlFinalizar)
            {
                try
                {
                    File.Delete(ruta);
                }
                catch { };
            }
        }

        /// <summary>
        /// Mostrar el frm de cambio de Pvp y modificar el pvp del dispensado.
        /// </summary>
        public static bool CambioPvp(qualeRex.Model.CreditoPrescripcion prescripcion, string codigoDispensado)
        {
            bool cambio = false;
            Frm_CambioPVP frmCambioPvp = null;
            try
            {
                // The dialog is opened for the dispensed code with 0 as its second argument, and
                // the logged old price is likewise fixed at 0,00.
                frmCambioPvp = new Frm_CambioPVP(codigoDispensado, 0);
                frmCambioPvp.ShowCheck = true;
                if (frmCambioPvp.ShowDialog() == DialogResult.Yes)
                {
                    prescripcion.PvpComerDispensado = frmCambioPvp.PVP;
                    // Only a Yes result applies the new PVP to the prescription, to the dispensed
                    // medicine's ExtendedInfo, and to the flag that asks for a database update.
                    prescripcion.MedicamentoDISPENSADO.ExtendedInfo.PVP = frmCambioPvp.PVP.ToString();
                    prescripcion.CambiarPVPBD = frmCambioPvp.UpdateBBDD;
                    EventRegister(prescripcion.Context, RegisterType.Informacion, "CUtilReceta", "CambioPvp", "Se ha modificado el PVP del medicamento.", new string[] { "Medicamento:[" + codigoDispensado + "] " + prescripcion.MedicamentoDISPENSADO.Descripcion, "PVP Anterior: 0,00 - Nuevo PVP:" + prescripcion.PvpComerDispensado.Value.ToString("#.##0.00") }, null);
                    // The method returns true only for a positive new price. A zero price is still
                    // applied and logged, but returns false.
                    if (0 < frmCambioPvp.PVP)
                        cambio = true;
                }
            }
            catch (Exception Exc)
            {
                EventRegister(prescripcion.Context, RegisterType.ErrorInesperado, "CUtilReceta", "CambioPvp", "Se ha producido un error inesperado al intentar cambiar el PVP del medicamento.", null, Exc);
            }
            finally
            {
                if (frmCambioPvp != null)
                    frmCambioPvp.Dispose();
            }
            return cambio;
        }

        /// <summary>
        /// Calcula la aportación del paciente en función del código de aportación del paciente en Farmatic, el precio del producto y si es aportación reducida.
        /// </summary>
        public static string GetAportacionPaciente(SessionContext context, string aportacionFarmatic, decimal precioProducto, bool aportacionReducida)
        {
            double res = 0;
            try
            {
                // Works out the patient share for one unit by passing the code and price to
                // CalcularImporteAportacionFarmatic. An empty code, an unparsable price or an
                // unreadable contribution record returns an empty string.
                if (string.IsNullOrEmpty(aportacionFarmatic))
                {
                    return string.Empty; ;
                }

                double precio;
                if (double.TryParse(precioProducto.ToString(), out precio))
                {
                    // The decimal goes through its string form in the current culture and is
                    // parsed back in the same culture, so the value keeps its precision as a
                    // double.
                    double? importe = CalcularImporteAportacionFarmatic(aportacionFarmatic, 1, aportacionReducida, precio);
                    if (!importe.HasValue)
                    {
                        return string.Empty; 
                    }
                    res = importe.Value;
                }
                else return string.Empty;
            }
            catch (Exception ex)
            {
                EventRegister(context, RegisterType.ErrorInesperado, "CUtilReceta", "GetAportacionPaciente", "Ha ocurrido un error inesperado al intentar calcular el importe a aportar por el paciente.", ex);
                return string.Empty;
            }
            // Formatted with group separators and two decimals: 1234.5 becomes "1,234.50" in an
            // English culture or "1.234,50" in a Spanish one. A -1 from an unmatched calculation
            // type is formatted too, as "-1.00".
            return res.ToString("#,##0.00");
        }

        /// <summary>
        /// Calcula la aportación del paciente en función del código de aportación del paciente en Farmatic, el precio del producto, si es aportación reducida y el número de unidades.
        /// </summary>
        private static double? CalcularImporteAportacionFarmatic(string aportacionFarmatic, int unidades, bool aportacionReducida, double pvp)
        {
            // Starts at -1, and that value is returned when the calculation type matches none of
            // the four codes and the reduced branch is not taken. Null means the contribution
            // record could not be read or a step threw.
            double res = -1;
            try
            {
                double IRC1 = 0, IRC2 = 0, LimSup = 0, Porcentaje = 0;
                string IRCPluPeg1 = "", TipoCalculo = "";
                // The lookup fills the seven values for the code, using the static
                // SessionContext.CadenaConexionBd rather than any connection string passed to the
                // callers. The reduced formula applies when aportacionReducida is set and
                // IRCPluPeg1 is not "..", whatever TipoCalculo says.
                if (!CBDFarmatic.getCamposAportacionFarmatic(aportacionFarmatic, ref IRCPluPeg1, ref TipoCalculo, ref IRC1, ref IRC2, ref LimSup, ref Porcentaje, SessionContext.CadenaConexionBd))
                {
                    return null;
                }

                // R.D. 16/2012 Modificar aportación máxima a 4.13 si estamos aplicando la normativa y el máximo en base de datos es de 2.64
                LimSup = ModificarMaximoRD_16_2012(LimSup);

                // cálculo en función del porcentaje
                if (aportacionReducida && IRCPluPeg1 != "..")
                {
                    // si recibido reducida flag Aportación>reducida y además tiene
                    // Aportación reducida calcular aportación reducida
                    res = pvp * IRC1 / 100 + IRC2;
                    // si el precio es superior a Mtope calcular precio máximo
                    if (res > LimSup) res = LimSup;
                    // incorpora unidades al precio aportación
                    res = res * unidades;
                }
                else
                {
                    // si no entrar en la segunda decisión donde el porcentaje es distinto de 0
                    if (TipoCalculo == TipoAportacion_Porcentaje)
                    {
                        // Plain percentage: 2 units at PVP 10 with 40 % gives 8.
                        res = unidades * pvp * Porcentaje / 100;
                    }
                    else if (TipoCalculo == TipoAportacion_M75)
                    {
                        // Capped unit price: each unit costs its PVP up to IRC2, so PVP 5, IRC2 3
                        // and 3 units gives 9.
                        res = pvp;
                        if (res > IRC2) res = IRC2;
                        res = res * unidades;
                    }
                    else if (TipoCalculo == TipoAportacion_Limite)
                    {
                        // Percentage plus a fixed amount, capped at LimSup per unit. PVP 20, IRC1
                        // 10, IRC2 1 and LimSup 2.5 gives 3, capped to 2.5, and 5 for 2 units.
                        res = pvp * IRC1 / 100 + IRC2;
                        if (res > LimSup) res = LimSup;
                        res = res * unidades;
                    }
                    else if (TipoCalculo == TipoAportacion_Mixta)
                    {
                        // Mixed: the capped-price part covers IRC2 per unit, and the percentage
                        // applies to the rest of the total. PVP 10, IRC2 3, 2 units and 40 % give
                        // importe1 6, importe2 14, precio2 5.6 and a result of 11.6.
                        double importe1 = pvp;
                        if (importe1 > IRC2) importe1 = IRC2;
                        importe1 = importe1 * unidades;
                        double importe2 = (unidades * pvp) - importe1;
                        double precio2 = 0;
                        if (importe2 > 0) precio2 = importe2 * Porcentaje / 100;
                        res = importe1 + precio2;
                    }

                }
            }
            catch
            {
                return null;
            }
            return res;
        }

        /// <summary>
        /// Full calculation for a sale. It works out which price the contribution is based on,
        /// computes the contribution for the number of envases, and adds the part of the price
        /// above the reference price that the patient pays. PVP and envases must parse in the
        /// current culture. Any failure, including an unreadable contribution record, returns an
        /// empty string. IsCicero selects the reduced formula.
        /// </summary>
        public static string GetAportacionPaciente(string AportacionFarmatic, string CNMedicamento, string PVP, string envases, string IdGrupoGenerico, string IdGrupoPrecioMenor, bool IsCicero, string CadenaConexionBD)
        {
            double res = 0;

            try
            {
                string pvpRef = string.Empty;   //Precio de referencia
                int TipoPvpRef = 0;             //Tipo gestión PVP referencia
                int TipoPvpSas = 0;             //Tipo gestión PVP Saneamiento
                int TipoPvpVenta;               //Tipo PVP venta dependiendo del grupo
                int idGrupoGenFarmatic;         //IdGrupoGenérico
                bool gestionPrecioMenorActivo;  // saber si esta activada la opcion del PAS/SAS
                bool gestionPvpRefActivo;       // saber si esta activada la gestion del precio referencia/menor
                double ajuste = 0;

                // An empty contribution code returns an empty string before any database access.
                if (string.IsNullOrEmpty(AportacionFarmatic)) return string.Empty;

                //Comprobar si está activados los Ajustes de Ventas (Precio de referencia de Grupos no SaS)
                gestionPvpRefActivo = eRGenFunctions.CBDFarmatic.getGlobalGestionPvpRef(CadenaConexionBD);
                // Sales parameters are read only when their global switch is on; otherwise
                // TipoPvpRef and TipoPvpSas stay 0. TryParse also leaves 0 for a value that is not
                // an integer.
                if (gestionPvpRefActivo)
                {
                    object tipo = CBDFarmaticBase.GetFarmaticParam("Ventas", "TipoPvpRef", CadenaConexionBD);
                    int.TryParse(tipo.ToString(), out TipoPvpRef);
                }

                //Comprobar si está activado el Ajuste de Grupos Pago por Aportación (PAS/SAS)
                gestionPrecioMenorActivo = eRGenFunctions.CBDFarmatic.getGlobalSAS(CadenaConexionBD);
                if (gestionPrecioMenorActivo)
                {
                    object tipo = CBDFarmaticBase.GetFarmaticParam("Grupos P.Menor", "SASMaximo", CadenaConexionBD);
                    int.TryParse(tipo.ToString(), out TipoPvpSas);
                }

                //Calcular el valor del PvpRef.
                pvpRef = GetPVPRef(CNMedicamento, gestionPrecioMenorActivo, AportacionFarmatic,CadenaConexionBD);
                // With lower-price management on and a lower-price group id given, that group is
                // used; otherwise the generic group is used. Non-numeric ids become -1, and only
                // ids above 0 are adjusted, so -1 skips every adjustment.
                if (gestionPrecioMenorActivo && !string.IsNullOrEmpty(IdGrupoPrecioMenor))
                {
                    if (!int.TryParse(IdGrupoPrecioMenor, out idGrupoGenFarmatic))
                        idGrupoGenFarmatic = -1;
                }
                else
                {
                    if (!int.TryParse(IdGrupoGenerico, out idGrupoGenFarmatic))
                        idGrupoGenFarmatic = -1;
                }

                //Cálculo de la aportación.
                double PVPHoja = double.Parse(PVP);
                // int.Parse and the double.Parse above throw on empty or malformed text, and the
                // catch turns that into an empty result.
                int envasesHoja = int.Parse(envases);
                double ajuste2 = 0.0;

                // Si existen ajustes de venta
                if (gestionPvpRefActivo || gestionPrecioMenorActivo)
                {
                    // Adjustments apply only when at least one switch is on, the group id is
                    // positive, and the group is linked to this contribution code.
                    bool blnAportacionDebePagarseSobreMenorPrecioDelGrupo = true;
                    // mirar en que grupo está el artículo
                    if (idGrupoGenFarmatic > 0)
                    {
                        // Si tiene la aportación asociada
                        if (eRGenFunctions.CBDFarmatic.IsAportacionWithGrupo(idGrupoGenFarmatic, AportacionFarmatic, CadenaConexionBD))
                        {
                            // Comprobar si el artículo es PVP Comer, PVP Comer sin diferencial o precio menor
                            TipoPvpVenta = CalcularValorTipoVenta(TipoPvpRef, TipoPvpSas, idGrupoGenFarmatic, CadenaConexionBD);

                            //Si el pvp del grupo es Precio menor asigno el PvpRef.
                            if (TipoPvpVenta == TipoVenta_PrecioMenor)
                            {
                                // When the group sells at lower price, the reference price
                                // replaces the sheet price before the contribution is computed,
                                // provided it is positive.
                                if (double.Parse(pvpRef) > 0)
                                {
                                    PVPHoja = double.Parse(pvpRef);
                                }
                            }

                            //Si es de precio menor, solo si vendo a coste, no le cobro la diferencia.
                            // siempre se cobra la aportación del precio de referencia
                            blnAportacionDebePagarseSobreMenorPrecioDelGrupo = true;
                            // Groups below 500000 follow the reference-price switch and the others
                            // follow the lower-price switch. In either case, selling without
                            // differential clears the flag, and neither adjustment branch below
                            // runs.
                            if (idGrupoGenFarmatic < 500000)
                            {
                                if (gestionPvpRefActivo && TipoPvpVenta == TipoVenta_PvpSinDiferencial)
                                    blnAportacionDebePagarseSobreMenorPrecioDelGrupo = false;
                            }
                            else if (idGrupoGenFarmatic >= 500000)
                            {
                                if (gestionPrecioMenorActivo && TipoPvpVenta == TipoVenta_PvpSinDiferencial)
                                    blnAportacionDebePagarseSobreMenorPrecioDelGrupo = false;
                            }

                            // Difference rule, used unless lowest-price mode is on: ajuste = (PVP
                            // − reference) × envases. It is kept, and the price becomes the
                            // reference, only when its sign matches the sign of envases. Otherwise
                            // it is reset to 0 and the price stays.
                            if (blnAportacionDebePagarseSobreMenorPrecioDelGrupo && (!gestionPrecioMenorActivo || TipoPvpSas != PMenor_PrecioMasBajo))
                            {
                                if (double.Parse(pvpRef) > 0)
                                {
                                    // PVP 12, reference 10 and 2 envases give an adjustment of 4
                                    // and a contribution on 10. PVP 9 gives -2, which is reset to
                                    // 0, and the contribution is computed on 9. With envases -1
                                    // and PVP 12, the adjustment of -2 is kept.
                                    ajuste = (PVPHoja - double.Parse(pvpRef)) * envasesHoja;
                                    if (ajuste < 0 && envasesHoja > 0)
                                    {
                                        ajuste = 0;
                                    }
                                    else if (ajuste > 0 && envasesHoja < 0)
                                    {
                                        ajuste = 0;
                                    }
                                    else
                                    {
                                        // Reached also when the adjustment is exactly 0, so the
                                        // price becomes the reference then too; with equal prices
                                        // nothing changes.
                                        PVPHoja = double.Parse(pvpRef);
                                    }
                                }
                            }
                            else if (blnAportacionDebePagarseSobreMenorPrecioDelGrupo && gestionPrecioMenorActivo && TipoPvpSas == PMenor_PrecioMasBajo)
                            {
                                // comprobamos si esta activo el AJS y hay que calcular sobre pvp mas bajo del grupo
                                // en caso de ser asi se calcula sobre el pvp mas bajo del grupo
                                double precioMasBajo = GetPvpMasBajo(idGrupoGenFarmatic, CadenaConexionBD);
                                // Lowest-price mode replaces the price with the group's lowest
                                // active PVP and drops any difference. A 0 from GetPvpMasBajo,
                                // meaning nothing was found, keeps the sheet price.
                                if (precioMasBajo > 0)
                                {
                                    PVPHoja = precioMasBajo;
                                    ajuste = 0;
                                }
                            }
                            // ajuste is set only inside this linked-group block, so outside it the
                            // added difference is always 0.
                            ajuste2 = ajuste;
                        }
                    }
                }

                // una vez calculdo el pvp con el que  se calcula la aportación se calcula la aportación teniendo en cuenta
                // que puede ser reducida y el número de envases
                double? importe = CalcularImporteAportacionFarmatic(AportacionFarmatic, envasesHoja, IsCicero, PVPHoja);
                // The contribution is computed on the chosen price for envasesHoja units, with
                // IsCicero selecting the reduced formula.
                if (!importe.HasValue)
                {
                    return string.Empty; ;
                }
                // Contribution plus difference: a contribution of 8 on price 10 plus an adjustment
                // of 4 gives "12.00".
                res = importe.Value + ajuste2;

            }
            catch
            {
                return string.Empty; ;
            }
            return res.ToString("#,##0.00");
        }

        #region Datos de Precios Menores

        /// <summary>
        /// Obtiene el pvp Ref para un artículo concreto
        /// </summary>
        /// <param name="Codigo">Código del Artículo</param>
        /// <param name="gestionPrecioMenorActivo">Indica si está activa la gestión de precios menores.</param>
        /// <param name="IdAporFarmatic">Código de aportación.</param>
        /// <param name="CadenaConexionBD">Cadena de Conexión con la Base de Datos.</param>
        public static string GetPVPRef(string Codigo, bool gestionPrecioMenorActivo, string IdAporFarmatic,string CadenaConexionBD)
        {
            // Runs two queries. The first checks whether the contribution code has a row in
            // geneapor for group -1. The second reads the reference price of the article's group.
            // Lower-price groups (id 500000 and above) are used only when that row exists and
            // lower-price management is on; otherwise ordinary groups are used. Missing rows and
            // every error return "0".
            bool EsGrupoPventa = false;
            string strQueryGP = "SELECT * FROM geneapor WHERE IdGrupoGen = -1 AND IdAportacion = @IdAportacion";

            SqlConnection sqlConnection = new SqlConnection();
            SqlCommand sqlCommand = new SqlCommand();
            SqlDataReader dataReader = null;

            // The price is returned as the server's text for the column, and the long
            // GetAportacionPaciente parses it with double.Parse in the current culture.
            string pvpTmp = "0";
            string libreTmp = "0";

            try
            {
                //Si el parametro CadenaConexion es NULO o Vacío, le ponemos la de la configuración.
                if (string.IsNullOrEmpty(CadenaConexionBD))
                {
                    CadenaConexionBD = CBDFarmaticBase.GetLastLoginConnectionString();
                }
                sqlConnection = new SqlConnection(CadenaConexionBD);
                sqlCommand = new SqlCommand(strQueryGP, sqlConnection);
                sqlCommand.CommandTimeout = 30;             //30 segundos
                sqlCommand.Parameters.AddWithValue("@IdAportacion", IdAporFarmatic ?? string.Empty);
                sqlConnection.Open();
                dataReader = sqlCommand.ExecuteReader();
                // HasRows is enough here; the content of the geneapor row is not read.
                if (dataReader.HasRows)
                {
                    EsGrupoPventa = true;
                }
                if (dataReader != null && !dataReader.IsClosed)
                {
                    dataReader.Close();
                }
                sqlConnection.Close();

                if (EsGrupoPventa == true && gestionPrecioMenorActivo == true)
                {
                    // When the dbo.vGenearti view exists it is queried instead of joining GeneArti
                    // with GrupoGenerico. In that form Libre is read as the constant 0, so the
                    // bit-32 rule below has no effect.
                    strQueryGP = "IF OBJECT_ID('dbo.vGenearti') IS NULL " +
                        "(SELECT gg.PrecioRef FROM GeneArti ga, GrupoGenerico gg WHERE gg.IdGrupoGen >= 500000 AND ga.IdGrupoGen = gg.IdGrupoGen AND ga.IdArticu = @Codigo) " +
                        "ELSE " +
                         "(SELECT PrecioRef FROM VGeneArti WHERE IdGrupoGen >= 500000 AND IdArticu = @Codigo)";
                }
                else
                {
                    strQueryGP = "IF OBJECT_ID('dbo.vGenearti') IS NULL " +
                        "(SELECT gg.PRecioRef, ga.Libre FROM GeneArti ga, GrupoGenerico gg WHERE gg.IdGrupoGen < 500000 AND ga.IdGrupoGen = gg.IdGrupoGen AND ga.IdArticu = @Codigo) " +
                        "ELSE " +
                        "(SELECT PrecioRef, 0 FROM VGeneArti WHERE IdGrupoGen < 500000 AND IdArticu = @Codigo)";
                }

                sqlCommand = new SqlCommand(strQueryGP, sqlConnection);
                sqlCommand.Parameters.AddWithValue("@Codigo", Codigo ?? string.Empty);
                sqlConnection.Open();
                dataReader = sqlCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    pvpTmp = dataReader.GetValue(0).ToString();
                    // The Libre column exists only in the ordinary-group query, so it is read only
                    // on that path.
                    if (EsGrupoPventa == false || gestionPrecioMenorActivo == false)
                    {
                        libreTmp = dataReader.GetValue(1).ToString();
                    }
                }

                if (EsGrupoPventa == false || gestionPrecioMenorActivo == false)
                {
                    // Bit 32 of Libre zeroes the price: 40 (32 + 8) returns "0", while 24 keeps
                    // it. A null Libre comes back as DBNull with empty text, int.Parse throws, and
                    // the catch returns "0".
                    int bitValue = int.Parse(libreTmp);

                    if ((bitValue & 32) == 32)
                    {
                        pvpTmp = "0";
                    }
                }
            }
            catch
            {
                pvpTmp = "0";
            }
            finally
            {
                if (dataReader != null && !dataReader.IsClosed)
                {
                    dataReader.Close();
                }
                sqlConnection.Close();

                sqlCommand = null;
                dataReader = null;
            }
            return pvpTmp;
        }

        /// <summary>
        /// Obtiene el precio más bajo disponible de los artículos en alta del grupo indicado.
        /// </summary>
        /// <param name="idGrupoGen">IdGrupo de la BBDD de Farmatic.</param>
        /// <param name="cadenaConexionBd">Cadena de Conexión con la Base de Datos.</param>
        /// <returns>Precio con el que se relizará la operación del Cálculo de los Pagos a realizar.</returns>
        private static double GetPvpMasBajo(int idGrupoGen, string cadenaConexionBd)
        {
            // Lowest positive PVP in the group, taking the article's own Pvp and falling back to
            // the reference table's PrecioVenta. The state join and the EstadoAEM join are added
            // only when that table and that column exist, and they restrict the result to active
            // states and to two EstadoAEM values. The function returns 0 when nothing is found or
            // an error occurs.
            bool blnExisteEnConsejo = eRGenFunctions.CBDFarmatic.GetExisteColumna("DESCRIPC", "BP_ESTAESPE", "Consejo", cadenaConexionBd);
            bool blnExisteEstadoAEM = eRGenFunctions.CBDFarmatic.GetExisteColumna("EstadoAEM", "EspeciAux", "Consejo", cadenaConexionBd);

            System.Text.StringBuilder strQuery = new System.Text.StringBuilder();

            // ISNULL turns an empty group's MIN into 0, which callers treat as "no lowest price".
            strQuery.AppendLine(@"SELECT IsNull(MIN( Case When A.Pvp is null THEN C.PrecioVenta else A.Pvp end ), 0) as PvpMasBajo ");
            strQuery.AppendLine(@"FROM vGenearti G ");
            strQuery.AppendLine(@"LEFT JOIN CONSEJO..ESPEPARA C ON C.Codigo = G.IdArticu");
            strQuery.AppendLine(@"LEFT JOIN ARTICU A ON A.IdArticu = G.IdArticu");
            strQuery.AppendLine(@"INNER JOIN GrupoGenerico GG ON (G.IdGrupoGen=GG.IdGrupoGen)");

            if (blnExisteEnConsejo)
            {
                strQuery.AppendLine(@"INNER JOIN CONSEJO..BP_ESTAESPE E ON C.CODESTA = E.CODESTA");
            }

            if (blnExisteEstadoAEM)
            {
                strQuery.AppendLine(@"LEFT JOIN CONSEJO..ESPECIAUX AUX ON C.Codigo = AUX.CODIGO");
            }

            // The group id is an int, so the concatenated text holds only digits. Groups below
            // 500000 need a positive PrecioMenor; the others need a positive PrecioRef.
            strQuery.AppendLine(@"WHERE (Coalesce(A.Pvp, C.PrecioVenta) > 0) and G.IdGrupoGen = '" + idGrupoGen.ToString() + "'");
            if (idGrupoGen < 500000)
            {
                strQuery.AppendLine(@"AND (IsNull(GG.PrecioMenor, 0) > 0)");
            }
            else
            {
                strQuery.AppendLine(@"AND (IsNull(GG.PrecioRef, 0) > 0)");
            }

            if (blnExisteEnConsejo)
            {
                //Para agilizar la consulta, en vez de usar el NOT IN utilizamos el In con el listado de estados posibles.
                //------ Alta = 1, AltaNC = 3
                strQuery.AppendLine(@"AND E.DESCRIPC IN ('ALTA','ALTA NO COMERCIALIZADA')");
            }

            if (blnExisteEstadoAEM)
            {
                // A missing EstadoAEM value counts as 0 through COALESCE, and it passes only if 0
                // is one of the two listed values.
                strQuery.AppendLine(@"AND COALESCE(AUX.EstadoAEM, 0) IN (" + ((int)CBDFarmaticBase.EstadoAEM.NoAEM).ToString() + ", " + ((int)CBDFarmaticBase.EstadoAEM.MediamentosAEMHospitalarios).ToString() + ") ");
            }

            try
            {
                using (SqlConnection connection = new SqlConnection(cadenaConexionBd))
                {
                    using (SqlCommand command = new SqlCommand(strQuery.ToString(), connection))
                    {
                        command.CommandTimeout = 30;
                        connection.Open();
                        using (SqlDataReader dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                return dataReader.GetDouble(0);
                            }
                        }
                    }
                }

            }
            catch
            {
            }
            return 0;
        }

        #endregion

        #region Datos del Pvp Venta
        /// <summary>
        /// Obtiene el número de tipo de Venta de un grupo de Generico o Precio Menor de la Base de datos de Farmatic.
        /// </summary>
        private static int CalcularValorTipoVenta(int GlobalTipoPvpRef, int GlobalTipoPvpSas, int IdGrupoGen, string CadenaConexionBD)
        {
            // Decides how a group sells in three steps. First, an explicit value from
            // GetTipoGestionVentas. If that is zero, the Libre flags of the group. If still zero,
            // the global parameter for the kind of group. Once the third step runs, the result is
            // non-zero.
            int TipoVenta = 0;
            string strQuery = "SELECT Libre, IdGrupoGen FROM GrupoGenerico WHERE IdGrupoGen = '" + IdGrupoGen.ToString() + "'";

            try
            {
                if (string.IsNullOrEmpty(CadenaConexionBD))
                {
                    CadenaConexionBD = CBDFarmaticBase.GetLastLoginConnectionString();
                }

                // GetTipoGestionVentas returns 0 when it finds nothing or fails, and 0 sends the
                // method on to the Libre flags.
                TipoVenta = GetTipoGestionVentas(IdGrupoGen, CadenaConexionBD);

                if (TipoVenta == 0)
                {
                    try
                    {
                        using (SqlConnection connection = new SqlConnection(CadenaConexionBD))
                        {
                            using (SqlCommand command = new SqlCommand(strQuery, connection))
                            {
                                command.CommandTimeout = 30;
                                connection.Open();
                                using (SqlDataReader dataReader = command.ExecuteReader())
                                {
                                    if (dataReader.Read())
                                    {
                                        // Bits are tested in the order 8, 16, 32, so the first set
                                        // bit wins: Libre 24 (8 + 16) gives TipoVenta_Pvp. A value
                                        // with none of them gives TipoVenta_SegunParametro, which
                                        // is 0 and sends the group to the global step.
                                        int intValor = dataReader.GetInt32(0);

                                        if ((intValor & 8) == 8)
                                        {
                                            TipoVenta = TipoVenta_Pvp;
                                        }
                                        else if ((intValor & 16) == 16)
                                        {
                                            TipoVenta = TipoVenta_PrecioMenor;
                                        }
                                        else if ((intValor & 32) == 32)
                                        {
                                            TipoVenta = TipoVenta_PvpSinDiferencial;
                                        }
                                        else
                                        {
                                            TipoVenta = TipoVenta_SegunParametro;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }


                if (TipoVenta == 0)
                {
                    // Ordinary groups map 2 to without-differential, 0 to lower price and any
                    // other value to Pvp. Lower-price groups map 3 to lowest price, 2 to
                    // without-differential, 0 to lower price and any other value to Pvp.
                    if (IdGrupoGen < 500000)
                    {
                        switch (GlobalTipoPvpRef)
                        {
                            case Ventas_PvpArticuloSinDiferencial:
                                TipoVenta = TipoVenta_PvpSinDiferencial;
                                break;
                            case Ventas_PrecioReferencia:
                                TipoVenta = TipoVenta_PrecioMenor;
                                break;
                            default:
                                TipoVenta = TipoVenta_Pvp;
                                break;
                        }
                    }
                    else
                    {
                        switch (GlobalTipoPvpSas)
                        {
                            case PMenor_PrecioMasBajo:
                                TipoVenta = TipoVenta_PrecioMasBajo;
                                break;
                            case PMenor_PvpArticuloSinDiferencial:
                                TipoVenta = TipoVenta_PvpSinDiferencial;
                                break;
                            case PMenor_PrecioMaximo:
                                TipoVenta = TipoVenta_PrecioMenor;
                                break;
                            default:
                                TipoVenta = TipoVenta_Pvp;
                                break;
                        }
                    }
                }
            }
            catch
            {
            }
            return TipoVenta;
        }
        #endregion

        #region Obtener el Tipo de Gestion de ventas.
        /// <summary>
        /// Obtiene el Tipo de Gestion de ventas.
        /// </summary>
        /// <param name="idGrupoGen">ID del Grupo.</param>
        /// <param name="cadenaConexionBd">Cadena de Conexión</param>
        private static int GetTipoGestionVentas(int idGrupoGen, string cadenaConexionBd)
        {
            // Looks up an explicit sales type in GrupoGenericoVentas, keyed by the group id and a
            // kind letter. Returns 0 when the table does not exist, no row matches, the value is
            // not an integer or a query fails.
            int tipoVenta = 0;
            int index = 0;
            int indexFinal = 0;
            string strCadena = string.Empty;
            string codOfiGrupo = string.Empty;
            string descGrupo = string.Empty;
            string tipoGrupoVentas = string.Empty;
            string strQuery = string.Empty;

            //Si el parametro CadenaConexion es NULO o Vacío, le ponemos la de la configuración.
            if (string.IsNullOrEmpty(cadenaConexionBd))
            {
                cadenaConexionBd = CBDFarmaticBase.GetLastLoginConnectionString();
            }

            try
            {
                if (idGrupoGen < 500000)
                {
                    tipoGrupoVentas = "N";
                }
                else
                {
                    tipoGrupoVentas = "A";
                }

                strQuery = "SELECT CodigoOficial FROM GrupoGenerico WHERE IdGrupoGen = '" + idGrupoGen.ToString() + "'";

                try
                {
                    using (SqlConnection connection = new SqlConnection(cadenaConexionBd))
                    {
                        using (SqlCommand command = new SqlCommand(strQuery, connection))
                        {
                            command.CommandTimeout = 30;
                            connection.Open();
                            using (SqlDataReader dataReader = command.ExecuteReader())
                            {

                                if (dataReader.Read())
                                {
                                    codOfiGrupo = dataReader.GetValue(0).ToString();
                                }
                            }
                        }
                    }
                }
                catch
                {
                }

                // The kind letter ends as "A" only for groups of 500000 or higher whose
                // CodigoOficial is not empty; every other group gets "N".
                if (string.IsNullOrEmpty(codOfiGrupo) || idGrupoGen < 500000)
                {
                    strQuery = "SELECT Descripcion FROM GrupoGenerico WHERE IdGrupoGen = '" + idGrupoGen.ToString() + "'";

                    try
                    {
                        using (SqlConnection connection = new SqlConnection(cadenaConexionBd))
                        {
                            using (SqlCommand command = new SqlCommand(strQuery, connection))
                            {
                                command.CommandTimeout = 30;
                                connection.Open();
                                using (SqlDataReader dataReader = command.ExecuteReader())
                                {
                                    if (dataReader.Read())
                                    {
                                        descGrupo = dataReader.GetValue(0).ToString();
                                        index = descGrupo.ToUpper().IndexOf("(COD:");
                                        if (index == -1)
                                        {
                                            index = descGrupo.ToUpper().IndexOf("(DOE:");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    if (index == -1)
                    {
                        strQuery = "SELECT CodigoOficial FROM GrupoGenerico WHERE IdGrupoGen = '" + idGrupoGen.ToString() + "'";

                        try
                        {
                            using (SqlConnection connection = new SqlConnection(cadenaConexionBd))
                            {
                                using (SqlCommand command = new SqlCommand(strQuery, connection))
                                {
                                    command.CommandTimeout = 30;
                                    connection.Open();
                                    using (SqlDataReader dataReader = command.ExecuteReader())
                                    {
                                        if (dataReader.Read())
                                        {
                                            codOfiGrupo = dataReader.GetValue(0).ToString();
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        strCadena = descGrupo.Substring(index, descGrupo.Length - index);
                        index = strCadena.IndexOf(":");
                        indexFinal = strCadena.IndexOf(")");
                        codOfiGrupo = strCadena.Substring(index + 1, (indexFinal - index) - 1);
                    }

                    tipoGrupoVentas = "N";
                }

                if (string.IsNullOrEmpty(codOfiGrupo))
                {
                    codOfiGrupo = idGrupoGen.ToString();
                }

                if (GetExisteTablaVista("GrupoGenericoVentas", "", cadenaConexionBd))
                {
                    // The group id is an int and the kind letter is one of two fixed values, so
                    // the concatenated query holds only those values.
                    strQuery = "SELECT TipoVenta FROM GrupoGenericoVentas WHERE IdGrupoGen = '" + idGrupoGen.ToString() + "' AND Tipo = '" + tipoGrupoVentas + "'";

                    try
                    {
                        using (SqlConnection connection = new SqlConnection(cadenaConexionBd))
                        {
                            using (SqlCommand command = new SqlCommand(strQuery, connection))
                            {
                                command.CommandTimeout = 30;
                                connection.Open();
                                using (SqlDataReader dataReader = command.ExecuteReader())
                                {
                                    if (dataReader.Read())
                                    {
                                        // TryParse leaves 0 when the value is null or not an
                                        // integer, and 0 counts as "no explicit type" for
                                        // CalcularValorTipoVenta.
                                        int.TryParse(dataReader.GetValue(0).ToString(), out tipoVenta);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            return tipoVenta;
        }

        #endregion

        #region Otras Comprobaciones

        /// <summary>
        /// Función que comprueba la existencia de tablas y vistas en la base de datos y devuelve True o False
        /// </summary>
        /// <param name="NombreTabla">Nombre de la tabla</param>
        /// <param name="NombreBaseDatos">Nombre de la base de datos</param>
        /// <param name="CadenaConexionBD">Cadena de conexión </param>
        public static bool GetExisteTablaVista(string NombreTabla, string NombreBaseDatos, string CadenaConexionBD)
        {
            // Asks SQL Server for the OBJECT_ID of "db.dbo.name", or "dbo.name" when no database
            // is given; a non-null id means the table or view exists. An empty connection string
            // falls back to the last login's. Any error returns false.
            bool blnTablaVista = false;
            string strQuery = "SELECT OBJECT_ID(@Objeto)";

            //Creamos un sqlConnection para la cadena de conexión que hemos recibido.
            SqlConnection sqlConnection = new SqlConnection();
            SqlCommand sqlCommand = new SqlCommand();
            SqlDataReader dataReader = null;
            try
            {
                //Si el parametro CadenaConexion es NULO o Vacío, le ponemos la de la configuración.
                if (string.IsNullOrEmpty(CadenaConexionBD))
                {
                    CadenaConexionBD = CBDFarmaticBase.GetLastLoginConnectionString();
                }
                sqlConnection = new SqlConnection(CadenaConexionBD);
                sqlCommand = new SqlCommand(strQuery, sqlConnection);
                sqlCommand.CommandTimeout = 30;             //30 segundos
                sqlCommand.Parameters.AddWithValue("@Objeto", ((!string.IsNullOrEmpty(NombreBaseDatos)) ? NombreBaseDatos + "." : "") + "dbo." + NombreTabla);
                sqlConnection.Open();
                dataReader = sqlCommand.ExecuteReader();
                if (dataReader.Read())
                {
                    // OBJECT_ID returns NULL for an unknown object. GetValue then yields DBNull
                    // with empty text, so the result stays false. For example, ("BP_ESTAESPE",
                    // "Consejo") checks "Consejo.dbo.BP_ESTAESPE".
                    if (!string.IsNullOrEmpty(dataReader.GetValue(0).ToString()))
                    {
                        blnTablaVista = true;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (dataReader != null && !dataReader.IsClosed)
                {
                    dataReader.Close();
                }
                if (sqlConnection != null)
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }
                sqlConnection.Close();

                sqlCommand = null;
                dataReader = null;
            }
            return blnTablaVista;
        }
        #endregion

        /// <summary>
        /// Modifica el valor de precio máximo de aportación obtenido de la BD de Farmatic por el
        /// valor correcto establecido por el Real Decreto 16/2012.
        /// </summary>
        /// <param name="AMaximo">valor de la aportación máxima de la BD de Farmatic.</param>
        /// <returns>Devolvería el valor de la aportación máxima adecuado con la normetiva del Real Decreto 16/2012.</returns>
        private static double ModificarMaximoRD_16_2012(double AMaximo)
        {
            // The stored maximum is raised from 2.64 to 4.13 only when it equals 2.64 exactly and
            // the current date is past a fixed cutoff date. Any other maximum passes through
            // unchanged, and because the comparison is exact double equality, a value such as
            // 2.6400001 is not raised.
            double retVal = 0;
            retVal = AMaximo;

            // R.D. 16/2012 Modificar aportación máxima a 4.13 si estamos aplicando la normativa
            // y el máximo en base de datos es de 2.64
            if (DateTime.Now.CompareTo(new DateTime(2012, 7, 1)) > 0 && retVal == 2.64)
            {
                retVal = 4.13;
            }
            return retVal;
        }
    }
}
