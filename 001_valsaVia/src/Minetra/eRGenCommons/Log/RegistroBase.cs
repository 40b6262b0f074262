using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;

namespace Minetra.eRGenCommons.Log
{
    /// <summary>
    /// Clase que permite guardar los mensajes de trazabilidad en un control RichTextBox
    /// </summary>
    public class RegistroBase
    {
        #region Clase interna para el manejo del Colorado de XML

        /// <summary>
        /// Holder for one token: its text, its start position in the tokenized string, and its
        /// type.
        /// </summary>
        internal class XmlToken
        {
            internal enum XmlTokenType
            {
                None,
                SpecialChar,
                Escape,
                Comment,
                Element,
                Attribute,
                Value
            }


            public XmlToken()
            { }

            public XmlToken(string text, int index, XmlTokenType type)
            {
                this.text = text;
                this.index = index;
                this.type = type;
            }

            private string text;
            private int index;
            private XmlTokenType type;
            public string Text { get { return text; } set { text = value; } }
            public int Index { get { return index; } set { index = value; } }
            public XmlTokenType Type { get { return type; } set { type = value; } }
        }
        internal class XmlTokenizer
        {
            public static List<XmlToken> Tokenize(string str)
            {
                return LoopTokenize(str);
            }

            /// <summary>
            /// Single pass that splits the text into typed tokens. Each Index is a position in str,
            /// so a caller can select the same range in a control that shows exactly this text. The
            /// four flags are the scanner state: inElement runs from '&lt;' to '&gt;', inAttribute
            /// starts after whitespace inside a tag, inValue runs between quotes, and inComment
            /// runs inside "&lt;!--". Text outside any tag becomes None tokens.
            /// </summary>
            private static List<XmlToken> LoopTokenize(string str)
            {
                List<char> chars = new List<char>();
                List<XmlToken> items = new List<XmlToken>();
                int tokenStart = 0;
                bool inElement = false;
                bool inComment = false;
                bool inValue = false;
                bool inAttribute = false;

                for (int i = 0; i < str.Length; i++)
                {
                    char ch = str[i];

                    // This character code is dropped without entering any token, but i still
                    // counts it, so later indexes stay positions in str.
                    if (ch == 65279)
                        continue;

                    // The '&' test comes before every state test, so an entity is split out even
                    // inside values, comments and tag names. Any pending text is first flushed
                    // with the type of the current state.
                    if (ch == '&')
                    {
                        if (chars.Count > 0)
                        {
                            XmlToken ch0 = new XmlToken();
                            ch0.Index = tokenStart;
                            ch0.Text = new string(chars.ToArray());
                            items.Add(ch0);
                            chars.Clear();

                            if (inValue)
                            {
                                ch0.Type = XmlToken.XmlTokenType.Value;
                            }
                            else if (inComment)
                            {
                                ch0.Type = XmlToken.XmlTokenType.Comment;
                            }
                            else if (inElement)
                            {
                                if (inAttribute)
                                    ch0.Type = XmlToken.XmlTokenType.Attribute;
                                else
                                    ch0.Type = XmlToken.XmlTokenType.Element;
                            }
                            else
                            {
                                ch0.Type = XmlToken.XmlTokenType.None;
                            }
                        }

                        chars.Add('&');
                        XmlToken ch00 = new XmlToken();
                        ch00.Type = XmlToken.XmlTokenType.Escape;
                        ch00.Index = i;
                        i++;
                        // The escape token is '&' plus the letters and digits right after it.
                        // Example: in "x&lt;y" the token is "&lt" with Index 1.
                        for (; i < str.Length && char.IsLetterOrDigit(str[i]); i++)
                        {
                            chars.Add(str[i]);
                        }
                        if (i < str.Length && ch == ';')
                        {
                            chars.Add(';');
                            i++;
                        }

                        ch00.Text = new string(chars.ToArray());
                        chars.Clear();
                        items.Add(ch00);
                    }
                    else if (inValue)
                    {
                        if (chars.Count == 0)
                        {
                            tokenStart = i;
                        }
                        // The closing quote ends the value token and gets no token of its own.
                        if (ch == '"')
                        {
                            inValue = false;
                            XmlToken ch2 = new XmlToken();
                            ch2.Type = XmlToken.XmlTokenType.Value;
                            ch2.Index = tokenStart;
                            ch2.Text = new string(chars.ToArray());
                            items.Add(ch2);
                            chars.Clear();
                        }
                        else
                            chars.Add(ch);
                    }

                    else if (inComment)
                    {
                        if (chars.Count == 0)
                        {
                            tokenStart = i;
                        }
                        chars.Add(ch);
                        // A comment ends at "-->", and the last two characters of that marker are
                        // skipped. When fewer than three characters remain, the comment is closed
                        // at the current one so its token is still emitted.
                        if (i + 2 < str.Length)
                        {
                            if (ch == '-' && str[i + 1] == '-'
                                && str[i + 2] == '>')
                            {
                                inComment = false;
                                i = i + 2;
                            }
                        }
                        else
                        {
                            inComment = false;
                        }
                        if (!inComment)
                        {
                            XmlToken ch2 = new XmlToken();
                            ch2.Type = XmlToken.XmlTokenType.Comment;
                            ch2.Index = tokenStart;
                            ch2.Text = new string(chars.ToArray());
                            items.Add(ch2);
                            chars.Clear();
                        }
                    }

                    else if (inElement)
                    {
                        if (char.IsLetterOrDigit(ch))
                        {
                            if (chars.Count == 0)
                            {
                                tokenStart = i;
                            }
                            chars.Add(ch);
                        }
                        else
                        {
                            if (chars.Count > 0)
                            {
                                XmlToken ch2 = new XmlToken();
                                ch2.Text = new string(chars.ToArray());
                                chars.Clear();
                                ch2.Index = tokenStart;
                                if (inAttribute)
                                    ch2.Type = XmlToken.XmlTokenType.Attribute;
                                else
                                    ch2.Type = XmlToken.XmlTokenType.Element;
                                items.Add(ch2);
                            }

                            if (ch == '-')
                            {
                                // Detects the first '-' of "<!--". The '<' and '!' were already
                                // emitted as special characters, and i++ skips the second '-' so
                                // the comment body starts after it.
                                if (i - 2 >= 0
                                    && i + 1 < str.Length)
                                    if (str[i - 2] == '<'
                                        && str[i - 1] == '!'
                                        && str[i + 1] == '-')
                                    {
                                        inElement = false;
                                        inComment = true;
                                        i++;
                                    }
                            }
                            else if (ch == '>')
                            {
                                inElement = false;
                                inAttribute = false;
                            }
                            else if (ch == '<')
                            {
                                inAttribute = false;
                            }
                            else if (ch == '"')
                            {
                                inValue = true;  
                            }
                            // Whitespace inside a tag switches to attribute names until '>' or
                            // '<'. Every other non-alphanumeric character, including '=', '/', '>'
                            // and the opening quote, becomes its own one-character SpecialChar
                            // token.
                            if ((char.IsWhiteSpace(ch)))
                            {
                                inAttribute = true;
                            }
                            else
                            {
                                items.Add(new XmlToken(ch.ToString(), i, XmlToken.XmlTokenType.SpecialChar));
                            }
                        }
                    }
                    else if (ch == '<')
                    {
                        if (chars.Count > 0)
                        {
                            XmlToken ch2 = new XmlToken();
                            ch2.Index = tokenStart;
                            ch2.Text = new string(chars.ToArray());
                            ch2.Type = XmlToken.XmlTokenType.None;
                            items.Add(ch2);
                            chars.Clear();
                        }
                        inElement = true;
                        items.Add(new XmlToken("<", i, XmlToken.XmlTokenType.SpecialChar));
                    }
                    else
                    {
                        if (chars.Count == 0)
                        {
                            tokenStart = i;
                        }
                        chars.Add(ch);
                    }
                }

                // Text left at the end is flushed with the type of the open state, so an
                // unterminated tag, value or comment still gets a token.
                if (chars.Count > 0)
                {
                    XmlToken ch2 = new XmlToken();
                    ch2.Index = tokenStart;
                    ch2.Text = new string(chars.ToArray());
                    items.Add(ch2);
                    chars.Clear();

                    if (inValue)
                    {
                        ch2.Type = XmlToken.XmlTokenType.Value;
                    }
                    else if (inComment)
                    {
                        ch2.Type = XmlToken.XmlTokenType.Comment;
                    }
                    else if (inElement)
                    {
                        if (inAttribute)           
                            ch2.Type = XmlToken.XmlTokenType.Attribute;
                        else
                            ch2.Type = XmlToken.XmlTokenType.Element;
                    }
                    else
                    {
                        ch2.Type = XmlToken.XmlTokenType.None;
                    }
                }

                return items;
            }
        }
        #endregion

