namespace valsaVia
{
    /// <summary>
    /// Orden APDU que ICard.Transmit envía a la tarjeta.
    /// </summary>
    public class APDUCommand
    {
    }

    /// <summary>
    /// Respuesta APDU de la tarjeta a ICard.Transmit.
    /// </summary>
    public class APDUResponse
    {
    }
}
