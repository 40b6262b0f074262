/*
 * Exception type that only forwards a message type, header, message and optional detailed message
 * to BaseException, adding no state of its own.
 */
namespace qualeRex.Services.CustomException
{
    public class CotejoException : BaseException
    {
        public CotejoException(eRGenFunctions.Formularios.ExtMessageBox.MessageType pTipo, string pHeader, string pMensaje) : base(pTipo, pHeader, pMensaje) { }
        public CotejoException(eRGenFunctions.Formularios.ExtMessageBox.MessageType pTipo, string pHeader, string pMensaje, string pDetailedMensaje) : base(pTipo, pHeader, pMensaje, pDetailedMensaje) { }

    }
}
