/*
 * Carries a message type, a header, a short message and optional detail text as an exception, and
 * shows them to the user. Show picks the display: with no detail text it maps the type to a
 * standard MessageBox icon, and otherwise it opens an ExtMessageBox dialog that gets all four
 * values. The owner overload does the same but parents the window to the given owner.
 */
#region usings

using System.Windows.Forms;

using eRGenFunctions.Formularios;

#endregion

namespace qualeRex.Services.CustomException {
	public class BaseException : System.Exception {
		#region Atributos

		/// <summary>
		/// Only the Show methods read this. It picks the icon or is passed to ExtMessageBox, and it
		/// has no public accessor.
		/// </summary>
		private ExtMessageBox.MessageType _tipo;
		private string _detailedMensaje;
		private string _header;
		private string _mensaje;

		#endregion

		#region Propiedades

		public string DetailedMensaje {
			get {
				return _detailedMensaje;
			}
			set {
				_detailedMensaje = value;
			}
		}

		public string Mensaje {
			get {
				return _mensaje;
			}
			set {
				_mensaje = value;
			}
		}

		public string Header {
			get {
				return _header;
			}
			set {
				_header = value;
			}
		}
		#endregion

		#region Constructores
		
		public BaseException(ExtMessageBox.MessageType pTipo, string pHeader, string pMensaje) {
			_tipo = pTipo;
			_mensaje = pMensaje;
			_header = pHeader;
		}

		public BaseException(ExtMessageBox.MessageType pTipo, string pHeader, string pMensaje, string pDetailedMensaje) {
			_tipo = pTipo;
			_mensaje = pMensaje;
			_header = pHeader;
			_detailedMensaje = pDetailedMensaje;
		}
		#endregion

		#region Métodos

		public void Show() {
			// Null and empty detail text both take the plain MessageBox path; any non-empty detail
			// text leads to the ExtMessageBox dialog.
			if (string.IsNullOrEmpty(_detailedMensaje)) {
				// Asterisk is the fallback for any type other than Warning, Error or Question.
				MessageBoxIcon icon = MessageBoxIcon.Asterisk;
				switch (_tipo) {
					case ExtMessageBox.MessageType.Warning:
						icon = MessageBoxIcon.Warning;
						break;

					case ExtMessageBox.MessageType.Error:
						icon = MessageBoxIcon.Error;
						break;

					case ExtMessageBox.MessageType.Question:
						icon = MessageBoxIcon.Question;
						break;
				}
				MessageBox.Show(_mensaje, _header, MessageBoxButtons.OK,
					icon, MessageBoxDefaultButton.Button1);
			} else {
				// The using block disposes the dialog once ShowDialog returns.
				using (ExtMessageBox form = new ExtMessageBox(_tipo, _header, _mensaje, _detailedMensaje)) {
					form.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Same logic as Show(), but both windows are shown modal to owner.
		/// </summary>
		public void Show(System.Windows.Forms.IWin32Window owner)
		{
			if (string.IsNullOrEmpty(_detailedMensaje)) {
				MessageBoxIcon icon = MessageBoxIcon.Asterisk;
				switch (_tipo) {
					case ExtMessageBox.MessageType.Warning:
						icon = MessageBoxIcon.Warning;
						break;

					case ExtMessageBox.MessageType.Error:
						icon = MessageBoxIcon.Error;
						break;

					case ExtMessageBox.MessageType.Question:
						icon = MessageBoxIcon.Question;
						break;
				}
				MessageBox.Show(owner, _mensaje, _header, MessageBoxButtons.OK,
					icon, MessageBoxDefaultButton.Button1);
			} else {
				using (ExtMessageBox form = new ExtMessageBox(_tipo, _header, _mensaje, _detailedMensaje)) {
					form.ShowDialog(owner);
				}
			}
		}
		#endregion
	}
}