        /// <summary>
        /// Tipos de registro
        /// </summary>
        public enum REGISTRYTYPE
        {
            /// <summary>
            /// Proceso ejecutado correctamente
            /// </summary>
            Suceso,
            /// <summary>
            /// Error al ejecutar un proceso controlado
            /// </summary>
            ErrorGeneral,
            /// <summary>
            /// Error inesperado al ejecutar un proceso
            /// </summary>
            ErrorInesperado,
            /// <summary>
            /// Información para el desarrollador
            /// </summary>
            Informacion
        }

        /// <summary>
        /// Tipos de registro detallado
        /// </summary>
        public enum REGISTRYTYPEDETAILED
        {
            /// <summary>
            /// Proceso para envío de datos
            /// </summary>
            Enviar,
            /// <summary>
            /// Proceso para recepción de datos
            /// </summary>
            Recibir
        }

        /// <summary>
        /// Colour used by AppendTextBold and AppendTextRegular. Each entry point sets it first, and
        /// it stays set for later direct calls.
        /// </summary>
        private Color _Color;

        /// <summary>
        /// Cerrojo de Xlib del Windows Forms de Mono (no existe en .NET). Al desplazarse, el cuadro espera un evento del
        /// servidor X que el bucle de mensajes de otro hilo (la espera de Animacion) le quitaría sin él.
        /// </summary>
        private static readonly FieldInfo _CerrojoXlib = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11")?.GetField("XlibLock", BindingFlags.Static | BindingFlags.NonPublic);

