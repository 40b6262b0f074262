/*
 * Declares an interface with a bool query method and a method that takes a configuration path.
 */
using eRGenFunctions;

namespace eRGenForms {
    public interface IeReceta {
        bool VentanaDispensacionAbierta();
        void FormDispensacion(string PathXMLConfiguration);
    }
}
