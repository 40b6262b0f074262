/*
 * Subclasses GlobalProperties to add a euro currency display format.
 */
using eRGenForms;

namespace qualeRex.Classes
{
    class GlobalPropertiesGallania : GlobalProperties
    {
        public static string FORMATO_MONEDA = "#,##0.00 €";
    }
}
