/*
 * Enum of three contingency prescription types with default values 0 to 2.
 */
namespace valsaVia.Contingencia
{
    public enum TipoRecetaContingencia
    {
        RE_ALI,
        RE_CAST,
        RE_VAL
    }
}
