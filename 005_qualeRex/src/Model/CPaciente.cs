/*
 * Holds one patient's identification state: how the patient was identified, the TIS code, the card
 * band data, the API patient record and a nullable residence flag. Clear returns every field to
 * its starting value, with band reading as the default mode. IsReaded uses the mode to pick the
 * field that must be filled. CheckDataValidity is static and checks a text box, not this state.
 */
using System;
using System.Windows.Forms;
using qualeRex.Beans;

using eRGenForms;
using eRGenComponents;
using eRGenFunctions;

namespace qualeRex.Model
{
	public class CPaciente {		
		/// <summary>
		/// Clear restores this same default, so the two must change together.
		/// </summary>
		private qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion _tipoIdPaciente = qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion.BANDA_LECTURA;
		private qualeRex.Beans.Ncd.API_NCD_C.tipoPaciente _PacienteAPI;
		private string _TIS = String.Empty;
		private string _Banda = String.Empty;
        /// <summary>
        /// Null means the residence status is not known yet; Clear sets it back to null.
        /// </summary>
        private bool? _pacienteResidenciado = null;

        public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion TipoIdPaciente {
			get { return _tipoIdPaciente; }
			set { _tipoIdPaciente = value; }
		}

		public qualeRex.Beans.Ncd.API_NCD_C.tipoPaciente PacienteAPI {
            get { return _PacienteAPI; }
			set { _PacienteAPI = value; }
		}

		public String TIS {
			get { return _TIS; }
			set { _TIS = value; }
		}

		public String Banda {
			get { return _Banda; }
			set { _Banda = value; }
		}


        
        public bool? PacienteResidenciado
        {
            get { return _pacienteResidenciado; }
            set { _pacienteResidenciado = value; }
        }


        internal void Clear() {
			_Banda = String.Empty;
			_PacienteAPI = null;
			_tipoIdPaciente = qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion.BANDA_LECTURA;
			_TIS = String.Empty;
            _pacienteResidenciado = null;
		}

		// RECIEN LEIDO
		internal bool IsReaded()
		{
			// Example: in manual mode with Banda filled but TIS empty, this returns false. Any
			// mode other than these three returns false.
			if (_tipoIdPaciente == qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion.BANDA_LECTURA ||
				_tipoIdPaciente == qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion.CHIP_LECTURA)
			{
				if (!String.IsNullOrEmpty(_Banda))
					return true;
			}
			if (_tipoIdPaciente == qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion.MANUAL)
			{
				if (!String.IsNullOrEmpty(_TIS))
					return true;
			}
			return false;
		}

		public static bool CheckDataValidity(DXTextBoxLector sender) {
			try {
				// A disabled box passes even when empty. An empty enabled box shows an alert,
				// takes focus and fails. Any exception is swallowed, and the check then passes.
				if (sender.Enabled && String.IsNullOrEmpty(sender.Text)) {
                    CMessageFunctions.ShowAlertMessage("El campo código TIS del Paciente está vacío.\n\nPor favor, introduzca el código TIS del Paciente o pase la tarjeta T.S.E. de dicho Paciente.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Código TIS no introducido.");
					sender.Focus();
					return false;
				}
			} catch {
				//Si no existe no hacemos nada
			}
			return true;
		}
	}
}