        private RichTextBox _RichTextBox;
        /// <summary>
        /// Control RichText para destino del registro
        /// </summary>
        public RichTextBox RichTextBox
        {
            get { return this._RichTextBox; }
            set { this._RichTextBox = value; }
        }

        private LoggerBase _Logger;
        /// <summary>
        /// Instancia que se utilizará para la trazabilidad
        /// </summary>
        public LoggerBase Logger
        {
            get { return this._Logger; }
            set { this._Logger = value; }
        }

        private string _HeaderInfo;
        /// <summary>
        /// Información de cabecera para el log detallado
        /// </summary>
        public string HeaderInfo
        {
            get { return this._HeaderInfo; }
            set { this._HeaderInfo = value; }
        }

        /// <summary>
        /// Constructor para esta clase
        /// </summary>
        /// <param name="ptRichTextBox">control RichTextBox de destino del registro</param>
        /// <param name="ptLogger">Instancia que se utilizará para la trazabilidad</param>
        public RegistroBase(RichTextBox ptRichTextBox, LoggerBase ptLogger)
        {
            _RichTextBox = ptRichTextBox;
            _Logger = ptLogger;
        }

        /// <summary>
        /// Constructor para esta clase
        /// </summary>
        public RegistroBase()
        {
            // This control belongs to no form, so entries are formatted but not shown until
            // RichTextBox is replaced. Logger stays null, so DetailedRegister writes no file.
            _RichTextBox = new RichTextBox();
        }

        /// <summary>
        /// Añade una entrada simple al registro
        /// </summary>
        /// <param name="pt_RegistryType">Detalla el tipo de resultado que se registra</param>
        /// <param name="pt_Exception">Instancia de la excepción que se produjo (si es necesario)</param>
        public void EventRegister(REGISTRYTYPE pt_RegistryType, Exception pt_Exception)
        {
            EventRegister(pt_RegistryType, null, null, pt_Exception);
        }

        /// <summary>
        /// Añade una entrada con una lista de parámetros que se pasan al proceso
        /// </summary>
        /// <param name="pt_RegistryType">Detalla el tipo de resultado que se registra</param>
        /// <param name="pt_ParameterList">Lista de parámetros que se pasaron al proceso</param>
        /// <param name="pt_Exception">Instancia de la excepción que se produjo (si es necesario)</param>
        public void EventRegister(REGISTRYTYPE pt_RegistryType, string[] pt_ParameterList, Exception pt_Exception)
        {
            EventRegister(pt_RegistryType, null, pt_ParameterList, pt_Exception);
        }

        /// <summary>
        /// Añade una entrada al registro con descripción y lista de parámetros
        /// </summary>
        /// <param name="pt_RegistryType">Detalla el tipo de resultado que se registra</param>
        /// <param name="pt_Description">Descripción del registro</param>
        /// <param name="pt_ParameterList">Lista de parámetros que se pasaron al proceso</param>
        /// <param name="pt_Exception">Instancia de la excepción que se produjo (si es necesario)</param>
        public void EventRegister(REGISTRYTYPE pt_RegistryType, string pt_Description, string[] pt_ParameterList, Exception pt_Exception)
        {
            EventRegister(pt_RegistryType, null, null,  null, pt_Description, pt_ParameterList, pt_Exception);
        }

        /// <summary>
        /// Añade una entrada al registro con descripción y lista de parámetros
        /// </summary>
        /// <param name="pt_RegistryType">Detalla el tipo de resultado que se registra</param>
        /// <param name="pt_ClassName">Indica el nombre de la clase en que ocurrió el evento</param>
        /// <param name="pt_FunctionName">Indica el nombre de a función en que ocurrió el evento</param>
        /// <param name="pt_Description">Descripción del registro</param>
        /// <param name="pt_ParameterList">Lista de parámetros que se pasaron al proceso</param>
        /// <param name="pt_Exception">Instancia de la excepción que se produjo (si es necesario)</param>
        public void EventRegister(REGISTRYTYPE pt_RegistryType, string pt_ClassName, string pt_FunctionName, string pt_Description, string[] pt_ParameterList, Exception pt_Exception)
        {
            EventRegister(pt_RegistryType, null, pt_ClassName, pt_FunctionName, pt_Description, pt_ParameterList, pt_Exception);
        }

