namespace PrintUtilsNet
{
    /// <summary>
    /// Explicit values. Printing switches on them, and WindowsApi prints through the associated
    /// program. RawPlus is the graphic printing of the [FS…fs] markup; Texto (also TEXTO and
    /// preview_printDocument) prints the text file as it is with the design font and margins.
    /// </summary>
    public enum ETipoImpresion { WindowsApi = 0, DirectToPrinter = 1, Custom = 2, Graphic = 3, RawPlus = Graphic, Texto = 4, TEXTO = Texto, preview_printDocument = Texto }
}
