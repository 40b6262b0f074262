using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using eRGenFunctions;
using eRGenForms;
using valsaVia;
using qualeRex.Classes;
using qualeRex.Components;

namespace qualeRex.View.Modules
{
    /// <summary>
    /// Clase que encapsula la funcionalidad del Panel de Registro.<br/>
    /// Creada el 15/09/2010.
    /// </summary>
    public class ModRegistro : BasePanel
    {
        /// <summary>
        /// Used both as the control Name and as the source name in log entries, so renaming it
        /// changes how entries from this panel are labelled.
        /// </summary>
        private const String _className = "ModRegistro";

        /// <summary>
        /// Internal rather than private so other classes in the assembly can reach it, for example
        /// to trigger a save.
        /// </summary>
        internal DevExpress.XtraEditors.SimpleButton sBtnRegGuardar;
        private DevExpress.XtraEditors.SimpleButton sBtnRegCopyAll;
        private DevExpress.XtraEditors.SimpleButton sBtnRegCopySel;
        private DevExpress.XtraEditors.SimpleButton sBtnRegLimpiar;
        /// <summary>
        /// Internal and mirrors Context.Configuracion.Parametros.EvitarCierre. Setting Checked from
        /// outside also updates that setting and logs the change.
        /// </summary>
        internal DevExpress.XtraEditors.CheckEdit chkEdNoClose;
        /// <summary>
        /// Internal and mirrors Context.Configuracion.Parametros.RegistroDetallado. Setting Checked
        /// from outside also updates that setting and logs the change.
        /// </summary>
        internal DevExpress.XtraEditors.CheckEdit chkEdRegDetailed;
        private DevExpress.XtraEditors.PanelControl PanelRegistro;
        /// <summary>
        /// Read-only to the user; the log text reaches it from outside this class.
        /// </summary>
        internal qualeRex.Components.CRichTextBoxPrint richTxtBoxRegistro;
        private System.Windows.Forms.Label lblInfoR001;

        #region Mandatory Constructor code

        /// <summary>
        /// Standard constructor for ModRegistro
        /// </summary>
        public ModRegistro()
            : base()
        {
            InitializeComponent();
        }//ModRegistro

        #region Fix CodeDom Editor's problem
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child controls are disposed by the base through the Controls collection, so nothing
            // extra is released here.
            base.Dispose(disposing);
        }
        #endregion

        #endregion //Mandatory code

        #region Component Designer generated code