        /// <summary>
        /// Añade una entrada al registro con descripción y lista de parámetros
        /// </summary>
        /// <param name="pt_RegistryType">Detalla el tipo de resultado que se registra</param>
        /// <param name="pt_ProjectName">Indica el nombre del proyecto en donde se está ejecutando el código</param>
        /// <param name="pt_ClassName">Indica el nombre de la clase en que ocurrió el evento</param>
        /// <param name="pt_FunctionName">Indica el nombre de a función en que ocurrió el evento</param>
        /// <param name="pt_Description">Descripción del registro</param>
        /// <param name="pt_ParameterList">Lista de parámetros que se pasaron al proceso</param>
        /// <param name="pt_Exception">Instancia de la excepción que se produjo (si es necesario)</param>
        public void EventRegister(REGISTRYTYPE pt_RegistryType, string pt_ProjectName, string pt_ClassName, string pt_FunctionName, string pt_Description, string[] pt_ParameterList, Exception pt_Exception)
        {
            try
            {
                // The whole entry sits inside a try with an empty catch, so logging never throws
                // to the caller. A failure partway leaves the entry cut off where it stopped.
                if ((this.RichTextBox == null) || (this.RichTextBox.IsDisposed))
                    return;

                _Color = GET_RegistryTypeColor(pt_RegistryType);

                // HeaderInfo goes straight after the time with no separator, so it must carry its
                // own leading space. The leading "\n\n" leaves a blank line between entries.
                AppendTextBold(string.Format("\n\n{0} Registro de tipo '{1}' ocurrido el {2} a las {3}{4}:\n",
                                  this.GET_RegistryTypeSymbol(pt_RegistryType),
                                  this.GET_RegistryTypeDescription(pt_RegistryType),
                                  DateTime.Now.ToString("dd/MM/yyyy"),
                                  DateTime.Now.ToString("HH:mm:ss.fff"),
                                  string.IsNullOrEmpty(HeaderInfo) ? string.Empty : HeaderInfo));

                if (!string.IsNullOrEmpty(pt_Description))
                {
                    AppendTextBold("\tDescripción: ");
                    AppendTextRegular(pt_Description + "\n");
                }



                string _MethodInfo;
                // The caller is looked up from the stack only when all three names are empty. If
                // any name is given, all three lines are printed, empty ones included.
                if(string.IsNullOrEmpty(pt_ProjectName) && string.IsNullOrEmpty(pt_ClassName) && string.IsNullOrEmpty(pt_FunctionName))
                {   //No pasó ninguno de los parámetros pt_ProjectName, pt_ClassName, pt_FunctionName pero se puede deducir la clase y función llamada
                    _MethodInfo = GetCallerMethodInfo();
                    if (!string.IsNullOrEmpty(_MethodInfo))
                    {
                        AppendTextBold(string.Format("\tOcurrido en: {0}\n", _MethodInfo));
                    }
                }
                else
                {   //Llegaron los parámetros, imprime esta información (pueden estar incompletos)
                    AppendTextBold("\tOcurrido en: \n");
                    AppendTextRegular(string.Format("\tProyecto: {0} \n", pt_ProjectName));
                    AppendTextRegular(string.Format("\tClase: {0} \n", pt_ClassName));
                    AppendTextRegular(string.Format("\tFuncion: {0} \n", pt_FunctionName));
                }

                int i;
                if (pt_ParameterList != null)
                {
                    AppendTextBold("\tLista de parámetros:\n");
                    for (i = 0; i < pt_ParameterList.Length; i++)
                    {
                        AppendTextBold("\t\t" + pt_ParameterList[i].Substring(0, pt_ParameterList[i].IndexOf(':')));
                        AppendTextRegular(" : " + pt_ParameterList[i].Substring(pt_ParameterList[i].IndexOf(':') + 1) + "\n");
                    }
                }

                if (pt_Exception != null)
                {
                    // GetExceptionInfo returns null on failure, which Format prints as an empty
                    // string.
                    AppendTextBold(string.Format("\tExcepción ocurrida en: {0}\n", GetExceptionInfo(pt_Exception)));
                    AppendTextBold("\n\t\tMessage: ");
                    AppendTextRegular(string.IsNullOrEmpty(pt_Exception.Message) ? "nulo" : pt_Exception.Message);
                    AppendTextBold("\n\t\tSource: ");
                    AppendTextRegular(string.IsNullOrEmpty(pt_Exception.Source) ? "nulo" : pt_Exception.Source);
                }
            }
            catch { };
        }

