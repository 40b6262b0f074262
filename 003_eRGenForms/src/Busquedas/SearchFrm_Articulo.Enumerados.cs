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
            GruposVMPP = 6,
            /// <summary>
            /// Artículo por su código: pestaña de Almacén.
            /// </summary>
            tabCodigoArticulo = 7,
            /// <summary>
            /// Equivalencias publicadas por el prestador: pestaña de Precios Máximos.
            /// </summary>
            EquivalenciasDelPrestador = 8,
            /// <summary>
            /// Grupo de menor precio del medicamento prescrito: pestaña de Precios Máximos.
            /// </summary>
            EquivalenciasMenorPrecio = 9,
            /// <summary>
            /// Grupo genérico (conjunto homogéneo) del prescrito: pestaña de Conjuntos.
            /// </summary>
            GrupoGenerico = 10,
            /// <summary>
            /// El propio medicamento prescrito: pestaña de Almacén.
            /// </summary>
            MedicamentoPRESCRITO = 11,
            /// <summary>
            /// Artículos de los grupos de precio máximo (encargos con precios máximos): pestaña de Precios Máximos.
            /// </summary>
            ArticulosPVL = 12,
            /// <summary>
            /// Artículos para un encargo: pestaña de Almacén.
            /// </summary>
            Encargos = 13
        }

        /// <summary>
        /// Tells the window which prescription flow opened it. Zero, NoActica, is the default for
        /// an unset field.
        /// </summary>
        public enum RecetaCaller
        {
            NoActica = 0,
            REGallania = 1,
            /// <summary>
            /// Ventana de recetas (dispensación); busca los grupos de precio máximo como NoActica.
            /// </summary>
            FromWindowsRecetas = 2
        };
    }
}