        /// <summary>
        /// Inicializa los controles del panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.sBtnRegGuardar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRegCopyAll = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRegCopySel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRegLimpiar = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdNoClose = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdRegDetailed = new DevExpress.XtraEditors.CheckEdit();
            this.PanelRegistro = new DevExpress.XtraEditors.PanelControl();
            this.richTxtBoxRegistro = new qualeRex.Components.CRichTextBoxPrint();
            this.lblInfoR001 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdNoClose.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdRegDetailed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelRegistro)).BeginInit();
            this.PanelRegistro.SuspendLayout();
            this.SuspendLayout();
            // 
            // sBtnRegGuardar
            // 
            this.sBtnRegGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnRegGuardar.Image = global::qualeRex.Properties.Resources.Save;
            this.sBtnRegGuardar.Location = new System.Drawing.Point(237, 388);
            this.sBtnRegGuardar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnRegGuardar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnRegGuardar.Name = "sBtnRegGuardar";
            this.sBtnRegGuardar.Size = new System.Drawing.Size(168, 38);
            this.sBtnRegGuardar.TabIndex = 14;
            this.sBtnRegGuardar.Text = "&Guardar Registro";
            this.sBtnRegGuardar.ToolTip = "Guarda el contenido del registro en un archivo de texto";
            this.sBtnRegGuardar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnRegGuardar.Click += new System.EventHandler(this.sBtnRegGuardar_Click);
            // 
            // sBtnRegCopyAll
            // 
            this.sBtnRegCopyAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnRegCopyAll.Image = global::qualeRex.Properties.Resources.AllLines;
            this.sBtnRegCopyAll.Location = new System.Drawing.Point(411, 388);
            this.sBtnRegCopyAll.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnRegCopyAll.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnRegCopyAll.Name = "sBtnRegCopyAll";
            this.sBtnRegCopyAll.Size = new System.Drawing.Size(168, 38);
            this.sBtnRegCopyAll.TabIndex = 13;
            this.sBtnRegCopyAll.Text = "&Copiar Todo el Texto";
            this.sBtnRegCopyAll.ToolTip = "Copia en el portapapeles el contenido del registro";
            this.sBtnRegCopyAll.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnRegCopyAll.Click += new System.EventHandler(this.sBtnRegCopyAll_Click);
            // 
            // sBtnRegCopySel
            // 
            this.sBtnRegCopySel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnRegCopySel.Image = global::qualeRex.Properties.Resources.SelectedLines;
            this.sBtnRegCopySel.Location = new System.Drawing.Point(586, 388);
            this.sBtnRegCopySel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnRegCopySel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnRegCopySel.Name = "sBtnRegCopySel";
            this.sBtnRegCopySel.Size = new System.Drawing.Size(168, 38);
            this.sBtnRegCopySel.TabIndex = 12;
            this.sBtnRegCopySel.Text = "Copiar Texto &Seleccionado";
            this.sBtnRegCopySel.ToolTip = "Copia en el portapapeles el texto seleccionado del registro";
            this.sBtnRegCopySel.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnRegCopySel.Click += new System.EventHandler(this.sBtnRegCopySel_Click);
            // 
            // sBtnRegLimpiar
            // 
            this.sBtnRegLimpiar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnRegLimpiar.Image = global::qualeRex.Properties.Resources.x16RestarScreen;
            this.sBtnRegLimpiar.Location = new System.Drawing.Point(3, 388);
            this.sBtnRegLimpiar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnRegLimpiar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnRegLimpiar.Name = "sBtnRegLimpiar";
            this.sBtnRegLimpiar.Size = new System.Drawing.Size(168, 38);
            this.sBtnRegLimpiar.TabIndex = 11;
            this.sBtnRegLimpiar.Text = "&Limpiar Registro";
            this.sBtnRegLimpiar.ToolTip = "Limpia los datos almacenados en la ventana del registro";
            this.sBtnRegLimpiar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnRegLimpiar.Click += new System.EventHandler(this.sBtnRegLimpiar_Click);
            // 
            // chkEdNoClose
            // 
            this.chkEdNoClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEdNoClose.Location = new System.Drawing.Point(3, 364);
            this.chkEdNoClose.Name = "chkEdNoClose";
            this.chkEdNoClose.Properties.Caption = "&Evitar Cierre Automático del Formulario";
            this.chkEdNoClose.Size = new System.Drawing.Size(212, 18);
            this.chkEdNoClose.TabIndex = 9;
            this.chkEdNoClose.CheckedChanged += new System.EventHandler(this.chkEdNoClose_CheckedChanged);
            // 
            // chkEdRegDetailed
            // 
            this.chkEdRegDetailed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEdRegDetailed.Location = new System.Drawing.Point(3, 340);
            this.chkEdRegDetailed.Name = "chkEdRegDetailed";
            this.chkEdRegDetailed.Properties.Caption = "H&abilitar registro detallado para Informes de Errores";
            this.chkEdRegDetailed.Size = new System.Drawing.Size(279, 18);
            this.chkEdRegDetailed.TabIndex = 8;
            this.chkEdRegDetailed.CheckedChanged += new System.EventHandler(this.chkEdRegDetailed_CheckedChanged);
            // 
            // PanelRegistro
            // 
            this.PanelRegistro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelRegistro.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.PanelRegistro.Appearance.Options.UseBorderColor = true;
            this.PanelRegistro.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.PanelRegistro.Controls.Add(this.richTxtBoxRegistro);
            this.PanelRegistro.Location = new System.Drawing.Point(3, 35);
            this.PanelRegistro.Name = "PanelRegistro";
            this.PanelRegistro.Size = new System.Drawing.Size(753, 299);
            this.PanelRegistro.TabIndex = 10;
            // 
            // richTxtBoxRegistro
            // 
            this.richTxtBoxRegistro.BackColor = System.Drawing.Color.LemonChiffon;
            this.richTxtBoxRegistro.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTxtBoxRegistro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTxtBoxRegistro.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTxtBoxRegistro.Location = new System.Drawing.Point(2, 2);
            this.richTxtBoxRegistro.Name = "richTxtBoxRegistro";
            this.richTxtBoxRegistro.ReadOnly = true;
            this.richTxtBoxRegistro.Size = new System.Drawing.Size(749, 295);
            this.richTxtBoxRegistro.TabIndex = 0;
            this.richTxtBoxRegistro.Text = "";
            this.richTxtBoxRegistro.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTxtBoxRegistro_LinkClicked);
            // 
            // lblInfoR001
            // 
            this.lblInfoR001.AutoSize = true;
            this.lblInfoR001.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoR001.ForeColor = System.Drawing.Color.Maroon;
            this.lblInfoR001.Location = new System.Drawing.Point(3, 13);
            this.lblInfoR001.Name = "lblInfoR001";
            this.lblInfoR001.Size = new System.Drawing.Size(530, 19);
            this.lblInfoR001.TabIndex = 7;
            this.lblInfoR001.Text = "Registro de acciones que se llevan a cabo en la sesión de la eReceta";
            // 
            // ModRegistro
            // 
            this.Controls.Add(this.sBtnRegGuardar);
            this.Controls.Add(this.sBtnRegCopyAll);
            this.Controls.Add(this.sBtnRegCopySel);
            this.Controls.Add(this.sBtnRegLimpiar);
            this.Controls.Add(this.chkEdNoClose);
            this.Controls.Add(this.chkEdRegDetailed);
            this.Controls.Add(this.PanelRegistro);
            this.Controls.Add(this.lblInfoR001);
            this.Name = _className;
            this.Size = new System.Drawing.Size(759, 439);
            this.Load += new System.EventHandler(this.ModRegistro_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdNoClose.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdRegDetailed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelRegistro)).EndInit();
            this.PanelRegistro.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Manejador de evento producido al pulsar en un link del 'Registro de incidencias'<br/>
        /// Abrirá el programa asociado al protocolo del link correspondiente.<br/>
        /// Creado el 15/09/2010.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void richTxtBoxRegistro_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Launches whatever program is registered for the link text. If no program is
            // associated or the launch fails, the click is ignored without any message or log
            // entry.
            try
            {
                //NOTE: e.LinkText contendrá la ruta completa

                System.Diagnostics.Process.Start(e.LinkText);
            }
            catch
            {
                //nada
            }
        }

        /// <summary>
        /// Manejador de evento producido al cambiar el estado del checkbox
        /// 'Habilitar registro detallado para informes de errores'<br/>
        /// Creado el 15/09/2010.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEdRegDetailed_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The setting is stored before logging, so the entry shows the value actually
                // kept. If logging throws, the setting stays changed and the error is swallowed.
                Context.Configuracion.Parametros.RegistroDetallado = chkEdRegDetailed.Checked;

                //NOTE: Registrar cualquier cambio
                CUtilReceta.EventRegister(
                    Context,
                    RegisterType.Suceso,
                    String.Empty,
                    _className,
                    "Cambio en 'Habilitar Registro Detallado...'.",
                    new string[] { "Nuevo valor:" + Context.Configuracion.Parametros.RegistroDetallado.ToString() },
                    null);
            }
            catch
            {
                //nada
            }
        }

        /// <summary>
        /// Manejador de evento producido al cambiar el estado del checkbox
        /// 'Evitar cierre automático del formulario'<br/>
        /// Creado el 15/09/2010.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEdNoClose_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same order as the detailed-log handler: store first, then log the stored value.
                // Failures are silently ignored.
                Context.Configuracion.Parametros.EvitarCierre = chkEdNoClose.Checked;

                //NOTE: Registrar cualquier cambio
                CUtilReceta.EventRegister(
                    Context,
                    RegisterType.Suceso,
                    String.Empty,
                    _className,
                    "Cambio en 'Evitar Cierre Automático del Formulario'.",
                    new string[] { "Nuevo valor:" + Context.Configuracion.Parametros.EvitarCierre.ToString() },
                    null);
            }
            catch
            {
                //nada
            }
        }

        /// <summary>
        /// Manejador de evento producido al pulsas el botón 'Limpiar Registro'<br/>
        /// Creado el 15/09/2010.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sBtnRegLimpiar_Click(object sender, EventArgs e)
        {
            try
            {
                //NOTE: Se limpian tanto el contenedor de texto visual
                //como el interno que guarda el texto.
                richTxtBoxRegistro.Clear();
                // Both stores are emptied together. Clearing only the control would leave the
                // internal text in place.
                Context.LogRtf.Clear();
            }
            catch
            {
                //nada
            }
        }//sBtnRegLimpiar_Click

        /// <summary>
        /// Manejador de evento producido al pulsar el botón 'Guardar Registro'<br/>
        /// Creado el 15/09/2010.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sBtnRegGuardar_Click(object sender, EventArgs e)
        {
            // The button only delegates to SaveLog, which other classes in the assembly can also
            // call.
            SaveLog();
        }//sBtnRegGuardar_Click

        /// <summary>
        /// SaveLog: Invoca a la ventana estándar de guardar a disco y guarda 
        /// en el fichero indicado el contenido del registro de actividad aplicativa.<br/>
        /// Creado el 15/09/2010.
        /// </summary>
        internal void SaveLog()
        {
            // The dialog is created outside the try so the finally block can always dispose it,
            // even when setting an option throws.
            SaveFileDialog saveLogDialog = new SaveFileDialog();

            // Any failure while saving is logged as an unexpected error, and the panel stays
            // usable.
            try
            {
                // Set dialog options
                saveLogDialog.Filter = 
                    "Archivos rtf (*.rtf)|*.rtf|Archivos txt (*.txt)|*.txt";
                saveLogDialog.FilterIndex = 1;
                // Puts the process current directory back after the dialog, so relative paths used
                // elsewhere are not moved by where the user browsed.
                saveLogDialog.RestoreDirectory = true;
                // The default name is the current date in yyyy-MM-dd format inside square
                // brackets, with no extension. The dialog adds the extension for the chosen
                // filter.
                saveLogDialog.FileName = "Registro_eReceta_[" + DateTime.Now.ToString("yyyy-MM-dd") + "]";

                // Display dialog and process user file selection
                if (saveLogDialog.ShowDialog(this.ParentForm) == DialogResult.OK)
                {
                    // FilterIndex is 1-based and holds the filter chosen when the dialog closed. 1
                    // is rtf; anything else is written as plain text. The typed extension is not
                    // checked, so "x.txt" saved with the rtf filter still holds RTF.
                    if (saveLogDialog.FilterIndex == 1)
                    {
                        // Saves what the control shows, not Context.LogRtf, so any text not yet
                        // shown in the control is not written.
                        richTxtBoxRegistro.SaveFile(saveLogDialog.FileName, RichTextBoxStreamType.RichText);
                    }//if (saveLogDialog.FilterIndex == 1)
                    else
                    {
                        // Plain text drops formatting and link styling; only the characters are
                        // kept.
                        richTxtBoxRegistro.SaveFile(saveLogDialog.FileName, RichTextBoxStreamType.PlainText);
                    }//if (saveLogDialog.FilterIndex == 1)else
                }// if saveLog...OK
            }// try
            catch (Exception getException)
            {
                //NOTE: Informar de error pero no 'abortar' por ello la ejecución.
                CUtilReceta.EventRegister(
                    Context,
                    RegisterType.ErrorInesperado,
                    _className,
                    "sBtnRegGuardar_Click",
                    "Error al tratar de guardar el Registro de acciones en un fichero en disco.",
                    null,
                    getException);
            }
            finally
            {
                //NOTE: Liberar el diálogo.
                if (saveLogDialog != null)
                {
                    // Releases the dialog's window handle straight away instead of waiting for
                    // finalization.
                    saveLogDialog.Dispose();
                }//if (saveLogDialog != null)
                saveLogDialog = null;
            }//finally
        }//SaveLog

        /// <summary>
        /// Manejador de evento producido al pulsar el botón 'Copiar Todo'<br/>
        /// Creado el 15/09/2010.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sBtnRegCopyAll_Click(object sender, EventArgs e)
        {
            // SelectAll and then DeselectAll leave nothing selected afterwards, so any selection
            // the user had made before is lost.
            try
            {
                //NOTE: Utilizaremos el control de texto visual donde está el Registro.

                //NOTE: Seleccionar todo el registro
                richTxtBoxRegistro.SelectAll();

                //NOTE: Copiar lo seleccionado al clipboard
                richTxtBoxRegistro.Copy();

                //NOTE: Poner de nuevo datos originales
                richTxtBoxRegistro.DeselectAll();

                //NOTE: Informar al usuario de lo hecho
                CMessageFunctions.ShowInfoMessage(
                    "El Registro actual se ha copiado al portapapeles de Windows.",
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Registro copiado con éxito",
                    this);
            }
            catch (Exception getException)
            {
                //NOTE: Informar de error pero no 'abortar' por ello la ejecución.
                CUtilReceta.EventRegister(
                    Context,
                    RegisterType.ErrorInesperado,
                    _className,
                    "sBtnRegCopyAll_Click",
                    "Error al tratar de copiar el texto del Registro de acciones.",
                    null,
                    getException);
            }//try
        }//sBtnRegCopyAll_Click

        /// <summary>
        /// Manejador de evento producido al pulsar el botón 'Copiar Selección'<br/>
        /// Creado el 15/09/2010.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sBtnRegCopySel_Click(object sender, EventArgs e)
        {
            // With an empty selection, nothing is copied and the clipboard keeps its old contents.
            // The user only gets an alert.
            try
            {
                //NOTE: Utilizaremos el control de texto visual donde está el Registro.

                //NOTE: Si hay texto seleccionado en el control, sino informaremos.
                if (richTxtBoxRegistro.SelectedText.Length > 0)
                {
                    //NOTE: Copiar lo seleccionado al clipboard
                    richTxtBoxRegistro.Copy();

                    //NOTE: Informar al usuario de lo hecho
                    CMessageFunctions.ShowInfoMessage(
                        "El texto seleccionado en el Registro se ha copiado al portapapeles de Windows.",
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Texto copiado con éxito",
                        this);
                }
                else
                {
                    //NOTE: Informar al usuario
                    CMessageFunctions.ShowAlertMessage(
                        "No hay ningún texto seleccionado en el Registro." + '\n' + "\n" +
                        "Para utilizar esta opción primero seleccione" + '\n' +
                        "la porción de texto que desea copiar del Registro.",
                        GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay texto seleccionado",
                        this);
                }
            }
            catch (Exception getException)
            {
                //NOTE: Informar de error pero no 'abortar' por ello la ejecución.
                CUtilReceta.EventRegister(
                    Context,
                    RegisterType.ErrorInesperado,
                    _className,
                    "sBtnRegCopySel_Click",
                    "Error al tratar de copiar el texto seleccionado en el Registro de acciones.",
                    null,
                    getException);
            }//try
        }//sBtnRegCopySel_Click

        #region Load event methods

        /// <summary>
        /// Manejador de evento producido al cargar el formulario.<br/>
        /// Actualizará el estado de los controles de configuración especiales<br/>
        /// Creado el 15/09/2010.
        /// </summary>
        /// <param name="sender">Objeto que invoca</param>
        /// <param name="e">Argumentos de evento</param>
        private void ModRegistro_Load(object sender, EventArgs e)
        {
            // Skipped on the design surface so the designer never touches Context. At run time,
            // loading a stored true value raises CheckedChanged, so the handlers write the same
            // value back and add a change entry to the log.
            if (!DesignMode)
            {
                //NOTE: Actualizar estado de los controles de configuración especiales
                chkEdNoClose.Checked = Context.Configuracion.Parametros.EvitarCierre;
                // Same as above: a stored true value here also produces a "Nuevo valor:True" log
                // entry during load, not only after a user click.
                chkEdRegDetailed.Checked = Context.Configuracion.Parametros.RegistroDetallado;
            }
        }//ModRegistro_Load

        #endregion //Load event methods

    }//ModRegistro
}
