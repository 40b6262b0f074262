using System.Windows.Forms;
using valsaVia;

namespace eRGenForms.Busquedas
{
	/// <summary>
	/// Intercambio por conjunto genérico: la búsqueda de artículos abierta sólo en la pestaña de
	/// conjuntos homogéneos, situada en el grupo indicado. El artículo escogido se carga en el
	/// medicamento que recibe el constructor; si se cancela, ese medicamento no cambia.
	/// </summary>
	public class SearchFrm_Generico : SearchFrm_Articulo
	{
		#region Atributos
		/// <summary>
		/// Medicamento del llamador que recibe el artículo escogido.
		/// </summary>
		private CMedicineBasicInfo MedicamentoIntercambio;
		#endregion

		#region Constructores
		public SearchFrm_Generico(ref CMedicineBasicInfo Medicamento, string IdGrupoGenerico, string CadenaConexion, CConfigParametros.SelectOrderConjuntos Orden)
			: base(CadenaConexion, false, IdGrupoGenerico, null, null, Orden, ActivePage.Conjuntos)
		{
			MedicamentoIntercambio = Medicamento;
			this.Text = "eReceta - Intercambio por Conjunto Genérico";

			// Sólo queda visible la pestaña de conjuntos homogéneos.
			DevExpress.XtraTab.XtraTabControl Pestanyas = (DevExpress.XtraTab.XtraTabControl)this.Controls["xTabControl"];
			foreach (DevExpress.XtraTab.XtraTabPage Pagina in Pestanyas.TabPages)
			{
				Pagina.PageVisible = (Pagina.Name == "xPageConjuntos");
			}

			this.FormClosed += new FormClosedEventHandler(SearchFrm_Generico_FormClosed);
		}
		#endregion

		#region Eventos
		/// <summary>
		/// Al aceptar un artículo, lo carga en el medicamento del llamador.
		/// </summary>
		private void SearchFrm_Generico_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (!OperacionCancelada && MedicamentoSeleccionado != null && MedicamentoIntercambio != null)
			{
				MedicamentoIntercambio.LoadEF(MedicamentoSeleccionado.Codigo);
			}
		}
		#endregion
	}
}
