/*
 * Handles the pending-prescriptions panel's per-row work: loading a scanned medicine code into a
 * prescription, sending the focused row to the dispensing robot and merging the robot's status
 * back, building grid tooltips, refreshing robot icons on a timer, filling the lower-price tab and
 * keeping the diligence tab controls in step with the focused row. Most methods read the focused
 * row of gViewPrescPendientes as a Model.CreditoPrescripcion and return early when the row handle
 * is invalid. LoadInPrescription stores the accepted code in the medicamentoLeido field, which
 * ActualizarFocoRobot later matches against the row's requested products and then clears, so a
 * load has to happen before the robot update that uses it. The diligence methods detach the three
 * control handlers before setting control values and reattach them afterwards, so their own
 * changes do not run those handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace qualeRex.View.Modules
{
    public partial class ModPrescripcionesPendientes : BasePanel
    {
        #region Metodos

        #region Diligencia

        /// <summary>
        /// Finds the prescription by credit id in the service's list rather than in the grid, and
        /// returns true only when the dispensing data loaded as valid and one unit was counted. A
        /// synonym code, when given, always wins over the medicine code: codigoSinonimo "X" with
        /// codigoMedicamento "Y" gives cod "X", while an empty synonym gives "Y". Every failure,
        /// whether not found, declined by the user, invalid dispensing or an exception, returns
        /// false.
        /// </summary>
        private bool LoadInPrescription( string sIdCredito, string codigoMedicamento, string codigoSinonimo )
        {
            try
            {
                // Find yields null when no prescription has this credit id, which the next check
                // turns into false; any exception raised by the lookup goes to the catch and also
                // ends in false.
                Model.CreditoPrescripcion prescriptionSelected = Context.Service.PrescripcionService.GetPrescripciones().Find( p => p.IdCredito == sIdCredito );

                if ( prescriptionSelected == null )
                    return false;

                //REGISTRO EN LOG
                Classes.CUtilReceta.EventRegister( this.Context, Classes.RegisterType.Informacion, "ModPrescripcionesPendientes", "LoadInPrescription", "Se va a cargar el medicamento de código: '" + codigoMedicamento + "' en la prescripción: '" + prescriptionSelected.IdPrescripcion + "', con crédito: '" + prescriptionSelected.IdCredito + "'" );

                //NOS QUEDAMOS CON EL CODIGO DEL MEDICAMENT QUE VAMOS A COMPARAR
                string cod = (String.IsNullOrEmpty(codigoSinonimo)) ? codigoMedicamento : codigoSinonimo;

                //DEBEMOS VALIDAR SI EXISTE UNIDADES DISPENSADAS, SI ES ASI EL USUARIO CONFIRMARÁ EL CAMBIO DE MEDICAMENTO, POR CONSIGUIENTE SE ELIMINARÁN LAS UNIDADES DISPENSADAS
                if ( !String.IsNullOrEmpty( prescriptionSelected.CodigoDispensado ) && prescriptionSelected.UnidadesDispensado > 0 && prescriptionSelected.esDispensacionValida && !cod.Equals( prescriptionSelected.CodigoDispensado ) )
                {
                    // The confirmation is only asked when units of a different, valid dispensed
                    // code already exist; declining returns false before anything is cleared, so
                    // the earlier dispensed medicine and its units stay on the row.
                    if ( !eRGenFunctions.CMessageFunctions.ShowAskingMessage( $"Existen {prescriptionSelected.UnidadesDispensado} unidad/es del medicamento con código {prescriptionSelected.CodigoDispensado}, " + $"está intentado cambiar el medicamento dispensado por {cod}.\n\n" + $"¿Está totalmente seguro de cambiar el medicamento dispensado por 1 unidad/es del medicamento {cod}?", "Cambio código de medicamento dispensado", System.Windows.Forms.MessageBoxDefaultButton.Button2 ) )
                        return false;

                    // Once the user confirms, the earlier dispensed medicine is dropped so the new
                    // code is loaded into an empty dispensed medicine rather than mixed with the
                    // old one.
                    prescriptionSelected.MedicamentoDISPENSADO.Clear();
                }

                //CARGAMOS EL CODIGO DEL MEDICAMENTO LEIDO
                Controller.CtrlCreditoPrescripcion.LoadDispensacionData( prescriptionSelected, String.IsNullOrEmpty( codigoSinonimo ) ? codigoMedicamento : codigoSinonimo, this.Context );

                // esDispensacionValida is read again after LoadDispensacionData has run; when the
                // new code is not valid, the dispensed medicine is cleared so the row does not
                // keep a half-loaded product.
                if ( !prescriptionSelected.esDispensacionValida )
                {
                    prescriptionSelected.MedicamentoDISPENSADO.Clear();
                    return false;
                }

                // Records the accepted code for ActualizarFocoRobot, which compares it with
                // ListaProductosSolicitados and resets it to empty when it finishes.
                medicamentoLeido = String.IsNullOrEmpty( codigoSinonimo ) ? codigoMedicamento : codigoSinonimo;

                // Each accepted scan adds exactly one unit when a dispensed code is present; for
                // example, a row with 2 units of the same code goes to 3 after another scan of it.
                if ( !String.IsNullOrEmpty( prescriptionSelected.CodigoDispensado ) )
                    prescriptionSelected.UnidadesDispensado += 1;

                return true;
            }
            catch ( Exception ex )
            {
                // The error is logged with the same synonym-first code choice, and false is
                // returned, so callers treat an exception the same way as a rejected load.
                Classes.CUtilReceta.EventRegister( this.Context, Classes.RegisterType.ErrorInesperado, "ModPrescripcionesPendientes", "LoadInPrescription", $"Ha ocurrido un error inesperado al tratar de cargar el producto {( String.IsNullOrEmpty( codigoSinonimo ) ? codigoMedicamento : codigoSinonimo )} en la prescripción {sIdCredito}.", except: ex );
                return false;
            }
        }
        #endregion

        #region ACTUALIZAR ESTADO DEL ROBOT
        /// <summary>
        /// Same as the two-argument overload with DevolverFoco set to true.
        /// </summary>
        private void ActualizarFocoRobot( int Indice )
        {
            this.ActualizarFocoRobot( Indice, true );
        }

        /// <summary>
        /// Runs only when a robot form exists and its robot has GestionRobot set. If the code read
        /// last matches a product already requested for the focused row, that product's robot
        /// status is merged into the row's status slot instead of sending a new request; otherwise
        /// the row is sent to the robot. In both cases the spool icon is refreshed and
        /// medicamentoLeido is cleared. Exceptions are logged and not rethrown.
        /// </summary>
        private void ActualizarFocoRobot( int Indice, bool DevolverFoco )
        {
            try
            {
                bool seguirAdelante = false;

                // The null checks run left to right, so Robot is only read when fRobot exists, and
                // GestionRobot only when Robot exists.
                if ( this.fRobot != null && this.fRobot.Robot != null && this.fRobot.Robot.GestionRobot )
                {
                    if ( !gViewPrescPendientes.IsValidRowHandle( gViewPrescPendientes.FocusedRowHandle ) )
                        return;

                    var focusedPrescription = gViewPrescPendientes.GetRow( gViewPrescPendientes.FocusedRowHandle ) as Model.CreditoPrescripcion;

                    if ( focusedPrescription == null )
                        return;

                    // IdEstadoRobot becomes the index into Context.ComponenteRobot.EstadoRecetas,
                    // the slot that holds this row's robot status throughout the method.
                    int IndSeleccionado = Convert.ToInt32( focusedPrescription.IdEstadoRobot );

                    // The merge path needs a dispensed code on the row, a non-empty list of
                    // requested products, and a scanned code that matches one of those products'
                    // CodigoDispensado.
                    if ( !String.IsNullOrEmpty( focusedPrescription.CodigoDispensado )
                        && focusedPrescription.ListaProductosSolicitados != null && focusedPrescription.ListaProductosSolicitados.Count > 0
                        && !String.IsNullOrEmpty( medicamentoLeido ) && focusedPrescription.ListaProductosSolicitados.Find( e => e.CodigoDispensado == medicamentoLeido ) != null
                        )
                    {
                        // The requested products are copied into an array because
                        // RefrescarEstadoRobot takes its argument by ref and may replace it;
                        // Control.Invoke runs the refresh on the grid's UI thread and waits for it
                        // to finish.
                        valsaVia.Robot.Robot_Estado[] aux = focusedPrescription.ListaProductosSolicitados.ToArray();
                        this.gridControlPendientes.Invoke( new MethodInvoker( () => this.fRobot.Robot.RefrescarEstadoRobot( ref aux ) ) );

                        // The list is rebuilt from the refreshed array, so later lookups and the
                        // removal below work on the robot's latest statuses.
                        var listProduct = new List<valsaVia.Robot.Robot_Estado>( aux );

                        // The status is looked up by the row's CodigoDispensado, not by
                        // medicamentoLeido, which was only used to decide whether to merge.
                        valsaVia.Robot.Robot_Estado estadoDispensado = listProduct.Find( e => e.CodigoDispensado == focusedPrescription.CodigoDispensado );

                        if ( estadoDispensado != null )
                        {
                            // When the slot has no dispensed units yet, the refreshed status
                            // object itself replaces the slot.
                            if ( this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].UnidadesDispensado == 0 )
                            {
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado] = estadoDispensado;
                            }
                            else
                            {
                                // Otherwise spool ids are joined with commas and the counters are
                                // added together: a slot with IdSpools "12" and 1 unit, merged
                                // with a status holding "15" and 2 units, ends up with "12,15" and
                                // 3 units.
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].IdSpools = this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].IdSpools + "," + estadoDispensado.IdSpools;
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].UnidadesDispensado += estadoDispensado.UnidadesDispensado;
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].Solicitadas += estadoDispensado.Solicitadas;
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].SolicitadasReales += estadoDispensado.SolicitadasReales;
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].Servidas += estadoDispensado.Servidas;
                                // The state flags are not accumulated; each one takes the value
                                // from the latest status.
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].InProcess = estadoDispensado.InProcess;
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].InQueue = estadoDispensado.InQueue;
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].InRobot = estadoDispensado.InRobot;
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].Nok = estadoDispensado.Nok;
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].Ok = estadoDispensado.Ok;
                                this.Context.ComponenteRobot.EstadoRecetas[IndSeleccionado].Parcial = estadoDispensado.Parcial;
                            }

                            // The row's own IdSpool collects spool ids with the same comma
                            // joining, starting without a comma when it is empty.
                            if ( String.IsNullOrEmpty( focusedPrescription.IdSpool ) )
                                focusedPrescription.IdSpool = estadoDispensado.IdSpools;
                            else
                                focusedPrescription.IdSpool += "," + estadoDispensado.IdSpools;

                            // Removing the merged status keeps it from being merged again; the
                            // products left in the list are still picked up by the F5 timer.
                            listProduct.Remove( estadoDispensado );
                            focusedPrescription.ListaProductosSolicitados = listProduct;

                            // Marks the scan as handled so that no new robot request is sent for
                            // it.
                            seguirAdelante = true;
                        }
                    }

                    // With no matching requested product, the row goes to the robot through
                    // EnviarRobot, and dispensing only starts when that call returns true.
                    if ( !seguirAdelante )
                    {
                        if ( this.Context.ComponenteRobot.EnviarRobot( focusedPrescription, IndSeleccionado ) )
                            this.fRobot.Dispensar( false, DevolverFoco );
                    }
                    // The icon is updated on both paths, using the same status index as the merge.
                    this.Context.ComponenteRobot.ActualizarIconoIdSpool( this.fRobot.Robot, IndSeleccionado, focusedPrescription );

                    // Clearing the scanned code keeps it from matching a product on the next row
                    // that gets focus.
                    medicamentoLeido = string.Empty;
                }
            }
            catch ( Exception ex )
            {
                // Any failure is logged and swallowed, so the focus change carries on even when
                // the robot update fails.
                Classes.CUtilReceta.EventRegister( this.Context, Classes.RegisterType.ErrorInesperado, null, "ActualizarFocoRobot", "Error inesperado al tratar de actualizar los valores de la fila en el Robot al perder el Foco.", except: ex );
            }
        }
        #endregion

        #region EVENTOS
        /// <summary>
        /// Reloads the panels for the newly focused row: medicine details first, then prescription
        /// details, and then it calls the tab handler with the current page as both old and new
        /// page, so whichever tab is open is rebuilt for the new row.
        /// </summary>
        private void SelectionChange()
        {
            if ( !gViewPrescPendientes.IsValidRowHandle( gViewPrescPendientes.FocusedRowHandle ) )
                return;

            Model.CreditoPrescripcion prescriptionSelected = null;

            try
            {
                // The as cast gives null for rows that are not CreditoPrescripcion, and that null
                // is passed on to both loaders.
                prescriptionSelected = gViewPrescPendientes.GetRow( gViewPrescPendientes.FocusedRowHandle ) as Model.CreditoPrescripcion;

                LoadInfoMedicineSelected( prescriptionSelected );


                LoadInfoPrescripcion( prescriptionSelected );

                xTabInfoPrescripcion_SelectedPageChanged( this, new DevExpress.XtraTab.TabPageChangedEventArgs( xTabInfoPrescripcion.SelectedTabPage, xTabInfoPrescripcion.SelectedTabPage ) );

            }
            catch ( Exception ex )
            {
                Classes.CUtilReceta.EventRegister( this.Context, Classes.RegisterType.ErrorInesperado, String.Empty, "gViewPrescPendientes_SelectionChanged", "Error al tratar la Prescripción seleccionada en el Grid.", except: ex );
            }

        }

        /// <summary>
        /// Returns the tooltip already set on the column, which may be null or empty.
        /// </summary>
        private string GetColumnHintText( DevExpress.XtraGrid.Columns.GridColumn gridColumn )
        {
            return gridColumn.ToolTip;
        }

        /// <summary>
        /// Builds the tooltip for one cell by comparing the column name with known icon and mark
        /// columns; most branches add one line per fact, each ending with a line break. Any other
        /// column shows its display text. An exception is logged and whatever text was built up to
        /// that point is returned; for example, a null row in the prescription-icon column fails on
        /// its first member access and returns an empty string.
        /// </summary>
        private string GetCellHintText( DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView view, int RowHandle, DevExpress.XtraGrid.Columns.GridColumn gridColumn )
        {
            string tip = string.Empty;
            Model.CreditoPrescripcion item = null;

            try
            {
                item = this.gViewPrescPendientes.GetRow( RowHandle ) as Model.CreditoPrescripcion;

                if ( gridColumn.Name == this.gColIconosTipoReceta.Name )
                {
                    # region PARA TIPO RECETA ROJA / VERDE / BLANCA
                    // White-prescription handling is checked first, so it takes precedence over
                    // the red or green financing type; only this check receives a possibly null
                    // item without a null guard.
                    if ( Classes.CUtilReceta.EsTratadaComoRecetaBlanca( item ) )
                    {
                        tip += "Blanca" + Environment.NewLine;
                    }
                    else if ( item != null && item.credito != null && Beans.Ncd.API_NCD_ComunV3.tipoFinanciacionCredito.ROJA.Equals( item.credito.tipoFinanciacion ) )
                    {
                        tip += "Roja" + Environment.NewLine;
                    }
                    else if ( item != null && item.credito != null && Beans.Ncd.API_NCD_ComunV3.tipoFinanciacionCredito.VERDE.Equals( item.credito.tipoFinanciacion ) )
                    {
                        tip += "Verde" + Environment.NewLine;
                    }
                    else
                    {
                        // Added whenever the row is not treated as white and has no credit, or has
                        // a financing type other than red or green.
                        tip += "Sin Información" + Environment.NewLine;
                    }
                    # endregion
                }
                else if ( gridColumn.Name == this.gColIconosPresc.Name )
                {
                    // In each pair of checks PrescripcionObj is preferred and PrescripcionObjV2 is
                    // only read when it is null. A visado line is only added when its Specified
                    // flag is set and the state is one of the three listed.
                    if ( item.PrescripcionObj != null )
                    {
                        if ( item.PrescripcionObj.estadoVisadoSpecified )
                        {
                            if ( item.PrescripcionObj.estadoVisado == Beans.Ncd.API_NCD_ComunV3.tipoEstadoVisado.AUTORIZADO )
                            {
                                tip += "Visado Autorizado" + Environment.NewLine;
                            }
                            else if ( item.PrescripcionObj.estadoVisado == Beans.Ncd.API_NCD_ComunV3.tipoEstadoVisado.DENEGADO )
                            {
                                tip += "Visado Denegado" + Environment.NewLine;
                            }
                            else if ( item.PrescripcionObj.estadoVisado == Beans.Ncd.API_NCD_ComunV3.tipoEstadoVisado.PENDIENTE )
                            {
                                tip += "Visado Pendiente" + Environment.NewLine;
                            }
                        }

                    }
                    else if ( item.PrescripcionObjV2 != null )
                    {
                        if ( item.PrescripcionObjV2.estadoVisadoSpecified )
                        {
                            if ( item.PrescripcionObjV2.estadoVisado == Beans.Ncd.API_NCD_ComunV3.tipoEstadoVisado.AUTORIZADO )
                            {
                                tip += "Visado Autorizado" + Environment.NewLine;
                            }
                            else if ( item.PrescripcionObjV2.estadoVisado == Beans.Ncd.API_NCD_ComunV3.tipoEstadoVisado.DENEGADO )
                            {
                                tip += "Visado Denegado" + Environment.NewLine;
                            }
                            else if ( item.PrescripcionObjV2.estadoVisado == Beans.Ncd.API_NCD_ComunV3.tipoEstadoVisado.PENDIENTE )
                            {
                                tip += "Visado Pendiente" + Environment.NewLine;
                            }
                        }
                    }

                    // Adds the description of the sphere state, taken from whichever prescription
                    // object is present, when that state exists.
                    if ( item.PrescripcionObj != null )
                    {
                        if ( item.PrescripcionObj.marcas.esferaEstado != null )
                            tip += item.PrescripcionObj.marcas.esferaEstado.descripcion + Environment.NewLine;
                    }
                    else if ( item.PrescripcionObjV2 != null )
                    {
                        if ( item.PrescripcionObjV2.marcas.esferaEstado != null )
                            tip += item.PrescripcionObjV2.marcas.esferaEstado.descripcion + Environment.NewLine;
                    }
                }
                else if ( gridColumn.Name == this.gColIconosCred.Name )
                {
                    // The dispensability description is added without a trailing line break.
                    if ( item.PrescripcionObj != null )
                    {
                        if ( item.PrescripcionObj.marcas.dispensabilidad != null )
                            tip += item.PrescripcionObj.marcas.dispensabilidad.descripcion;
                    }
                    else if ( item.PrescripcionObjV2 != null )
                    {
                        if ( item.PrescripcionObjV2.marcas.dispensabilidad != null )
                            tip += item.PrescripcionObjV2.marcas.dispensabilidad.descripcion;
                    }

                    if ( item.PrescripcionObj != null )
                    {
                        // Only a value equal to true adds the printed-credit line; the
                        // exhausted-credit check below follows the same rule.
                        if ( item.PrescripcionObj.marcas.creditoImpresoDispensable == true )
                            tip += "Crédito Impreso" + Environment.NewLine;
                    }
                    else if ( item.PrescripcionObjV2 != null )
                    {
                        if ( item.PrescripcionObjV2.marcas.creditoImpresoDispensable == true )
                            tip += "Crédito Impreso" + Environment.NewLine;
                    }

                    if ( item.PrescripcionObj != null  )
                    {
                        if ( item.PrescripcionObj.marcas.creditoAgotado == true )
                            tip += "Crédito Agotado" + Environment.NewLine;
                    }
                    else if ( item.PrescripcionObjV2 != null )
                    {
                        if ( item.PrescripcionObjV2.marcas.creditoAgotado == true )
                            tip += "Crédito Agotado" + Environment.NewLine;
                    }


                }
                else if ( gridColumn.Name == this.gColMarcas.Name )
                {
                    #region Marcas ExtendedInfo
                    // Exactly one of the three kinds is written, checked in order: active
                    // ingredient, then master formula, then pharmaceutical speciality as the
                    // fallback.
                    if ( item.MedicamentoPRESCRITO.PrincipioActivo )
                    {
                        tip += "Principio Activo" + Environment.NewLine;
                    }
                    else if ( item.MedicamentoPRESCRITO.formulaMagistral )
                    {
                        tip += "Fórmula Magistral" + Environment.NewLine;
                    }
                    else
                    {
                        tip += "Especialidad Farmacéutica" + Environment.NewLine;
                    }

                    if ( !string.IsNullOrEmpty( item.MedicamentoPRESCRITO.ExtendedInfo.Grupo_Generico ) )
                    {
                        tip += "Grupo Genérico" + Environment.NewLine;
                    }


                    if ( item.MedicamentoPRESCRITO.EstupefacienteWS )
                    {
                        tip += "Estupefaciente" + Environment.NewLine;
                    }

                    if ( item.MedicamentoPRESCRITO.PsicotropoWS )
                    {
                        tip += "Psicótropo" + Environment.NewLine;
                    }

                    // A diligence is only reported when its type id is "0" and it has a reason
                    // code.
                    if ( item.Diligencia != null && item.Diligencia.tipo.id == "0" && !String.IsNullOrEmpty( item.Diligencia.motivo.codigo ) )
                    {
                        tip += "Con Diligéncias" + Environment.NewLine;
                    }
                    #endregion

                    // The warnings line depends only on advertenciasFarmaceutico being non-null,
                    // not on how many warnings it holds.
                    if ( item.PrescripcionObj != null )
                    {
                        if ( item.PrescripcionObj.advertenciasFarmaceutico != null )
                            tip += "Existen Advertencias" + Environment.NewLine;
                    }
                    else if ( item.PrescripcionObjV2 != null )
                    {
                        if ( item.PrescripcionObjV2.advertenciasFarmaceutico != null )
                            tip += "Existen Advertencias" + Environment.NewLine;
                    }


                    // Only the V2 prescription is checked here, and both the Specified flag and
                    // the value must be true.
                    if ( item.PrescripcionObjV2 != null && item.PrescripcionObjV2.elementoPrescrito.visadoPorIndicacionSpecified && item.PrescripcionObjV2.elementoPrescrito.visadoPorIndicacion )
                    {
                        tip += "Visado por Indicación" + Environment.NewLine;
                    }

                    // The renewal date is only shown for the last credit of a chronic treatment,
                    // formatted as day/month/year from whichever prescription object is present.
                    if ( item.EsUltimoCreditoCronico )
                    {
                        if ( item.PrescripcionObj != null )
                            tip += "Próxima renovación: " + item.PrescripcionObj.fechaRevision.ToString( "dd/MM/yyyy" ) + Environment.NewLine;
                        else if ( item.PrescripcionObjV2 != null )
                            tip += "Próxima renovación: " + item.PrescripcionObjV2.fechaRevision.ToString( "dd/MM/yyyy" ) + Environment.NewLine;
                    }

                    // Any non-empty service alert text shows a single generic dispensing-error
                    // line, not the alert text itself.
                    if ( !String.IsNullOrEmpty( item.AlertasServicio.Text ) )
                        tip += "Error al realizar la dispensación" + Environment.NewLine;


                }
                else if ( gridColumn.Name == this.gColIconos.Name )
                {
                    // The robot column starts from the status message in the slot indexed by row
                    // handle and then adds one line per pending requested product: a slot message
                    // "A" with products "B" and "C" gives "A\nB (F5)\nC (F5)".
                    tip = this.Context.ComponenteRobot.EstadoRecetas[RowHandle].Mensaje;

                    var row = this.gViewPrescPendientes.GetRow( RowHandle ) as Model.CreditoPrescripcion;

                    if ( row != null && row.ListaProductosSolicitados != null && row.ListaProductosSolicitados.Count > 0 )
                    {
                        foreach ( valsaVia.Robot.Robot_Estado estado in row.ListaProductosSolicitados )
                        {
                            if ( !String.IsNullOrEmpty( tip ) )
                                tip += "\n";

                            tip += estado.Mensaje + " (F5)";
                        }
                    }
                }
                else
                {
                    // Columns without special handling simply show the cell's formatted display
                    // text.
                    tip = view.GetRowCellDisplayText( RowHandle, gridColumn );
                }
            }
            catch ( Exception ex )
            {
                Classes.CUtilReceta.EventRegister( this.Context, Classes.RegisterType.ErrorInesperado, string.Empty, "GetCellHintText", "Error inesperado al intentar cargar los hints de las parrillas.", except: ex );
            }

            return tip;
        }

        /// <summary>
        /// While any prescription still has requested products, each tick refreshes their robot
        /// icons and repaints the grid; once none are left, the timer stops itself. Exceptions are
        /// swallowed, so a failing tick leaves the timer running and the next tick tries again.
        /// </summary>
        private void timerRobotF5_Tick( object sender, EventArgs e )
        {
            try
            {
                List<Model.CreditoPrescripcion> prescriptions = this.Context.Service.PrescripcionService.GetPrescripciones();

                if ( prescriptions == null )
                    return;

                // Only prescriptions that still have requested products need polling.
                var lst = prescriptions.FindAll( p => p.ListaProductosSolicitados != null && p.ListaProductosSolicitados.Count > 0 );

                if ( lst == null || lst.Count <= 0 )
                {
                    this.timerRobotF5.Stop();
                    return;
                }
                else
                {
                    // The status index passed is the prescription's position in the service list,
                    // found by matching IdPrescripcion.
                    foreach ( var row in lst )
                        this.Context.ComponenteRobot.ActualizarIconoIdSpool( this.fRobot.Robot, prescriptions.FindIndex( p => p.IdPrescripcion == row.IdPrescripcion ), row );
                }

                // RefreshData makes the view re-read the row values, and Refresh then repaints the
                // control so the new icons appear.
                this.gViewPrescPendientes.RefreshData();
                this.gridControlPendientes.Refresh();

            }
            catch
            {
            }
        }

        /// <summary>
        /// Only acts on the lower-price tab: it clears the list, rebuilds the row's mark icons and
        /// column width, and loads generic alternatives. The order of the two CargarGenericos calls
        /// depends on whether the prescription's contribution is an SAS contribution. When the
        /// régimen lookup fails, an error is shown and the list stays empty.
        /// </summary>
        private void xTabInfoPrescripcion_SelectedPageChanged( object sender, DevExpress.XtraTab.TabPageChangedEventArgs e )
        {
            if ( this.xTabInfoPrescripcion.SelectedTabPage == xTabPreciosMenores )
            {
                bool bSinPrecioPrinc = false;

                // The list is emptied before any early return, so switching to a row that is not
                // valid leaves no stale entries.
                if ( this.lstBoxPPrecioMenor != null && this.lstBoxPPrecioMenor.Items != null && this.lstBoxPPrecioMenor.Items.Count >= 0 )
                    this.lstBoxPPrecioMenor.Items.Clear();


                if ( !gViewPrescPendientes.IsValidRowHandle( gViewPrescPendientes.FocusedRowHandle ) )
                    return;




                // A row that is not a CreditoPrescripcion ends the method with the list already
                // cleared.
                Model.CreditoPrescripcion prescriptionSelected = this.gViewPrescPendientes.GetRow( gViewPrescPendientes.FocusedRowHandle ) as Model.CreditoPrescripcion;

                if ( prescriptionSelected == null )
                    return;

                if ( prescriptionSelected.credito != null )
                {
                    string sAportacion;

                    try
                    {
                        // The contribution is looked up for the prescription's régimen, and then
                        // tested against the SAS contribution set; that result picks the loading
                        // order further down.
                        sAportacion = eRGenFunctions.CBDFarmatic.GetAportacionFarmatic( eRGenFunctions.CBDFarmatic.RegimenRecetaAportacion.Regimen, Classes.CUtilReceta.ObtenerRegimenPrescripcion( prescriptionSelected ), String.Empty, this.Context.Configuracion.Parametros.CadenaConexionBD );
                        bSinPrecioPrinc = eRGenFunctions.GestionConjuntos.Functions.InAportacionSAS( this.Context.Configuracion.Parametros.CadenaConexionBD, sAportacion );
                    }
                    catch ( Exception ex )
                    {
                        Classes.CUtilReceta.EventRegister( prescriptionSelected.Context, Classes.RegisterType.ErrorInesperado, "ModPrescripcionesPendientes", "xTabInfoPrescripcion_SelectedPageChanged", "Se ha producido un error al intentar obtener el Regímen de la Prescripción de la Receta.", except: ex );
                        eRGenFunctions.CMessageFunctions.ShowErrorMessage( "Se ha producido un error al intentar obtener el Regímen de la Prescripción de la Receta.", "Regimen Receta" );
                        return;
                    }

                    // The row counts as dispensed only when the dispensed medicine exists and has
                    // a code.
                    Boolean bDispensado = ( prescriptionSelected.MedicamentoDISPENSADO != null && !string.IsNullOrEmpty( prescriptionSelected.MedicamentoDISPENSADO.Codigo ) );
                    // The code sent on is the dispensed code if there is one; otherwise it is the
                    // prescribed code, but only when the prescribed element is a product, and an
                    // empty string in every other case.
                    string codigoPS = ( bDispensado ) ? prescriptionSelected.MedicamentoDISPENSADO.Codigo : ((prescriptionSelected.credito.elementoPrescrito.tipoElemento.esProducto) ? prescriptionSelected.MedicamentoPRESCRITO.Codigo : "");
                    // The lower-price group comes from the same medicine as the code: the
                    // dispensed one when dispensed, otherwise the prescribed one.
                    string codigoGrupoPS = ( bDispensado ) ? prescriptionSelected.MedicamentoDISPENSADO.ExtendedInfo.IdGrupoPrecioMenor : prescriptionSelected.MedicamentoPRESCRITO.ExtendedInfo.IdGrupoPrecioMenor;

                    // Reescribimos los iconos de la receta.
                    prescriptionSelected.SizeIconMarcas = Classes.CUtilPreciosMenores.CargarIconosPrescripcion( this.Context, ref prescriptionSelected );

                    ( this.gViewPrescPendientes.Columns[gColMarcas.FieldName] ).Width = ( this.gViewPrescPendientes.Columns[gColMarcas.FieldName] ).MinWidth = this.GetBiggestColumnMarcas();

                    // A CI code is only used for an undispensed prescription whose element is a
                    // CI, with leading zeros removed, so "000123" becomes "123"; in all other
                    // cases it is empty.
                    string codigoCi = ( !bDispensado && prescriptionSelected.credito.elementoPrescrito.tipoElemento.esCi ) ? prescriptionSelected.MedicamentoPRESCRITO.Codigo.TrimStart('0') : "";

                    // In the normal case mode 0 is loaded first, and mode 1 is only added when the
                    // global SAS parameter is set; with an SAS contribution, both are always
                    // loaded, mode 1 first and then mode 0.
                    if ( !bSinPrecioPrinc )
                    {
                        Classes.CUtilPreciosMenores.CargarGenericos( this.Context.Configuracion.Parametros.CadenaConexionBD, codigoCi, codigoPS, codigoGrupoPS, 0, false, bDispensado, ref this.lstBoxPPrecioMenor );

                        if ( eRGenFunctions.GestionConjuntos.Parameters.GlobalSAS( this.Context.Configuracion.Parametros.CadenaConexionBD ) )
                            Classes.CUtilPreciosMenores.CargarGenericos( this.Context.Configuracion.Parametros.CadenaConexionBD, codigoCi, codigoPS, codigoGrupoPS, 1, false, bDispensado, ref this.lstBoxPPrecioMenor );
                    }
                    else
                    {
                        Classes.CUtilPreciosMenores.CargarGenericos( this.Context.Configuracion.Parametros.CadenaConexionBD, codigoCi, codigoPS, codigoGrupoPS, 1, false, bDispensado, ref this.lstBoxPPrecioMenor );
                        Classes.CUtilPreciosMenores.CargarGenericos( this.Context.Configuracion.Parametros.CadenaConexionBD, codigoCi, codigoPS, codigoGrupoPS, 0, false, bDispensado, ref this.lstBoxPPrecioMenor );
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Puts the diligence tab into its default state for the focused row. With no row or no
        /// dispensed code, everything is disabled and emptied. With a dispensed code but no type
        /// chosen, type and notes are enabled while the reason is emptied and disabled. When a type
        /// is already selected, the controls are left as they are.
        /// </summary>
        internal void limpiarPestanyaDiligencia()
        {
            Model.CreditoPrescripcion focusedPrescripcion = null;
            // Rows are read for any non-negative handle; a negative handle is handled the same way
            // as having no prescription.
            if ( gViewPrescPendientes.FocusedRowHandle >= 0 )
                focusedPrescripcion = gViewPrescPendientes.GetRow( gViewPrescPendientes.FocusedRowHandle ) as Model.CreditoPrescripcion;

            // Handlers are detached so the value changes below do not run them recursively; they
            // are reattached at the end in the same order.
            this.comboBoxTipo.SelectedIndexChanged -= this.comboBoxTipo_SelectedIndexChanged;
            this.comboBoxMotivo.SelectedIndexChanged -= this.comboBoxMotivo_SelectedIndexChanged;
            this.memoEditObservaciones.EditValueChanged -= this.memoEditObservaciones_EditValueChanged;

            // Por defecto, no se debe poder dispensar
            if ( focusedPrescripcion == null || string.IsNullOrEmpty( focusedPrescripcion.CodigoDispensado ) )
            {
                // Resetting the type index here is what leads comboBoxTipo_SelectedIndexChanged to
                // clear the diligence when no medicine is dispensed.
                this.comboBoxTipo.Enabled = false;
                this.comboBoxTipo.SelectedIndex = -1;
                this.comboBoxMotivo.Enabled = false;
                // Dos veces: Mono lleva un combo enlazado a su primer elemento la primera vez y lo vacía la segunda.
                this.comboBoxMotivo.SelectedIndex = this.comboBoxMotivo.SelectedIndex = -1;
                this.memoEditObservaciones.Enabled = false;
                this.memoEditObservaciones.Text = string.Empty;

            }
            // Si se ha seleccionado un medicamento a dispensar, por defecto no debe estar seleccionado ningún tipo de diligencia.
            // Por tanto, observaciones debe estar desactivado.
            else if ( this.comboBoxTipo.SelectedIndex == -1 )
            {
                // Notes are enabled here even though no type is chosen yet; the reason only
                // becomes enabled once a type is selected.
                this.comboBoxTipo.Enabled = true;
                this.memoEditObservaciones.Enabled = true;
                this.comboBoxMotivo.SelectedIndex = this.comboBoxMotivo.SelectedIndex = -1;
                this.memoEditObservaciones.Text = string.Empty;
                this.comboBoxMotivo.Enabled = false;

            }
            // Reattached only after every value has been set, so later user edits fire their
            // handlers again.
            this.comboBoxTipo.SelectedIndexChanged += this.comboBoxTipo_SelectedIndexChanged;
            this.comboBoxMotivo.SelectedIndexChanged += this.comboBoxMotivo_SelectedIndexChanged;
            this.memoEditObservaciones.EditValueChanged += this.memoEditObservaciones_EditValueChanged;

        }

        /// <summary>
        /// Copies the row's diligence into the three controls with the handlers detached, and then
        /// locks the controls for the residential-patient case. It expects Diligencia and its tipo
        /// and motivo to be non-null.
        /// </summary>
        private void updatePestanyaDiligencia( Model.CreditoPrescripcion focusedPrescripcion )
        {
            this.comboBoxTipo.SelectedIndexChanged -= this.comboBoxTipo_SelectedIndexChanged;
            this.comboBoxMotivo.SelectedIndexChanged -= this.comboBoxMotivo_SelectedIndexChanged;
            this.memoEditObservaciones.EditValueChanged -= this.memoEditObservaciones_EditValueChanged;

            this.comboBoxTipo.Enabled = true;
            // The type is selected by value using the diligence type id.
            this.comboBoxTipo.SelectedValue = focusedPrescripcion.Diligencia.tipo.id;

            this.comboBoxMotivo.Enabled = true;
            // An empty reason code clears the reason combo with the same double assignment used in
            // limpiarPestanyaDiligencia; otherwise the reason is selected by its code.
            if ( string.IsNullOrEmpty( focusedPrescripcion.Diligencia.motivo.codigo ) )
                this.comboBoxMotivo.SelectedIndex = this.comboBoxMotivo.SelectedIndex = -1;
            else
                this.comboBoxMotivo.SelectedValue = focusedPrescripcion.Diligencia.motivo.codigo;

            this.memoEditObservaciones.Enabled = true;
            this.memoEditObservaciones.Text = focusedPrescripcion.Diligencia.observaciones;

            // si paciente residenciado y la diligencia es de 100% -> se desactiva
            if ( this.Context.UtilizarPacienteResidenciado.HasValue && this.Context.UtilizarPacienteResidenciado.Value && focusedPrescripcion.Diligencia.tipo.id == "FOR" && focusedPrescripcion.Diligencia.motivo.codigo == "OTR" && focusedPrescripcion.Diligencia.observaciones == "[aportacion100%]" )
            {
                // All four conditions must hold, and a setting with no value counts as off, so in
                // every other case the controls stay enabled.
                this.comboBoxTipo.Enabled = false;
                this.comboBoxMotivo.Enabled = false;
                this.memoEditObservaciones.Enabled = false;
            }
            // Handlers are reattached after the lock, so locking the controls never triggers them.
            this.comboBoxTipo.SelectedIndexChanged += this.comboBoxTipo_SelectedIndexChanged;
            this.comboBoxMotivo.SelectedIndexChanged += this.comboBoxMotivo_SelectedIndexChanged;
            this.memoEditObservaciones.EditValueChanged += this.memoEditObservaciones_EditValueChanged;

        }

        /// <summary>
        /// Resets the tab through limpiarPestanyaDiligencia before reading the selection. When
        /// there is no dispensed code, that reset sets the type back to -1, so the diligence is set
        /// to null here. With a dispensed code and a type picked, the reset leaves the type as it
        /// is, the reason is enabled, and the row's diligence is created if needed and given the
        /// chosen type and the current notes.
        /// </summary>
        internal void comboBoxTipo_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            if ( !gViewPrescPendientes.IsValidRowHandle( gViewPrescPendientes.FocusedRowHandle ) )
                return;

            // The as cast can give null, and the code below uses the row without checking for
            // that.
            Model.CreditoPrescripcion focusedPrescripcion = this.gViewPrescPendientes.GetRow( this.gViewPrescPendientes.FocusedRowHandle ) as Model.CreditoPrescripcion;

            limpiarPestanyaDiligencia();

            if ( this.comboBoxTipo.SelectedIndex == -1 )
            {
                focusedPrescripcion.Diligencia = null;
                return;
            }

            this.comboBoxMotivo.Enabled = true;

            if ( focusedPrescripcion.Diligencia == null )
                focusedPrescripcion.Diligencia = new Beans.Ncd.API_NCD_ComunV3.tipoDiligencia();

            // The type id is stored as the string form of the selected table entry's idTipo,
            // alongside its description.
            focusedPrescripcion.Diligencia.tipo.id = ( (Beans.Ncd.RespuestaTablasDiligencias.tipoTablaTipos)this.comboBoxTipo.SelectedItem ).idTipo.ToString();
            focusedPrescripcion.Diligencia.tipo.descripcion = ( (Beans.Ncd.RespuestaTablasDiligencias.tipoTablaTipos)this.comboBoxTipo.SelectedItem ).descTipo;
            // The notes are copied from the memo as they stand at the moment the type is chosen.
            focusedPrescripcion.Diligencia.observaciones = memoEditObservaciones.Text;

        }
        #endregion

    }
}