        /// <summary>
        /// Añade una entrada detallada del proceso para el registro
        /// </summary>
        /// <param name="ptIn_registryType">Indica si los datos se recibieron o se enviaron por el proceso</param>
        /// <param name="ptIn_requestParameters">Lista de parámetros que se pasaron al proceso</param>
        /// <param name="ptIn_requestObjects">Lista de objetos que se pasan al proceso</param>
        /// <param name="ptIn_object">Objeto o lista de objetos que se pasaron al proceso</param>
        /// <param name="ptIn_detailedRegistryEnabled">Indica si está el log detallado configurado</param>
        public void DetailedRegister(REGISTRYTYPEDETAILED ptIn_registryType, string[] ptIn_requestParameters, object[] ptIn_requestObjects, object ptIn_object, bool ptIn_detailedRegistryEnabled)
        {
          #region Escribe en el archivo, cuando hay un objeto Logger configurado

            // The file logger runs regardless of the flag or the control. It has its own try, so
            // its failure does not prevent screen output.
            try
            {
                if (this.Logger != null)
                {
                    // Enviar maps to Request and Recibir to Response.
                    RegisterType _LogRegisterType = RegisterType.Request;

                    if (ptIn_registryType == REGISTRYTYPEDETAILED.Recibir)
                    {
                        _LogRegisterType = RegisterType.Response;
                    }

                    if (ptIn_requestParameters != null && ptIn_requestParameters.Length > 0)
                    {
                        this.Logger.Save(ptIn_requestParameters, _LogRegisterType);
                    }

                    if (ptIn_requestObjects != null && ptIn_requestObjects.Length > 0)
                    {
                        this.Logger.Save(ptIn_requestObjects, _LogRegisterType);
                    }

                    if (ptIn_object != null)
                    {
                        this.Logger.Save(ptIn_object, _LogRegisterType);
                    }
                }
            }
            catch { }
            #endregion

          #region Escribe en el RichText, cuando existe y cuando está habilitado el log Detallado

            try
            {
                if ((this.RichTextBox == null) || (this.RichTextBox.IsDisposed))
                    return;

                //si el log detallado NO está habilitado entonces no puede escribir en el RichTextBox
                if (!ptIn_detailedRegistryEnabled)
                    return;


                _Color = Color.Gray;

                // "<-" marks sent data and "->" marks received data.
                AppendTextBold(string.Format("\n\n[{0}] Registro de tipo 'DETALLADO' ocurrido el {1} a las {2}{3}\n",
                                  ptIn_registryType.Equals(REGISTRYTYPEDETAILED.Enviar) ? "<-" : "->",
                                  DateTime.Now.ToString("dd/MM/yyyy"),
                                  DateTime.Now.ToString("HH:mm:ss.fff"),
                                  string.IsNullOrEmpty(HeaderInfo) ? string.Empty : HeaderInfo));

                AppendTextBold(ptIn_registryType.Equals(REGISTRYTYPEDETAILED.Enviar) ? "\tDatos enviados:\n" : "\tDatos recibidos:\n");

                int i;
                string xmlValue;
                if (ptIn_requestParameters != null && ptIn_requestParameters.Length > 0)
                {
                    AppendTextBold("\nParámetros utilizados:");
                    for (i = 0; i < ptIn_requestParameters.Length; i++)
                    {
                        xmlValue = GetXMLFormateado(ptIn_requestParameters[i]);

                        // When the parameter is XML the raw text is passed, since
                        // AppendTextRegular formats it again. Otherwise it is split at the first
                        // colon as in EventRegister, and a parameter without a colon ends the
                        // detailed output.
                        if (!string.IsNullOrEmpty(xmlValue))
                        {
                            AppendTextRegular(ptIn_requestParameters[i]);
                        }
                        else
                        {
                            this.RichTextBox.AppendText("\n\t\t");
                            AppendTextBold(ptIn_requestParameters[i].Substring(0, ptIn_requestParameters[i].IndexOf(':')));
                            AppendTextRegular(ptIn_requestParameters[i].Substring(ptIn_requestParameters[i].IndexOf(':') + 1));
                        }
                    }
                    this.RichTextBox.AppendText("\n");
                }

                int y;
                //siguiente bucle para extraer la información (propiedades) del objeto pasado al proceso
                if (ptIn_requestObjects != null && ptIn_requestObjects.Length > 0)
                {
                    for (y = 0; y < ptIn_requestObjects.Length; y++)
                    {
                        RegisterObject("\t", ptIn_requestObjects[y]);
                    }
                }

                // Always called, so a null main object shows "*** Objeto nulo ***". Request
                // objects are printed before it.
                RegisterObject("\t", ptIn_object);
            }
            catch { };
            #endregion
        }

