/*
 * Helpers for an article search form with several tabbed grids. The VMPP article grid colours its
 * price cell against a reference price. Key, double-click and editor events on the grids are
 * routed to shared routines that accept the selection or focus the auto-filter row, with a timer
 * that later unchecks chkMostrarFiltros. SelectTabPage chooses a tab from a requested page, and
 * GetSelectedData reads the chosen article code from whichever tab is active. Other helpers copy a
 * first-column filter between grids, split a description, check the database for preferred
 * articles and build the filter text for the maximum-price table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using valsaVia;
using eRGenComponents;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Card;
using eRGenFunctions;

namespace eRGenForms.Busquedas {
    public partial class SearchFrm_Articulo : Form {
        #region ======== INICIO AUX FUNCTIONS ========
        /// <summary>
        /// Only the Pvp cell is styled. Both prices are read as display text and parsed back to
        /// decimals, with empty text treated as 0. The cell is red only when a positive reference
        /// price exists and Pvp exceeds it; otherwise it is green. Example: PrecioRef 10.00 and Pvp
        /// 12.50 gives red. PrecioRef 0 gives green whatever Pvp is.
        /// </summary>
        private void gViewArticulosGrupoVMPP_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            DevExpress.XtraGrid.Views.Grid.GridView gView = (sender as DevExpress.XtraGrid.Views.Grid.GridView);

            if (e.Column.FieldName == "Pvp") {
                string PrecioRefStr = gView.GetRowCellDisplayText(e.RowHandle, gView.Columns["PrecioRef"]);
                string PVPStr = gView.GetRowCellDisplayText(e.RowHandle, gView.Columns["Pvp"]);

                // Mapping empty text to 0 sends rows with no reference price into the green
                // branch, because the red test needs PrecioRef > 0.
                decimal PrecioRef = String.IsNullOrEmpty(PrecioRefStr) ? 0 : decimal.Parse(PrecioRefStr);
                decimal PVP = String.IsNullOrEmpty(PVPStr) ? 0 : decimal.Parse(PVPStr);
                
                if (PrecioRef > 0 && PVP > PrecioRef) {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                } else {
                    e.Appearance.ForeColor = System.Drawing.Color.Green;
                }
            }
        }

        /// <summary>
        /// When the cell editor closes, focus goes back to the first data row of the groups grid.
        /// </summary>
        private void gViewGruposVMPP_HiddenEditor(object sender, EventArgs e) {
            SameHiddenEditorGridCode(gViewGruposVMPP);
        }

        /// <summary>
        /// Keeps the focused row inside the visible area after the VMPP article grid scrolls.
        /// </summary>
        private void gViewArticulosGrupoVMPP_TopRowChanged(object sender, EventArgs e) {
            SameTopRowChangedGridCode(gViewArticulosGrupoVMPP);
        }

        /// <summary>
        /// A double-click acts like the accept button, but only while item selection is enabled.
        /// </summary>
        private void gridArticulosGrupoVMPP_DoubleClick(object sender, EventArgs e) {
            if (this.EnableItemSelection) {
                this.sBtnAceptar_Click(sender, null);
            }
        }

        private void gridArticulosGrupoVMPP_KeyDown(object sender, KeyEventArgs e) {
            SameKeyDownGridCode(gViewArticulosGrupoVMPP, e);
        }

        private void gridArticulosGrupoVMPP_EditorKeyDown(object sender, KeyEventArgs e) {
            SameEditorKeyDownGridCode(gViewArticulosGrupoVMPP, e);
        }

        /// <summary>
        /// Several requested pages share one tab: Almacen, tabCodigoArticulo, MedicamentoPRESCRITO
        /// and Encargos all show the Almacen tab. The price-related pages switch tabs only when
        /// PMaximos is set. Otherwise, as with the default case, the current tab stays selected.
        /// Any exception from the tab control is swallowed, so a failed switch leaves the form as
        /// it was.
        /// </summary>
        private void SelectTabPage(SearchFrm_Articulo.ActivePage Page) {
            try {
                switch (Page) {
                    case ActivePage.Almacen:
                    case ActivePage.tabCodigoArticulo:
                    case ActivePage.MedicamentoPRESCRITO:
                    case ActivePage.Encargos:
                        this.xTabControl.SelectedTabPage = xPageAlmacen;
                        break;
                    case ActivePage.Consejo:
                        this.xTabControl.SelectedTabPage = xPageConsejo;
                        break;
                    case ActivePage.Externas:
                        this.xTabControl.SelectedTabPage = xPageExternas;
                        break;
                    case ActivePage.Conjuntos:
                    case ActivePage.GrupoGenerico:
                        this.xTabControl.SelectedTabPage = xPageConjuntos;
                        break;
                    case ActivePage.PreciosMaximos:
                    case ActivePage.EquivalenciasDelPrestador:
                    case ActivePage.EquivalenciasMenorPrecio:
                    case ActivePage.ArticulosPVL:
                        if (PMaximos) {
                            this.xTabControl.SelectedTabPage = xPagePMaximos;
                        }
                        break;
                    case ActivePage.Principios:
                        // Principios opens the maximum-price tab when PMaximos is on, unless
                        // _ForceToSelectPA requests the active-ingredient tab. With PMaximos off
                        // it always opens the active-ingredient tab.
                        if (PMaximos && !_ForceToSelectPA) {
                            this.xTabControl.SelectedTabPage = xPagePMaximos;
                        } else {
                            this.xTabControl.SelectedTabPage = xPagePrincipioActivo;
                        }
                        break;
                    case ActivePage.GruposVMPP:
                        // The VMPP groups tab is selected only when MostrarGruposVMPP is set.
                        if (MostrarGruposVMPP) {
                            this.xTabControl.SelectedTabPage = xPageGruposVMPP;
                        }
                        break;
                    default:
                        break;
                }
            } catch {
            }
        }

        /// <summary>
        /// Shared key handler for the selectable grids, and a no-op while item selection is
        /// disabled. Enter triggers the accept button with the grid as sender, and is marked
        /// handled so the grid does not also process it.
        /// </summary>
        private void SameKeyDownGridCode(DevExpress.XtraGrid.Views.Grid.GridView gridView, KeyEventArgs e) {
            if (!this.EnableItemSelection) { return; }

            if (e.KeyCode == Keys.Return) {
                this.sBtnAceptar_Click(gridView, null);
                e.Handled = true;
            } else if (Char.IsLetterOrDigit((Char)e.KeyValue)) {
                // If the auto-filter row is not shown, chkMostrarFiltros is checked and
                // tmrCloseFilter is started. Its tick later unchecks the box.
                if (!gridView.OptionsView.ShowAutoFilterRow) {
                    chkMostrarFiltros.Checked = true;
                    this.tmrCloseFilter.Start();
                }

                // Focus moves to the auto-filter row handle, and is only reassigned when it is not
                // already there.
                if (gridView.FocusedRowHandle != GridControl.AutoFilterRowHandle) {
                    gridView.FocusedRowHandle = GridControl.AutoFilterRowHandle;
                }
            }
        }

        /// <summary>
        /// Acts only while the focused row is the auto-filter row. Enter unchecks chkMostrarFiltros
        /// at once. Any other key restarts a running timer, so the close delay is counted from the
        /// last keystroke rather than the first.
        /// </summary>
        private void SameEditorKeyDownGridCode(DevExpress.XtraGrid.Views.Grid.GridView gridView, KeyEventArgs e) {
            if (gridView.FocusedRowHandle == GridControl.AutoFilterRowHandle) {
                if (e.KeyCode == Keys.Return) {
                    chkMostrarFiltros.Checked = false;
                } else if (tmrCloseFilter.Enabled) {
                    tmrCloseFilter.Stop();
                    tmrCloseFilter.Start();
                }
            }
        }

        /// <summary>
        /// Same letter-or-digit handling as SameKeyDownGridCode, but with no EnableItemSelection
        /// check and no Enter handling, so a master grid never triggers acceptance from here.
        /// </summary>
        private void SameKeyDownMasterGridCode(DevExpress.XtraGrid.Views.Grid.GridView gridView, System.Windows.Forms.KeyEventArgs e) {
            if (Char.IsLetterOrDigit((Char)e.KeyValue)) {
                if (!gridView.OptionsView.ShowAutoFilterRow) {
                    chkMostrarFiltros.Checked = true;
                    this.tmrCloseFilter.Start();
                }

                if (gridView.FocusedRowHandle != GridControl.AutoFilterRowHandle) {
                    gridView.FocusedRowHandle = GridControl.AutoFilterRowHandle;
                }
            }
        }

        /// <summary>
        /// With no selected rows, focus is set to the row at TopRowIndex. With a selection, focus
        /// moves there only when the focused row is no longer fully visible. Example: after
        /// scrolling down past the focused row, focus jumps to the first row now at the top.
        /// </summary>
        private void SameTopRowChangedGridCode(DevExpress.XtraGrid.Views.Grid.GridView gridView) {
            if (gridView.SelectedRowsCount <= 0) {
                gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(gridView.TopRowIndex);
            } else {
                RowVisibleState RowVisibleState = gridView.IsRowVisible(gridView.FocusedRowHandle);
                if (RowVisibleState != DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible) {
                    gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(gridView.TopRowIndex);
                }
            }
        }

        /// <summary>
        /// The timer is one-shot: each tick unchecks the box if it is still checked, then stops the
        /// timer. Only SameKeyDownGridCode or SameKeyDownMasterGridCode start it again.
        /// </summary>
        private void tmrCloseFilter_Tick(object sender, EventArgs e) {
            if (chkMostrarFiltros.Checked) {
                chkMostrarFiltros.Checked = false;
            }

            tmrCloseFilter.Stop();
        }

        /// <summary>
        /// Both references are cleared first, so the caller gets empty strings whenever no valid
        /// row is read. The active tab is matched by the tab page's Name string, so renaming a page
        /// in the designer makes it fall into the default case. Each branch uses the first selected
        /// row and skips the auto-filter row. The key column differs by grid: Codigo for some,
        /// IdArticu for others.
        /// </summary>
        private void GetSelectedData(ref String CodigoArticulo, ref String IdBaseExterna) {
            Boolean Resultado = false;

            CodigoArticulo = "";
            IdBaseExterna = "";

            DataRow R;
            try {
                switch (this.xTabControl.SelectedTabPage.Name) {
                    case "xPageAlmacen":
                        Resultado = !(gViewAlmacen.IsEmpty || gViewAlmacen.SelectedRowsCount < 0 || gViewAlmacen.IsFilterRow(gViewAlmacen.GetSelectedRows()[0]));
                        if (Resultado) {
                            R = gViewAlmacen.GetDataRow(gViewAlmacen.GetSelectedRows()[0]);
                            CodigoArticulo = R["Codigo"].ToString();
                        }
                        break;
                    case "xPageConsejo":
                        Resultado = !(gViewConsejo.IsEmpty || gViewConsejo.SelectedRowsCount < 0 || gViewConsejo.IsFilterRow(gViewConsejo.GetSelectedRows()[0]));
                        if (Resultado) {
                            R = gViewConsejo.GetDataRow(gViewConsejo.GetSelectedRows()[0]);
                            CodigoArticulo = R["Codigo"].ToString();
                        }
                        break;
                    case "xPageExternas":
                        Resultado = !(gViewExternas.IsEmpty || gViewExternas.SelectedRowsCount < 0 || gViewExternas.IsFilterRow(gViewExternas.GetSelectedRows()[0]));
                        if (Resultado) {
                            R = gViewExternas.GetDataRow(gViewExternas.GetSelectedRows()[0]);
                            CodigoArticulo = R["Codigo"].ToString();
                            // Only rows from the external databases also return the base
                            // identifier through IdBaseExterna.
                            IdBaseExterna = R["IdBase"].ToString();
                        }
                        break;
                    case "xPageConjuntos":
                        Resultado = !(gViewArticulosConjunto.IsEmpty || gViewArticulosConjunto.SelectedRowsCount < 0 ||
                                     gViewArticulosConjunto.IsFilterRow(gViewArticulosConjunto.GetSelectedRows()[0]));
                        if (Resultado) {
                            R = gViewArticulosConjunto.GetDataRow(gViewArticulosConjunto.GetSelectedRows()[0]);
                            CodigoArticulo = R["IdArticu"].ToString();
                        }
                        break;
                    case "xPagePMaximos":
                        Resultado = !(gViewArticulosPMaximo.IsEmpty || gViewArticulosPMaximo.SelectedRowsCount < 0 || gViewArticulosPMaximo.IsFilterRow(gViewArticulosPMaximo.GetSelectedRows()[0]));
                        if (Resultado) {
                            R = gViewArticulosPMaximo.GetDataRow(gViewArticulosPMaximo.GetSelectedRows()[0]);
                            CodigoArticulo = R["IdArticu"].ToString();
                        }

                        // The master grid's selection is read whether or not an article row was
                        // found. It sets vCodigoMaestro and vDescripcionMaestro, which keep their
                        // earlier values if this grid has no valid selection.
                        if (!(gViewPreciosMaximos.IsEmpty || gViewPreciosMaximos.SelectedRowsCount < 0 || gViewPreciosMaximos.IsFilterRow(gViewPreciosMaximos.GetSelectedRows()[0]))) {
                            R = gViewPreciosMaximos.GetDataRow(gViewPreciosMaximos.GetSelectedRows()[0]);
                            vCodigoMaestro = R["IdGrupoGen"].ToString();
                            vDescripcionMaestro = R["Descripcion"].ToString();
                        }
                        break;
                    case "xPagePrincipioActivo":
                        Resultado = !(gViewArticulosPActivo.IsEmpty || gViewArticulosPActivo.SelectedRowsCount < 0 || gViewArticulosPActivo.IsFilterRow(gViewArticulosPActivo.GetSelectedRows()[0]));

                        if (Resultado) {
                            R = gViewArticulosPActivo.GetDataRow(gViewArticulosPActivo.GetSelectedRows()[0]);
                            CodigoArticulo = R["Codigo"].ToString();
                        }

                        if (!(gViewPrincipiosActivos.IsEmpty || gViewPrincipiosActivos.SelectedRowsCount < 0 || gViewPrincipiosActivos.IsFilterRow(gViewPrincipiosActivos.GetSelectedRows()[0]))) {
                            R = gViewPrincipiosActivos.GetDataRow(gViewPrincipiosActivos.GetSelectedRows()[0]);
                            vCodigoMaestro = R["Pactivo"].ToString();
                            // The master description joins three columns with spaces. For example,
                            // Nombre X, Cantidad 500 and Unidad mg give "X 500 mg".
                            vDescripcionMaestro = R["Nombre"].ToString() + " " + R["Cantidad"].ToString() + " " + R["Unidad"].ToString();
                        }
                        break;
                    case "xPageGruposVMPP":
                        Resultado = !(gViewArticulosGrupoVMPP.IsEmpty || gViewArticulosGrupoVMPP.SelectedRowsCount < 0 ||
                                     gViewArticulosGrupoVMPP.IsFilterRow(gViewArticulosGrupoVMPP.GetSelectedRows()[0]));
                        if (Resultado) {
                            R = gViewArticulosGrupoVMPP.GetDataRow(gViewArticulosGrupoVMPP.GetSelectedRows()[0]);
                            CodigoArticulo = R["IdArticu"].ToString();
                        }
                        break;
                    default:
                        break;
                }
            } catch (Exception Ex) {
                // Errors are shown to the user instead of being rethrown. Whatever was assigned to
                // the references before the failure is kept.
                CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Obtener el Artículo Seleccionado." +
                         "\n\nOcurrió un Error al Tratar de Obtener el Medicamento Seleccionado de la Lista." +
                         "\nError Ocurrido:\n" + Ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Obtener el Artículo");
            } finally {
                R = null;
            }
        }

        /// <summary>
        /// Checks the first column's filter of each grid in a fixed order: Almacen, Consejo,
        /// Externas, Conjuntos, PreciosMaximos, PrincipiosActivos, GruposVMPP. The first non-empty
        /// FilterString wins and all five filter parts are copied out from it. It returns false
        /// when no grid has such a filter or an exception occurs; in that case the references are
        /// not all set from one grid.
        /// </summary>
        private Boolean GetFilterFromOtherGrid(ref string DisplayText, ref string FilterString, ref ColumnFilterType Type, ref object Value, ref string ValueDisplayText) {
            Boolean Result = true;
            try {
                if (!string.IsNullOrEmpty(this.gViewAlmacen.Columns[0].FilterInfo.FilterString)) {
                    DisplayText = this.gViewAlmacen.Columns[0].FilterInfo.DisplayText;
                    FilterString = this.gViewAlmacen.Columns[0].FilterInfo.FilterString;
                    Type = this.gViewAlmacen.Columns[0].FilterInfo.Type;
                    Value = this.gViewAlmacen.Columns[0].FilterInfo.Value;
                    ValueDisplayText = this.gViewAlmacen.Columns[0].FilterInfo.ValueDisplayText;
                } else if (!string.IsNullOrEmpty(this.gViewConsejo.Columns[0].FilterInfo.FilterString)) {
                    DisplayText = this.gViewConsejo.Columns[0].FilterInfo.DisplayText;
                    FilterString = this.gViewConsejo.Columns[0].FilterInfo.FilterString;
                    Type = this.gViewConsejo.Columns[0].FilterInfo.Type;
                    Value = this.gViewConsejo.Columns[0].FilterInfo.Value;
                    ValueDisplayText = this.gViewConsejo.Columns[0].FilterInfo.ValueDisplayText;
                } else if (!string.IsNullOrEmpty(this.gViewExternas.Columns[0].FilterInfo.FilterString)) {
                    DisplayText = this.gViewExternas.Columns[0].FilterInfo.DisplayText;
                    FilterString = this.gViewExternas.Columns[0].FilterInfo.FilterString;
                    Type = this.gViewExternas.Columns[0].FilterInfo.Type;
                    Value = this.gViewExternas.Columns[0].FilterInfo.Value;
                    ValueDisplayText = this.gViewExternas.Columns[0].FilterInfo.ValueDisplayText;
                } else if (!string.IsNullOrEmpty(this.gViewConjuntos.Columns[0].FilterInfo.FilterString)) {
                    DisplayText = this.gViewConjuntos.Columns[0].FilterInfo.DisplayText;
                    FilterString = this.gViewConjuntos.Columns[0].FilterInfo.FilterString;
                    Type = this.gViewConjuntos.Columns[0].FilterInfo.Type;
                    Value = this.gViewConjuntos.Columns[0].FilterInfo.Value;
                    ValueDisplayText = this.gViewConjuntos.Columns[0].FilterInfo.ValueDisplayText;
                } else if (!string.IsNullOrEmpty(this.gViewPreciosMaximos.Columns[0].FilterInfo.FilterString)) {
                    DisplayText = this.gViewPreciosMaximos.Columns[0].FilterInfo.DisplayText;
                    FilterString = this.gViewPreciosMaximos.Columns[0].FilterInfo.FilterString;
                    Type = this.gViewPreciosMaximos.Columns[0].FilterInfo.Type;
                    Value = this.gViewPreciosMaximos.Columns[0].FilterInfo.Value;
                    ValueDisplayText = this.gViewPreciosMaximos.Columns[0].FilterInfo.ValueDisplayText;
                } else if (!string.IsNullOrEmpty(this.gViewPrincipiosActivos.Columns[0].FilterInfo.FilterString)) {
                    DisplayText = this.gViewPrincipiosActivos.Columns[0].FilterInfo.DisplayText;
                    FilterString = this.gViewPrincipiosActivos.Columns[0].FilterInfo.FilterString;
                    Type = this.gViewPrincipiosActivos.Columns[0].FilterInfo.Type;
                    Value = this.gViewPrincipiosActivos.Columns[0].FilterInfo.Value;
                    ValueDisplayText = this.gViewPrincipiosActivos.Columns[0].FilterInfo.ValueDisplayText;
                } else if (!string.IsNullOrEmpty(this.gViewGruposVMPP.Columns[0].FilterInfo.FilterString)) {
                    DisplayText = this.gViewGruposVMPP.Columns[0].FilterInfo.DisplayText;
                    FilterString = this.gViewGruposVMPP.Columns[0].FilterInfo.FilterString;
                    Type = this.gViewGruposVMPP.Columns[0].FilterInfo.Type;
                    Value = this.gViewGruposVMPP.Columns[0].FilterInfo.Value;
                    ValueDisplayText = this.gViewGruposVMPP.Columns[0].FilterInfo.ValueDisplayText;
                } else {
                    Result = false;
                }
            } catch {
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// Returns a two-element array. Element 0 is the text before the first space, or the whole
        /// string when there is no space. Element 1 is the first candidate after it that
        /// CValidaciones.IsNumericString accepts, otherwise empty. A null description raises inside
        /// the try and yields two empty strings.
        /// </summary>
        private String[] CortarDescripcion(String Descripcion) {
            String[] Cortado = { "", "" };
           
            try {
                if (Descripcion.IndexOf(' ') < 0) {
                    Cortado[0] = Descripcion;
                    return Cortado;
                }

                String D = Descripcion.Substring(0, Descripcion.IndexOf(' '));
                Cortado[0] = D;
                
                D = Descripcion.Substring(Descripcion.IndexOf(' ') + 1).Trim();

                // The whole remainder is tested first, before it is split into words. So if
                // IsNumericString accepts the remainder as a unit, all of it becomes element 1.
                String may = D;
                Boolean res = CValidaciones.IsNumericString(may);

                // The last word after the final space is not tested inside the loop; it is tested
                // on its own after the loop ends.
                while (!res && D.IndexOf(' ') > 0) {
                    // Takes the next word and drops it from D. On exit, may holds the last word
                    // tested, which is the match when res is true.
                    may = D.Substring(0, D.IndexOf(' '));

                    res = CValidaciones.IsNumericString(may);
                    D = D.Substring(D.IndexOf(' ') + 1).Trim();
                }

                if (!res) {
                    // With no match inside the loop, D now holds just the final word, which gets
                    // its own test here.
                    may = D;
                    res = CValidaciones.IsNumericString(may);
                }

                if (res) {
                    Cortado[1] = may;
                }               
	        } catch {
	        }
            return Cortado;
        }

        /// <summary>
        /// Moves focus to row 0, but only when the view has data and row handle 0 exists.
        /// </summary>
        private void SameHiddenEditorGridCode(DevExpress.XtraGrid.Views.Grid.GridView gView) {
            if (gView.IsEmpty) { return; }
            if (!gView.IsValidRowHandle(0)) { return; }

            gView.FocusedRowHandle = 0;
        }

        /// <summary>
        /// Shows the dispensable column on the maximum-price article grid and adds the matching row
        /// style. Each call adds a further format condition.
        /// </summary>
        private void PrepararVentanaCatalogoPriorizados() {
            gColArtMaxDispensable.Visible = true;

            StyleNoDispensablesAdd();
        }

        private void StyleNoDispensablesAdd() {
            // Rows whose dispensable column equals "No" get a dark-to-light gray background on the
            // whole row. HighPriority lets this appearance override other row styling.
            StyleFormatCondition Cond1 = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, this.gColArtMaxDispensable, null, "No");
            Cond1.ApplyToRow = true;
            Cond1.Appearance.BackColor = System.Drawing.Color.DarkGray;
            Cond1.Appearance.BackColor2 = System.Drawing.Color.LightGray;
            Cond1.Appearance.Options.HighPriority = true;
            this.gViewArticulosPMaximo.FormatConditions.Add(Cond1);
        }

        /// <summary>
        /// Returns true when at least one row in VBuscaArticu has PreferBusq = 1; only the first
        /// row is read. It reuses the form's shared sSQL, sqlConn and sqlCommand fields and
        /// overwrites their earlier values. Any exception leaves the result false.
        /// </summary>
        private Boolean ExistenPreferidos() {
            Boolean Resultado = false;
            SqlDataReader sqlReader = null;

            try {
                sSQL = "SELECT IdArticu as Codigo " + Environment.NewLine +
                       "FROM VBuscaArticu " + Environment.NewLine +
                       "WHERE PreferBusq = 1";

                sqlConn = new SqlConnection(this.CadenaConexion);
                sqlConn.Open();

                sqlCommand = new SqlCommand(sSQL, sqlConn);
                sqlReader = sqlCommand.ExecuteReader();

                if (sqlReader.Read()) {
                    Resultado = true;
                }
            } catch {
            } finally {
                // Cleanup order is reader first, then connection, then command. This frees the
                // connection before the command object is dropped.
                if (sqlReader != null) {
                    if (!sqlReader.IsClosed) { sqlReader.Close(); }
                    sqlReader.Dispose();
                    sqlReader = null;
                }

                sqlConn.Close();

                if (sqlCommand != null) {
                    sqlCommand.Dispose();
                    sqlCommand = null;
                }
            }
            return Resultado;
        }

        /// <summary>
        /// Builds a DataTable filter expression on Descripcion from CodeToSearch. REGallania
        /// callers match only ":code)". Callers not listed in the switch get an empty string.
        /// </summary>
        private String ObtenerQueryPreciosMaximos() {
            String FilterString = String.Empty;

            switch (recetaCaller) {
                case RecetaCaller.REGallania:

                    FilterString = "Descripcion LIKE '%:" + this.CodeToSearch + ")%'";

                    break;
                case RecetaCaller.NoActica:
                case RecetaCaller.FromWindowsRecetas:
                    // The six patterns are first tried against dTPreciosMaximos. The combined
                    // expression is returned only if some row matches; otherwise it falls back to
                    // "(code)". Example: code 123 tries ":123)", "(P123)", "EQF123", "(P123-",
                    // "-P123-" and "-P123)".
                    if (dTPreciosMaximos.Select("Descripcion LIKE '%:" + this.CodeToSearch + ")%' or " + 
                        "Descripcion LIKE '%(P" + this.CodeToSearch + ")%' or " +
                        "Descripcion LIKE '%EQF" + this.CodeToSearch.Replace("EQF", "") + "%' OR " +
                        "Descripcion LIKE '%(P" + this.CodeToSearch + "-%' OR " +
                        "Descripcion LIKE '%-P" + this.CodeToSearch + "-%' OR " +
                        "Descripcion LIKE '%-P" + this.CodeToSearch + ")%'").Length > 0) {

                        FilterString = "Descripcion LIKE '%:" + this.CodeToSearch + ")%' or " +
                        "Descripcion LIKE '%(P" + this.CodeToSearch + ")%' or " +
                        "Descripcion LIKE '%EQF" + this.CodeToSearch.Replace("EQF", "") + "%' OR " +
                        "Descripcion LIKE '%(P" + this.CodeToSearch + "-%' OR " +
                        "Descripcion LIKE '%-P" + this.CodeToSearch + "-%' OR " +
                        "Descripcion LIKE '%-P" + this.CodeToSearch + ")%'";
                    } else {
                        FilterString = "Descripcion LIKE '%(" + this.CodeToSearch + ")%'";   
                    }
                    break;
            }

            return FilterString;
        }
        #endregion ======== FIN AUX FUNCTIONS ========
    }
}
