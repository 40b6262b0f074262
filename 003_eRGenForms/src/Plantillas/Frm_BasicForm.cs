/*
 * Base dialog form whose Accept and Cancel buttons both just close it, and which restores and
 * saves its window bounds and state through a CPosition keyed by the form's Name. Load reads the
 * saved values and applies them. FormClosing writes the current values back. Because KeyPreview is
 * on, F10 acts as Accept, and F9 or Escape act as Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Configuracion;
using DevExpress.XtraEditors;

namespace eRGenForms.Plantillas
{
	// --------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Formulario Básico.
	/// </summary>
	// --------------------------------------------------------------------------------------------------------------------
	
	public class Frm_BasicForm : System.Windows.Forms.Form
	{
	
		//---------------------------------------------------------------------------------------------------
		#region Diseñador

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
		private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
		/// <summary>
		/// Created in Load; stays null if that fails, which FormClosing checks before saving.
		/// </summary>
		private CPosition FormPosition;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_BasicForm));
			this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// sBtnCancelar
			// 
			this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sBtnCancelar.Location = new System.Drawing.Point(343, 249);
			this.sBtnCancelar.Name = "sBtnCancelar";
			this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
			this.sBtnCancelar.TabIndex = 8;
			this.sBtnCancelar.Text = "&Cancelar";
			this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
			this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
			// 
			// sBtnAceptar
			// 
			this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sBtnAceptar.Location = new System.Drawing.Point(262, 249);
			this.sBtnAceptar.Name = "sBtnAceptar";
			this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
			this.sBtnAceptar.TabIndex = 7;
			this.sBtnAceptar.Text = "&Aceptar";
			this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
			this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
			// 
			// Frm_BasicForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(426, 278);
			this.Controls.Add(this.sBtnCancelar);
			this.Controls.Add(this.sBtnAceptar);
			this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
			this.KeyPreview = true;
			this.Name = "Frm_BasicForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "eReceta - Plantilla Base de Formulario";
			this.Load += new System.EventHandler(this.Frm_BasicForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_BasicForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_BasicForm_KeyDown);
			this.ResumeLayout(false);

		}
		#endregion
		//---------------------------------------------------------------------------------------------------
		
		/// <summary>
		/// Constructor principal de la clase
		/// </summary>
		public Frm_BasicForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Evento Load del formulario
		/// </summary>
		private void Frm_BasicForm_Load(object sender, System.EventArgs e)
		{
			// Any failure while restoring is swallowed, so the form opens with its designer size
			// and CenterParent position.
			try
			{
				FormPosition = new CPosition( this.Name );

				if (FormPosition.LoadFromRegistry())
				{
					// Bounds are applied only for a Normal saved state; a Maximized or Minimized
					// state sets just WindowState, keeping the designer size as the form's base
					// bounds.
					if(this.FormPosition.State == System.Windows.Forms.FormWindowState.Normal)
					{
						this.Top = this.FormPosition.Top;
						this.Left = this.FormPosition.Left;
						this.Height = this.FormPosition.Height;
						this.Width = this.FormPosition.Width;
					}
						
					this.WindowState = this.FormPosition.State;
				}	
			}
			catch
			{
			}

		}

		/// <summary>
		/// Evento Cierre de la ventana
		/// </summary>
		private void Frm_BasicForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Errors while saving are ignored so closing the form is never blocked.
			try
			{
				if (this.FormPosition != null)
				{
					this.FormPosition.Top = this.Top;
					this.FormPosition.Left = this.Left;
					this.FormPosition.Height = this.Height;
					this.FormPosition.Width = this.Width;
					// When maximized, the bounds stored above are the maximized ones, but Load
					// skips them because the state is not Normal.
					this.FormPosition.State = this.WindowState;
	
					this.FormPosition.SaveToRegistry();
				}
			}
			catch{}
		}

		/// <summary>
		/// KeyDown del formulario
		/// </summary>
		private void Frm_BasicForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.F10)
			{
				// Passes null args; the handler ignores them and only closes the form.
				sBtnAceptar_Click(sender, null);
				return;
			}

			if ((e.KeyCode == System.Windows.Forms.Keys.F9) ||
				(e.KeyCode == System.Windows.Forms.Keys.Escape))
			{
				sBtnCancelar_Click(sender, null);
				return;
			}
		}

		/// <summary>
		/// Evento Click del Botón Aceptar
		/// </summary>
		private void sBtnAceptar_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Evento Click del Botón Cancelar
		/// </summary>
		private void sBtnCancelar_Click(object sender, System.EventArgs e)
		{
			// Closes exactly like Accept; neither button sets a result here.
			this.Close();
		}
	}
}