        /// <summary>
        /// Mediante reflection recorre el objeto registrando sus valores e imprimiéndolos en el control RichText
        /// </summary>
        /// <param name="ptIn_lastUsedTabulator"></param>
        /// <param name="ptIn_object"></param>
        public void RegisterObject(string ptIn_lastUsedTabulator, object ptIn_object)
        {
            // Recursive dump by reflection; each level adds one tab to the prefix. There is no
            // visited set or depth limit, so the object graph must not contain cycles. An
            // exception, such as reading an indexer property with no arguments, is caught at the
            // level where it was thrown: it prints its message, and the remaining members of that
            // level are skipped.
            try
          {
            if ((this.RichTextBox == null) || (this.RichTextBox.IsDisposed))
                return;


            _Color = Color.Gray;

            if (ptIn_object == null)
            {
                AppendTextBold(ptIn_lastUsedTabulator + "*** Objeto nulo ***\n");
                return;
            }

            //si es arreglo de objetos
            if (ptIn_object.GetType().IsArray)
            {
              // Arrays are tested before IsClass because arrays are classes too. The count uses
              // "00": 5 elements shows "05", 123 shows "123". Elements are numbered from 01.
              int _Len = ((Array)ptIn_object).Length;
              AppendTextBold(string.Format("{0}Array de objetos de tipo '{1}' ({2} elementos):\n", ptIn_lastUsedTabulator, ptIn_object.GetType().Name, _Len.ToString("00")));

              for (int j = 0; j < _Len; j++)
              {
                AppendTextBold(string.Format("{0}Elemento '{1}' Nº{2}:\n", ptIn_lastUsedTabulator, ptIn_object.GetType().Name, (j + 1).ToString("00")));

                //si el arreglo es de STRINGs imprimir directamente
                if (ptIn_object.GetType().Equals(typeof(System.String[])))
                {
                  // Only exactly string[] prints its elements directly. Other arrays, including
                  // object[] holding strings, recurse per element.
                  AppendTextRegular(string.Format("{0}\t{1}\n", ptIn_lastUsedTabulator, ((string[])ptIn_object)[j]));
                }
                else
                {
                  RegisterObject(ptIn_lastUsedTabulator + "\t", ((Array)ptIn_object).GetValue(j));
                }
              }
            }
            else if (ptIn_object.GetType().IsEnum)
            {
              AppendTextRegular(string.Format("{0}{1}: {2}\n", ptIn_lastUsedTabulator, ptIn_object.GetType().Name, ptIn_object.ToString()));
            }
            else if (ptIn_object.GetType().IsClass)
            {
              //si es un STRING, observa si contiene código XML
              if (ptIn_object.GetType() == typeof      (System.String))
              {
                // Strings are tested before the property walk, which would otherwise list their
                // properties. They are written without the tab prefix or a trailing newline, and
                // XML content is indented.
                string _XMLValue = GetXMLFormateado(ptIn_object as string);
                if (string.IsNullOrEmpty(_XMLValue))
                  AppendTextRegular(ptIn_object as string);
                else
                  AppendTextRegular(_XMLValue);

                return;
              }


              AppendTextBold(string.Format("{0}Clase '{1}':\n", ptIn_lastUsedTabulator, ptIn_object.GetType().Name));

              PropertyInfo[] _PropInfos = ptIn_object.GetType().GetProperties();
              foreach (PropertyInfo _PropInfoItem in _PropInfos)
              {
                if (_PropInfoItem != null && _PropInfoItem.GetIndexParameters().Length == 0)
                {
                  if (_PropInfoItem.PropertyType.IsArray)
                  {
                    AppendTextRegular(string.Format("{0}\t{1}:\n", ptIn_lastUsedTabulator, _PropInfoItem.Name));
                    RegisterObject(ptIn_lastUsedTabulator + "\t", _PropInfoItem.GetValue(ptIn_object, null));
                  }
                  else
                  {
                    // Only types whose namespace is exactly "System" (int, string, DateTime,
                    // nullable types) are printed with ToString. Everything else, including
                    // System.Collections.Generic types, is walked recursively. A type in the
                    // global namespace has a null Namespace, which throws here and is caught
                    // below.
                    if (_PropInfoItem.PropertyType.Namespace.Equals("System"))
                      AppendTextRegular(string.Format("{0}\t{1}: {2}\n", ptIn_lastUsedTabulator, _PropInfoItem.Name, (_PropInfoItem.GetValue(ptIn_object, null) == null) ? "null" : _PropInfoItem.GetValue(ptIn_object, null).ToString()));
                    else
                      RegisterObject(ptIn_lastUsedTabulator + "\t", _PropInfoItem.GetValue(ptIn_object, null));                      
                  }
                }
              }
            }
						else if (ptIn_object.GetType().IsLayoutSequential)
						{
							// Structs land here, since C# structs have sequential layout by
							// default. Only public fields are listed, not properties.
							AppendTextBold(ptIn_lastUsedTabulator + "Objeto '" + ptIn_object.GetType().Name + "':\n");

							FieldInfo[] _fields = ptIn_object.GetType().GetFields();
							foreach (FieldInfo _field in _fields)
							{
								if (_field != null)
								{
									if (_field.FieldType.Namespace.Equals("System"))
									{
										string _fieldValue = _field.GetValue(ptIn_object) == null ? "null" : _field.GetValue(ptIn_object).ToString();
										AppendTextRegular(ptIn_lastUsedTabulator + "\t" + _field.Name + " : " + _fieldValue + "\n");
									}
									else
										RegisterObject(ptIn_lastUsedTabulator + "\t", _field.GetValue(ptIn_object));
								}
							}
						}
            else
            {
              // Reached for value types with explicit or auto layout. No newline is added.
              AppendTextBold(string.Format("{0}*** Objeto desconocido '{1}' ***", ptIn_lastUsedTabulator, ptIn_object.GetType().Name));
            }
          }
          catch (Exception ex)
          {
            AppendTextBold("*** Error al tratar de registrar el objeto: " + ex.Message);
          }
        }

        /// <summary>
        /// Uses _Color, so the calling entry point must set it before appending.
        /// </summary>
        public void AppendTextBold(string pt_Text)
        {
            AppendText(pt_Text, FontStyle.Bold, _Color);
        }

        public void AppendTextRegular(string pt_Text)
        {
            AppendText(pt_Text, FontStyle.Regular, _Color);
        }

