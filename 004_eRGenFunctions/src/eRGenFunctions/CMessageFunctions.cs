using System;
using System.Windows.Forms;
using eRGenFunctions;
using eRGenFunctions.Formularios;

namespace eRGenFunctions
{
	#region Clase CMessageFunctions

	/// <summary>
	/// Métodos con distintos mensajes para utilizar en la aplicación
	/// </summary>
	public class CMessageFunctions
	{
		#region Métodos Públicos
		
		
		/// <summary>
		///		Muestra un mensaje con el formato:
		///			Mensaje   (MessageBoxIcon.None)
		/// </summary>
		/// <param name="Message">Mensaje a mostrar</param>
		/// <param name="Title">Título del mensaje a mostrar</param>
		public static void ShowSimpleMessage(string Message, string Title)
		{
			// The dialog shows only an OK button and no icon, and it is not tied to an owner
			// window.
			MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}


		/// <summary>
		///		Muestra un mensaje con el formato:
		///			Mensaje   (MessageBoxIcon.None)
		/// </summary>
		/// <param name="Message">Mensaje a mostrar</param>
		/// <param name="Title">Título del mensaje a mostrar</param>
		/// <param name="Owner">Formulario padre del mensaje a mostrar</param>
		public static void ShowSimpleMessage(string Message, string Title, IWin32Window Owner)
		{
			MessageBox.Show(Owner, Message, Title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
		}


		/// <summary>
		///		Muestra un mensaje con el formato:
		///			Mensaje   (MessageBoxIcon.Hand)
		/// </summary>
		/// <param name="Message">Mensaje a mostrar</param>
		/// <param name="Title">Título del mensaje a mostrar</param>
		public static void ShowErrorMessage(string Message, string Title)
		{
			MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}


		/// <summary>
		///		Muestra un mensaje con el formato:
		///			Mensaje   (MessageBoxIcon.Hand)
		/// </summary>
		/// <param name="Message">Mensaje a mostrar</param>
		/// <param name="Title">Título del mensaje a mostrar</param>
		/// <param name="Owner">Formulario padre del mensaje</param>
		public static void ShowErrorMessage(string Message, string Title, IWin32Window Owner)
		{
			MessageBox.Show(Owner, Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}
		
		
		/// <summary>
		///		Muestra un mensaje con el formato:
		///			Mensaje   (MessageBoxIcon.Exclamation)
		/// </summary>
		/// <param name="Message">Mensaje a mostrar</param>
		/// <param name="Title">Título del mensaje a mostrar</param>
		public static void ShowAlertMessage(string Message, string Title)
		{
			MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}


		/// <summary>
		///		Muestra un mensaje con el formato:
		///			Mensaje   (MessageBoxIcon.Exclamation)
		/// </summary>
		/// <param name="Message">Mensaje a mostrar</param>
		/// <param name="Title">Título del mensaje a mostrar</param>
		/// <param name="Owner">Formulario padre del mensaje</param>
		public static void ShowAlertMessage(string Message, string Title, IWin32Window Owner)
		{
			MessageBox.Show(Owner, Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}


		/// <summary>
		///		Muestra un mensaje con el formato:
		///			Mensaje   (MessageBoxIcon.Asterisk)
		/// </summary>
		/// <param name="Message">Mensaje a mostrar</param>
		/// <param name="Title">Título del mensaje a mostrar</param>
		public static void ShowInfoMessage(string Message, string Title)
		{
			MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
		}


		/// <summary>
		///		Muestra un mensaje con el formato:
		///			Mensaje   (MessageBoxIcon.Asterisk)
		/// </summary>
		/// <param name="Message">Mensaje a mostrar</param>
		/// <param name="Title">Título del mensaje a mostrar</param>
		/// <param name="Owner">Formulario padre del mensaje</param>
		public static void ShowInfoMessage(string Message, string Title, IWin32Window Owner)
		{
			MessageBox.Show(Owner, Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
		}

		
		/// <summary>
		///		Muestra un mensaje con el formato:
		///			Text   (Si/No)  [impede que el formulario principal pueda recibir el foco hasta que se conteste al mensaje]
		/// </summary>
		/// <param name="Message">Mensaje de pregunta</param>
		/// <param name="Title">Título del mensaje</param>
		/// <returns>
		///		true: Sí
		///		false: No
		///	</returns>
		public static bool ShowAskingMessage(string Message, string Title)
		{
			bool l_bRetVal = false;
			// Button1 is Yes, so pressing Enter answers yes. Only DialogResult.Yes gives true.
			DialogResult l_dlgRes = MessageBox.Show( Message, Title, 
													MessageBoxButtons.YesNo, 
													MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

			l_bRetVal = (l_dlgRes == DialogResult.Yes);

			return l_bRetVal;
		}
		

		/// <summary>
		///		Muestra un mensaje con el formato:
		///			Text   (Si/No)  [impide que el formulario principal pueda recibir el foco hasta que se conteste al mensaje]
		/// </summary>
		/// <param name="Message">Mensaje de pregunta</param>
		/// <param name="Title">Título del mensaje</param>
		/// <param name="DefaultButton">Botón por defecto del mensaje</param>
		/// <returns>
		///		true: Sí
		///		false: No
		///	</returns>
		public static bool ShowAskingMessage(string Message, string Title, MessageBoxDefaultButton DefaultButton)
		{
			bool l_bRetVal = false;
			// The caller picks the default button, where Button1 is Yes and Button2 is No.
			DialogResult l_dlgRes = MessageBox.Show( Message, Title, 
													MessageBoxButtons.YesNo, 
													MessageBoxIcon.Question, DefaultButton);

			l_bRetVal = (l_dlgRes == DialogResult.Yes);

			return l_bRetVal;
		}


		/// <summary>
		///		Muestra un mensaje con el formato:
		///			Text   (Si/No)  [impide que el formulario principal pueda recibir el foco hasta que se conteste al mensaje]
		/// </summary>
		/// <param name="Message">Mensaje de pregunta</param>
		/// <param name="Title">Título del mensaje</param>
		/// <param name="DefaultButton">Botón por defecto del mensaje</param>
		/// <param name="Owner">Formulario padre del mensaje</param>
		/// <returns>
		///		true: Sí
		///		false: No
		///	</returns>
		public static bool ShowAskingMessage(string Message, string Title, MessageBoxDefaultButton DefaultButton, 
												IWin32Window Owner)
		{
			bool l_bRetVal = false;
			DialogResult l_dlgRes = MessageBox.Show( Owner, Message, Title, 
													MessageBoxButtons.YesNo, 
													MessageBoxIcon.Question, DefaultButton);

			l_bRetVal = (l_dlgRes == DialogResult.Yes);

			return l_bRetVal;
		}


		/// <summary>
		///		Muestra un mensaje de error nuevo amplíable.
		/// </summary>
		/// <param name="Message">Mensaje corto con la descripción del error</param>
		/// <param name="ExtendedMessage">Mensaje ampliable con los detalles del error</param>
		/// <param name="Title">Título del mensaje</param>
		public static void ShowExtErrorMessage(string Message, string ExtendedMessage, string Title)
		{
			// A null owner makes the dialog open without a parent window.
			ShowExtErrorMessage(Message, ExtendedMessage, Title, null);
		}


		/// <summary>
		///		Muestra un mensaje de error nuevo amplíable.
		/// </summary>
		/// <param name="Message">Mensaje corto con la descripción del error</param>
		/// <param name="ExtendedMessage">Mensaje ampliable con los detalles del error</param>
		/// <param name="Title">Título del mensaje</param>
		/// <param name="pOwner">Formulario fuente que invoca el mensaje de error</param>
		public static void ShowExtErrorMessage(string Message, string ExtendedMessage, string Title,
                                                IWin32Window pOwner)
		{
			// A form shown with ShowDialog is not disposed when it closes, so the finally block
			// disposes it whatever happens.
			ExtMessageBox exMsgBox = null;

			try 
			{
				// If creating or showing the dialog throws, the exception is swallowed and the
				// caller gets no sign that nothing was shown.
				exMsgBox = new ExtMessageBox(ExtMessageBox.MessageType.Error, Title, Message, ExtendedMessage);

				if (pOwner != null)
				{
					exMsgBox.ShowDialog(pOwner);
				}
				else
				{
					exMsgBox.ShowDialog();
				}
			}
			catch{}
			finally
			{
				if (exMsgBox != null)
					exMsgBox.Dispose();
				exMsgBox = null;
			}
		}

		#region ShowExtErrorMessageNotify

		/// <summary>
		///		Muestra un mensaje amplíable de error y además con un icono de globo cerca del icono de reloj.
		/// </summary>
		/// <param name="Message">Mensaje corto con la descripción del error.</param>
		/// <param name="ExtendedMessage">Mensaje ampliable con los detalles del error.</param>
		/// <param name="Title">Título del mensaje.</param>
		/// <returns> DialogResult.OK, si el usuario ha pulsado el botón Aceptar.
		///			  DialogResult.No, cuando se ha pulsado el botón cancelar.
		/// </returns>
		public static DialogResult ShowExtErrorMessageNotify(string Message, string ExtendedMessage, string Title)
		{
			// The null owner opens the dialog without a parent window.
			return ShowExtErrorMessageNotify(Message, ExtendedMessage, Title, null);
		}

		/// <summary>
		///		Muestra un mensaje amplíable de error y además con un icono de globo cerca del icono de reloj.
		/// </summary>
		/// <param name="Message">Mensaje corto con la descripción del error.</param>
		/// <param name="ExtendedMessage">Mensaje ampliable con los detalles del error.</param>
		/// <param name="Title">Título del mensaje.</param>
		/// <param name="pOwner">Formulario fuente que invoca el mensaje de error.</param>
		/// <returns> DialogResult.OK, si el usuario ha pulsado el botón Aceptar.
		///			  DialogResult.No, cuando se ha pulsado el botón cancelar.
		/// </returns>
		public static DialogResult ShowExtErrorMessageNotify(string Message, string ExtendedMessage, string Title,
																IWin32Window pOwner)
		{
			ExtMessageBox exMsgBox = null;
			// Callers receive DialogResult.No when the dialog cannot be created or shown.
			// Otherwise they get whatever result ExtMessageBox closes with.
			DialogResult retVal = DialogResult.No;

			try 
			{
				// This uses the ErrorNotification type rather than Error, and the result of
				// ShowDialog is passed back to the caller.
				exMsgBox = new ExtMessageBox(ExtMessageBox.MessageType.ErrorNotification, Title, Message, ExtendedMessage);

				if (pOwner != null)
				{
					retVal = exMsgBox.ShowDialog(pOwner);
				}
				else
				{
					retVal = exMsgBox.ShowDialog();
				}
			}
			catch {}
			finally
			{
				if (exMsgBox != null)
					exMsgBox.Dispose();
				exMsgBox = null;
			}

			return retVal;
		}

		#endregion ShowExtErrorMessageNotify


		/// <summary>
		///		Muestra un mensaje de alerta nuevo amplíable.
		/// </summary>
		/// <param name="Message">Mensaje corto con la descripción de la alerta</param>
		/// <param name="ExtendedMessage">Mensaje ampliable con los detalles de la alerta</param>
		/// <param name="Title">Título del mensaje</param>
		public static void ShowExtAlertMessage(string Message, string ExtendedMessage, string Title)
		{
			// The one-line form is not resizable and has no owner.
			ShowExtAlertMessage(Message, ExtendedMessage, Title, false, null);
		}


		/// <summary>
		///		Muestra un mensaje de alerta nuevo amplíable.
		/// </summary>
		/// <param name="Message">Mensaje corto con la descripción de la alerta</param>
		/// <param name="ExtendedMessage">Mensaje ampliable con los detalles de la alerta</param>
		/// <param name="Title">Título del mensaje</param>
		/// <param name="Redimensionable">Si la ventana se puede redimensionar o no.</param>
		public static void ShowExtAlertMessage(string Message, string ExtendedMessage, string Title, bool Redimensionable)
		{
			ShowExtAlertMessage(Message, ExtendedMessage, Title, Redimensionable, null);
		}


		/// <summary>
		///		Muestra un mensaje de alerta nuevo amplíable.
		/// </summary>
		/// <param name="Message">Mensaje corto con la descripción de la alerta</param>
		/// <param name="ExtendedMessage">Mensaje ampliable con los detalles de la alerta</param>
		/// <param name="Title">Título del mensaje</param>
		/// <param name="Redimensionable">Si la ventana se puede redimensionar o no.</param>
        /// <param name="pOwner">Formulario fuente que invoca el mensaje de error</param>
		public static void ShowExtAlertMessage(string Message, string ExtendedMessage, string Title,
												bool Redimensionable, IWin32Window pOwner)
		{
			ExtMessageBox exMsgBox = null;

			try 
			{
				// The Warning dialog gets false as its fifth constructor argument and the caller's
				// resize choice as its sixth. The Error and Question dialogs use the four-argument
				// constructor.
				exMsgBox = new ExtMessageBox(ExtMessageBox.MessageType.Warning, Title, Message, ExtendedMessage, 
                                                false, Redimensionable);

				if (pOwner != null)
				{
					exMsgBox.ShowDialog(pOwner);
				}
				else
				{
					exMsgBox.ShowDialog();
				}
			}
			catch{}
			finally
			{
				if (exMsgBox != null)
					exMsgBox.Dispose();
				exMsgBox = null;
			}
		}


		/// <summary>
		///		Muestra un mensaje de información nuevo amplíable.
		/// </summary>
		/// <param name="Message">Mensaje corto con la descripción de la alerta</param>
		/// <param name="ExtendedMessage">Mensaje ampliable con los detalles de la alerta</param>
		/// <param name="Title">Título del mensaje</param>
		public static void ShowExtInfoMessage(string Message, string ExtendedMessage, string Title)
		{
			// The one-line form is not resizable and has no owner.
			ShowExtInfoMessage(Message, ExtendedMessage, Title, false, null);
		}


		/// <summary>
		///		Muestra un mensaje de información nuevo amplíable.
		/// </summary>
		/// <param name="Message">Mensaje corto con la descripción de la alerta</param>
		/// <param name="ExtendedMessage">Mensaje ampliable con los detalles de la alerta</param>
		/// <param name="Title">Título del mensaje</param>
		/// <param name="isRedimensionable">Si la ventana se puede redimensionar o no.</param>
		public static void ShowExtInfoMessage(string Message, string ExtendedMessage, string Title, bool isRedimensionable)
		{
			ShowExtInfoMessage(Message, ExtendedMessage, Title, isRedimensionable, null);
		}


		/// <summary>
		///		Muestra un mensaje de información nuevo amplíable.
		/// </summary>
		/// <param name="Message">Mensaje corto con la descripción de la alerta</param>
		/// <param name="ExtendedMessage">Mensaje ampliable con los detalles de la alerta</param>
		/// <param name="Title">Título del mensaje</param>
		/// <param name="isRedimensionable">Si la ventana se puede redimensionar o no.</param>
        /// <param name="pOwner">Formulario fuente que invoca el mensaje de error</param>
		public static void ShowExtInfoMessage(string Message, string ExtendedMessage, string Title, 
												bool isRedimensionable, IWin32Window pOwner)
		{
			ExtMessageBox exMsgBox = null;

			try 
			{
				// Like the alert, this passes false as the fifth argument and the resize choice as
				// the sixth.
				exMsgBox = new ExtMessageBox(ExtMessageBox.MessageType.Info, Title, Message, ExtendedMessage, false, isRedimensionable);

				if (pOwner != null)
				{
					exMsgBox.ShowDialog(pOwner);
				}
				else
				{
					exMsgBox.ShowDialog();
				}
			}
			catch{}
			finally
			{
				if (exMsgBox != null)
					exMsgBox.Dispose();
				exMsgBox = null;
			}
		}


		/// <summary>
		///		Muestra una pregunta ampliable con dos botones Sí / No.
		/// </summary>
		/// <param name="Message">Texto para mostrar en el mensaje</param>
		/// <param name="ExtendedMessage">Texto ampliable.</param>
		/// <param name="Title">Título del mensaje</param>
		/// <returns></returns>
		public static bool ShowExtAskingMessage(string Message, string ExtendedMessage, string Title)
		{
			// The null owner opens the question without a parent window.
			return ShowExtAskingMessage(Message, ExtendedMessage, Title, null);
		}


		/// <summary>
		///		Muestra una pregunta ampliable con dos botones Sí / No.
		/// </summary>
		/// <param name="Message">Texto para mostrar en el mensaje</param>
		/// <param name="ExtendedMessage">Texto ampliable.</param>
		/// <param name="Title">Título del mensaje</param>
		/// <param name="pOwner">Formulario fuente que invoca el mensaje de error</param>
		/// <returns></returns>
        public static bool ShowExtAskingMessage(string Message, string ExtendedMessage, string Title,
                                                IWin32Window pOwner)
		{
			bool bRetVal = false;
			ExtMessageBox exMsgBox = null;

			try 
			{
				// The answer is read from exMsgBox.Response, not from the ShowDialog result. It
				// must be read before the finally block disposes the form. It stays false on any
				// failure.
				exMsgBox = new ExtMessageBox(ExtMessageBox.MessageType.Question, Title, Message, ExtendedMessage);

				if (pOwner != null)
				{
					exMsgBox.ShowDialog(pOwner);
				}
				else
				{
					exMsgBox.ShowDialog();
				}
				
				//---Obtenemos el resultado guardado en la clase del mensaje.
				bRetVal = exMsgBox.Response;
			}
			catch{}
			finally
			{
				if (exMsgBox != null)
					exMsgBox.Dispose();
				exMsgBox = null;
			}

			return bRetVal;
		}


		/// <summary>
		///		Muestra mensaje de aviso cuando el artículo que se va a sustituir no estaba en la lista días antes.
		/// </summary>
		/// <returns></returns>
		public static bool ShowAvisoNoSustituiblesWarning()
		{
			// The parameterless form lets the user continue with the substitution.
			return ShowAvisoNoSustituiblesWarning(true);
		}


		/// <summary>
		///		Muestra mensaje de aviso cuando el artículo que se va a sustituir no estaba en la lista días antes.
		/// </summary>
        /// <param name="permitirContinuar">Si el artículo a dispensar no está calificado, y se le da la posibilidad al usuario de no dispensarlo</param>
        /// <returns>Si el usuario ha pulsado que sí o no</returns>
		public static bool ShowAvisoNoSustituiblesWarning(bool permitirContinuar)
		{
			bool retorno = false;

			try
			{
				// With continuation allowed, No is the default button, so Enter does not confirm
				// the substitution. The method returns true only on Yes.
				if (permitirContinuar)
				{
					retorno = DialogResult.Yes.Equals(MessageBox.Show("Este medicamento no podrá ser sustituido según\n" +
                            "ORDEN SCO/2874/2007, de 28 de Septiembre.\n\n" +
                            "¿Desea continuar con la sustitución?", "Atención",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2));
				}
				else
				{
					// Without continuation the box only informs, and the method then always
					// returns false.
					MessageBox.Show("Este medicamento no podrá ser sustituido según\n" +
                        "ORDEN SCO/2874/2007, de 28 de Septiembre.", "Atención",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch
			{
			}

			return retorno;
		}


		/// <summary>
		///		Muestra mensaje de aviso cuando el artículo a dispensar sea mayor al de Referencia,
		///		y la aportación no lo contemple.
		/// </summary>
		/// <returns></returns>
		public static bool ShowAvisoExcluidos2007Warning()
		{
			bool retorno = false;

			try
			{
				// No is the default button, so the method returns true only when the user
				// explicitly accepts dispensing. A failure showing the box also returns false.
				retorno = DialogResult.Yes.Equals(MessageBox.Show("Artículo con precio mayor al de Referencia\n\n" +
                        "Es de OBLIGADA SUSTITUCIÓN según el artículo 93 de la Ley 29/2006,\nde 26 de Julio, de garantías y uso racional de los medicamentos\ny productos sanitarios.\n\n" +
                        "¿Desea aceptar la dispensación de este medicamento?", "Conflicto Artículo-Aportación",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2));
			}
			catch
			{
			}

			return retorno;
		}

		/// <summary>
		///		Muestra un mensaje para que el usuario escoja entre dos opciones posible, con el mensaje 
		///		amplíable.
		/// </summary>
		/// <param name="Message"> Texto para mostrar en el mensaje.</param>
		/// <param name="ExtendedMessage"> Texto ampliable.</param>
		/// <param name="Title"> Título del mensaje.</param>
		/// <param name="OptionText1"> Texto de la primera opción.</param>
		/// <param name="OptionText2"> Texto de la segunda opción.</param>
		/// <returns> Texto de la opción seleccionada.</returns>
		public static string ShowSelectOptionMessage(string Message, string ExtendedMessage, string Title, string OptionText1, string OptionText2)
		{
			// The first option is returned if the dialog cannot be created or shown.
			string l_strRetVal = OptionText1;
			ExtMessageBox exMsgBox = null;

			try 
			{
				exMsgBox = new ExtMessageBox(ExtMessageBox.MessageType.Question, Title, Message, ExtendedMessage);

				// The Question dialog's yes/no buttons are relabelled with the two options, and
				// AutoSize lets them grow to fit longer texts.
				exMsgBox.BtnSi.Text = OptionText1;
				exMsgBox.BtnSi.AutoSize = true;

				exMsgBox.BtnNo.Text = OptionText2;
				exMsgBox.BtnNo.AutoSize = true;

				// Hiding the control box removes the title-bar close button, so the user has to
				// pick one of the two options.
				exMsgBox.ControlBox = false;

				// The dialog is shown without an owner window.
				exMsgBox.ShowDialog();         

				// A true Response maps to the first option, which sits on BtnSi.
				l_strRetVal = exMsgBox.Response ? OptionText1 : OptionText2;
			}
			catch
			{
			}
			finally
			{
				if (exMsgBox != null)
					exMsgBox.Dispose();
				exMsgBox = null;
			}

			return l_strRetVal;
		}


		/// <summary>
		///		Se muestra mensaje de separador incorrecto en la TSI (Tarjeta Sanitaria Insular).
		/// </summary>
		public static void ShowAvisoErrorSeparadorTSI()
		{
			try
			{
				// Any failure showing this box is swallowed, so the caller always continues.
				MessageBox.Show("El separador de los campos de la TSI no es correcto.\n" +
                    "Por favor, modifique la configuración del lector de bandas,\npara poner un separador válido ('^', '*' o '&').",
					"Separador Incorrecto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch {}
		}

		/// <summary>
		///		Se muestra mensaje longitud incorrecta en la TSI (Tarjeta Sanitaria Insular).
		/// </summary>
		public static void ShowAvisoErrorLongitudTSI()
		{
			try
			{
				MessageBox.Show("La longitud de la TSI no es correcta.\nPor favor, modifique la configuración del lector de bandas,\n" +
					"para leer las dos pistas de la banda TSI.", 
					"Longitud Incorrecta", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch {}
		}

		/// <summary>
		///		Se muestra un mensaje indicando que el PVP de un medicamento es superior
		///		al Precio Menor del Nomenclator del Ministerio de Sanidad y Consumo.
		/// </summary>
		/// <param name="CodMedicamento">Código del medicamento a mostrar en el mensaje</param>
        /// <param name="TextoMensaje_PRE">Texto del mensaje, antes del código del medicamento (Si no se indica, contemplará el texto por defecto)</param>
        /// <param name="TextoMensaje_POST">Texto del mensaje, después del código del medicamento (Si no se indica, contemplará el texto por defecto)</param>
        /// <remarks>
        /// Texto mensaje por defecto, MensajePVPMayorPrecioMenor = "DECRETO LEY 9/11: El código 'XXXXXX' tiene un P.V.P.\nsuperior al Precio Menor del Nomenclator del Ministerio\nde Sanidad y Consumo.";
        /// TextoMensaje_PRE = "DECRETO LEY 9/11: El código '";
        /// CodigoMedicamento = "XXXXXX";
        /// TextoMensaje_POST = "' tiene un P.V.P.\nsuperior al Precio Menor del Nomenclator del Ministerio\nde Sanidad y Consumo.";
        /// </remarks>
        public static void ShowAvisoPVPMayorPrecioMenor(string CodMedicamento, string TextoMensaje_PRE,
                                                        string TextoMensaje_POST)
		{
			string TextoMensaje = string.Empty;

			try
			{
                // The prefix and suffix fall back to their defaults independently when null or
                // empty. With both defaults and code 123456, the text begins "DECRETO LEY 9/11: El
                // código '123456' tiene un P.V.P.". The opening quote sits in the prefix and the
                // closing one in the suffix, so a custom prefix used with the default suffix needs
                // to end with a quote.
                TextoMensaje = TEXTO_PVPMAYOR_PRE_COD;
                if (!string.IsNullOrEmpty(TextoMensaje_PRE))
                {
                    TextoMensaje = TextoMensaje_PRE;
                }
                // Concatenating a null code adds nothing, so the quotes then enclose an empty
                // code.
                TextoMensaje += CodMedicamento;

                if (!string.IsNullOrEmpty(TextoMensaje_POST))
                {
                    TextoMensaje += TextoMensaje_POST;
                }
                else
                {
                    TextoMensaje += TEXTO_PVPMAYOR_POST_COD;
                }

				MessageBox.Show(TextoMensaje, "PVP Superior al Precio Menor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch {}
		}

        /// <summary>
		///		Se muestra un mensaje indicando que el PVP de un medicamento es superior
		///		al PVP del Precio Más Bajo del Grupo.
		/// </summary>
		/// <param name="pt_CodMedicamento">Código del medicamento a mostrar en el mensaje</param>
        /// <param name="pt_TextoMensaje">Texto del mensaje (Si no se indica, contemplará el texto por defecto)</param>
		public static void ShowAvisoPVPMayorPrecioMasBajo(string pt_CodMedicamento, string pt_TextoMensaje)
		{
            try
			{
				// The code appears only in the default text. A custom text replaces the whole
				// message, so the caller has to include the code in it if the code should be
				// shown.
				string TextoMensaje = string.Format("El P.V.P. del Artículo {0} es superior al Precio Más Bajo del Grupo.", pt_CodMedicamento);

                if (!string.IsNullOrEmpty(pt_TextoMensaje))
                {
                    TextoMensaje = pt_TextoMensaje;
                }

                MessageBox.Show(TextoMensaje, "P.V.P. Superior al Precio Más Bajo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch {}
		}

		#endregion Métodos públicos

        #region Mensaje Código a leer

        /// <summary>
        /// These two public constants wrap the medicine code in single quotes and are joined by
        /// ShowAvisoPVPMayorPrecioMenor, so they should be changed as a pair.
        /// </summary>
        public const string TEXTO_PVPMAYOR_PRE_COD = "DECRETO LEY 9/11: El código '";
        public const string TEXTO_PVPMAYOR_POST_COD = "' tiene un P.V.P.\nsuperior al Precio Menor del Nomenclator del Ministerio\nde Sanidad y Consumo.";


        #endregion Mensaje Código a leer
    }

	#endregion
}
