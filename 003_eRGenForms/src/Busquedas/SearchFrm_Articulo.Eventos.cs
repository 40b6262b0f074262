/*
 * Event handlers for a medicine-article search dialog whose tabs each hold a grid: warehouse,
 * council, external bases, homogeneous groups, maximum prices, active ingredients and VMPP groups.
 * Switching tabs loads that tab's table the first time it is empty, behind a threaded animation,
 * and then copies a filter from another grid into the first column when that column has none. On
 * the master grids, focusing a row reloads the matching detail grid, and the maximum-price detail
 * also gets its colour rules rebuilt. Double-click and Accept read the selection into Medicamento
 * and vOperacionCancelada, which the caller reads after the form closes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.EnterpriseServices;
using System.Windows.Forms;
using System.Xml.XPath;
using valsaVia;
using eRGenComponents;
using eRGenFunctions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;

namespace eRGenForms.Busquedas
{
    public partial class SearchFrm_Articulo : Form
    {
		/// <summary>
		/// Runs on every tab switch in two phases. The first phase fills the page's data once. The
		/// second phase carries a filter over from another grid. The second phase runs even when
		/// the first phase loaded nothing.
		/// </summary>
		private void xTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			// Once the form is disposed, no loading or filtering is attempted.
			if (this.IsDisposed)
				return;

			// Dispatches on the page's Name string, so each case label must match the designer
			// name exactly. A page whose name matches no case is shown without loading anything.
			switch (xTabControl.SelectedTabPage.Name)
			{
				case "xPageAlmacen":
					// A row count of zero serves as the "not loaded yet" marker. A source that
					// really returns no rows is queried again on every later visit to this tab.
					if (DSArticulos.Tables["TAlmacen"].Rows.Count == 0)
					{
						Animacion Animacion = new Animacion();
						try
						{
							// The animation is shown threaded, so it stays visible while the
							// loader below blocks the UI thread.
							Animacion.ShowThreaded(Animacion.TipoAnimacion.DobleBarraInterminada,
								"Cargando Articulos",
								"Cargando Artículos del Almacén...",
								85);

							// Any exception from the load is swallowed by the empty catch, and
							// finally still closes the animation. A failed load leaves the table
							// empty, so it is retried the next time this tab is selected.
							CargarDSAlmacen();
						}
						catch { }
						finally
						{
							if (Animacion != null)
							{
								Animacion.Close();
								Animacion = null;
							}
						}
					}
					break;

				case "xPageConsejo":
					// Same one-time load pattern as the warehouse case. Only the table checked,
					// the messages and the loader differ.
					if (DSArticulos.Tables["TConsejo"].Rows.Count == 0)
					{
						Animacion Animacion = new Animacion();
						try
						{
							Animacion.ShowThreaded(Animacion.TipoAnimacion.DobleBarraInterminada,
								"Cargando Articulos",
								"Cargando Artículos del Consejo...",
								85);

							CargarDSConsejo();
						}
						catch { }
						finally
						{
							if (Animacion != null)
							{
								Animacion.Close();
								Animacion = null;
							}
						}
					}
					break;

				case "xPageExternas":
					if (DSArticulos.Tables["TExternas"].Rows.Count == 0)
					{
						Animacion Animacion = new Animacion();
						try
						{
							Animacion.ShowThreaded(Animacion.TipoAnimacion.DobleBarraInterminada,
								"Cargando Articulos",
								"Cargando Artículos de las Bases Externas...",
								85);

							CargarDSExternas();
						}
						catch { }
						finally
						{
							if (Animacion != null)
							{
								Animacion.Close();
								Animacion = null;
							}
						}
					}
					break;

				case "xPageConjuntos":
					if (DSArticulos.Tables["TConjuntos"].Rows.Count == 0)
					{
						Animacion Animacion = new Animacion();
						try
						{
							Animacion.ShowThreaded(Animacion.TipoAnimacion.DobleBarraInterminada,
								"Cargando Conjuntos",
								"Cargando Conjuntos Homogéneos...",
								85);

							CargarDSConjuntos();
						}
						catch { }
						finally
						{
							if (Animacion != null)
							{
								Animacion.Close();
								Animacion = null;
							}
						}
					}
					break;
				case "xPagePMaximos":
					if (DSArticulos.Tables["TPreciosMaximos"].Rows.Count == 0)
					{
						Animacion Animacion = new Animacion();
						try
						{
							Animacion.ShowThreaded(Animacion.TipoAnimacion.DobleBarraInterminada,
								"Cargando Precios Máximos",
								"Cargando Precios Máximos...",
								85);

							CargarDSPreciosMaximos();
						}
						catch { }
						finally
						{
							if (Animacion != null)
							{
								Animacion.Close();
								Animacion = null;
							}
						}
					}
					break;
				case "xPagePrincipioActivo":
					if (DSArticulos.Tables["TPrincipioActivo"].Rows.Count == 0)
					{
						Animacion Animacion = new Animacion();
						try
						{
							Animacion.ShowThreaded(Animacion.TipoAnimacion.DobleBarraInterminada,
								"Cargando Principios Activos",
								"Cargando Principios Activos...",
								85);

							CargarDSPrincipiosActivos();
						}
						catch { }
						finally
						{
							if (Animacion != null)
							{
								Animacion.Close();
								Animacion = null;
							}
						}
					}
					break;

				case "xPageGruposVMPP":
					// Unlike the other cases, this one checks the dTGruposVMPP field directly
					// instead of looking up a table by name in DSArticulos.
					if (dTGruposVMPP.Rows.Count == 0)
					{
						Animacion Animacion = new Animacion();
						try
						{
							Animacion.ShowThreaded(Animacion.TipoAnimacion.DobleBarraInterminada,
								"Cargando Grupos",
								"Cargando Grupo Terapéuticos...",
								85);

							CargarDSGruposVMPP();
						}
						catch { }
						finally
						{
							if (Animacion != null)
							{
								Animacion.Close();
								Animacion = null;
							}
						}
					}
					break;
			}


			// This phase compares against the page controls' Name properties instead of string
			// literals. Each branch handles only the view on the selected page.
			if (xTabControl.SelectedTabPage.Name == xPageAlmacen.Name)
			{
				// Runs only when the first column has no filter yet, so a filter already typed on
				// this tab is never overwritten.
				if (String.IsNullOrEmpty(gViewAlmacen.Columns[0].FilterInfo.FilterString))
				{
					string Operator = "";
					string Value = "";
					string OperatorSql = "";
					ColumnFilterType ColFilterType = ColumnFilterType.None;
					object ValueType = null;

					// GetFilterFromOtherGrid fills the five ref values. A filter is applied only
					// when it returns true; otherwise the defaults (None, null, empty strings) are
					// discarded.
					if (GetFilterFromOtherGrid(ref Operator, ref Value, ref ColFilterType, ref ValueType, ref OperatorSql))
					{
						// The first column here filters on Descripcion, so every literal
						// "[Nombre]" in the borrowed strings is rewritten. For example, "[Nombre]
						// Like 'IBU%'" becomes "[Descripcion] Like 'IBU%'". Strings that already
						// use [Descripcion] pass through unchanged.
						ColumnFilterInfo CFI = new ColumnFilterInfo(ColFilterType, ValueType, Value.Replace("[Nombre]", "[Descripcion]"), Operator.Replace("[Nombre]", "[Descripcion]"), OperatorSql.Replace("[Nombre]", "[Descripcion]"));
						gViewAlmacen.Columns[0].FilterInfo = CFI;
					}
				}
			}
			else if (xTabControl.SelectedTabPage.Name == xPageConsejo.Name)
			{
				if (String.IsNullOrEmpty(gViewConsejo.Columns[0].FilterInfo.FilterString))
				{
					string Operator = "";
					string Value = "";
					string OperatorSql = "";
					ColumnFilterType ColFilterType = ColumnFilterType.None;
					object ValueType = null;

					if (GetFilterFromOtherGrid(ref Operator, ref Value, ref ColFilterType, ref ValueType, ref OperatorSql))
					{
						// The rename runs the opposite way here, turning [Descripcion] into
						// [Nombre], so the borrowed filter targets this grid's field.
						ColumnFilterInfo CFI = new ColumnFilterInfo(ColFilterType, ValueType, Value.Replace("[Descripcion]", "[Nombre]"), Operator.Replace("[Descripcion]", "[Nombre]"), OperatorSql.Replace("[Descripcion]", "[Nombre]"));
						gViewConsejo.Columns[0].FilterInfo = CFI;
					}
				}
			}
			else if (xTabControl.SelectedTabPage.Name == xPageExternas.Name)
			{
				if (String.IsNullOrEmpty(gViewExternas.Columns[0].FilterInfo.FilterString))
				{
					string Operator = "";
					string Value = "";
					string OperatorSql = "";
					ColumnFilterType ColFilterType = ColumnFilterType.None;
					object ValueType = null;

					if (GetFilterFromOtherGrid(ref Operator, ref Value, ref ColFilterType, ref ValueType, ref OperatorSql))
					{
						// Same [Nombre] to [Descripcion] rewrite as the warehouse grid.
						ColumnFilterInfo CFI = new ColumnFilterInfo(ColFilterType, ValueType, Value.Replace("[Nombre]", "[Descripcion]"), Operator.Replace("[Nombre]", "[Descripcion]"), OperatorSql.Replace("[Nombre]", "[Descripcion]"));
						gViewExternas.Columns[0].FilterInfo = CFI;
					}
				}
			}
			else if (xTabControl.SelectedTabPage.Name == xPageConjuntos.Name)
			{
				if (String.IsNullOrEmpty(gViewConjuntos.Columns[0].FilterInfo.FilterString))
				{
					string Operator = "";
					string Value = "";
					string OperatorSql = "";
					ColumnFilterType ColFilterType = ColumnFilterType.None;
					object ValueType = null;

					if (GetFilterFromOtherGrid(ref Operator, ref Value, ref ColFilterType, ref ValueType, ref OperatorSql))
					{
						// Same [Nombre] to [Descripcion] rewrite as the warehouse grid. It filters
						// the master grid of homogeneous groups, not its detail.
						ColumnFilterInfo CFI = new ColumnFilterInfo(ColFilterType, ValueType, Value.Replace("[Nombre]", "[Descripcion]"), Operator.Replace("[Nombre]", "[Descripcion]"), OperatorSql.Replace("[Nombre]", "[Descripcion]"));
						gViewConjuntos.Columns[0].FilterInfo = CFI;
					}
				}
			}
			else if (xTabControl.SelectedTabPage.Name == xPagePMaximos.Name)
			{
				if (String.IsNullOrEmpty(gViewPreciosMaximos.Columns[0].FilterInfo.FilterString))
				{
					string Operator = "";
					string Value = "";
					string OperatorSql = "";
					ColumnFilterType ColFilterType = ColumnFilterType.None;
					object ValueType = null;

					if (GetFilterFromOtherGrid(ref Operator, ref Value, ref ColFilterType, ref ValueType, ref OperatorSql))
					{
						// Same [Nombre] to [Descripcion] rewrite, applied to the maximum-price
						// master grid.
						ColumnFilterInfo CFI = new ColumnFilterInfo(ColFilterType, ValueType, Value.Replace("[Nombre]", "[Descripcion]"), Operator.Replace("[Nombre]", "[Descripcion]"), OperatorSql.Replace("[Nombre]", "[Descripcion]"));
						gViewPreciosMaximos.Columns[0].FilterInfo = CFI;
					}
				}
			}
			else if (xTabControl.SelectedTabPage.Name == xPagePrincipioActivo.Name)
			{
				if (String.IsNullOrEmpty(gViewPrincipiosActivos.Columns[0].FilterInfo.FilterString))
				{
					string Operator = "";
					string Value = "";
					string OperatorSql = "";
					ColumnFilterType ColFilterType = ColumnFilterType.None;
					object ValueType = null;

					if (GetFilterFromOtherGrid(ref Operator, ref Value, ref ColFilterType, ref ValueType, ref OperatorSql))
					{
						// Like the council grid, this view expects [Nombre], so [Descripcion] is
						// rewritten to it.
						ColumnFilterInfo CFI = new ColumnFilterInfo(ColFilterType, ValueType, Value.Replace("[Descripcion]", "[Nombre]"), Operator.Replace("[Descripcion]", "[Nombre]"), OperatorSql.Replace("[Descripcion]", "[Nombre]"));
						gViewPrincipiosActivos.Columns[0].FilterInfo = CFI;
					}
				}
			}
			else if (xTabControl.SelectedTabPage.Name == xPageGruposVMPP.Name)
			{
				if (String.IsNullOrEmpty(gViewGruposVMPP.Columns[0].FilterInfo.FilterString))
				{
					string Operator = "";
					string Value = "";
					string OperatorSql = "";
					ColumnFilterType ColFilterType = ColumnFilterType.None;
					object ValueType = null;

					if (GetFilterFromOtherGrid(ref Operator, ref Value, ref ColFilterType, ref ValueType, ref OperatorSql))
					{
						// Same [Nombre] to [Descripcion] rewrite, applied to the VMPP group master
						// grid.
						ColumnFilterInfo CFI = new ColumnFilterInfo(ColFilterType, ValueType, Value.Replace("[Nombre]", "[Descripcion]"), Operator.Replace("[Nombre]", "[Descripcion]"), OperatorSql.Replace("[Nombre]", "[Descripcion]"));
						gViewGruposVMPP.Columns[0].FilterInfo = CFI;
					}
				}
			}
		}

		/// <summary>
		/// Applies the checkbox to all eleven views, masters and details alike, so the auto-filter
		/// row is shown or hidden the same way on every tab. Any failure is ignored, and the views
		/// already set keep their new value.
		/// </summary>
		private void chkMostrarFiltros_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				gViewAlmacen.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
				gViewConsejo.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
				gViewExternas.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
				gViewConjuntos.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
				gViewArticulosConjunto.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
				gViewPreciosMaximos.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
				gViewArticulosPMaximo.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
				gViewPrincipiosActivos.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
				gViewArticulosPActivo.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
				gViewGruposVMPP.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
				gViewArticulosGrupoVMPP.OptionsView.ShowAutoFilterRow = chkMostrarFiltros.Checked;
			}
			catch { }
		}

		/// <summary>
		/// Clears any previous result and flags the operation as cancelled before closing, so the
		/// caller sees no Medicamento.
		/// </summary>
		private void sBtnCancelar_Click(object sender, EventArgs e)
		{
			Medicamento = null;

			vOperacionCancelada = true;

			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Starts from the cancelled state. Only a selected non-empty article code turns it into an
		/// accepted result.
		/// </summary>
		private void sBtnAceptar_Click(object sender, EventArgs e)
		{
			Medicamento = null;

			vOperacionCancelada = true;

			string CN_Articulo = "";
			string CodForm = "";

			// GetSelectedData fills the article code and the optional form code through ref
			// parameters.
			GetSelectedData(ref CN_Articulo, ref CodForm);

			if (!String.IsNullOrEmpty(CN_Articulo))
			{
				// Chooses the constructor overload: the form code is passed only when
				// GetSelectedData supplied a non-empty one.
				if (String.IsNullOrEmpty(CodForm))
					Medicamento = new CMedicineBasicInfo(CadenaConexion, CN_Articulo);
				else
					Medicamento = new CMedicineBasicInfo(CadenaConexion, CN_Articulo, CodForm);

				vOperacionCancelada = false;

				this.DialogResult = DialogResult.OK;
			}

			// Close runs even when nothing was selected. The caller then gets a null Medicamento
			// and vOperacionCancelada still true, because DialogResult was never set to OK.
			this.Close();
		}

		/// <summary>
		/// Every TopRowChanged handler forwards its own view to the shared
		/// SameTopRowChangedGridCode.
		/// </summary>
		private void gViewAlmacen_TopRowChanged(object sender, EventArgs e)
		{
			SameTopRowChangedGridCode(gViewAlmacen);
		}

		/// <summary>
		/// Double-click accepts only when EnableItemSelection is set. It calls the Accept handler
		/// directly with null event arguments, which that handler never reads.
		/// </summary>
		private void gridAlmacen_DoubleClick(object sender, EventArgs e)
		{
			if (EnableItemSelection)
				sBtnAceptar_Click(sender, null);
		}

		/// <summary>
		/// Non-master grids use SameKeyDownGridCode. Master grids below use
		/// SameKeyDownMasterGridCode instead.
		/// </summary>
		private void gridAlmacen_KeyDown(object sender, KeyEventArgs e)
		{
			SameKeyDownGridCode(gViewAlmacen, e);
		}

		/// <summary>
		/// Handles keys pressed inside an active cell editor, such as one in the auto-filter row.
		/// Every grid forwards these to the same shared helper.
		/// </summary>
		private void gridAlmacen_EditorKeyDown(object sender, KeyEventArgs e)
		{
			SameEditorKeyDownGridCode(gViewAlmacen, e);
		}

		private void gViewConsejo_TopRowChanged(object sender, EventArgs e)
		{
			SameTopRowChangedGridCode(gViewConsejo);
		}

		private void gridConsejo_DoubleClick(object sender, EventArgs e)
		{
			if (EnableItemSelection)
				sBtnAceptar_Click(sender, null);
		}

		private void gridConsejo_KeyDown(object sender, KeyEventArgs e)
		{
			SameKeyDownGridCode(gViewConsejo, e);
		}

		private void gridConsejo_EditorKeyDown(object sender, KeyEventArgs e)
		{
			SameEditorKeyDownGridCode(gViewConsejo, e);
		}

		private void gViewExternas_TopRowChanged(object sender, EventArgs e)
		{
			SameTopRowChangedGridCode(gViewExternas);
		}

		private void gridExternas_DoubleClick(object sender, EventArgs e)
		{
			if (EnableItemSelection)
				sBtnAceptar_Click(sender, null);
		}

		private void gridExternas_KeyDown(object sender, KeyEventArgs e)
		{
			SameKeyDownGridCode(gViewExternas, e);
		}

		private void gridExternas_EditorKeyDown(object sender, KeyEventArgs e)
		{
			SameEditorKeyDownGridCode(gViewExternas, e);
		}

		private void gViewConjuntos_TopRowChanged(object sender, EventArgs e)
		{
			SameTopRowChangedGridCode(gViewConjuntos);
		}

		/// <summary>
		/// Master-detail link: focusing a homogeneous group reloads the detail grid with that
		/// group's IdGrupoGen.
		/// </summary>
		private void gViewConjuntos_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			StyleFormatCondition Condition1 = new StyleFormatCondition();
			StyleFormatCondition Condition2 = new StyleFormatCondition();

			DataRow Row = null;

			try
			{
				// The auto-filter row has a row handle but no data row, so focusing it leaves the
				// detail grid as it was.
				if (gViewConjuntos.IsFilterRow(e.FocusedRowHandle))
					return;

				Row = gViewConjuntos.GetDataRow(e.FocusedRowHandle);

				// Any failure while reading the row or loading the detail is swallowed by the
				// empty catch.
				CargarDSArticulosConjunto(Row["IdGrupoGen"].ToString());
			}
			catch { }
			finally
			{
				Row = null;
			}
		}

		/// <summary>
		/// Master grid, so keys go to the master variant of the shared key handler.
		/// </summary>
		private void gridConjuntos_KeyDown(object sender, KeyEventArgs e)
		{
			SameKeyDownMasterGridCode(gViewConjuntos, e);
		}

		private void gridConjuntos_EditorKeyDown(object sender, KeyEventArgs e)
		{
			SameEditorKeyDownGridCode(gViewConjuntos, e);
		}

		/// <summary>
		/// Colours each Pvp cell red when the price exceeds a positive reference price, and green
		/// otherwise. Only the Pvp column is touched.
		/// </summary>
		private void gViewArticulosConjunto_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			GridView View = sender as GridView;
			if (e.Column.FieldName == "Pvp")
			{
				// When articles carry their own PrecioRef, each row is compared with its own
				// reference price.
				if (HayPrecioRefArticu)
				{
					string PrecioRefArticu = View.GetRowCellDisplayText(e.RowHandle, View.Columns["PrecioRef"]);
					string PrecioFilaArtic = View.GetRowCellDisplayText(e.RowHandle, View.Columns["Pvp"]);

					// Parses the displayed text with decimal.Parse under the current culture, and
					// empty text counts as 0. For example, a reference of 3.50 with a Pvp of 4.10
					// gives red, 3.50 against 3.50 gives green, and a reference of 0 is always
					// green.
					decimal VPrecioRefArticu = !String.IsNullOrEmpty(PrecioRefArticu) ? decimal.Parse(PrecioRefArticu) : 0;
					decimal VPrecioFilaArtic = !String.IsNullOrEmpty(PrecioFilaArtic) ? decimal.Parse(PrecioFilaArtic) : 0;

					if (VPrecioRefArticu > 0 && VPrecioFilaArtic > VPrecioRefArticu)
						e.Appearance.ForeColor = Color.Red;
					else
						e.Appearance.ForeColor = Color.Green;
				}
				else
				{
					// Otherwise every detail row is compared with the PrecioRef of the focused
					// homogeneous group. Group rows, the filter row and invalid handles have no
					// data row, so those cells keep their default colour.
					int FocusedRowHandle = gViewConjuntos.FocusedRowHandle;
					if (gViewConjuntos.IsValidRowHandle(FocusedRowHandle) && FocusedRowHandle >= 0)
					{
						string PrecioRefHom = gViewConjuntos.GetDataRow(FocusedRowHandle)[dColHomPrecioRef].ToString();
						string PrecioFilaArtic = View.GetRowCellDisplayText(e.RowHandle, View.Columns["Pvp"]);

						decimal VPrecioRefHom = !String.IsNullOrEmpty(PrecioRefHom) ? decimal.Parse(PrecioRefHom) : 0;
						decimal VPrecioFilaArtic = !String.IsNullOrEmpty(PrecioFilaArtic) ? decimal.Parse(PrecioFilaArtic) : 0;

						if (VPrecioRefHom > 0 && VPrecioFilaArtic > VPrecioRefHom)
							e.Appearance.ForeColor = Color.Red;
						else
							e.Appearance.ForeColor = Color.Green;
					}
				}
			}
		}

		/// <summary>
		/// Forwards the master grid's HiddenEditor event to the shared helper.
		/// </summary>
		private void gViewConjuntos_HiddenEditor(object sender, EventArgs e)
		{
			SameHiddenEditorGridCode(gViewConjuntos);
		}

		private void gViewArticulosConjunto_TopRowChanged(object sender, EventArgs e)
		{
			SameTopRowChangedGridCode(gViewArticulosConjunto);
		}

		private void gridArticulosConjunto_DoubleClick(object sender, EventArgs e)
		{
			if (EnableItemSelection)
				sBtnAceptar_Click(sender, null);
		}

		private void gridArticulosConjunto_KeyDown(object sender, KeyEventArgs e)
		{
			SameKeyDownGridCode(gViewArticulosConjunto, e);
		}

		private void gridArticulosConjunto_EditorKeyDown(object sender, KeyEventArgs e)
		{
			SameEditorKeyDownGridCode(gViewArticulosConjunto, e);
		}

		private void gViewPreciosMaximos_TopRowChanged(object sender, EventArgs e)
		{
			SameTopRowChangedGridCode(gViewPreciosMaximos);
		}

		/// <summary>
		/// Reloads the detail for the focused maximum-price group. It then rebuilds the detail's
		/// colour rules so they use this group's reference price.
		/// </summary>
		private void gViewPreciosMaximos_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			DataRow Row = null;

			StyleFormatCondition Condition1 = new StyleFormatCondition();
			StyleFormatCondition Condition2 = new StyleFormatCondition();
			StyleFormatCondition Condition3 = new StyleFormatCondition();
			StyleFormatCondition Condition4 = new StyleFormatCondition();

			try
			{
				// On the filter row, the method returns from inside try. Finally still runs, but
				// the check for vGaliciaPriorizado at the end is skipped.
				if (gViewPreciosMaximos.IsFilterRow(e.FocusedRowHandle))
					return;

				Row = gViewPreciosMaximos.GetDataRow(e.FocusedRowHandle);

				CargarDSArticulosPMaximo(Row["IdGrupoGen"].ToString());

				// Clearing first keeps conditions from piling up with every focus change.
				gViewArticulosPMaximo.FormatConditions.Clear();
				// The condition is added to the collection before its properties are set. The
				// collection holds the same object, so the settings that follow still take effect.
				gViewArticulosPMaximo.FormatConditions.Add(Condition1);
				Condition1.Column = gViewArticulosPMaximo.Columns["Pvp"];
				// Value1 is the group's PrecioRef as a string. With a PrecioRef of 5.00, a Pvp of
				// 5.20 matches Greater and shows red, while 5.00 matches LessOrEqual and shows
				// green.
				Condition1.Value1 = Row["PrecioRef"].ToString();
				Condition1.Appearance.ForeColor = Color.Red;
				Condition1.Condition = FormatConditionEnum.Greater;

				gViewArticulosPMaximo.FormatConditions.Add(Condition2);
				Condition2.Column = gViewArticulosPMaximo.Columns["Pvp"];
				Condition2.Value1 = Row["PrecioRef"].ToString();
				Condition2.Appearance.ForeColor = Color.Green;
				Condition2.Condition = FormatConditionEnum.LessOrEqual;

				gViewArticulosPMaximo.FormatConditions.Add(Condition3);
				// Conditions 3 and 4 target the commercial-status column. HighPriority gives their
				// black colour precedence over the price colours for the rows they match.
				Condition3.Column = gViewArticulosPMaximo.Columns[colArtMaxEstadoComerc.FieldName];
				Condition3.Value1 = "ALTA";
				Condition3.Appearance.ForeColor = Color.Black;
				Condition3.Appearance.Options.HighPriority = true;
				Condition3.Condition = FormatConditionEnum.Equal;

				gViewArticulosPMaximo.FormatConditions.Add(Condition4);
				Condition4.Column = gViewArticulosPMaximo.Columns[colArtMaxEstadoComerc.FieldName];
				// The value must match the status text exactly, because the Equal comparison does
				// not do partial matching.
				Condition4.Value1 = "ALTA - AUTORIZADO";
				Condition4.Appearance.ForeColor = Color.Black;
				Condition4.Appearance.Options.HighPriority = true;
				Condition4.Condition = FormatConditionEnum.Equal;
			}
			catch { }
			finally
			{
				Row = null;
				Condition1 = null;
				Condition2 = null;
				Condition3 = null;
				Condition4 = null;
			}

			// This check sits outside try, so it runs after a swallowed exception but not after
			// the early return on the filter row. StyleNoDispensablesAdd is called after the four
			// conditions above have been added.
			if (vGaliciaPriorizado)
				StyleNoDispensablesAdd();
		}

		/// <summary>
		/// Master grid, so keys go to the master variant of the key handler.
		/// </summary>
		private void gridPMaximos_KeyDown(object sender, KeyEventArgs e)
		{
			SameKeyDownMasterGridCode(gViewPreciosMaximos, e);
		}

		private void gridPMaximos_EditorKeyDown(object sender, KeyEventArgs e)
		{
			SameEditorKeyDownGridCode(gViewPreciosMaximos, e);
		}

		private void gViewPreciosMaximos_HiddenEditor(object sender, EventArgs e)
		{
			SameHiddenEditorGridCode(gViewPreciosMaximos);
		}

		private void gViewArticulosPMaximo_TopRowChanged(object sender, EventArgs e)
		{
			SameTopRowChangedGridCode(gViewArticulosPMaximo);
		}

		private void gridArticulosPMaximos_DoubleClick(object sender, EventArgs e)
		{
			if (EnableItemSelection)
				sBtnAceptar_Click(sender, null);
		}

		private void gridArticulosPMaximos_KeyDown(object sender, KeyEventArgs e)
		{
			SameKeyDownGridCode(gViewArticulosPMaximo, e);
		}

		private void gridArticulosPMaximos_EditorKeyDown(object sender, KeyEventArgs e)
		{
			SameEditorKeyDownGridCode(gViewArticulosPMaximo, e);
		}

		private void gViewPrincipiosActivos_TopRowChanged(object sender, EventArgs e)
		{
			SameTopRowChangedGridCode(gViewPrincipiosActivos);
		}

		/// <summary>
		/// Focusing an active ingredient reloads its detail grid of articles.
		/// </summary>
		private void gViewPrincipiosActivos_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			DataRow Row = null;

			try
			{
				if (gViewPrincipiosActivos.IsFilterRow(e.FocusedRowHandle))
					return;

				Row = gViewPrincipiosActivos.GetDataRow(e.FocusedRowHandle);

				// The detail is keyed by three values from the focused row: ingredient, quantity
				// and unit. All three are passed as strings, and a missing column throws into the
				// empty catch.
				CargarDSArticulosPActivo(Row["Pactivo"].ToString(), Row["Cantidad"].ToString(), Row["Unidad"].ToString());
			}
			catch { }
			finally
			{
				Row = null;
			}
		}

		/// <summary>
		/// Master grid, so keys go to the master variant of the key handler.
		/// </summary>
		private void gridPrincipiosActivos_KeyDown(object sender, KeyEventArgs e)
		{
			SameKeyDownMasterGridCode(gViewPrincipiosActivos, e);
		}

		private void gridPrincipiosActivos_EditorKeyDown(object sender, KeyEventArgs e)
		{
			SameEditorKeyDownGridCode(gViewPrincipiosActivos, e);
		}

		/// <summary>
		/// Forwards the master grid's HiddenEditor event to the shared helper.
		/// </summary>
		private void gViewPrincipiosActivos_HiddenEditor(object sender, EventArgs e)
		{
			SameHiddenEditorGridCode(gViewPrincipiosActivos);
		}

		private void gViewArticulosPActivo_TopRowChanged(object sender, EventArgs e)
		{
			SameTopRowChangedGridCode(gViewArticulosPActivo);
		}

		private void gridArticulosPActivo_DoubleClick(object sender, EventArgs e)
		{
			if (EnableItemSelection)
				sBtnAceptar_Click(sender, null);
		}

		private void gridArticulosPActivo_KeyDown(object sender, KeyEventArgs e)
		{
			SameKeyDownGridCode(gViewArticulosPActivo, e);
		}

		private void gridArticulosPActivo_EditorKeyDown(object sender, KeyEventArgs e)
		{
			SameEditorKeyDownGridCode(gViewArticulosPActivo, e);
		}

		private void gViewGruposVMPP_TopRowChanged(object sender, EventArgs e)
		{
			SameTopRowChangedGridCode(gViewGruposVMPP);
		}

		/// <summary>
		/// Focusing a VMPP group reloads its detail grid of articles.
		/// </summary>
		private void gViewGruposVMPP_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			StyleFormatCondition Condition1 = new StyleFormatCondition();
			StyleFormatCondition Condition2 = new StyleFormatCondition();

			DataRow Row = null;

			try
			{
				if (gViewGruposVMPP.IsFilterRow(e.FocusedRowHandle))
					return;

				Row = gViewGruposVMPP.GetDataRow(e.FocusedRowHandle);

				// The group code column is read by the ColumnName of dColVMPPCodigo instead of a
				// literal, so renaming that column keeps this lookup in step.
				CargarDSArticulosGrupoVMPP(Row[dColVMPPCodigo.ColumnName].ToString());
			}
			catch { }
			finally
			{
				Row = null;
			}
		}

		/// <summary>
		/// Master grid, so keys go to the master variant of the key handler.
		/// </summary>
		private void gridGruposVMPP_KeyDown(object sender, KeyEventArgs e)
		{
			SameKeyDownMasterGridCode(gViewGruposVMPP, e);
		}

		private void gridGruposVMPP_EditorKeyDown(object sender, KeyEventArgs e)
		{
			SameEditorKeyDownGridCode(gViewGruposVMPP, e);
		}
    }
}
