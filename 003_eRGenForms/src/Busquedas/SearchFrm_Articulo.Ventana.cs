/*
 * Runs the article search window's load, close and key handling. On load it restores the saved
 * window geometry and shows optional tabs and columns from settings. Then, if a code was passed
 * in, it finds and focuses the matching row in the selected tab's grid, falling back to
 * description-based LIKE filters for grouped tabs. The CPosition object created at load is written
 * back on close, so closing only saves geometry if load created it. Keys map to accept, cancel,
 * and moving focus between the master grid and the article grid of the active tab.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

using valsaVia;
using valsaVia.Robot;
using valsaVia.Configuracion;
using valsaVia.Robot;
namespace eRGenForms.Busquedas
{
    public partial class SearchFrm_Articulo : Form
    {
        /// <summary>
        /// The order matters: geometry first, then tab and column setup, then the code search. The
        /// search branches on xTabControl.SelectedTabPage, so it must run after SelectTabPage has
        /// chosen the page.
        /// </summary>
        private void SearchFrm_Articulo_Load(object sender, EventArgs e)
        {
            // Any failure while creating CPosition or reading the registry is swallowed, so the
            // form still opens with its designer size and position.
            try
            {
                // Recuperar Posición del Formulario
                FormPosition = new CPosition(this.Name);
                if (FormPosition.LoadFromRegistry())
                {
                    // Bounds are applied only for a saved Normal state; for a saved maximized or
                    // minimized state only WindowState is restored below.
                    if (FormPosition.State == FormWindowState.Normal)
                    {
                        Top = FormPosition.Top;
                        Left = FormPosition.Left;
                        Height = FormPosition.Height;
                        Width = FormPosition.Width;
                    }
                    // WindowState is set after the bounds so the stored normal bounds are in place
                    // before the form is maximized or minimized.
                    WindowState = FormPosition.State;
                }
            }
            catch
            {
            }

            xPageGruposVMPP.PageVisible = MostrarGruposVMPP;

            SelectTabPage(SelectedPage);
            // The catalog check is kept in ExisteTablaCatalogo; the prioritized layout is prepared
            // only when vGaliciaPriorizado is set and that table exists.
            ExisteTablaCatalogo = GetExisteCatalogoGalicia();
            if (vGaliciaPriorizado && ExisteTablaCatalogo)
            {
                PrepararVentanaCatalogoPriorizados();
            }
            // The preferred flag column is shown at visible index 1 in each of the three article
            // grids, but only if preferred articles exist.
            if (MostrarPreferidos && ExistenPreferidos())
            {
                Almacen_colPreferido.Visible = true;
                Almacen_colPreferido.VisibleIndex = 1;
                colArtEsPreferido.Visible = true;
                colArtEsPreferido.VisibleIndex = 1;
                gColArtMaxEsPreferido.Visible = true;
                gColArtMaxEsPreferido.VisibleIndex = 1;
            }
            // Si el robot está instalado, mostramos la columna que informa si el artículo está almacenado en el robot
            if (Robot_Util.GetInstalado(cRobot.IsRobotConfiguredForTerminalServer(CadenaConexion)))
            {
                // Robot columns go to visible index 3 in the same three grids, after the preferred
                // column when both are shown.
                Almacen_colRobot.Visible = true;
                Almacen_colRobot.VisibleIndex = 3;
                colArtInRobot.Visible = true;
                colArtInRobot.VisibleIndex = 3;
                gColArtMaxRobot.Visible = true;
                gColArtMaxRobot.VisibleIndex = 3;
            }

            //Para que se pinte bien en XP, haciendo la llamada al PageSelectionChanged
            xTabControl_SelectedPageChanged(sender, null);
            // The accept button is both disabled and hidden when selection is off; KeyDown checks
            // the same flag so F10 and Enter cannot bypass it.
            sBtnAceptar.Enabled = EnableItemSelection;
            sBtnAceptar.Visible = EnableItemSelection;
            // Columns are looked up by FieldName in each view's Columns collection, so the EFG
            // setting is applied to both the warehouse grid and the maximum-price article grid.
            gViewAlmacen.Columns[Almacen_colEFG.FieldName].Visible = ShowEFGColumn;
            gViewArticulosPMaximo.Columns[ArtPM_colEFG.FieldName].Visible = ShowEFGColumn;
            // Hacemos la busqueda en caso de existir
            if (!String.IsNullOrEmpty(CodeToSearch))
            {
                // Each tab searches its own DataTable with a Select filter. The first matching
                // row's position from Rows.IndexOf is turned into a view handle with GetRowHandle.
                // For example, CodeToSearch "123" becomes the filter Codigo = '123'.
                if (xTabControl.SelectedTabPage == xPageAlmacen)
                {
                    // Select runs twice, once to test for a match and once to fetch it; when
                    // several rows match, the first one returned is focused.
                    if (dTAlmacen.Select("Codigo = '" + CodeToSearch + "'").Length > 0)
                    {
                        DataRow Row = dTAlmacen.Select("Codigo = '" + CodeToSearch + "'")[0];
                        gViewAlmacen.FocusedRowHandle = gViewAlmacen.GetRowHandle(dTAlmacen.Rows.IndexOf(Row));
                    }
                    else
                    {
                        // On no match only an alert is shown; the grid keeps its current focused
                        // row.
                        eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el Artículo Especificado.\n\nNo se encontró en la Lista el Artículo de código '" + CodeToSearch + "'.", "Artículo No Encontrado");
                    }
                }
                else if (xTabControl.SelectedTabPage == xPageConsejo)
                {
                    if (dTConsejo.Select("Codigo = '" + CodeToSearch + "'").Length > 0)
                    {
                        DataRow Row = dTConsejo.Select("Codigo = '" + CodeToSearch + "'")[0];
                        gViewConsejo.FocusedRowHandle = gViewConsejo.GetRowHandle(dTConsejo.Rows.IndexOf(Row));
                    }
                    else
                    {
                        eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el Artículo Especificado.\n\nNo se encontró en la Lista el Artículo de código '" + CodeToSearch + "'.", "Artículo No Encontrado");
                    }
                }
                else if (xTabControl.SelectedTabPage == xPageExternas)
                {
                    if (dTExternas.Select("Codigo = '" + CodeToSearch + "'").Length > 0)
                    {
                        DataRow Row = dTExternas.Select("Codigo = '" + CodeToSearch + "'")[0];
                        gViewExternas.FocusedRowHandle = gViewExternas.GetRowHandle(dTExternas.Rows.IndexOf(Row));
                    }
                    else
                    {
                        eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el Artículo Especificado.\n\nNo se encontró en la Lista el Artículo de código '" + CodeToSearch + "'.", "Artículo No Encontrado");
                    }
                }
                else if (xTabControl.SelectedTabPage == xPageConjuntos)
                {
                    // The sets tab matches IdGrupoGen rather than Codigo. When found, focus moves
                    // to the grid of the set's articles.
                    if (dTConjuntos.Select("IdGrupoGen = '" + CodeToSearch + "'").Length > 0)
                    {
                        DataRow Row = dTConjuntos.Select("IdGrupoGen = '" + CodeToSearch + "'")[0];
                        gViewConjuntos.FocusedRowHandle = gViewConjuntos.GetRowHandle(dTConjuntos.Rows.IndexOf(Row));
                        gridArticulosConjunto.Focus();
                    }
                    else
                    {
                        // Without a description there is nothing to fall back on, so the not-found
                        // alert is shown directly.
                        if (String.IsNullOrEmpty(DescriptionToSearch))
                        {
                            eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el conjunto especificado.\n\nNo se encontró en la lista el conjunto de código '" + CodeToSearch + "'.", "Conjunto No Encontrado");
                        }
                        else
                        {
                            // The two parts of CortarDescripcion form a prefix filter. {"A", "B"}
                            // gives Descripcion LIKE 'A B%', and {"A", ""} gives Descripcion LIKE
                            // 'A %', which requires a space after the first part.
                            string[] descrip = CortarDescripcion(DescriptionToSearch);

                            //Formo el Where                             
                            string stWhere = "Descripcion LIKE '" + descrip[0] + " ";
                            stWhere += (!String.IsNullOrEmpty(descrip[1]) ? descrip[1] + "%'" : "%'");

                            if (dTConjuntos.Select(stWhere).Length > 0)
                            {
                                DataRow Row = dTConjuntos.Select(stWhere)[0];
                                gViewConjuntos.FocusedRowHandle = gViewConjuntos.GetRowHandle(dTConjuntos.Rows.IndexOf(Row));
                            }
                            else
                            {
                                eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el conjunto especificado.\n\nNo se encontró en la lista el conjunto de código '" + CodeToSearch + "'.", "Conjunto No Encontrado");
                            }
                        }
                    }
                    // The last dispensed medicine is looked up whether or not the set itself was
                    // found. It matches IdArticu in the article table of the sets tab.
                    if (!String.IsNullOrEmpty(LastMedicineCode))
                    {
                        if (dTArticulosConjunto.Select("IdArticu = '" + LastMedicineCode + "'").Length > 0)
                        {
                            gViewArticulosConjunto.FocusedRowHandle = gViewArticulosConjunto.GetRowHandle(dTArticulosConjunto.Rows.IndexOf(dTArticulosConjunto.Select("IdArticu = '" + LastMedicineCode + "'")[0]));
                            gridArticulosConjunto.Focus();
                        }
                        else
                        {
                            eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el medicamento indicado.\n\nNo se encontró en la lista el último medicamento\ndispensado de código '" + LastMedicineCode +"'.", "Medicamento No encontrado");
                        }
                    }
                }
                else if (xTabControl.SelectedTabPage == xPagePMaximos)
                {
                    // Maximum prices try three steps in turn: IdGrupoGen, then the filter from
                    // ObtenerQueryPreciosMaximos, then the description.
                    if (dTPreciosMaximos.Select("IdGrupoGen = '" + CodeToSearch + "'").Length > 0)
                    {
                        DataRow Row = dTPreciosMaximos.Select("IdGrupoGen = '" + CodeToSearch + "'")[0];
                        gViewPreciosMaximos.FocusedRowHandle = gViewPreciosMaximos.GetRowHandle(dTPreciosMaximos.Rows.IndexOf(Row));
                        gridArticulosPMaximos.Focus();
                    }
                    else if (dTPreciosMaximos.Select(ObtenerQueryPreciosMaximos()).Length>0)
                    {
                        DataRow Row = dTPreciosMaximos.Select(ObtenerQueryPreciosMaximos())[0];
                        gViewPreciosMaximos.FocusedRowHandle = gViewPreciosMaximos.GetRowHandle(dTPreciosMaximos.Rows.IndexOf(Row));
                        gridArticulosPMaximos.Focus();
                    }

                    else
                    {
                        if (String.IsNullOrEmpty(DescriptionToSearch))
                        {
                            eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el grupo especificado.\n\nNo se encontró en la lista el grupo de código '" + CodeToSearch + "'.", "Grupo No Encontrado");
                        }
                        else
                        {
                            // Unlike the other tabs, the user is told before the description
                            // fallback is tried, so a second alert can follow if that also fails.
                            eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el código de grupo especificado.\n\nSe intentará aproximar el grupo mediante su descripción.", "Grupo No Encontrado");
                            string[] descrip = CortarDescripcion(DescriptionToSearch);

                            //Formo el Where                             
                            string stWhere = "Descripcion LIKE '" + descrip[0] + " ";
                            // With {"A", "B"} this builds Descripcion LIKE 'A %' OR Descripcion
                            // LIKE 'A B%'. With an empty second part it is just Descripcion LIKE
                            // 'A %'.
                            stWhere += (!String.IsNullOrEmpty(descrip[1]) ? "%' OR " + stWhere + descrip[1] + "%'" : "%'");

                            if (dTPreciosMaximos.Select(stWhere).Length > 0)
                            {
                                DataRow Row = dTPreciosMaximos.Select(stWhere)[0];
                                gViewPreciosMaximos.FocusedRowHandle = gViewPreciosMaximos.GetRowHandle(dTPreciosMaximos.Rows.IndexOf(Row));
                            }
                            else
                            {
                                eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el grupo especificado.\n\nNo se encontró en la lista el grupo de código '" + CodeToSearch + "'.", "Grupo No Encontrado");
                            }
                        }
                    }
                    // As with sets, the last medicine is searched by IdArticu in the maximum-price
                    // article table, whether or not the group was found.
                    if (!String.IsNullOrEmpty(LastMedicineCode))
                    {
                        if (dTArticulosPMaximos.Select("IdArticu = '" + LastMedicineCode + "'").Length > 0)
                        {
                            gViewArticulosPMaximo.FocusedRowHandle = gViewArticulosPMaximo.GetRowHandle(dTArticulosPMaximos.Rows.IndexOf(dTArticulosPMaximos.Select("IdArticu = '" + LastMedicineCode + "'")[0]));
                            gridArticulosPMaximos.Focus();
                        }
                        else
                        {
                            eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el medicamento indicado.\n\nNo se encontró en la lista el último medicamento\ndispensado de código '" + LastMedicineCode + "'.", "Medicamento No encontrado");
                        }
                    }
                }
                else if (xTabControl.SelectedTabPage == xPagePrincipioActivo)
                {
                    // Both filters are built up front, but the one with quantity and unit is used
                    // only when _DOECantidad and _DOEUnidad are both non-empty. Otherwise the
                    // search uses Pactivo alone.
                    string stWhereDOE = "Pactivo = '" + CodeToSearch + "' AND Cantidad = '" + _DOECantidad + "' AND Unidad = '" + _DOEUnidad + "'";
                    string stWherePA = "Pactivo = '" + CodeToSearch + "'";
                    
                    // Precedence: exact active ingredient with quantity and unit, then the active
                    // ingredient alone, then the name and quantity from the description.
                    if (!String.IsNullOrEmpty(_DOECantidad) && !String.IsNullOrEmpty(_DOEUnidad) && dTPrincipioActivo.Select(stWhereDOE).Length > 0)
                        {
                            gViewPrincipiosActivos.FocusedRowHandle = gViewPrincipiosActivos.GetRowHandle(dTPrincipioActivo.Rows.IndexOf(dTPrincipioActivo.Select(stWhereDOE)[0]));
                            gridArticulosPActivo.Focus();
                        }
                    else if (dTPrincipioActivo.Select(stWherePA).Length > 0)
                        {
                            gViewPrincipiosActivos.FocusedRowHandle = gViewPrincipiosActivos.GetRowHandle(dTPrincipioActivo.Rows.IndexOf(dTPrincipioActivo.Select(stWherePA)[0]));
                            gridArticulosPActivo.Focus();
                        }
                    else
                    {
                        if (String.IsNullOrEmpty(DescriptionToSearch))
                        {
                            eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el principio especificado.\n\nNo se encontró en la lista el principio de código '" + CodeToSearch + "'.", "Principio No Encontrado");
                        }
                        else
                        {
                            string[] descrip = CortarDescripcion(DescriptionToSearch);

                            //Formo el Where                             
                            string stWhere = "Nombre LIKE '" + descrip[0] + "%'";
                            // With {"A", "B"} the filter becomes Nombre LIKE 'A%' AND Cantidad =
                            // 'B'. Here, unlike the other tabs, the second part is matched as an
                            // exact quantity, not as part of the prefix.
                            if (!String.IsNullOrEmpty(descrip[1]))
                            {
                                stWhere += " AND Cantidad = '" + descrip[1] + "'";
                            }
                            if (dTPrincipioActivo.Select(stWhere).Length > 0)
                            {
                                DataRow Row = dTPrincipioActivo.Select(stWhere)[0];
                                gViewPrincipiosActivos.FocusedRowHandle = gViewPrincipiosActivos.GetRowHandle(dTPrincipioActivo.Rows.IndexOf(Row));
                            }
                            else
                            {
                                eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el principio especificado.\n\nNo se encontró en la lista el principio de código '" + CodeToSearch + "'.", "Principio No Encontrado");
                            }
                        }
                    }
                }
                else if (xTabControl.SelectedTabPage == xPageGruposVMPP)
                {
                    // The therapeutic groups tab matches on Codigo and, when found, moves focus to
                    // its article grid. This branch can only be reached if the page was shown and
                    // selected.
                    if (dTGruposVMPP.Select("Codigo = '" + CodeToSearch + "'").Length > 0)
                    {
                        DataRow Row = dTGruposVMPP.Select("Codigo = '" + CodeToSearch + "'")[0];
                        gViewGruposVMPP.FocusedRowHandle = gViewGruposVMPP.GetRowHandle(dTGruposVMPP.Rows.IndexOf(Row));
                        gridArticulosGrupoVMPP.Focus();
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(DescriptionToSearch))
                        {
                            eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el grupo terapéutico especificado.\n\nNo se encontró en la lista el grupo terapéutico de código '" + CodeToSearch + "'.", "Grupo Terapéutico No Encontrado");
                        }
                        else
                        {
                            // Same prefix filter as the sets tab: {"A", "B"} gives Descripcion
                            // LIKE 'A B%'.
                            string[] descrip = CortarDescripcion(DescriptionToSearch);

                            //Formo el Where                             
                            string stWhere = "Descripcion LIKE '" + descrip[0] + " ";
                            stWhere += (!String.IsNullOrEmpty(descrip[1]) ? descrip[1] + "%'" : "%'");

                            if (dTGruposVMPP.Select(stWhere).Length > 0)
                            {
                                DataRow Row = dTGruposVMPP.Select(stWhere)[0];
                                gViewGruposVMPP.FocusedRowHandle = gViewGruposVMPP.GetRowHandle(dTGruposVMPP.Rows.IndexOf(Row));
                            }
                            else
                            {
                                eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el grupo terapéutico especificado.\n\nNo se encontró en la lista el rupo terapéutico de código '" + CodeToSearch + "'.", "Grupo Terapéutico No Encontrado");
                            }
                        }
                    }
                    // The last medicine is looked up by IdArticu in the group article table,
                    // whether or not the group was found.
                    if (!String.IsNullOrEmpty(LastMedicineCode))
                    {
                        if (dTArticulosGrupoVMPP.Select("IdArticu = '" + LastMedicineCode + "'").Length > 0)
                        {
                            gViewArticulosGrupoVMPP.FocusedRowHandle = gViewArticulosGrupoVMPP.GetRowHandle(dTArticulosGrupoVMPP.Rows.IndexOf(dTArticulosGrupoVMPP.Select("IdArticu = '" + LastMedicineCode + "'")[0]));
                            gridArticulosGrupoVMPP.Focus();
                        }
                        else
                        {
                            eRGenFunctions.CMessageFunctions.ShowAlertMessage("No se ha encontrado el medicamento indicado.\n\nNo se encontró en la lista el último medicamento\ndispensado de código '" + LastMedicineCode + "'.", "Medicamento No encontrado");
                        }
                    }
                }
            } // Si se paso parametro
            // This check runs whether or not a code was searched. HayPrecioRefArticu is set to
            // true only when the VGeneArti view is absent; when the view exists the flag keeps its
            // prior value.
            if (eRGenFunctions.CBDFarmatic.GetExisteTablaVista("VGeneArti", "", CadenaConexion)) //Si existe VGeneArti
            {
                //Pues no existira la columna del Precio Referencia del payente.
                gridColumn20.Visible = false;
            }
            else
            {
                HayPrecioRefArticu = true;
            }
        }

        /// <summary>
        /// Saves the current geometry and window state to the registry on close; any error is
        /// swallowed so closing is never blocked.
        /// </summary>
        private void SearchFrm_Articulo_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // FormPosition is null if creating it failed during load, and then nothing is
                // saved.
                if (FormPosition != null)
                {
                    FormPosition.Top = Top;
                    FormPosition.Left = Left;
                    FormPosition.Height = Height;
                    FormPosition.Width = Width;
                    FormPosition.State = WindowState;
                    FormPosition.SaveToRegistry();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keyboard shortcuts for the whole window, handled here so they work whichever grid has
        /// focus.
        /// </summary>
        private void SearchFrm_Articulo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10 || e.KeyCode == Keys.Enter)
            {
                // When selection is off the key returns without being marked handled, so Enter
                // reaches the focused control as usual.
                if (!EnableItemSelection) return;
                sBtnAceptar_Click(sender,null);
                // Marking the key handled stops Enter from also acting on the focused grid after
                // the accept logic has run.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F9 || e.KeyCode == Keys.Escape)
            {
                // Cancel goes through the same handler as the cancel button; the key is not marked
                // handled.
                sBtnCancelar_Click(sender, null);
            }
            else if (e.Control && e.KeyCode == Keys.D)
            {
                // SuppressKeyPress stops the D from reaching the focused control as typed text.
                // Ctrl+D moves focus to the article grid of the active tab. The warehouse, advice
                // and external tabs have no such grid, so nothing happens there.
                e.SuppressKeyPress = true;
                // These are separate ifs rather than else-ifs, but only one tab can be selected,
                // so at most one Focus call runs.
                if (xTabControl.SelectedTabPage == xPageConjuntos)
                {
                    gridArticulosConjunto.Focus();
                }
                if (xTabControl.SelectedTabPage == xPagePMaximos)
                {
                    gridArticulosPMaximos.Focus();
                }
                if (xTabControl.SelectedTabPage == xPagePrincipioActivo)
                {
                    gridArticulosPActivo.Focus();
                }
                if (xTabControl.SelectedTabPage == xPageGruposVMPP)
                {
                    gridArticulosGrupoVMPP.Focus();
                }
            }
            else if (e.Control && e.KeyCode == Keys.M)
            {
                // Ctrl+M is the reverse of Ctrl+D: focus returns to the master grid of sets,
                // groups, active ingredients or therapeutic groups. The key is also suppressed so
                // it is not typed into the grid.
                e.SuppressKeyPress = true;
                if (xTabControl.SelectedTabPage == xPageConjuntos)
                {
                    gridConjuntos.Focus();
                }
                if (xTabControl.SelectedTabPage == xPagePMaximos)
                {
                    gridPMaximos.Focus();
                }
                if (xTabControl.SelectedTabPage == xPagePrincipioActivo)
                {
                    gridPrincipiosActivos.Focus();
                }
                if (xTabControl.SelectedTabPage == xPageGruposVMPP)
                {
                    gridGruposVMPP.Focus();
                }
            }
        }
    }
}
