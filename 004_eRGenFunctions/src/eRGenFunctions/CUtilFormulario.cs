using System;
using System.Data;
using System.Windows.Forms;

namespace eRGenFunctions
{
	/// <summary>
	/// Utilidades para los formularios.
	/// </summary>
	public class CUtilFormulario
	{
		/// <summary>
		/// Escribe el texto en la etiqueta y lo pone también como su ToolTip, para leerlo entero cuando
		/// no cabe.
		/// </summary>
		public static void SetTextInLabel(ref ToolTip toolTip, ref Label label, string Texto)
		{
			label.Text = Texto;
			toolTip.SetToolTip(label, Texto);
		}

		/// <summary>
		/// Añade una venta (o devolución, con las unidades en negativo) a la tabla de ventas que se
		/// pasarán a Farmatic.
		/// </summary>
		/// <param name="dtVentas">Tabla TVentasRealizadas.</param>
		/// <param name="EsDevolucion">Si la línea es una devolución (sus unidades llegan ya en negativo).</param>
		/// <param name="sError">Mensaje del error si no se pudo añadir.</param>
		/// <returns>true si se añadió.</returns>
		public static bool AnyadirVentaParaFarmatic(ref DataTable dtVentas, bool EsDevolucion, ref string sError, string sIdPrescripcion, string sPVPDispensado, string sAportacion, string sRegimen, string sCodigoGrupo, string sCodigoPrescrito, string sCodigoDispensado, string sDescripcionPrescrito, string sDescripcionDispensado, string sUnidadesPrescrito, string sUnidadesDispensado)
		{
			try
			{
				DataRow row = dtVentas.NewRow();
				row["IdPrescripcion"] = sIdPrescripcion;
				row["Importe"] = sPVPDispensado;
				row["Aportacion"] = sAportacion;
				row["Regimen"] = sRegimen;
				row["CodigoGrupo"] = sCodigoGrupo;
				row["CodigoPrescrito"] = sCodigoPrescrito;
				row["CodigoDispensado"] = sCodigoDispensado;
				row["DescPrescrito"] = sDescripcionPrescrito;
				row["DescDispensado"] = sDescripcionDispensado;
				row["UnidadesPrescrito"] = sUnidadesPrescrito;
				row["UnidadesDispensado"] = sUnidadesDispensado;
				row["FechaHora"] = DateTime.Now.ToString();
				dtVentas.Rows.Add(row);
				return true;
			}
			catch (Exception ex)
			{
				sError = ex.Message;
				return false;
			}
		}
	}
}
