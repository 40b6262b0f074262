/*
 * Handles the main form's shutdown and the messages it shows for dispensing and cancelling
 * prescriptions. When the form closes, PreFormClosing ends any open grid edit, saves the window's
 * position and panel states, and then rebuilds the shared group-code list from both list boxes
 * through ConvertirACadena. The patient-change handlers rebuild the status-bar labels from the
 * shared patient data. The two message methods turn success and rejection counts into singular or
 * plural texts, and they close the form only when every item succeeded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;

using valsaVia.Configuracion;
using eRGenFunctions;


namespace eRGenForms.Plantillas
{
	public partial class Frm_Principal : System.Windows.Forms.Form

	{
	#region "Métodos de Cierre de Ventana"

		private void PreFormClosing()
		{
			try
			{
				// Each group of steps has its own try block so that a failure in one still lets
				// the others run. Ending the grid editors first commits any cell value still being
				// typed.
				if(gViewPrescPendientes.IsEditing){gViewPrescPendientes.CloseEditor();}
				if(gViewPrescDispensadas.IsEditing){gViewPrescDispensadas.CloseEditor();}
			}
			catch
			{}

			//Guardar Posición de la Ventana
			try
			{
				// The window state is stored along with the bounds, so a maximized or minimized
				// form can be put back in that state.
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
			catch
			{}

			try
			{
				if (ConfigWindow != null)
				{
					// A null Tag on either button throws here, and the empty catch below means
					// neither panel setting is saved.
					ConfigWindow.HideProperties = this.sBtnShowHideProperties.Tag.ToString();
					ConfigWindow.HidePropertiesDisp = this.sBtnShowHideDispProperties.Tag.ToString();

					ConfigWindow.SaveToRegistry();
				}
			}
			catch
			{}

			// This call sits outside any try, so an exception here reaches the caller of
			// PreFormClosing.
			CargarCodigosDeListBox();
		}

		private void CargarCodigosDeListBox()
		{
			// The list is cleared first so codes from earlier runs are dropped. The pending-codes
			// box is merged before the dispensed-codes box, and a code found in both boxes is kept
			// only once.
			Configuracion.Identificacion.ListaCodigoGrupo = "";
			Configuracion.Identificacion.ListaCodigoGrupo = ConvertirACadena(Configuracion.Identificacion.ListaCodigoGrupo, this.listBoxPCodigos.Items);
			Configuracion.Identificacion.ListaCodigoGrupo = ConvertirACadena(Configuracion.Identificacion.ListaCodigoGrupo, this.listBoxDCodigos.Items);
		}

		/// <summary>
		/// Appends each item to ListaCodigos, separated by "|", with any "|" inside an item written
		/// as "*|*". An item is skipped when it is already a whole entry of the string. Starting from
		/// "", the items "A" and "B|C" give "A|B*|*C".
		/// </summary>
		private string ConvertirACadena(string ListaCodigos, DevExpress.XtraEditors.Controls.ListBoxItemCollection listaItem)
		{
			bool boolExiste = true;
			string strString = "";

			for (int i=0;i<listaItem.Count;i++)
			{
				boolExiste = true;
				strString = listaItem[i].ToString();
				// Both the list and the candidate are wrapped in "|" so only whole entries match.
				// For example, "A" is not found inside "AB|C", but "B*|*C" is found in "A|B*|*C".
				if(("|" + ListaCodigos + "|").IndexOf("|" + strString.Replace("|","*|*") + "|", StringComparison.Ordinal) == -1)
				{
					ListaCodigos = ListaCodigos + "|" + strString.Replace("|","*|*");
					// When the list was empty, the append leaves a leading "|", which is removed
					// here. The string can't be empty at this point, so Substring(0,1) is always
					// valid. An empty item against an empty list matches "||" and is skipped.
					if(ListaCodigos.Substring(0,1) == "|")
					{ListaCodigos = ListaCodigos.Substring(1);}
				}
			}
			return ListaCodigos;
		}

	#endregion

	#region "Eventos"

		private void Paciente_TSIChanged(object sender, System.EventArgs e)
		{
		}

		private void Paciente_CIPChanged(object sender, System.EventArgs e)
		{
			this.tSLblDesc02.Text = GetPacienteString();
		}

		private void Paciente_NombreChanged(object sender, System.EventArgs e)
		{
			this.tSLblDesc02.Text = GetPacienteString();
		}

		/// <summary>
		/// Builds the patient label from whichever fields are present. CIP "123" with name "Ana"
		/// gives "[123] Ana". Only a name gives "Ana", only a CIP gives "123", and neither gives
		/// STR_NOINFO_TEXT.
		/// </summary>
		private string GetPacienteString()
		{
			string paciente = GlobalProperties.STR_NOINFO_TEXT;

			if(!string.IsNullOrEmpty(Configuracion.Paciente.Nombre))
			{
				if(!string.IsNullOrEmpty(Configuracion.Paciente.CIP))
				{
					paciente = "[" + Configuracion.Paciente.CIP + "] " + Configuracion.Paciente.Nombre;
				}
				else
				{
					paciente = Configuracion.Paciente.Nombre;
				}
			}
			else if(!string.IsNullOrEmpty(Configuracion.Paciente.CIP))
				 {
						paciente = Configuracion.Paciente.CIP;
				 }

			return paciente;
		}

		private void Paciente_RegimenChanged(object sender, System.EventArgs e)
		{
			// A null or empty regimen shows the same no-information text that GetPacienteString
			// uses.
			this.tSLblDesc03.Text = !string.IsNullOrEmpty(Configuracion.Paciente.Regimen) ? Configuracion.Paciente.Regimen : GlobalProperties.STR_NOINFO_TEXT;
		}

	#endregion


		private bool SolicitarPrescripcionesPendientes(string CodigoGrupo,ref int PrescripcionesRecibidas)
		{
			bool boolServicioDevuelveOk = true;
			return boolServicioDevuelveOk;
		}

		private bool DispensarPrescripciones(DataRow[] DRPrescripciones, ref int PrescripcionesDispensadas, ref int PrescripcionesRechazadas, ref string CodigoErrorDispensacion)
		{
			bool boolServicioDevuelveOk = true;
			return boolServicioDevuelveOk;
		}

		private bool SolicitarDispensacionesRealizadas(string CodigoGrupo, ref int DispensacionesRecibidas)
		{
			bool boolServicioDevuelveOk = true;
			return boolServicioDevuelveOk;
		}

		private bool AnularDispensacionesRealizadas(DataRow[] DRDispensaciones, ref int DispensacionesAnuladas, ref int DispensacionesRechazadas, ref string CodigoErrorAnulacion)
		{
			bool boolServicioDevuelveOk = true;
			return boolServicioDevuelveOk;
		}

		//***** FUNCIÓN QUE DEVUELVE LA DESCRIPCIÓN DE LOS CÓDIGOS DE ERROR *************************************
		//-----------------------------------------------------------------------------------------------------------------

		private string DescripcionErrorEReceta(string CodigoErrorEReceta)
		{
			//***** Devuelve la Descripción del Código de Error de eReceta ******************************************
			//-----------------------------------------------------------------------------------------------------------------

			string strDescrError = "";

			// Only the empty code maps to an empty description. Any other code, for example "E1",
			// gives "Código de Error Desconocido: 'E1'".
			switch (CodigoErrorEReceta)
			{
				case "":
					break;
				default:
					strDescrError = "Código de Error Desconocido: '" + CodigoErrorEReceta + "'";
					break;
			}

			return strDescrError;
		}

	private void GestionarError(string CodigoErrorDispensacion)
	{

	}


		//***** FUNCIÓN QUE GESTIONA LOS MENSAJES RESULTADOS DE DISPENSACIÓN *************************************
		//-----------------------------------------------------------------------------------------------------------------

		private void GestionarMensajeDispensacion(int NumPrescripcionesDispensadas, int NumPrescripcionesRechazadas)
		{

			//***** Adaptación de mensaje en función del número de prescripciones ******************************************
			//-----------------------------------------------------------------------------------------------------------------
			if(NumPrescripcionesDispensadas > 0)
			{
				// A rejected count of zero or below counts as full success. For 3 dispensed and 0
				// rejected, the text ends with "las 3 Prescripciones Enviadas.", and the form then
				// closes.
				if(NumPrescripcionesRechazadas <= 0)
				{
					string strPrescripciones = NumPrescripcionesDispensadas <= 1 ? "la Prescripción Enviada." : "las " + NumPrescripcionesDispensadas.ToString() + " Prescripciones Enviadas.";


					CMessageFunctions.ShowInfoMessage(
						"Dispensación Realizada con éxito."
						+ "\n\nSe dispensó con éxito " + strPrescripciones,
						GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Dispensación Realizada");

					// The flag is set before Close so it is already true when Close raises the
					// form's closing events.
					CERRAR_SIN_PREGUNTAR = true;
					this.Close();
				}
				else
				{
					// Partial success leaves the form open so the rejected rows marked '!!!' can
					// still be inspected. A count of 1 or less uses the singular wording.
					string strEnvDispensadas = NumPrescripcionesDispensadas <= 1 ? " 1 Prescripción de las Enviadas." : NumPrescripcionesDispensadas.ToString() + " Prescripciones de las Enviadas";
					string strRechazadasServicio = NumPrescripcionesRechazadas <= 1 ? "Fué Rechazada por el Servicio " : "Fueron Rechazadas por el Servicio ";
					string strNumRechazos = NumPrescripcionesRechazadas <= 1 ? " 1 Prescripción" : NumPrescripcionesRechazadas.ToString() + " Prescripciones.";

					eRGenFunctions.CMessageFunctions.ShowAlertMessage(
						"Se dispensó con éxito " + strEnvDispensadas
						+ "\n\n" + strRechazadasServicio + strNumRechazos
						+ "\nPara saber el Motivo de Rechazo de cada Prescripción, "
						+ "\nSeleccione cualquier Prescripción que contenga la Marca '!!!'"
						+ " y Revise sus Propiedades.",
						GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Dispensación Realizada");
				}
			}
			else
			{
				// With nothing dispensed, a rejected count of 0 or 1 both produce the singular "La
				// Prescripción Enviada No fué Dispensada."
				string strPresRechazadas = NumPrescripcionesRechazadas <= 1 ? "La Prescripción Enviada No fué Dispensada." : "Ninguna de las " + NumPrescripcionesRechazadas.ToString() + " Prescripciones fué Dispensada.";

				eRGenFunctions.CMessageFunctions.ShowAlertMessage(
					"No se Dispensó Ninguna Prescripción."
					+ "\n\n" + strPresRechazadas
					+ "\nPara saber el Motivo de Rechazo de cada Prescripción, "
					+ "\nSeleccione cualquier Prescripción que contenga la Marca '!!!'"
					+ " y Revise sus Propiedades.",
					GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Ninguna Dispensación Realizada");
			}
		}


		//***** FUNCIÓN QUE GESTIONA LOS MENSAJES RESULTADOS DE ANULACIÓN *************************************
		//-----------------------------------------------------------------------------------------------------------------

		private void GestionarMensajeAnulacion(int NumDispensacionesAnuladas, int NumAnulacionesRechazadas)
		{
			//***** Adaptación de mensaje en función del número de dispensaciones ******************************************
			//-----------------------------------------------------------------------------------------------------------------

			if(NumDispensacionesAnuladas > 0)
			{
				// Mirrors the dispensing logic with cancellation counts. Only full success sets
				// the close flag and closes the form.
				if(NumAnulacionesRechazadas <= 0)
				{
					string strDispensacion = NumDispensacionesAnuladas <= 1 ? "la Dispensación Enviada." : "las " + NumDispensacionesAnuladas.ToString() + " Dispensaciones Enviadas.";

					CMessageFunctions.ShowInfoMessage(
						"Anulación Realizada con éxito."
						+ "\n\nSe anuló con éxito " + strDispensacion,
						GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Anulación Realizada");

					CERRAR_SIN_PREGUNTAR = true;
					this.Close();
				}
				else
				{
					// For 2 cancelled and 1 rejected, the text reads "Se anuló con éxito 2
					// Dispensaciones de las Enviadas" followed by "Fué Rechazada por el Servicio
					// 1 Dispensación".
					string strEnvDispensadas = NumDispensacionesAnuladas <= 1 ? " 1 Dispensación de las Enviadas." : NumDispensacionesAnuladas.ToString() + " Dispensaciones de las Enviadas";
					string strRechazadasServicio = NumAnulacionesRechazadas <= 1 ? "Fué Rechazada por el Servicio " : "Fueron Rechazadas por el Servicio ";
					string strNumRechazos = NumAnulacionesRechazadas <= 1 ? " 1 Dispensación" : NumAnulacionesRechazadas.ToString() + " Dispensaciones.";

					eRGenFunctions.CMessageFunctions.ShowAlertMessage(
						"Se anuló con éxito " + strEnvDispensadas
						+ "\n\n" + strRechazadasServicio + strNumRechazos
						+ "\nPara saber el Motivo de Rechazo de cada Dispensación, "
						+ "\nSeleccione cualquier Dispensación que contenga la Marca '!!!'"
						+ " y Revise sus Propiedades.",
						GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Anulación Realizada");

					// Unlike the dispensing partial-success branch, this one returns focus to the
					// dispensed grid so the rejected rows can be selected.
					this.gridControlDispensadas.Focus();
				}

			}
			else
			{
				string strAnulRechazadas = NumAnulacionesRechazadas <= 1 ? "La Dispensación Enviada No fué Anulada." : "Ninguna de las " + NumAnulacionesRechazadas.ToString()
					+ " Dispensaciones fué Anulada.";

				eRGenFunctions.CMessageFunctions.ShowAlertMessage(
					"No se Anuló Ninguna Dispensación."
					+ "\n\n" + strAnulRechazadas
					+ "\nPara saber el Motivo de Rechazo de cada Dispensación, "
					+ "\nSeleccione cualquier Dispensación que contenga la Marca '!!!'"
					+ " y Revise sus Propiedades.",
					GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Ninguna Anulación Realizada");

				// With nothing cancelled, the form also stays open with focus on the dispensed
				// grid.
				this.gridControlDispensadas.Focus();
			}
		}

				/// <summary>
				/// Designer components are released only when disposing is true, that is, on an
				/// explicit Dispose call and not from a finalizer. The base class then releases the
				/// form's own resources.
				/// </summary>
				protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
