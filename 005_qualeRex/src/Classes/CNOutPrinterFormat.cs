namespace qualeRex.Classes
{
    /// <summary>
    /// Formato en que se imprime un código nacional (PrintCNFormat.FormatCN): seis cifras,
    /// seis cifras y dígito de control separados, o los siete seguidos.
    /// </summary>
    public enum CNOutPrinterFormat
    {
        Simple,
        Completed,
        Extended
    }
}
