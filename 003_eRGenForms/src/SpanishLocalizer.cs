/*
 * Supplies Spanish text for the DevExpress grid's captions, context menus, filter dialogs and
 * footer summaries by overriding GridLocalizer's string lookup. The grid asks GetLocalizedString
 * for each GridStringId it is about to display, and a single switch maps each handled id to a
 * fixed string. The class keeps no state, so one instance can serve every grid once it is made the
 * active grid localizer.
 */
using DevExpress.XtraGrid.Localization;

namespace eRGenForms{
	/// <summary>
	/// Subclasses GridLocalizer and overrides only the lookup method, so every other behaviour
	/// comes from the base class.
	/// </summary>
	public class SpanishLocalizer : GridLocalizer 	{
	
	
		
		/// <summary>
		/// Returns the text for one grid string id; each case returns a constant, so the result
		/// depends on the id alone and repeated calls give the same string.
		/// </summary>
		public override string GetLocalizedString(GridStringId id) {
			switch(id) {
				// {0} is replaced with the file name when the message is formatted.
				case GridStringId.FileIsNotFoundError:
					return "Fichero {0} no encontrado";
				case GridStringId.ColumnViewExceptionMessage:
					return " ¿ Desea corregir el valor ?";
				case GridStringId.CustomizationCaption:
					return "Personalización";
				case GridStringId.CustomizationColumns:
					return "Columnas";
				case GridStringId.CustomizationBands:
					return "Bandas";
				// Parenthesised entries are shown in the column filter popup, which keeps them
				// apart from real cell values.
				case GridStringId.PopupFilterAll:		
					return "(Todos)";
				case GridStringId.PopupFilterCustom:
					return "(Personalizado)";
				case GridStringId.PopupFilterBlanks:
						return "(Vacios)";	
				case GridStringId.PopupFilterNonBlanks:	
					return "(No vacios)";
				case GridStringId.CustomFilterDialogFormCaption:
					return "Autofiltro personalizado";
				case GridStringId.CustomFilterDialogCaption:
					return "Mostrar registros donde:";
				// An ampersand marks the next letter as the keyboard access key, so "&y" lets
				// Alt+Y choose the And option and "&o" lets Alt+O choose Or.
				case GridStringId.CustomFilterDialogRadioAnd:
					return "&y";
				case GridStringId.CustomFilterDialogRadioOr:
					return "&o";
				case GridStringId.CustomFilterDialogOkButton:
					return "&Ok";
				case GridStringId.CustomFilterDialogClearFilter:
					return "Limpiar Filtro";
				case GridStringId.CustomFilterDialogCancelButton:
					return "&Cancelar";
				case GridStringId.CustomFilterDialog2FieldCheck:
					return "Campo";
				case GridStringId.CustomFilterDialogConditionEQU :
					return "igual";
				case GridStringId.CustomFilterDialogConditionNEQ :
					return "distinto";
				case GridStringId.CustomFilterDialogConditionGT :
					return "es mayor que";
				case GridStringId.CustomFilterDialogConditionGTE :
					return "es mayor o igual que";
				case GridStringId.CustomFilterDialogConditionLT :
					return "es menor que";
				case GridStringId.CustomFilterDialogConditionLTE :
					return "es menor o igual que";
				case GridStringId.CustomFilterDialogConditionBlanks  :
					return "vacio";
				case GridStringId.CustomFilterDialogConditionNonBlanks :
					return "distinto de vacio";
				case GridStringId.CustomFilterDialogConditionLike:
					return "parecido a";
				case GridStringId.CustomFilterDialogConditionNotLike:
					return "diferente a";
				case GridStringId.MenuFooterSum:
					return "Suma";
				case GridStringId.MenuFooterMin:
					return "Mínino";
				case GridStringId.MenuFooterMax:
					return "Máximo";
				case GridStringId.MenuFooterCount:
					return "Cuenta";
				case GridStringId.MenuFooterAverage:
					return "Media";
				case GridStringId.MenuFooterNone:
					return "Nada";
				// {0} receives the summary value; the #.## pattern shows at most two decimals, so
				// 3.456 is shown as SUM=3.46 and 2 as SUM=2.
				case GridStringId.MenuFooterSumFormat:
					return "SUM={0:#.##}";
				case GridStringId.MenuFooterMinFormat:
					return "MIN={0}";
				case GridStringId.MenuFooterMaxFormat:
					return "MAX={0}";
				// Count shows only the bare number, with no label in front of it.
				case GridStringId.MenuFooterCountFormat:
					return "{0}";
				case GridStringId.MenuFooterAverageFormat:
					return "AVR={0:#.##}";
				case GridStringId.MenuColumnSortAscending:
					return "Orden Ascendente";
				case GridStringId.MenuColumnSortDescending:
					return "Orden Descendente";
				case GridStringId.MenuColumnGroup:
					return "Agrupar por esta columna";
				case GridStringId.MenuColumnUnGroup:
					return "Desagrupar";
				case GridStringId.MenuColumnColumnCustomization:
					return "Selector de Columna";
				case GridStringId.MenuColumnBestFit:
					return "Ajustar anchos (columna)";
				case GridStringId.MenuColumnFilter:
					return "Puede filtrar";
				case GridStringId.MenuColumnClearFilter:
					return "Limpiar Filtro";
				case GridStringId.MenuColumnBestFitAllColumns:
					return "Ajustar Anchos (todas las columnas)";
				case GridStringId.MenuGroupPanelFullExpand:
					return "Expandir todo";
				case GridStringId.MenuGroupPanelFullCollapse:
					return "Contraer todo";
				case GridStringId.MenuGroupPanelClearGrouping:
					return "Quitar agrupación";
				case GridStringId.PrintDesignerBandedView:
					return "Print Settings (Banded View)";
				case GridStringId.PrintDesignerGridView:
					return "Print Settings (Grid View)";
				case GridStringId.PrintDesignerCardView:
					return "Print Settings (Card View)";
				case GridStringId.PrintDesignerDescription:
					return "Set up various printing options for the current view.";
				case GridStringId.PrintDesignerBandHeader:
					return "BandHeader";
				case GridStringId.MenuColumnGroupBox:
					return "Caja de agrupación";
				case GridStringId.CardViewNewCard:
					return "New Card";
				case GridStringId.CardViewQuickCustomizationButton:
					return "Personalizar";
				case GridStringId.CardViewQuickCustomizationButtonFilter:
					return "Filtrar";
				case GridStringId.CardViewQuickCustomizationButtonSort:
					return "Ordenar:";
				case GridStringId.GridGroupPanelText:
					return "Arrastrar la cabecera de columna para agrupar por dicha columna.";
				case GridStringId.GridNewRowText: 
					return "<Click> para añadir nuevo registro";
				// One string holds all the interval labels, separated by semicolons; the empty
				// entries between separators are kept, so each later label stays in the same
				// position.
				case GridStringId.GridOutlookIntervals :
					return @"Older;Last Month;Three Weeks Ago;Two Weeks Ago;Last Week;;;;;;;;Yesterday;Today;Tomorrow; ;;;;;;;Next Week;Two Weeks Away;Three Weeks Away;Next Month;Beyond Next Month;";
				// Any id not listed above falls through to here and yields an empty string; the
				// base class implementation is never called.
				default:
					return "";
			}
		} 
	}
}
