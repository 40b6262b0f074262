/*
 * CopagoException is a BaseException subtype that passes a message type, header, message and
 * optional detail straight to the base constructors.
 */
using eRGenFunctions.Formularios;

namespace qualeRex.Services.CustomException
{
    public class CopagoException : BaseException
    {
        public CopagoException(ExtMessageBox.MessageType pTipo, string pHeader, string pMensaje)
            : base(pTipo, pHeader, pMensaje)
        {
        }
        public CopagoException(ExtMessageBox.MessageType pTipo, string pHeader, string pMensaje, string pDetailedMensaje)
            : base(pTipo, pHeader, pMensaje, pDetailedMensaje)
        {
        }
    }
}
