/*
 * Appends formatted log entries to a RichTextBox and, on an explicit Dispose, hands the box's RTF
 * to a LoggerBase to be saved. EventRegister writes one entry at a time: a coloured header with
 * symbol, type label, date, time and module version; then the description, optional calling-frame
 * lines, "Name:Value" parameters and exception details. The text box and the logger are both
 * created on first use through their properties if no constructor supplied them. Dispose saves the
 * text first and then, by reflection, calls a public parameterless Dispose on the value of each
 * field that has one. Exceptions inside EventRegister and the disposal path are swallowed.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

namespace valsaVia.Log
{
    /// <summary>
    /// Registra sucesos con formato en un RichTextBox y los guarda en el log al liberarse.
    /// </summary>
    public class RegisterLog : IDisposable
    {
        private const string CONST_TEXT_DESCONOCIDO = "DESCONOCIDO";
        private const string CONST_TEXT_SUCESO = "SUCESO";
        private const string CONST_TEXT_ALERTA = "ALERTA";
        private const string CONST_TEXT_ERRORGENERAL = "ERROR GENERAL";
        private const string CONST_TEXT_ERRORINESPERADO = "ERROR INESPERADO";
        private const string CONST_TEXT_INFORMACION = "INFORMACIÓN";

        /// <summary>
        /// Deepest stack frame EventRegister reports, and also the default minimum depth used by
        /// the four-argument overload. Frame 0 is EventRegister itself, 1 its caller and 2 the
        /// caller's caller.
        /// </summary>
        private const int MAX_STACKTRACE = 2;

        /// <summary>
        /// Set by the first Dispose call, so any later call, explicit or from the finalizer, does
        /// nothing.
        /// </summary>
        private Boolean disposing = false;
        private RichTextBox _rTextBox;
        private Minetra.eRGenCommons.Log.LoggerBase _logger;

        /// <summary>
        /// File name without extension that Version reads the file version from.
        /// </summary>
        private string _dllName;

        // Mostrar la versión con la que se está trabajando
        private string _version = string.Empty;




        #region Constructors

        /// <summary>
        /// Leaves every field null. The RTextBox, RLogger and RLoggerBase getters create defaults
        /// when they are first read.
        /// </summary>
        public RegisterLog()
        {
        }

        /// <summary>
        /// The Logger argument is stored in the LoggerBase field shared with RLoggerBase.
        /// </summary>
        public RegisterLog(RichTextBox rTextBox, valsaVia.Log.Logger logger, string dllName)
        {
            _rTextBox = rTextBox;
            _logger = logger;
            _dllName = dllName;
        }

        public RegisterLog(RichTextBox rTextBox)
        {
            _rTextBox = rTextBox;
        }

        public RegisterLog(valsaVia.Log.Logger logger)
        {
            _logger = logger;
        }

        public RegisterLog(Minetra.eRGenCommons.Log.LoggerBase logger)
        {
            _logger = logger;
        }

        public RegisterLog(string dllName)
        {
            _dllName = dllName;
        }
        #endregion

        #region Properties

        public RichTextBox RTextBox
        {
            get
            {
                // A box created here belongs to no form, so its text is only seen when Dispose
                // saves it.
                if (_rTextBox == null)
                {
                    _rTextBox = new RichTextBox();
                }
                return _rTextBox;
            }
            set
            {
                // The previously held box is disposed on replacement, including one supplied
                // through a constructor.
                if (_rTextBox != null)
                {
                    _rTextBox.Dispose();
                }

                _rTextBox = value;
            }
        }


        [Obsolete("Esta propiedad está obsoleta, usar en su lugar RLoggerBase")]
        public valsaVia.Log.Logger RLogger
        {
            get
            {
                // Only creates a Logger when the field is empty. If it already holds a LoggerBase
                // that is not a Logger, the cast below throws InvalidCastException. That happens,
                // for example, after the RLoggerBase getter created a plain one first.
                if (_logger == null)
                {
                    _logger = new valsaVia.Log.Logger();
                }
                return (valsaVia.Log.Logger)_logger;
            }

            set
            {
                _logger = value;
            }
        }

        public Minetra.eRGenCommons.Log.LoggerBase RLoggerBase
        {
            get
            {
                // Shares _logger with RLogger, so whichever getter runs first on an empty field
                // decides the logger's concrete type.
                if (_logger == null)
                {
                    _logger = new Minetra.eRGenCommons.Log.LoggerBase();
                }
                return _logger;
            }

            set
            {
                _logger = value;
            }
        }

        public string DllName
        {
            get
            {
                return _dllName;
            }
            set
            {
                _dllName = value;
            }
        }
        #endregion


        #region Operations

        private string RegistryTextType(EventLogEntryType Type)
        {
            // The three mapping methods must stay in step. For example, Warning maps to "ALERTA",
            // the colour Tomato and the symbol "[+]". The default branches only apply to values
            // cast from integers outside the five defined entry types.
            switch (Type)
            {
                case EventLogEntryType.SuccessAudit:
                    return CONST_TEXT_SUCESO;
                case EventLogEntryType.Information:
                    return CONST_TEXT_INFORMACION;
                case EventLogEntryType.Warning:
                    return CONST_TEXT_ALERTA;
                case EventLogEntryType.FailureAudit:
                    return CONST_TEXT_ERRORGENERAL;
                case EventLogEntryType.Error:
                    return CONST_TEXT_ERRORINESPERADO;
                default:
                    return CONST_TEXT_DESCONOCIDO;
            }
        }

        private System.Drawing.Color RegistryColor(EventLogEntryType Type)
        {
            // WindowText is used for any unknown type, so such entries follow the system text
            // colour.
            System.Drawing.Color colorP = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
            System.Drawing.Color colorS = System.Drawing.Color.SteelBlue;
            System.Drawing.Color colorA = System.Drawing.Color.Tomato;
            System.Drawing.Color colorEE = System.Drawing.Color.DarkRed;
            System.Drawing.Color colorEG = System.Drawing.Color.Orange;
            System.Drawing.Color colorI = System.Drawing.Color.SkyBlue;

            switch (Type)
            {
                case EventLogEntryType.SuccessAudit:
                    return colorS;
                case EventLogEntryType.Information:
                    return colorI;
                case EventLogEntryType.Warning:
                    return colorA;
                case EventLogEntryType.FailureAudit:
                    return colorEG;
                case EventLogEntryType.Error:
                    return colorEE;
                default:
                    return colorP;
            }
        }

        private string RegistrySymbol(EventLogEntryType Type)
        {
            switch (Type)
            {
                case EventLogEntryType.SuccessAudit:
                    return "[-]";
                case EventLogEntryType.Information:
                    return "[*]";
                case EventLogEntryType.Warning:
                    return "[+]";
                case EventLogEntryType.FailureAudit:
                    return "[x]";
                case EventLogEntryType.Error:
                    return "[!]";
                default:
                    return "[ ]";
            }
        }

        private string Version
        {
            get
            {
                // The result is cached only once it is non-empty. After a failed read (missing
                // file or unparsable FileVersion), the lookup is retried on the next entry.
                if (string.IsNullOrEmpty(_version))
                {
                    try
                    {
                        // Without DllName, the executing assembly's name plus ".dll" is used. The
                        // file is looked up in the folder of the executing assembly.
                        FileVersionInfo info = FileVersionInfo.GetVersionInfo(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), (string.IsNullOrEmpty(DllName) ? Assembly.GetExecutingAssembly().GetName().Name : DllName) + ".dll"));

                        // Version requires a dotted numeric string. A null FileVersion throws and
                        // is caught. A two-part value such as "1.2" leaves Build and Revision at
                        // -1, giving "v.1.2.-1.-1".
                        Version versionWM = new Version(info.FileVersion);
                        _version = "Versión del módulo: v." + versionWM.Major.ToString() + "." + versionWM.Minor.ToString() + "." + versionWM.Build.ToString() + "." + versionWM.Revision.ToString();
                    }
                    catch
                    {
                    }
                }
                return _version;
            }
        }

        /// <summary>
        /// Operativa del log para los registros que se deseen.
        /// </summary>
        /// <param name="Type">Tipo de registro (Error, Aviso, Suceso, etc...)</param>
        /// <param name="Description">Descripción del registro</param>
        /// <param name="Parameters">Parámetros (colección de string Variable:Valor)</param>
        /// <param name="except">Excepción (objeto System.Exception)</param>
        public void EventRegister(EventLogEntryType Type, string Description, string[] Parameters, System.Exception except)
        {
            // Passing MAX_STACKTRACE as the minimum makes the frame loop condition 2 > 2 false, so
            // entries written through this overload contain no "Ocurrido en" lines.
            this.EventRegister(Type, Description, Parameters, except, MAX_STACKTRACE);
        }

        /// <summary>
        /// Operativa del log para los registros que se deseen.
        /// </summary>
        /// <param name="Type">Tipo de registro (Error, Aviso, Suceso, etc...)</param>
        /// <param name="Description">Descripción del registro</param>
        /// <param name="Parameters">Parámetros (colección de string Variable:Valor)</param>
        /// <param name="except">Excepción (objeto System.Exception)</param>
        public void EventRegister(EventLogEntryType Type, string Description, string[] Parameters, System.Exception except, int minStackTraceDepth)
        {
            // Any exception ends the entry where it occurred. Text already appended stays in the
            // box, and the caller is not told.
            try
            {
                // Each styled segment below builds a new Font from this family and size, changing
                // only Bold or Regular. If the selection spans mixed fonts and this is null, the
                // first Font construction throws and nothing after the blank lines is written.
                System.Drawing.Font fontOriginal = this.RTextBox.SelectionFont;

                System.Drawing.Color selectedColor = RegistryColor(Type);
                string Title = RegistrySymbol(Type);

                // AppendText leaves the caret at the end, so the SelectionFont and SelectionColor
                // set next apply to the text appended after them.
                RTextBox.AppendText("\n\n");
                RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Bold);
                RTextBox.SelectionColor = selectedColor;
                // DateTime.Now is read twice. Around midnight, the date and the [HH:mm:ss.fff]
                // time can therefore come from different days.
                RTextBox.AppendText(Title + " Registro de Tipo: '" + RegistryTextType(Type) + "' Fecha: " + DateTime.Now.ToString("dd/MM/yyyy") + " Hora: " + DateTime.Now.ToString("[HH:mm:ss.fff]") + " " + Version);

                RTextBox.AppendText("\n");
                RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Bold);
                RTextBox.AppendText("\tDescripción: ");
                RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Regular);
                RTextBox.AppendText(Description);

                RTextBox.AppendText("\n");
                // Counts down from MAX_STACKTRACE to just above the given depth, clamped at 0.
                // With minStackTraceDepth 0, frames 2 then 1 are written, outermost first. With 1,
                // only frame 2 is written. Any value of 2 or more writes none.
                for (int count = MAX_STACKTRACE; count > System.Math.Max(minStackTraceDepth, 0); count--)
                {
                    // The argument is the number of frames to skip. When it exceeds the actual
                    // stack depth, GetMethod returns null and no line is written.
                    StackFrame stk = new StackFrame(count);

                    if (stk != null)
                    {
                        MethodBase mtd = stk.GetMethod();

                        if (mtd != null)
                        {
                            RTextBox.AppendText("\tOcurrido en ");

                            // DeclaringType can be null for module-level methods. In that case
                            // only the "Función:" part appears.
                            if (mtd.DeclaringType != null && !string.IsNullOrEmpty(mtd.DeclaringType.FullName))
                            {
                                RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Bold);
                                RTextBox.AppendText("Clase: ");
                                RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Regular);
                                RTextBox.AppendText(mtd.DeclaringType.FullName + " ");
                            }
                            if (!string.IsNullOrEmpty(mtd.ToString()))
                            {
                                RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Bold);
                                RTextBox.AppendText("Función: ");
                                RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Regular);
                                RTextBox.AppendText(mtd.ToString());
                            }
                            RTextBox.AppendText("\n");
                        }
                    }
                }

                // Each entry is split at its first colon. "Id:a:b" shows a bold "Id" followed by "
                // : a:b". An entry with no colon makes Substring(0, -1) throw, which ends the
                // whole entry there.
                if (Parameters != null)
                {
                    RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Bold);
                    RTextBox.AppendText("\tParámetros: ");

                    for (int i = 0; i < Parameters.Length; i++)
                    {
                        RTextBox.AppendText("\n\t\t");
                        RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Bold);
                        RTextBox.AppendText(Parameters[i].Substring(0, Parameters[i].IndexOf(':')));
                        RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Regular);
                        RTextBox.AppendText(" : " + Parameters[i].Substring(Parameters[i].IndexOf(':') + 1));
                    }
                    RTextBox.AppendText("\n");
                }

                // Only HelpLink, Message and Source are written, with "nulo" standing in for null
                // or empty values. The stack trace and inner exceptions are not shown.
                if (except != null)
                {
                    RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Bold);
                    RTextBox.AppendText("\tExcepción Ocurrida: ");
                    RTextBox.AppendText("\n\t\tHelpLink: ");
                    RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Regular);
                    string txt2 = string.IsNullOrEmpty(except.HelpLink) ? "nulo" : except.HelpLink;
                    RTextBox.AppendText(txt2);
                    RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Bold);
                    RTextBox.AppendText("\n\t\tMessage: ");
                    RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Regular);
                    string txt3 = string.IsNullOrEmpty(except.Message) ? "nulo" : except.Message;
                    RTextBox.AppendText(txt3);
                    RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Bold);
                    RTextBox.AppendText("\n\t\tSource: ");
                    RTextBox.SelectionFont = new System.Drawing.Font(fontOriginal.FontFamily, fontOriginal.Size, System.Drawing.FontStyle.Regular);
                    string txt4 = string.IsNullOrEmpty(except.Source) ? "nulo" : except.Source;
                    RTextBox.AppendText(txt4);
                }
            }
            catch
            {
            }

        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposing is what persists the log. An instance that is never disposed saves nothing,
        /// because the finalizer path skips the save.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(Boolean b)
        {
            if (!disposing)
            {
                // Saving must come before DisposeObject, because that step disposes the text box
                // whose Rtf is read here. Reading RLoggerBase also creates a plain LoggerBase if
                // none was set.
                if (b && _rTextBox != null && !string.IsNullOrEmpty(_rTextBox.Rtf))
                {
                    RLoggerBase.Save(_rTextBox.Rtf, Minetra.eRGenCommons.Log.RegisterType.Robot);
                }
                disposing = true;
                if (b)
                {
                    // Disposes the values of this object's own fields, including the text box and
                    // any logger with a public Dispose.
                    DisposeObject(this);
                }
                // Once disposal has run, the finalizer has nothing left to do.
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Recorre las variables de las distintas clases en busca de clases que implementen la interfaz
        /// System.IDisposable para ser liberadas correctamente.
        /// </summary>
        /// <param name="instance">Un objecto de cualquier tipo derivado del objeto base.</param>
        private void DisposeObject(Object instance)
        {
            try
            {
                // Static and constant fields are included too. Their values, such as strings and
                // booleans, have no Dispose method and are skipped in DisposeField.
                FieldInfo[] fieldInfo = instance.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (FieldInfo fieldI in fieldInfo)
                {
                    DisposeField(fieldI.GetValue(instance));
                }
            }
            catch { }
        }

        /// <summary>
        /// Comprueba si las variables pasadas por parámetro son de la interfaz System.IDisposable y ejecuta
        /// el método dispose.
        /// </summary>
        /// <param name="o">Un Objeto cualquiera</param>
        private void DisposeField(object o)
        {
            try
            {
                if (o == null)
                {
                    return;
                }
                // Looks for public methods named Dispose only. If several public overloads exist,
                // the AmbiguousMatchException is caught and that field is left undisposed.
                MethodBase m = o.GetType().GetMethod("Dispose");
                if (m == null)
                {
                    return;
                }
                // The empty argument array only matches a parameterless Dispose. Any exception
                // thrown by the field's own Dispose is swallowed, and the loop continues with the
                // next field.
                m.Invoke(o, new object[0]);
            }
            catch { }
        }
        #endregion

        #region Destructor

        /// <summary>
        /// When this runs from the finalizer, it skips the save and field-disposal path of an
        /// explicit Dispose, since managed objects may already be finalized.
        /// </summary>
        ~RegisterLog()
        {
            Dispose(false);
        }
        #endregion
    }
}
