namespace PrintUtilsNet
{
    /// <summary>
    /// Códigos de resultado de una operación de impresión (JobCompletedEventArgs.Result).
    /// </summary>
    public static class PrintErrors
    {
        /// <summary>Impresión lanzada correctamente.</summary>
        public const int Success = 0;
        /// <summary>No se encontró el archivo a imprimir.</summary>
        public const int NotFoundPrintFile = 1;
        /// <summary>No hay programa asociado que pueda imprimir el archivo.</summary>
        public const int NotAssociatedProgram = 2;
        /// <summary>Error interno del componente de impresión.</summary>
        public const int ShellExecuteError = 3;
    }
}
