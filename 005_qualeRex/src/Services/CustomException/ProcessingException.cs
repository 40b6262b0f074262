#region using

using eRGenFunctions.Formularios;

#endregion

namespace qualeRex.Services.CustomException {
	/// <summary>
	/// Error al procesar la respuesta del API (aviso de error o respuesta no esperada); se muestra
	/// con Show como el resto de excepciones propias.
	/// </summary>
	public class ProcessingException : BaseException {
		#region Constructores

		public ProcessingException(ExtMessageBox.MessageType pTipo, string pHeader, string pMensaje) : base(pTipo, pHeader, pMensaje) { }

		public ProcessingException(ExtMessageBox.MessageType pTipo, string pHeader, string pMensaje, string pDetailedMensaje) : base(pTipo, pHeader, pMensaje, pDetailedMensaje) { }
		#endregion
	}
}
