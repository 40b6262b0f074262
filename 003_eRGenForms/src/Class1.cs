/*
 * Declares an empty internal class that has only a parameterless constructor.
 */
namespace eRGenForms {
    internal class Class1 {
        public Class1() {
        }
    }
}
