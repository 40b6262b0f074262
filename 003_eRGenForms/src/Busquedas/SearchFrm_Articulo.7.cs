using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Grid;
using valsaVia;
using eRGenComponents;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using eRGenFunctions;

namespace eRGenForms.Busquedas
{
    /// <summary>
    /// Esta búsqueda estrecha los demás buscadores de nombremédico, contiene el almacen en los dispensarios,
    /// los articulos propios del hospital, las articulos externos y los conjuntos de articulos
    /// </summary>
    public partial class SearchFrm_Articulo : Form
    {

        /// <summary>
        /// Each value names one tab of the search window. The numbers are set explicitly, so
        /// reordering the members does not change a stored or compared value.
        /// </summary>
        public enum ActivePage
        {
            Almacen = 0,
            Consejo = 1,
            Externas = 2,
            Conjuntos = 3,
            PreciosMaximos = 4,
            Principios = 5,
            GruposVMPP = 6
        }

        /// <summary>
        /// Tells the window which prescription flow opened it. Zero, NoActica, is the default for
        /// an unset field.
        /// </summary>
        public enum RecetaCaller
        {
            NoActica = 0,
            REGallania = 1
        };
    }
}
