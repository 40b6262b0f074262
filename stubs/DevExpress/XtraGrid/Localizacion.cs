// Sustituto de DevExpress WinForms (DevExpress.XtraGrid.Localization): textos de las rejillas que
// una clase derivada puede traducir sobrescribiendo GetLocalizedString.
namespace DevExpress.XtraGrid.Localization
{
    /// <summary>Identificadores de los textos de las rejillas.</summary>
    public enum GridStringId
    {
        CardViewNewCard,
        CardViewQuickCustomizationButton,
        CardViewQuickCustomizationButtonFilter,
        CardViewQuickCustomizationButtonSort,
        ColumnViewExceptionMessage,
        CustomFilterDialog2FieldCheck,
        CustomFilterDialogCancelButton,
        CustomFilterDialogCaption,
        CustomFilterDialogClearFilter,
        CustomFilterDialogConditionBlanks,
        CustomFilterDialogConditionEQU,
        CustomFilterDialogConditionGT,
        CustomFilterDialogConditionGTE,
        CustomFilterDialogConditionLT,
        CustomFilterDialogConditionLTE,
        CustomFilterDialogConditionLike,
        CustomFilterDialogConditionNEQ,
        CustomFilterDialogConditionNonBlanks,
        CustomFilterDialogConditionNotLike,
        CustomFilterDialogFormCaption,
        CustomFilterDialogOkButton,
        CustomFilterDialogRadioAnd,
        CustomFilterDialogRadioOr,
        CustomizationBands,
        CustomizationCaption,
        CustomizationColumns,
        FileIsNotFoundError,
        GridGroupPanelText,
        GridNewRowText,
        GridOutlookIntervals,
        MenuColumnBestFit,
        MenuColumnBestFitAllColumns,
        MenuColumnClearFilter,
        MenuColumnColumnCustomization,
        MenuColumnFilter,
        MenuColumnGroup,
        MenuColumnGroupBox,
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuColumnUnGroup,
        MenuFooterAverage,
        MenuFooterAverageFormat,
        MenuFooterCount,
        MenuFooterCountFormat,
        MenuFooterMax,
        MenuFooterMaxFormat,
        MenuFooterMin,
        MenuFooterMinFormat,
        MenuFooterNone,
        MenuFooterSum,
        MenuFooterSumFormat,
        MenuGroupPanelClearGrouping,
        MenuGroupPanelFullCollapse,
        MenuGroupPanelFullExpand,
        PopupFilterAll,
        PopupFilterBlanks,
        PopupFilterCustom,
        PopupFilterNonBlanks,
        PrintDesignerBandHeader,
        PrintDesignerBandedView,
        PrintDesignerCardView,
        PrintDesignerDescription,
        PrintDesignerGridView
    }

    /// <summary>
    /// Proveedor de los textos de las rejillas. <see cref="Active"/> es el que usan las vistas (el
    /// mensaje de fila no válida sale de aquí).
    /// </summary>
    public class GridLocalizer
    {
        private static GridLocalizer _Active;

        /// <summary>El proveedor en uso; por defecto, el de esta clase.</summary>
        public static GridLocalizer Active
        {
            get { return _Active ?? (_Active = new GridLocalizer()); }
            set { _Active = value; }
        }

        /// <summary>Texto del identificador <paramref name="id"/>.</summary>
        public virtual string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.ColumnViewExceptionMessage: return " ¿Desea corregir el valor?";
                case GridStringId.FileIsNotFoundError: return "Fichero {0} no encontrado";
                case GridStringId.GridNewRowText: return "Pulse aquí para añadir una fila";
                case GridStringId.GridGroupPanelText: return "Arrastre aquí la cabecera de una columna para agrupar";
                case GridStringId.PopupFilterAll: return "(Todos)";
                case GridStringId.PopupFilterBlanks: return "(Vacíos)";
                case GridStringId.PopupFilterNonBlanks: return "(No vacíos)";
                case GridStringId.PopupFilterCustom: return "(Personalizado...)";
                case GridStringId.MenuColumnSortAscending: return "Orden ascendente";
                case GridStringId.MenuColumnSortDescending: return "Orden descendente";
                case GridStringId.MenuColumnClearFilter: return "Quitar filtro";
                // An id without a case above gives the name of its enum member, and the listed ids
                // give Spanish text. The default DevExpress localizer returns its own English text
                // for every id.
                default: return id.ToString();
            }
        }
    }
}
