/*
 * Builds a dialog with one tab per deletion section passed in, where the user removes historical
 * rows from the database either by keeping only the last N months or by giving a date range. At
 * construction each section gets a tab holding two radio buttons, a month counter, two date
 * pickers and a delete button, each named with the section's index as suffix. Later handlers find
 * these controls again by that name, so tab order, control names and the section list must stay
 * aligned. A delete button calls borrarSeccion, which fills the section's SQL templates with dates
 * and hands them to borrarHistorico. That method runs them in one transaction, counts affected
 * rows and commits only if the user confirms, while window position is restored from and saved to
 * the registry on load and close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Minetra.eRGenCommons;
using valsaVia.Configuracion;
using eRGenFunctions;
using System.Linq;
using System.Drawing;
using System.Data.SqlClient;
using DevExpress.XtraTab;

namespace eRGenForms.Utilidades
{
    public partial class Frm_BorradoHistoricoBD : Form
    {
        #region Nombres de controles
        /// <summary>
        /// Prefixes of the names given to each tab's generated controls; the tab's zero-based index
        /// is appended, e.g. section 2 gets radioBtnMeses2, and the lookups in
        /// radioBtnMeses_CheckedChanged and borrarSeccion rebuild the same names.
        /// </summary>
        private static string CTRL_RADIOBTN_MESES = "radioBtnMeses";
        private static string CTRL_RADIOBTN_FECHAS = "radioBtnFechas";
        private static string CTRL_NUM_MESES = "numUpDownMeses";
        private static string CTRL_FECHA_DESDE = "dTimeFechaDesde";
        private static string CTRL_FECHA_HASTA = "dTimeFechaHasta";
        private static string CTRL_BTN_BORRAR = "btnBorrar";
        #endregion

        #region Declaraciones

        /// <summary>
        /// Caption for the alerts and the summary that concern the form as a whole rather than one
        /// section.
        /// </summary>
        private const string CAPTION_MESSAGE_BORRADO_HISTORICOS = "Borrado de Históricos";

        /// <summary>
        /// Created in the load handler and written back on closing; stays null if the load handler
        /// failed before creating it, and then nothing is saved.
        /// </summary>
        CPosition FormPosition;
        /// <summary>
        /// Both look-and-feel flags are read only in the load handler, so they take effect only if
        /// set before the form is shown.
        /// </summary>
        private bool _LookAndFeel_UseDefaultLookAndFeel = true;
        private bool _LookAndFeel_UseWindowsXPTheme = false;
        private string _CadenaConexion = String.Empty;

        /// <summary>
        /// Sections in the same order as the tabs: the tab at index i reads its SQL templates and
        /// name from element i.
        /// </summary>
        private List<SeccionBorrado> _ListaSecciones = new List<SeccionBorrado>();

        #endregion

        #region Constructores

        /// <summary>
        /// Tabs are built immediately, so the section list must be complete when the form is
        /// constructed.
        /// </summary>
        public Frm_BorradoHistoricoBD(string pCadenaConexion, List<SeccionBorrado> pSeccionesBorrado)
        {
            InitializeComponent();

            // An empty or null connection string falls back to the connection used at the last
            // login.
            _CadenaConexion = String.IsNullOrEmpty(pCadenaConexion) ? CBDFarmaticBase.GetLastLoginConnectionString() : pCadenaConexion;
            // With a null or empty list an alert is shown and the constructor returns before
            // creating any tab, so the tab control stays empty.
            if (pSeccionesBorrado == null || pSeccionesBorrado.Count == 0)
            {
                CMessageFunctions.ShowAlertMessage("No se ha especificado ninguna sección a tratar.", CAPTION_MESSAGE_BORRADO_HISTORICOS);
                return;
            }
            // The caller's list is kept by reference, then one tab is created per element.
            _ListaSecciones = pSeccionesBorrado;
            crearControlesSeccion();
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Read on every deletion, so a new value applies to the next delete.
        /// </summary>
        public string CadenaConexion
        {
            get { return _CadenaConexion; }
            set { _CadenaConexion = value; }
        }

        /// <summary>
        /// Replacing the list does not rebuild the tabs; borrarSeccion indexes it by tab position,
        /// so a new list must match the existing tabs in order and count.
        /// </summary>
        public List<SeccionBorrado> ListaSecciones
        {
            get { return _ListaSecciones; }
            set { _ListaSecciones = value; }
        }
        public bool LookAndFeel_UseDefaultLookAndFeel
        {
            get { return _LookAndFeel_UseDefaultLookAndFeel; }
            set { _LookAndFeel_UseDefaultLookAndFeel = value; }
        }
        public bool LookAndFeel_UseWindowsXPTheme
        {
            get { return _LookAndFeel_UseWindowsXPTheme; }
            set { _LookAndFeel_UseWindowsXPTheme = value; }
        }

        #endregion


        #region Gestión de Eventos al entrar y salir del formulario

        /// <summary>
        /// Applies the look-and-feel flags to the tab control and restores the last saved position
        /// and window state stored under the form's name.
        /// </summary>
        private void Frm_BasicForm_Load(object sender, EventArgs e)
        {
            this.xTabControlBorrado.LookAndFeel.UseDefaultLookAndFeel = _LookAndFeel_UseDefaultLookAndFeel;
            this.xTabControlBorrado.LookAndFeel.UseWindowsXPTheme = _LookAndFeel_UseWindowsXPTheme;

            // Cargar la posición y estado de la ventana
            try
            {
                FormPosition = new CPosition(Name);
                // Top and Left are applied only when the saved state is Normal, so a saved
                // maximized state does not move the window; any failure is reported and the form
                // opens with its default placement.
                if (FormPosition.LoadFromRegistry())
                {
                    if (FormPosition.State == FormWindowState.Normal)
                    {
                        this.Top = FormPosition.Top;
                        this.Left = FormPosition.Left;
                    }
                    this.WindowState = FormPosition.State;
                }
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ha ocurrido un error inesperado al tratar de abrir el formulario de borrado de históricos.",
                                                      ex.Message, "Error al abrir el formulario");
            }
        }

        /// <summary>
        /// KeyPreview is set in the designer, so this sees keys before the focused control; F9 and
        /// Escape both close the dialog as a cancel.
        /// </summary>
        void Frm_BasicForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9 || e.KeyCode == Keys.Escape)
            {
                // The event arguments are passed as null, which btnSalir_Click does not read.
                btnSalir_Click(sender, null);
            }
        }

        /// <summary>
        /// Stores position, size and window state for the next load; skipped when FormPosition was
        /// never created, and errors are only reported, never blocking the close.
        /// </summary>
        private void Frm_BasicForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Guardar la posición y estado de la ventana
                if (FormPosition != null)
                {
                    FormPosition.Top = this.Top;
                    FormPosition.Left = this.Left;
                    FormPosition.Height = this.Height;
                    FormPosition.Width = this.Width;
                    FormPosition.State = this.WindowState;
                    FormPosition.SaveToRegistry();
                }
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ha ocurrido un error inesperado al tratar de cerrar el formulario de borrado de históricos.",
                                                      ex.Message, "Error al cerrar el formulario");
            }
        }

        /// <summary>
        /// Cancel is the dialog result whether closed by this button, Escape or F9.
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Shared by every tab's Borrar button; it works on the currently selected tab, which is
        /// the one whose button was clicked.
        /// </summary>
        private void btnBorrar_Click(object sender, EventArgs e)
        {
            try
            {
                string nombreConjunto = xTabControlBorrado.SelectedTabPage.Text;
                string resultado = borrarSeccion(xTabControlBorrado.SelectedTabPage, xTabControlBorrado.SelectedTabPageIndex);
                // Results from borrarSeccion: empty when no SQL ran, "0" when nothing matched,
                // "-1" when the user declined, otherwise the committed count. "0" and "-1" get no
                // message here: borrarHistorico already reported the empty case and the decline
                // came from the user.
                if (!String.IsNullOrEmpty(resultado))
                {
                    //Mostrar resultado del borrado
                    if (resultado != "-1" && resultado != "0")
                    {  //Borrado finalizado con éxito
                        CMessageFunctions.ShowInfoMessage(string.Format("Borrado de información del Histórico de {0} finalizada.\n\nSe han borrado {1} registros.", nombreConjunto, resultado)
                                                          , string.Format("Borrado de {0}", nombreConjunto));
                    }
                }
                else
                {
                    CMessageFunctions.ShowAlertMessage(string.Format("No ha sido posible borrar la información del Histórico de {0}.", nombreConjunto)
                                                       , string.Format("Borrado de {0} no realizado", nombreConjunto));
                }
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ha ocurrido un error inesperado al tratar de borrar la información histórica de la sección seleccionada.", ex.Message, "Error al borrar");
            }
        }

        /// <summary>
        /// Runs the deletion tab by tab in order, selecting each page first so the user sees which
        /// section the confirmation is about, and gathers one line per section into a single
        /// summary.
        /// </summary>
        private void btnEliminarTodo_Click(object sender, EventArgs e)
        {
            string resultado = String.Empty;
            string nombreConjuntoTratado = String.Empty;
            string mensajeFinal = String.Empty;
            string mensajeError = String.Empty;
            #region btnEliminarTodo_Click
            try
            {
                for (int i = 0; i < xTabControlBorrado.TabPages.Count; i++)
                {
                    nombreConjuntoTratado = xTabControlBorrado.TabPages[i].Text;
                    xTabControlBorrado.SelectedTabPage = xTabControlBorrado.TabPages[i];
                    resultado = borrarSeccion(xTabControlBorrado.TabPages[i], i);
                    if (!String.IsNullOrEmpty(resultado))
                    {   //Mostrar resultado del borrado

                        // Only "-1" is reported as cancelled; a "0" result is listed as zero rows
                        // deleted.
                        if (resultado == "-1")
                        {
                            mensajeFinal += String.Format("Histórico de {0}: Se ha cancelado el borrado de registros.\n", nombreConjuntoTratado);
                        }
                        else
                        {
                            mensajeFinal += String.Format("Histórico de {0}: Se han borrado {1} registros.\n", nombreConjuntoTratado, resultado);
                        }
                    }
                    else
                    {
                        mensajeFinal += String.Format("Histórico de {0}: No ha sido posible borrar la información.\n", nombreConjuntoTratado);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so later sections are not attempted; the failing
                // section becomes an error line appended to the summary.
                CMessageFunctions.ShowExtErrorMessage(string.Format("Ha ocurrido un error inesperado al tratar de borrar la información histórica de la sección {0}.", nombreConjuntoTratado),
                                                      ex.Message, "Error al borrar todo");
                mensajeError = String.Format("Histórico de {0}: No ha sido posible borrar la información.\n", nombreConjuntoTratado);
            }
            finally
            {
                // The summary appears only if at least one section finished before any failure.
                // E.g. with three tabs where the second throws, it lists the first plus an error
                // line for the second; if the first throws, only the error message is shown.
                if (!String.IsNullOrEmpty(mensajeFinal))
                {
                    mensajeFinal += mensajeError;
                    CMessageFunctions.ShowInfoMessage(string.Format("Borrado de información del Histórico finalizada.\n\n{0}", mensajeFinal), CAPTION_MESSAGE_BORRADO_HISTORICOS);
                }
            }
            #endregion
        }

        /// <summary>
        /// Delete blanks the desde picker by setting a single-space custom format; borrarSeccion
        /// treats that space as no lower date bound.
        /// </summary>
        private void dTimeFechaDesde_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    (sender as DateTimePicker).CustomFormat = " ";
                }
            }
            catch { }
        }

        /// <summary>
        /// Any new date restores the visible dd/MM/yyyy format, clearing the no-lower-bound state
        /// set by Delete.
        /// </summary>
        private void dTimeFechaDesde_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                (sender as DateTimePicker).CustomFormat = "dd/MM/yyyy";
            }
            catch { }
        }

        /// <summary>
        /// Wired only to the months radio button; since both radio buttons sit on the same tab
        /// page, checking either one changes this one, so the handler runs for both. Controls are
        /// located on the selected tab by name plus that tab's index, and any lookup failure is
        /// ignored.
        /// </summary>
        private void radioBtnMeses_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbEsMeses = null;
            RadioButton rbEsFechas = null;
            NumericUpDown ntmUpDownMeses = null;
            DateTimePicker dTimeFechaDesde = null;
            DateTimePicker dTimeFechaHasta = null;
            #region  radioBtnMeses_CheckedChanged
            try
            {
                string strIndice = xTabControlBorrado.SelectedTabPageIndex.ToString();

                rbEsMeses = (RadioButton)xTabControlBorrado.SelectedTabPage.Controls.Find(CTRL_RADIOBTN_MESES + strIndice, false)[0];
                rbEsFechas = (RadioButton)xTabControlBorrado.SelectedTabPage.Controls.Find(CTRL_RADIOBTN_FECHAS + strIndice, false)[0];
                ntmUpDownMeses = (NumericUpDown)xTabControlBorrado.SelectedTabPage.Controls.Find(CTRL_NUM_MESES + strIndice, false)[0];
                dTimeFechaDesde = (DateTimePicker)xTabControlBorrado.SelectedTabPage.Controls.Find(CTRL_FECHA_DESDE + strIndice, false)[0];
                dTimeFechaHasta = (DateTimePicker)xTabControlBorrado.SelectedTabPage.Controls.Find(CTRL_FECHA_HASTA + strIndice, false)[0];

                //Habilitar - Deshabilitar controles según radio botón que esté seleccionado
                ntmUpDownMeses.Enabled = rbEsMeses.Checked;
                // The month counter and the two date pickers are enabled as opposite groups, and
                // the label of the unselected option is greyed.
                dTimeFechaDesde.Enabled = !rbEsMeses.Checked;
                rbEsMeses.ForeColor = rbEsMeses.Checked ? Color.Black : Color.Gray;
                rbEsFechas.ForeColor = rbEsMeses.Checked ? Color.Gray : Color.Black;
                dTimeFechaHasta.Enabled = !rbEsMeses.Checked;
            }
            catch { }
            finally
            {
                rbEsMeses = null;
                rbEsFechas = null;
                ntmUpDownMeses = null;
                dTimeFechaDesde = null;
                dTimeFechaHasta = null;
            }
            #endregion
        }

        #endregion

        #region Otros métodos

        /// <summary>
        /// Crea los controles dentro del TAB para el número de secciones que se ha especificado con distintas propiedades
        /// </summary>
        private void crearControlesSeccion()
        {
            try
            {
                // With one section or none, Borrar Todas is hidden and only the per-tab button
                // remains.
                if (_ListaSecciones != null && _ListaSecciones.Count <= 1)
                {
                    btnEliminarTodo.Visible = false;
                }

                #region crearControlesSeccion
                // Each iteration builds one tab; the index i is appended to every control name so
                // handlers can find them again with a non-recursive Controls.Find on that page.
                for (int i = 0; i < _ListaSecciones.Count; i++)
                {
                    #region Creación de Controles

                    RadioButton rbEsMeses = new RadioButton();
                    rbEsMeses.AutoSize = true;
                    rbEsMeses.ForeColor = System.Drawing.Color.Black;
                    // The months option starts selected; the handler is attached on the next
                    // lines, so setting it here does not run radioBtnMeses_CheckedChanged.
                    rbEsMeses.Checked = true;
                    rbEsMeses.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                    rbEsMeses.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    rbEsMeses.Location = new System.Drawing.Point(18, 12);
                    rbEsMeses.Name = CTRL_RADIOBTN_MESES + i.ToString();
                    rbEsMeses.Size = new System.Drawing.Size(286, 17);
                    rbEsMeses.TabIndex = 1;
                    rbEsMeses.TabStop = true;
                    // The blank run in the text leaves room for the month counter, which is placed
                    // over it at x 225.
                    rbEsMeses.Text = "Conservar información de los últimos                    meses";
                    rbEsMeses.UseVisualStyleBackColor = true;
                    rbEsMeses.CheckedChanged += new System.EventHandler(radioBtnMeses_CheckedChanged);

                    NumericUpDown ntmUpDownMeses = new NumericUpDown();
                    ntmUpDownMeses.Enabled = true;
                    ntmUpDownMeses.Location = new System.Drawing.Point(225, 9);
                    // Months may range from 1 to 999, starting at 24 (two years).
                    ntmUpDownMeses.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
                    ntmUpDownMeses.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
                    ntmUpDownMeses.Name = CTRL_NUM_MESES + i.ToString();
                    ntmUpDownMeses.Size = new System.Drawing.Size(49, 20);
                    ntmUpDownMeses.TabIndex = 2;
                    ntmUpDownMeses.Value = new decimal(new int[] { 24, 0, 0, 0 }); // 2 Años

                    RadioButton rbEsFechas = new RadioButton();
                    rbEsFechas.AutoSize = true;
                    rbEsFechas.ForeColor = System.Drawing.Color.Gray;
                    rbEsFechas.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                    rbEsFechas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    rbEsFechas.Location = new System.Drawing.Point(18, 39);
                    rbEsFechas.Name = CTRL_RADIOBTN_FECHAS + i.ToString();
                    rbEsFechas.Size = new System.Drawing.Size(299, 17);
                    rbEsFechas.TabIndex = 3;
                    rbEsFechas.TabStop = true;
                    rbEsFechas.Text = "Borrar información desde                                     hasta";
                    rbEsFechas.UseVisualStyleBackColor = true;

                    DateTimePicker dTimeFechaDesde = new DateTimePicker();
                    // The desde picker starts blank (single-space format), meaning no lower bound,
                    // even though its underlying value is ten years back.
                    dTimeFechaDesde.CustomFormat = " ";
                    dTimeFechaDesde.Enabled = false;
                    dTimeFechaDesde.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                    dTimeFechaDesde.Location = new System.Drawing.Point(167, 36);
                    dTimeFechaDesde.Name = CTRL_FECHA_DESDE + i.ToString();
                    dTimeFechaDesde.Size = new System.Drawing.Size(97, 20);
                    dTimeFechaDesde.TabIndex = 4;
                    dTimeFechaDesde.Value = DateTime.Now.AddYears(-10);
                    // Only the desde picker gets the blank/restore handlers; hasta keeps
                    // dd/MM/yyyy and can't be blanked.
                    dTimeFechaDesde.ValueChanged += new System.EventHandler(dTimeFechaDesde_ValueChanged);
                    dTimeFechaDesde.KeyDown += new KeyEventHandler(dTimeFechaDesde_KeyDown);

                    DateTimePicker dTimeFechaHasta = new DateTimePicker();
                    dTimeFechaHasta.CustomFormat = "dd/MM/yyyy";
                    dTimeFechaHasta.Enabled = false;
                    dTimeFechaHasta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                    dTimeFechaHasta.Location = new System.Drawing.Point(305, 36);
                    dTimeFechaHasta.Name = CTRL_FECHA_HASTA + i.ToString(); ;
                    dTimeFechaHasta.Size = new System.Drawing.Size(97, 20);
                    dTimeFechaHasta.TabIndex = 5;
                    // Default upper bound is two years back, matching the 24-month default of the
                    // counter.
                    dTimeFechaHasta.Value = DateTime.Now.AddYears(-2);

                    DevExpress.XtraEditors.SimpleButton btnBorrar = new DevExpress.XtraEditors.SimpleButton();
                    btnBorrar.Image = global::eRGenForms.Properties.Resources.SelectedLines;
                    btnBorrar.Location = new System.Drawing.Point(3, 71);
                    btnBorrar.Name = CTRL_BTN_BORRAR + i.ToString(); ;
                    btnBorrar.Size = new System.Drawing.Size(75, 23);
                    btnBorrar.TabIndex = 6;
                    btnBorrar.Text = "&Borrar";
                    btnBorrar.ToolTip = "Borrar la información del histórico de la sección actual";
                    btnBorrar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
                    // All pages share one click handler, which acts on the selected tab.
                    btnBorrar.Click += new System.EventHandler(btnBorrar_Click);

                    XtraTabPage tab = new XtraTabPage();
                    tab.Name = String.Format("xTabPageSeccion{0}", i.ToString());
                    // The section name is the tab caption and also appears in every message for
                    // that section.
                    tab.Text = _ListaSecciones[i].NombreSeccion;
                    tab.PageVisible = true;

                    // Controls are added directly to the page, which the non-recursive
                    // Controls.Find lookups rely on.
                    tab.Controls.Add(ntmUpDownMeses);
                    tab.Controls.Add(dTimeFechaDesde);
                    tab.Controls.Add(dTimeFechaHasta);
                    tab.Controls.Add(btnBorrar);
                    tab.Controls.Add(rbEsMeses);
                    tab.Controls.Add(rbEsFechas);
                    #endregion

                    xTabControlBorrado.TabPages.Add(tab);
                }

                #endregion
            }
            catch (Exception ex)
            {
                // A failure here leaves the tabs created so far in place and only reports the
                // error.
                CMessageFunctions.ShowExtErrorMessage("Ha ocurrido un error inesperado al crear los controles de la sección.", ex.Message, "Error creando controles");
            }

        }

        /// <summary>
        /// Borra y devuelve el número de registros eliminados en la página del XtraTab que se pasa como parámetro
        /// </summary>
        /// <param name="pPosicionPagina">Ínidice de la página del control XtraTab</param>
        private string borrarSeccion(XtraTabPage pPagina, int pPosicionPagina)
        {
            string resultado = String.Empty;
            int numMeses = 0;
            List<String> listaStrAEjecutar = new List<String>();
            // The section is taken from the list by page index, so list and tabs must be in the
            // same order.
            SeccionBorrado seccionBorrado = _ListaSecciones[pPosicionPagina];

            // Each Find takes element 0, so a missing control throws before the try block and the
            // cursor is not changed.
            RadioButton rbEsMeses = (RadioButton)pPagina.Controls.Find(CTRL_RADIOBTN_MESES + pPosicionPagina.ToString(), false)[0];
            NumericUpDown ntmUpDownMeses = (NumericUpDown)pPagina.Controls.Find(CTRL_NUM_MESES + pPosicionPagina.ToString(), false)[0];
            DateTimePicker dTimeFechaDesde = (DateTimePicker)pPagina.Controls.Find(CTRL_FECHA_DESDE + pPosicionPagina.ToString(), false)[0];
            DateTimePicker dTimeFechaHasta = (DateTimePicker)pPagina.Controls.Find(CTRL_FECHA_HASTA + pPosicionPagina.ToString(), false)[0];

            try
            {
                // Wait cursor while the SQL is built and run; it is restored in finally even when
                // an exception propagates.
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                if (rbEsMeses.Checked)
                {
                    // The counter is negated so AddMonths goes back: a value of 24 gives a cutoff
                    // of today minus 24 months, which replaces VAR_NUM_MESES in every months
                    // template.
                    numMeses = -1 * (int)ntmUpDownMeses.Value; //Convertir a un número negativo;
                    foreach (var item in seccionBorrado.SqlBorradoMeses)
                    {
                        // Sections whose date column is text get the cutoff in their own
                        // FormatoFechaVarChar; others get the current culture's short date string.
                        if (seccionBorrado.EsFechaVarChar)
                        {
                            listaStrAEjecutar.Add(
                            item.Replace(SeccionBorrado.VAR_NUM_MESES, DateTime.Today.AddMonths(numMeses).ToString(seccionBorrado.FormatoFechaVarChar)));
                        }
                        else
                        {
                            listaStrAEjecutar.Add(
                                item.Replace(SeccionBorrado.VAR_NUM_MESES, DateTime.Today.AddMonths(numMeses).ToShortDateString()));
                        }
                    }
                }
                else
                {
                    // A blank desde picker means no lower bound: the months templates are reused
                    // with the hasta date in place of the computed cutoff.
                    if (dTimeFechaDesde.CustomFormat == " ")
                    {
                        foreach (var item in seccionBorrado.SqlBorradoMeses)
                        {
                            if (seccionBorrado.EsFechaVarChar)
                            {
                                listaStrAEjecutar.Add(
                                item.Replace(SeccionBorrado.VAR_NUM_MESES, dTimeFechaHasta.Value.ToString(seccionBorrado.FormatoFechaVarChar)));
                            }
                            else
                            {
                                listaStrAEjecutar.Add(
                                    item.Replace(SeccionBorrado.VAR_NUM_MESES, dTimeFechaHasta.Value.ToShortDateString()));
                            }
                        }
                    }
                    else
                    {
                        // With both dates set, the range templates get VAR_FECHA_DESDE and
                        // VAR_FECHA_HASTA replaced, following the same text-or-short-date rule.
                        foreach (var item in seccionBorrado.SqlBorradoFechas)
                        {
                            if (seccionBorrado.EsFechaVarChar)
                            {
                                listaStrAEjecutar.Add(
                                item.Replace(SeccionBorrado.VAR_FECHA_DESDE, dTimeFechaDesde.Value.ToString(seccionBorrado.FormatoFechaVarChar))
                                    .Replace(SeccionBorrado.VAR_FECHA_HASTA, dTimeFechaHasta.Value.ToString(seccionBorrado.FormatoFechaVarChar)));
                            }
                            else
                            {
                                listaStrAEjecutar.Add(
                                    item.Replace(SeccionBorrado.VAR_FECHA_DESDE, dTimeFechaDesde.Value.ToShortDateString())
                                        .Replace(SeccionBorrado.VAR_FECHA_HASTA, dTimeFechaHasta.Value.ToShortDateString()));
                            }
                        }
                    }
                }
                // Execution and confirmation happen in borrarHistorico; its result string is
                // returned unchanged.
                resultado = borrarHistorico(listaStrAEjecutar, seccionBorrado.NombreSeccion);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return resultado;
        }

        /// <summary>
        /// Borra los registros asociados a un conjunto de listas de SQLs y devuelve un string con el número de registros borrados
        /// </summary>
        /// <param name="pListaSQLs">La lista de listas de SQLs a ejecutar</param>
        /// <returns>String con el número de registros borrados</returns>
        private string borrarHistorico(List<String> pListaSQLs, string pNombreSeccion)
        {
            string resultado = String.Empty;
            int contador = 0; //Contador de registros a borrar

            #region borrarHistorico

            // Nothing to run returns the empty string, which both callers report as not possible.
            if (pListaSQLs == null || pListaSQLs.Count == 0)
            {
                return resultado;
            }

            try
            {
                // All statements run in one transaction on a new connection, so rows are deleted
                // but not committed until the user confirms.
                using (SqlConnection conn = new SqlConnection(_CadenaConexion))
                {
                    conn.Open();
                    using (SqlTransaction tran = conn.BeginTransaction())
                    {
                        using (SqlCommand comm = conn.CreateCommand())
                        {
                            comm.Transaction = tran;
                            try
                            {
                                foreach (var str in pListaSQLs)
                                {
                                    comm.CommandText = str;
                                    // Affected row counts are summed across statements: e.g. two
                                    // statements deleting 120 and 30 rows give 150, which is the
                                    // number shown in the prompt.
                                    contador += comm.ExecuteNonQuery();
                                }

                                // With no rows the transaction is neither committed nor rolled
                                // back here; disposing an uncommitted SqlTransaction rolls it
                                // back.
                                if (contador == 0)
                                {
                                    CMessageFunctions.ShowInfoMessage(string.Format("No hay registros a borrar del histórico de {0}", pNombreSeccion), "Borrado de registros");
                                    resultado = "0";
                                }
                                else if (contador > 0 && CMessageFunctions.ShowAskingMessage(string.Format("Se va a proceder a borrar {0} registros del histórico de {1}.\n\n¿Desea continuar con el borrado?", contador.ToString(), pNombreSeccion),
                                                                               "Borrado de registros", MessageBoxDefaultButton.Button2))
                                {
                                    // Commit only after the user accepts the prompt, whose default
                                    // button is the second one.
                                    tran.Commit();
                                    resultado = contador.ToString();
                                }
                                else
                                {
                                    // A decline undoes every statement; a negative total also
                                    // lands here, since ExecuteNonQuery returns -1 for statements
                                    // that report no row count.
                                    tran.Rollback();
                                    resultado = "-1"; //Devolver -1 si el usuario no ha aceptado el borrado
                                }

                            }
                            catch (Exception ex)
                            {
                                // Any failure while running the statements rolls back the whole
                                // section before the exception is passed on to borrarSeccion and
                                // its caller.
                                try
                                {
                                    tran.Rollback();
                                    throw ex;
                                }
                                catch (Exception exc)
                                {
                                    throw exc;
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return resultado;

            #endregion
        }


        #endregion
    }
}
