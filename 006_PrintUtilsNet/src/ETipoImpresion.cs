namespace PrintUtilsNet
{
    /// <summary>
    /// Explicit values. Printing switches on them, and WindowsApi prints through the associated
    /// program.
    /// </summary>
    public enum ETipoImpresion { WindowsApi = 0, DirectToPrinter = 1, Custom = 2, Graphic = 3 }
}
