/*
 * Shows a dialog with a bold short text beside an icon and a longer HTML-rendered text, with
 * buttons chosen by message type. Each full constructor builds the controls, then lets
 * SetDialotType pick the icon and visible buttons, then applies caption, short text and extended
 * text, and the last step resizes the form to fit. A yes/no answer is kept in vResponse and read
 * through Response after the dialog closes; the checkbox is read through DontShowAgain.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace eRGenFunctions.Formularios
{
	public class ExtMessageBox : System.Windows.Forms.Form
	{
		#region "Variables locales"
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Button BtnAceptar;
		private System.Windows.Forms.PictureBox picBoxIcon;
		private System.Windows.Forms.WebBrowser webBrowser1;
		private System.Windows.Forms.Button BtnEnviarError;
		private System.Windows.Forms.ToolTip toolTip1;
		public System.Windows.Forms.Button BtnSi;
		public System.Windows.Forms.Button BtnNo;
		private System.Windows.Forms.CheckBox chkBoxDontShowAgain;
		/// <summary>
		/// Kept so the KeyDown handler can tell question dialogs from the rest.
		/// </summary>
		private MessageType TipoFormulario;
		/// <summary>
		/// Starts false and only BtnSi sets it true, so closing a question dialog from the title
		/// bar reads as "no".
		/// </summary>
		private bool vResponse;
		#endregion

		#region "InitializeComponent"

		//Dispose para liberar los componentes del formulario
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Método requerido para el diseñador
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.lblText = new System.Windows.Forms.Label();
            this.BtnAceptar = new System.Windows.Forms.Button();
            this.picBoxIcon = new System.Windows.Forms.PictureBox();
            this.BtnSi = new System.Windows.Forms.Button();
            this.BtnNo = new System.Windows.Forms.Button();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.BtnEnviarError = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chkBoxDontShowAgain = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxIcon)).BeginInit();
            this.SuspendLayout();
            //Label (Texto) 
            this.lblText.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.lblText.AutoEllipsis = true;
            this.lblText.AutoSize = true;
            this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText.Location = new System.Drawing.Point(50, 9);
            this.lblText.MaximumSize = new System.Drawing.Size(452, 120);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(0, 13);
            this.lblText.TabIndex = 0;
            //Botón Aceptar
            this.BtnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnAceptar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnAceptar.Location = new System.Drawing.Point(216, 267);
            this.BtnAceptar.Name = "BtnAceptar";
            this.BtnAceptar.Size = new System.Drawing.Size(75, 23);
            this.BtnAceptar.TabIndex = 3;
            this.BtnAceptar.Text = "&Aceptar";
            this.BtnAceptar.UseVisualStyleBackColor = true;
            this.BtnAceptar.Click += new System.EventHandler(this.BtnAceptar_Click);
            //Picture Box (Ícono) 
            this.picBoxIcon.Location = new System.Drawing.Point(12, 9);
            this.picBoxIcon.Name = "picBoxIcon";
            this.picBoxIcon.Size = new System.Drawing.Size(32, 32);
            this.picBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxIcon.TabIndex = 4;
            this.picBoxIcon.TabStop = false;
            //Botón Sí 
            this.BtnSi.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnSi.Location = new System.Drawing.Point(161, 267);
            this.BtnSi.Name = "BtnSi";
            this.BtnSi.Size = new System.Drawing.Size(75, 23);
            this.BtnSi.TabIndex = 4;
            this.BtnSi.Text = "&Sí";
            this.BtnSi.UseVisualStyleBackColor = true;
            this.BtnSi.Visible = false;
            this.BtnSi.Click += new System.EventHandler(this.BtnSi_Click);
            //Botón No 
            this.BtnNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnNo.Location = new System.Drawing.Point(263, 267);
            this.BtnNo.Name = "BtnNo";
            this.BtnNo.Size = new System.Drawing.Size(75, 23);
            this.BtnNo.TabIndex = 5;
            this.BtnNo.Text = "&No";
            this.BtnNo.UseVisualStyleBackColor = true;
            this.BtnNo.Visible = false;
            this.BtnNo.Click += new System.EventHandler(this.BtnNo_Click);
            //Web Browser (Para el texto extendido)
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(12, 47);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(490, 199);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            //Botón Enviar Error
            this.BtnEnviarError.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnEnviarError.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.BtnEnviarError.Location = new System.Drawing.Point(12, 266);
            this.BtnEnviarError.Name = "BtnEnviarError";
            this.BtnEnviarError.Size = new System.Drawing.Size(106, 23);
            this.BtnEnviarError.TabIndex = 2;
            this.BtnEnviarError.Text = "&Informar del Error";
            this.toolTip1.SetToolTip(this.BtnEnviarError, "Enviará el error a Minetra para poder procesarlo");
            this.BtnEnviarError.UseVisualStyleBackColor = true;
            this.BtnEnviarError.Visible = false;
            this.BtnEnviarError.Click += new System.EventHandler(this.BtnEnviarError_Click);
            //Check Box guardar preferencia
            this.chkBoxDontShowAgain.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.chkBoxDontShowAgain.AutoSize = true;
            this.chkBoxDontShowAgain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxDontShowAgain.Location = new System.Drawing.Point(12, 248);
            this.chkBoxDontShowAgain.Name = "chkBoxDontShowAgain";
            this.chkBoxDontShowAgain.Size = new System.Drawing.Size(215, 17);
            this.chkBoxDontShowAgain.TabIndex = 1;
            this.chkBoxDontShowAgain.Text = "No volver a mostrar este &mensaje";
            this.toolTip1.SetToolTip(this.chkBoxDontShowAgain, "Marcar para que no se vuelva a mostrar este mensaje");
            this.chkBoxDontShowAgain.UseVisualStyleBackColor = true;
            this.chkBoxDontShowAgain.Visible = false;
            //Propiedades del Form 
            this.AcceptButton = this.BtnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnAceptar;
            this.ClientSize = new System.Drawing.Size(514, 301);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.chkBoxDontShowAgain);
            this.Controls.Add(this.BtnEnviarError);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.BtnNo);
            this.Controls.Add(this.BtnSi);
            this.Controls.Add(this.picBoxIcon);
            this.Controls.Add(this.BtnAceptar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExtMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ExtMessageBox_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

		#region "Public Types"
		public enum MessageType
		{
			Info,
			Question,
			Warning,
			Error,
			ErrorNotification,
			Asterisk,
		}

		#endregion

		#region "Constructores"
		/// <summary>
		/// Same as the five-argument constructor with the checkbox hidden.
		/// </summary>
		public ExtMessageBox(MessageType DialogType, string Caption, string Text, string ExtendedText) : this(DialogType, Caption, Text, ExtendedText, false)
		{
		}

		public ExtMessageBox(MessageType DialogType, string Caption, string Text, string ExtendedText, bool DontShowAgain_Visible)
		{
			this.InitializeComponent();
			this.SetDialotType(DialogType);
			if (DontShowAgain_Visible)
			{
				// Shrinks the browser so the checkbox fits above the buttons; it must happen
				// before SetWebBrowserText, which takes this height as the upper bound.
				this.webBrowser1.Height = 190;
				this.chkBoxDontShowAgain.Visible = true;
				if (DialogType.Equals(MessageType.Question))
				{
					this.chkBoxDontShowAgain.Text = "Recordar la acción y no volver a &mostrar esta pregunta";
				}
			}
			this.TipoFormulario = DialogType;
			this.Caption = Caption;
			// Set before the extended text because SetWebBrowserText measures the auto-sized label
			// to decide how far to push the browser down.
			this.Texto = Text;
			this.SetWebBrowserText(ExtendedText);
		}

		public ExtMessageBox(MessageType DialogType, string Caption, string Text, string ExtendedText, bool DontShowAgain_Visible, bool Redim)
		{
			this.InitializeComponent();
			this.SetDialotType(DialogType);
			if (DontShowAgain_Visible)
			{
				this.webBrowser1.Height = 190;
				this.chkBoxDontShowAgain.Visible = true;
				if (DialogType.Equals(MessageType.Question))
				{
					this.chkBoxDontShowAgain.Text = "Recordar la acción y no volver a &mostrar esta pregunta";
				}
			}
			this.TipoFormulario = DialogType;
			this.Caption = Caption;
			this.Texto = Text;
			this.SetWebBrowserText(ExtendedText);
			if (Redim)
			{
				// Applied after sizing, so the form starts at the fitted height but can then be
				// resized by the user.
				this.FormBorderStyle = FormBorderStyle.Sizable;
			}
		}

		#endregion

		#region "Propiedades"

		public string Caption
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		public string Texto
		{
			get
			{
				return this.lblText.Text;
			}
			set
			{
				this.lblText.Text = value;
			}
		}

		public string ExtendedText
		{
			get
			{
				// Returns the written document, including the div and font wrapper, not the raw
				// string that was set.
				return this.webBrowser1.DocumentText;
			}
			set
			{
				this.SetWebBrowserText(value);
			}
		}

		public bool Response
		{
			get
			{
				return this.vResponse;
			}
		}

		public bool DontShowAgain
		{
			get
			{
				return this.chkBoxDontShowAgain.Checked;
			}
		}

		#endregion

		#region "Eventos"

        /// <summary>
        /// KeyPreview lets the form see keys first: in question dialogs F10 answers yes and F9 no;
        /// in the others either key closes.
        /// </summary>
        private void ExtMessageBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (this.TipoFormulario == MessageType.Question)
			{
				if (e.KeyCode == Keys.F10)
				{
					this.BtnSi_Click(sender, null);
				}
				else if (e.KeyCode == Keys.F9)
				{
					this.BtnNo_Click(sender, null);
				}
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.F10 || e.KeyCode == System.Windows.Forms.Keys.F9)
			{
				this.BtnAceptar_Click(sender, null);
			}
		}

        private void BtnAceptar_Click(object sender, EventArgs e)
		{
			this.Close();
		}

        private void BtnSi_Click(object sender, EventArgs e)
		{
			this.vResponse = true;
			this.BtnAceptar_Click(sender, null);
		}

        private void BtnNo_Click(object sender, EventArgs e)
		{
			this.vResponse = false;
			this.BtnAceptar_Click(sender, null);
		}

        private void BtnEnviarError_Click(object sender, EventArgs e)
		{
			// Lets a ShowDialog caller tell a report request from an ordinary close, which the
			// Aceptar button reports as Cancel.
			DialogResult = DialogResult.Yes;
			this.Close();
		}
		#endregion

		#region "Métodos privados"

		private void SetDialotType(MessageType DialogType)
		{
			this.BtnAceptar.Visible = !(DialogType == MessageType.Question);
			this.BtnSi.Visible = (DialogType == MessageType.Question);
			this.BtnNo.Visible = (DialogType == MessageType.Question);
			this.BtnEnviarError.Visible = (DialogType == MessageType.ErrorNotification);

			switch (DialogType)
			{
				case MessageType.Info:
					this.picBoxIcon.Image = eRGenFunctions.Properties.Resources.info;
					break;

				case MessageType.Question:
					this.picBoxIcon.Image = eRGenFunctions.Properties.Resources.question;
					// Enter answers yes and Escape answers no.
					this.AcceptButton = this.BtnSi;
					this.CancelButton = this.BtnNo;
					this.BtnNo.Focus();
					break;

				case MessageType.Warning:
					this.picBoxIcon.Image = eRGenFunctions.Properties.Resources.warning;
					break;

				case MessageType.Error:
					this.picBoxIcon.Image = eRGenFunctions.Properties.Resources.error;
					break;

				case MessageType.ErrorNotification:
					this.picBoxIcon.Image = eRGenFunctions.Properties.Resources.error;
					this.BtnEnviarError.Focus();
					break;

				default:
					this.picBoxIcon.Image = eRGenFunctions.Properties.Resources.info;
					break;
			}
		}
		/// <summary>
		/// Writes the extended text into the browser and fits the form around it: the browser can
		/// shrink to the content height but never grows past its starting height.
		/// </summary>
		private void SetWebBrowserText(string NewValue)
		{
			try
			{
				if (this.webBrowser1.Document == null)
				{
					this.webBrowser1.Navigate("about:blank");
				}
				//Valor inicial del tamaño del objeto
				int InitB = webBrowser1.Height;
				int FinalH;
				int FinalB;
				// Extra height of the label over the icon, e.g. a 45 px label with a 32 px icon
				// gives 13, moving the browser down 13 px.
				int DifH = Math.Max(lblText.Height, picBoxIcon.Height) - picBoxIcon.Height;
				if (DifH > 0)
				{
					webBrowser1.Location = new Point(webBrowser1.Location.X, webBrowser1.Location.Y + DifH);
				}
				if (!(string.IsNullOrEmpty(NewValue)))
				{
					// Wraps the text and turns newlines into <br>; null or empty input is written
					// unwrapped.
					NewValue = "<div><font color=\"#000000\" size=\"2\" face=\"verdana\">" + NewValue.Replace("\n", "<br>") + "</font></div>";
				}
				if (this.webBrowser1.Document == null)
				{
					// Sin motor de navegador (Mono) no hay documento: el texto, sin etiquetas, va en un cuadro de texto en su lugar.
					Control cuadro = this.Controls["txtBoxExtendido"] ?? new TextBox { Name = "txtBoxExtendido", Multiline = true, ReadOnly = true,
						ScrollBars = ScrollBars.Vertical, Bounds = webBrowser1.Bounds, Anchor = webBrowser1.Anchor, BackColor = this.BackColor };
					// Restores line breaks, strips tags and decodes entities; the box is found by
					// name, so repeated calls reuse one box.
					cuadro.Text = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace((NewValue ?? string.Empty).Replace("<br>", Environment.NewLine), "<[^>]*>", string.Empty));
					this.Controls.Add(cuadro);
					this.webBrowser1.Visible = false;
					return;
				}
				this.webBrowser1.Document.Write(NewValue);
				this.webBrowser1.Document.BackColor = this.BackColor;
				// Height of everything except the browser, e.g. form 340, browser 199 gives 141.
				FinalB = this.Height - webBrowser1.Height;
				// Continuing the example, content 80 px tall gives 80, so the form becomes 141 +
				// 80 + 13 = 234.
				FinalH = Math.Min(this.webBrowser1.Document.Body.ScrollRectangle.Height, InitB);
				this.Height = FinalB + FinalH + DifH;
				this.webBrowser1.Height = FinalH;
			}
			catch
			{
                //Ignorar errores de inicialización
			}
		}
		private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// Processes pending window messages once a page finishes loading.
			System.Windows.Forms.Application.DoEvents();
		}
		#endregion
	}
}
