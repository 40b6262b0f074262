/*
 * Subclass of BaseException with no members of its own; both constructors pass their arguments
 * unchanged to the matching base constructor, so showing it works exactly as for BaseException.
 */
#region using

using eRGenFunctions.Formularios;

#endregion

namespace qualeRex.Services.CustomException {
	public class PrescripcionException : BaseException {
		#region Constructores
		
		public PrescripcionException(ExtMessageBox.MessageType pTipo, string pHeader, string pMensaje) : base(pTipo, pHeader, pMensaje) {	}

		public PrescripcionException(ExtMessageBox.MessageType pTipo, string pHeader, string pMensaje, string pDetailedMensaje) : base(pTipo, pHeader, pMensaje, pDetailedMensaje) { }
		#endregion
	}
}