        /// <summary>
        /// Escribe en el control RichTextBox
        /// </summary>
        /// <param name="pt_Text">Texto que se desea colocar en el RichTextBox</param>
        /// <param name="pt_FontStyle">Estilo de fuente que utilizará el texto</param>
        /// <param name="pt_Color">Color de fuente que utilizará el texto</param>
        public void AppendText(string pt_Text, FontStyle pt_FontStyle, Color pt_Color)
        {
            // Every fragment is tried as XML, so any text that is a well-formed document is
            // replaced by its indented form. Labels and plain values fall through unchanged.
            string _XMLFormateado = GetXMLFormateado(pt_Text);
            if (!string.IsNullOrEmpty(_XMLFormateado))
            {
                AppendTextNormal(_XMLFormateado, pt_FontStyle, pt_Color);
            }
            else
            {
                AppendTextNormal(pt_Text, pt_FontStyle, pt_Color);
            }
        }

        public void AppendTextNormal(string pt_Text, FontStyle pt_FontStyle, Color pt_Color)
        {
            // Desde otro hilo (el aviso de fin de una impresión llega en el de la cola) el texto se añade en el hilo del
            // cuadro, como haría Windows con sus mensajes: el cuadro de Mono no admite cambios desde otros hilos.
            if (this.RichTextBox.InvokeRequired)
            {
                this.RichTextBox.BeginInvoke(new Action<string, FontStyle, Color>(AppendTextNormal), pt_Text, pt_FontStyle, pt_Color);
                return;
            }
            // Font and colour are set on the current selection before appending, so the new text
            // takes them. Only the style changes; family and size are kept.
            this.RichTextBox.SelectionFont = new Font(this.RichTextBox.SelectionFont.FontFamily, this.RichTextBox.SelectionFont.Size, pt_FontStyle);
            this.RichTextBox.SelectionColor = pt_Color;
            lock (_CerrojoXlib?.GetValue(null) ?? this)
                this.RichTextBox.AppendText(pt_Text);
        }

        /// <summary>
        /// Devuelve el color configurado según el tipo de registro pasado por parámetro
        /// </summary>
        /// <param name="ptIn_registryType">Tipo de registro</param>
        /// <returns>objeto Color con el color según el tipo de registro indicado</returns>
        private Color GET_RegistryTypeColor(REGISTRYTYPE ptIn_registryType)
        {
            try
            {
                switch (ptIn_registryType)
                {
                    case REGISTRYTYPE.Suceso: return Color.SteelBlue;
                    case REGISTRYTYPE.Informacion: return Color.SkyBlue;
                    case REGISTRYTYPE.ErrorGeneral: return Color.Tomato;
                    case REGISTRYTYPE.ErrorInesperado: return Color.DarkRed;
                    default: return Color.FromKnownColor(KnownColor.WindowText);
                }
            }
            catch { };

            return Color.FromKnownColor(KnownColor.WindowText);
        }

        /// <summary>
        /// Devuelve el símbolo configurado según el tipo de registro pasado por parámetro
        /// </summary>
        /// <param name="ptIn_registryType">Tipo de registro</param>
        /// <returns>string con el símbolo según el tipo de registro indicado</returns>
        private string GET_RegistryTypeSymbol(REGISTRYTYPE ptIn_registryType)
        {
            try
            {
                switch (ptIn_registryType)
                {
                    // Both error types share "[!]" and differ only by colour and description. The
                    // default branch handles values outside the enum, such as an int cast to it.
                    case REGISTRYTYPE.Suceso: return "[.]";
                    case REGISTRYTYPE.Informacion: return "[i]";
                    case REGISTRYTYPE.ErrorGeneral: return "[!]";
                    case REGISTRYTYPE.ErrorInesperado: return "[!]";
                    default: return "[ ]";
                }
            }
            catch { };

            return "[ ]";
        }

        /// <summary>
        /// Devuelve el texto configurado según el tipo de registro pasado por parámetro
        /// </summary>
        /// <param name="ptIn_registryType">Tipo de registro</param>
        /// <returns>string con el texto según el tipo de registro indicado</returns>
        private string GET_RegistryTypeDescription(REGISTRYTYPE ptIn_registryType)
        {
            try
            {
                switch (ptIn_registryType)
                {
                    case REGISTRYTYPE.Suceso: return "SUCESO";
                    case REGISTRYTYPE.Informacion: return "INFORMACIÓN";
                    case REGISTRYTYPE.ErrorGeneral: return "ERROR GENERAL";
                    case REGISTRYTYPE.ErrorInesperado: return "ERROR INESPERADO";
                    default: return "DESCONOCIDO";
                }
            }
            catch { };

            return "DESCONOCIDO";
        }

        /// <summary>
        /// Devuelve la descripción del método que realizó la llamada
        /// </summary>
        private static string GetCallerMethodInfo()
        {
            // Frame 0 is this method, and the public EventRegister overloads call each other.
            // Frames 1 to 3 are scanned for the first method not declared in RegistroBase. If all
            // three belong to this class, or anything fails, the result is null and the "Ocurrido
            // en" line is omitted.
            try
            {
                for (int i = 1; i < 4; i++)
                {
                    StackFrame sf = new StackFrame(i);
                    MethodBase mb = sf.GetMethod();
                    Type dt = mb.DeclaringType;
                    if (dt != typeof(RegistroBase))
                        return string.Format("{0}.{1}({2})", dt.Name, mb.Name, sf.GetFileLineNumber());
                }
            }
            catch { };

            return null;
        }

