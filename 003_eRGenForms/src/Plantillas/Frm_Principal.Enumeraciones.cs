using System.Windows.Forms;

namespace eRGenForms.Plantillas
{
	// -------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Formulario Básico Principal
	/// </summary>
	// -------------------------------------------------------------------------------------------------------------------
	
	public partial class Frm_Principal : System.Windows.Forms.Form
	{
		//---------------------------------------------------------------------------------------------------
		#region Enumeraciones
		/// <summary>
		/// Menús disponibles
		/// </summary>
		enum MenuVisible 
		{ 
			/// <summary>
			/// Values are implicit from 0, so reordering members changes their numeric values.
			/// </summary>
			Prescripciones, 
			Dispensaciones, 
			Registro
		} 
		
		/// <summary>
		/// Modo de impresión
		/// </summary>
		enum ModoImpresion
		{
			Todas,
			Seleccionadas
		}

		/// <summary>
		/// Modo de impresión extendido
		/// </summary>
		enum ModoImpresionExt
		{
			/// <summary>
			/// Todas and Seleccionadas keep the same names and values (0, 1) as in ModoImpresion.
			/// Add new members after them so the two enums keep matching.
			/// </summary>
			Todas,
			Seleccionadas,
			Preparadas,
			NoPreparadas
		}

		/// <summary>
		/// Tipo de Mensaje en la Consola de Error
		/// </summary>
		public enum RegisterType { Suceso, ErrorGeneral, ErrorInesperado, Informacion }

		/// <summary>
		/// Tipo de Ticket, Resguardo.
		/// </summary>
		enum TipoTicket { Prescripciones, Dispensaciones, Resguardo }
		#endregion
		//---------------------------------------------------------------------------------------------------

	}
	
}
