namespace qualeRex.Services.CustomException
{
    using eRGenFunctions.Formularios;

    /// <summary>
    /// Excepción propia de eReceta
    /// </summary>
    public class PdfException : BaseException
    {
        /// <summary>
        /// Constructor de la excepción
        /// </summary>
        /// <param name="pTipo">Tipo de excepción (error, alerta, mesaje informativo)</param>
        /// <param name="pHeader">Encabezado del mensaje de excepción</param>
        /// <param name="pMensaje">Mensaje de la excepción</param>
        public PdfException(
            ExtMessageBox.MessageType pTipo,
            string pHeader,
            string pMensaje)
            : base(pTipo, pHeader, pMensaje)
        {
        }

        /// <summary>
        /// Constructor de la excepción
        /// </summary>
        /// <param name="pTipo">Tipo de excepción (error, alerta, mesaje informativo)</param>
        /// <param name="pHeader">Encabezado del mensaje de excepción</param>
        /// <param name="pMensaje">Mensaje de la excepción</param>
        /// <param name="pDetailedMensaje">Mensaje detallado de la excepción</param>
        public PdfException(
            ExtMessageBox.MessageType pTipo,
            string pHeader,
            string pMensaje,
            string pDetailedMensaje)
            : base(pTipo, pHeader, pMensaje, pDetailedMensaje)
        {
        }
    }
}