        /// <summary>
        /// Devuelve la descripción del método donde ocurrio la excepción
        /// </summary>
        private static string GetExceptionInfo(Exception pt_Exception)
        {
            try
            {
                // Passing true asks for file and line information; the line is 0 when debug
                // symbols are missing. Frame 0 is the innermost frame of this exception's own
                // trace, and inner exceptions are not examined. An exception that was never thrown
                // has no frames, and that failure returns null.
                StackTrace st = new StackTrace(pt_Exception, true);
                StackFrame frame = st.GetFrame(0);
                MethodBase mb = frame.GetMethod();
                return string.Format("{0}.{1}({2})", mb.DeclaringType.Name, mb.Name, frame.GetFileLineNumber());
            }
            catch { };

            return null;
        }

        /// <summary>
        /// Devuelve el texto (string) recibido con contenido en formato XML bien identado
        /// </summary>
        private static string GetXMLFormateado(string ptString)
        {
            // Used as an "is this XML?" test across the class. Any text that does not parse as a
            // single-root document, or null, returns null, and callers fall back to the raw text.
            try
            {
                using (MemoryStream mStream = new MemoryStream())
                {
                    XmlTextWriter xmltxtw = new XmlTextWriter(mStream, Encoding.Unicode);
                    XmlDocument xmldoc = new XmlDocument();
                    // With no resolver, external DTDs and entities are not fetched while loading.
                    xmldoc.XmlResolver = null;
                    // Trimming lets XML preceded by spaces or line breaks parse, since nothing may
                    // come before an XML declaration.
                    xmldoc.LoadXml(ptString.Trim());

                    //Aquí se ejecuta todo el «trabajo»
                    xmltxtw.Formatting = System.Xml.Formatting.Indented;
                    // Example: "<a><b>1</b></a>" comes back as "<a>", "    <b>1</b>" and "</a>" on
                    // three lines.
                    xmltxtw.Indentation = 4;
                    xmldoc.WriteContentTo(xmltxtw);

                    xmltxtw.Flush();
                    mStream.Flush();
                    // Writing leaves the position at the end; without rewinding, ReadToEnd returns
                    // an empty string.
                    mStream.Position = 0;
                    StreamReader sReader = new StreamReader(mStream);
                    string formattedXML = sReader.ReadToEnd();
                    return formattedXML;
                }
            }
            catch { } ;

            return null;
        }

        private static string GetXMLColoreado(string ptString, Font ptFont)
        {
            System.Drawing.Color _Color_Attribute = System.Drawing.Color.Red;
            System.Drawing.Color _Color_Comment = System.Drawing.Color.DarkGreen;
            System.Drawing.Color _Color_Element = System.Drawing.Color.DarkRed;
            System.Drawing.Color _Color_Escape = System.Drawing.Color.Orchid;
            System.Drawing.Color _Color_SpecialCharacter = System.Drawing.Color.Blue;
            System.Drawing.Color _Color_Value = System.Drawing.Color.DarkBlue;

            try
            {
                // A hidden control is used only to build RTF. Tokens of type None get its default
                // fore colour. Any failure returns null.
                RichTextBox _rtb = new RichTextBox();

                // With a null font the control keeps its default font; otherwise only family and
                // size are taken and the style is forced to Regular.
                if (ptFont != null)
                {
                    _rtb.Font = new Font(ptFont.FontFamily, ptFont.Size, FontStyle.Regular);
                }

                _rtb.AppendText(ptString);

                // Tokenizing the control's Text rather than ptString keeps token indexes aligned
                // with what Select works on, since the control may store line breaks differently
                // from the input.
                List<XmlToken> _Tokens = XmlTokenizer.Tokenize(_rtb.Text);
                foreach (XmlToken _Token in _Tokens)
                {
                    _rtb.Select(_Token.Index, _Token.Text.Length);
                    switch (_Token.Type)
                    {
                        case XmlToken.XmlTokenType.None:
                            _rtb.SelectionColor = _rtb.ForeColor;
                            break;
                        case XmlToken.XmlTokenType.SpecialChar:
                            _rtb.SelectionColor = _Color_SpecialCharacter;
                            break;
                        case XmlToken.XmlTokenType.Escape:
                            _rtb.SelectionColor = _Color_Escape;
                            break;
                        case XmlToken.XmlTokenType.Element:
                            _rtb.SelectionColor = _Color_Element;
                            break;
                        case XmlToken.XmlTokenType.Attribute:
                            _rtb.SelectionColor = _Color_Attribute;
                            break;
                        case XmlToken.XmlTokenType.Value:
                            _rtb.SelectionColor = _Color_Value;
                            break;
                        case XmlToken.XmlTokenType.Comment:
                            _rtb.SelectionColor = _Color_Comment;
                            break;
                        default:
                            break;
                    }
                }

                return _rtb.Rtf;
            }
            catch { };

            return null;
        }
    }
}
