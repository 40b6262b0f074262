/*
 * Builds plain-text print receipts for the main form and sends them to the configured printer.
 * Each of the three print methods first checks the printer with CPrinterUtils.SystemCanPrint and
 * checks that there is something to print. It then calls CrearTicket, which deletes
 * GlobalProperties.PATH_DEFAULT_PRINTER_FILE and writes the header, and appends one block of
 * fixed-width lines per group code through CrearLineasTicket or CrearLineasResguardo. Finally it
 * adds a closing newline and hands the file to CRawPrinterHelper.SendFileToPrinter. That file is
 * the only state passed between these steps, so the header must be written before any block. Rows
 * come from dTPrescripciones, dTDispensaciones and dTVentasRealizadas, split by their CodigoGrupo
 * column when a group list box exists on the form.
 */
namespace eRGenForms.Plantillas
{
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraEditors;
    using Minetra.eRGenCommons;
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;
    using valsaVia;
    using eRGenComponents;
    using eRGenFunctions;
    using PrintUtilsNet.winspool;

    public partial class Frm_Principal : Form
    {
        #region events

        #region ticket

        /// <summary>
        /// Starts a new print file and writes its header: the timestamp, optionally the patient
        /// block, the document title for Tipo and, except for Resguardo, the title for Modo. It
        /// returns true on success, and false after logging Tipo and Modo if any step throws.
        /// Callers only append lines and print when it returns true. Deleting the file first
        /// matters because every later write uses File.AppendAllText, so text left from an earlier
        /// print would otherwise be printed again.
        /// </summary>
        private bool CrearTicket(TipoTicket Tipo, ModoImpresionExt Modo, bool ShowDataPaciente)
        {
            // Stays true unless the catch block runs; there is no other path that reports failure.
            bool BRes = true;
            try
            {
                // Borramos el fichero usado como salida para el documento a imprimir.
                if (File.Exists(GlobalProperties.PATH_DEFAULT_PRINTER_FILE)) { File.Delete(GlobalProperties.PATH_DEFAULT_PRINTER_FILE); }

                // Configuramos el Tipo de Ticket.
                string TipoTofString = "";
                // Both titles start empty, so an enum value not covered by the switches produces
                // an empty title line instead of an error.
                string TipoModoString = "";

                switch (Tipo)
                {
                    case TipoTicket.Prescripciones:
                        TipoTofString = "Prescripciones Pendientes del Paciente";
                        break;
                    case TipoTicket.Dispensaciones:
                        TipoTofString = "Prescripciones Dispensadas del Paciente";
                        break;
                    case TipoTicket.Resguardo:
                        TipoTofString = "Resguardo de Ventas Realizadas";
                        break;
                    default:
                        break;
                }

                // Configuramos el Modo de Impresión.
                switch (Modo)
                {
                    case ModoImpresionExt.Todas:
                        TipoModoString = "Listado Completo";
                        break;
                    case ModoImpresionExt.Seleccionadas:
                        TipoModoString = "Selección de la Lista Cargada";
                        break;
                    case ModoImpresionExt.Preparadas:
                        TipoModoString = "Recetas Preparadas de la Lista";
                        break;
                    case ModoImpresionExt.NoPreparadas:
                        TipoModoString = "Recetas No Preparadas de la Lista";
                        break;
                    default:
                        break;
                }

                // Configuración de la Cabecera de la página a Imprimir en cuanto a Paciente y Datos Importantes.
                string StrFechaYHora = DateTime.Now.ToString("dd/MM/yyyy [HH:mm]");
                // A missing CIP is replaced by a visible notice so the patient block never lacks
                // its second line. The name and regimen lines are dropped when empty. For example,
                // with only CIP set the block is the label line plus the CIP line.
                string StrCIP = string.IsNullOrEmpty(Configuracion.Paciente.CIP) ? "Tarjeta Sanitaria del Paciente NO Leida." : Configuracion.Paciente.CIP;
                string StrNombre = string.IsNullOrEmpty(Configuracion.Paciente.Nombre) ? "" : Configuracion.Paciente.Nombre;
                string StrRegimen = string.IsNullOrEmpty(Configuracion.Paciente.Regimen) ? "" : Configuracion.Paciente.Regimen;
                string StrDatosPaciente = "Paciente Atendido:" + System.Environment.NewLine;
                StrDatosPaciente += StrCIP;
                StrDatosPaciente += !string.IsNullOrEmpty(StrNombre) ? System.Environment.NewLine + StrNombre : "";
                StrDatosPaciente += !string.IsNullOrEmpty(StrRegimen) ? System.Environment.NewLine + "Regimen " + StrRegimen : "";

                // Mostramos los datos del paciente en la parte de arriba del Ticket.
                File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, StrFechaYHora + System.Environment.NewLine + System.Environment.NewLine);
                // When ShowDataPaciente is false, the header holds only the timestamp and the
                // titles.
                if (ShowDataPaciente)
                {
                    File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, StrDatosPaciente + System.Environment.NewLine);
                }

                // Mostramos el tipo de documento que se va a Imprimir.
                File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, System.Environment.NewLine + TipoTofString + System.Environment.NewLine);
                // Resguardo receipts get no mode line; ImprimirResguardo always passes
                // ModoImpresionExt.Todas for them.
                if (Tipo != TipoTicket.Resguardo)
                {
                    File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, TipoModoString + System.Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                // The header may already be partly written here, but returning false keeps callers
                // from appending lines or sending the file.
                BRes = false;
                String[] Campos = { "Tipo de Ticket:" + Tipo.ToString(), "Modo de Impresión:" + Modo.ToString() };
                EventRegister(RegisterType.ErrorInesperado,
                              null,
                              null,
                              "CrearTicket",
                              "Error Inesperado al Tratar de Crear el Ticket para Impresión de Recetas.",
                              Campos,
                              ex);
                Campos = null;
            }
            return BRes;
        }

        /// <summary>
        /// Appends one block to the print file that CrearTicket has already created: an optional
        /// group heading, the column header, and one fixed-width line per row of ColRecetas. Only
        /// Prescripciones and Dispensaciones fill the fields; any other Tipo writes lines holding
        /// only the three separating spaces. Exceptions are logged with the group code and row
        /// count and are not rethrown, so a failure leaves a partial block and the caller still
        /// sends the file.
        /// </summary>
        private void CrearLineasTicket(string CodigoGrupo, DataRow[] ColRecetas, TipoTicket Tipo)
        {
            try
            {
                // An empty group code stands for ungrouped rows, which get no heading line.
                if (!string.IsNullOrEmpty(CodigoGrupo))
                {
                    // Imprimimos las recetas del Codigo de Grupo.
                    File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, System.Environment.NewLine + System.Environment.NewLine + "Recetas del Codigo: '" + CodigoGrupo + "'" + System.Environment.NewLine);
                }

                // The first three dash runs (8, 8 and 3 characters) match the widths given to the
                // prescribed code, the dispensed code and the units below, so the columns line up.
                File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, System.Environment.NewLine + "Prescrip Dispens  Uds Descripcion");
                File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, System.Environment.NewLine + "-------- -------- --- -----------");

                string CodigoPrescrito;
                string CodigoDispensado;
                string UnidadesStr;
                string DescripcionPrecrito;
                DataRow Fila;
                for (int i = 0; i < ColRecetas.Length; i++)
                {
                    Fila = ColRecetas[i];
                    // Reset for each row, so a Tipo outside the switch never reuses the previous
                    // row's values.
                    CodigoPrescrito = ""; CodigoDispensado = ""; UnidadesStr = ""; DescripcionPrecrito = "";
                    switch (Tipo)
                    {
                        case TipoTicket.Prescripciones:
                        case TipoTicket.Dispensaciones:
                            CodigoPrescrito = Fila["CodigoPrescrito"].ToString();
                            CodigoDispensado = Fila["CodigoDispensado"].ToString();
                            // When the row has a dispensed code, both units and description come
                            // from the dispensed columns; otherwise from the prescribed ones.
                            // Units go through CVarias.WhiteSpacesAtLeft with width 3.
                            UnidadesStr = !string.IsNullOrEmpty(Fila["CodigoDispensado"].ToString()) ? CVarias.WhiteSpacesAtLeft(Fila["UnidadesDispensado"].ToString(), 3) : CVarias.WhiteSpacesAtLeft(Fila["UnidadesPrescrito"].ToString(), 3);
                            DescripcionPrecrito = !string.IsNullOrEmpty(Fila["CodigoDispensado"].ToString()) ? Fila["DescripcionDispensado"].ToString() : Fila["DescripcionPrescrito"].ToString();
                            // The two characters before the dispensed code mark a substitution. '*
                            // ' is used when a dispensed code exists and differs from the
                            // prescribed one, and two spaces otherwise. For example, prescribed
                            // 700001 and dispensed 700002 give '* 700002'. Dispensed 700001 gives
                            // '  700001', and an empty one gives just the two spaces, each then
                            // brought to width 8.
                            if (string.IsNullOrEmpty(CodigoDispensado) || CodigoPrescrito == CodigoDispensado)
                            {
                                CodigoDispensado = CVarias.WhiteSpacesAtRight("  " + CodigoDispensado, 8);
                            }
                            else
                            {
                                CodigoDispensado = CVarias.WhiteSpacesAtRight("* " + CodigoDispensado, 8);
                            }
                            // The prescribed code goes through WhiteSpacesAtLeft while the
                            // dispensed code uses WhiteSpacesAtRight, both with width 8.
                            CodigoPrescrito = CVarias.WhiteSpacesAtLeft(CodigoPrescrito, 8);
                            // Descriptions longer than MAXLENGTH_TICKET_DESCRIPTION are cut to
                            // that length. Shorter ones go through CVarias.WhiteSpacesAtRight with
                            // the same width, so the last column has a fixed size.
                            if (DescripcionPrecrito.Length > MAXLENGTH_TICKET_DESCRIPTION) { DescripcionPrecrito = DescripcionPrecrito.Substring(0, MAXLENGTH_TICKET_DESCRIPTION); }
                            else { DescripcionPrecrito = CVarias.WhiteSpacesAtRight(DescripcionPrecrito, MAXLENGTH_TICKET_DESCRIPTION); }
                            break;
                        default:
                            break;
                    }
                    Fila = null;
                    // Each line begins with a newline, so a block ends without one; the next block
                    // or the caller's final newline closes it.
                    File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, System.Environment.NewLine + CodigoPrescrito + " " + CodigoDispensado + " " + UnidadesStr + " " + DescripcionPrecrito);
                }
            }
            catch (Exception ex)
            {
                // The row count goes into the log so the size of the batch being written can be
                // seen.
                String[] Campos = { "Tipo de Ticket:" + Tipo.ToString(), "Código de Grupo:" + CodigoGrupo, "Nº de Recetas:" + ColRecetas.Length.ToString() };
                EventRegister(RegisterType.ErrorInesperado,
                              null,
                              null,
                              "CrearLineasTicket",
                              "Error Inesperado al Tratar de Crear Líneas del Ticket para Impresión de Recetas.",
                              Campos,
                              ex);
                Campos = null;
            }
        }

        /// <summary>
        /// Appends one group block for the sales receipt. The block holds an optional heading and
        /// the same column header as CrearLineasTicket, then the sale or return rows, then the
        /// pending prescription rows. Either array may be null and is then skipped. The heading and
        /// column header are written even when both arrays are null or empty. The line layout
        /// matches CrearLineasTicket. Sale rows always take units from UnidadesDispensado and the
        /// description from DescDispensado. Pending rows choose dispensed or prescribed columns
        /// depending on whether CodigoDispensado is set.
        /// </summary>
        private void CrearLineasResguardo(string CodigoGrupo, DataRow[] ColVentasAnulaciones, DataRow[] ColPendientes)
        {
            try
            {
                if (!string.IsNullOrEmpty(CodigoGrupo))
                {
                    // Imprimimos las recetas del Codigo de Grupo.
                    File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, System.Environment.NewLine + System.Environment.NewLine + "Recetas del Codigo: '" + CodigoGrupo + "'" + System.Environment.NewLine);
                }

                File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, System.Environment.NewLine + "Prescrip Dispens  Uds Descripcion");
                File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, System.Environment.NewLine + "-------- -------- --- -----------");

                // Initialised because either loop may not run; each row overwrites all four values
                // before its line is written.
                string CodigoPrescrito = "";
                string CodigoDispensado = "";
                string UnidadesStr = "";
                string Descripcion = "";
                DataRow Fila;

                // Primero imprimos las Ventas o Devoluciones si las hay.
                if (ColVentasAnulaciones != null)
                {
                    for (int i = 0; i < ColVentasAnulaciones.Length; i++)
                    {
                        Fila = ColVentasAnulaciones[i];
                        // Sale rows read the column DescDispensado, while pending rows below read
                        // DescripcionDispensado or DescripcionPrescrito.
                        CodigoPrescrito = Fila["CodigoPrescrito"].ToString();
                        CodigoDispensado = Fila["CodigoDispensado"].ToString();
                        UnidadesStr = CVarias.WhiteSpacesAtLeft(Fila["UnidadesDispensado"].ToString(), 3);
                        Descripcion = Fila["DescDispensado"].ToString();
                        // Same marker rule as for prescriptions: '* ' flags a dispensed code that
                        // differs from the prescribed one.
                        if (string.IsNullOrEmpty(CodigoDispensado) || CodigoPrescrito == CodigoDispensado)
                        {
                            CodigoDispensado = CVarias.WhiteSpacesAtRight("  " + CodigoDispensado, 8);
                        }
                        else
                        {
                            CodigoDispensado = CVarias.WhiteSpacesAtRight("* " + CodigoDispensado, 8);
                        }
                        CodigoPrescrito = CVarias.WhiteSpacesAtLeft(CodigoPrescrito, 8);
                        // Cut to MAXLENGTH_TICKET_DESCRIPTION, or brought to that width when
                        // shorter, so sale and pending lines share one column layout.
                        if (Descripcion.Length > MAXLENGTH_TICKET_DESCRIPTION) { Descripcion = Descripcion.Substring(0, MAXLENGTH_TICKET_DESCRIPTION); }
                        else { Descripcion = CVarias.WhiteSpacesAtRight(Descripcion, MAXLENGTH_TICKET_DESCRIPTION); }
                        Fila = null;
                        File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, System.Environment.NewLine + CodigoPrescrito + " " + CodigoDispensado + " " + UnidadesStr + " " + Descripcion);
                    }
                }

                // Ahora imprimimos las Prescripciones Pendientes si las hay.
                if (ColPendientes != null)
                {
                    // Pending rows come after the sales of the same group, so within a block sales
                    // are always listed first.
                    for (int i = 0; i < ColPendientes.Length; i++)
                    {
                        Fila = ColPendientes[i];
                        CodigoPrescrito = Fila["CodigoPrescrito"].ToString();
                        CodigoDispensado = Fila["CodigoDispensado"].ToString();
                        // Unlike sale rows, pending rows may have no dispensed code yet, so units
                        // and description fall back to the prescribed columns.
                        UnidadesStr = !string.IsNullOrEmpty(Fila["CodigoDispensado"].ToString()) ? CVarias.WhiteSpacesAtLeft(Fila["UnidadesDispensado"].ToString(), 3) : CVarias.WhiteSpacesAtLeft(Fila["UnidadesPrescrito"].ToString(), 3);
                        Descripcion = !string.IsNullOrEmpty(Fila["CodigoDispensado"].ToString()) ? Fila["DescripcionDispensado"].ToString() : Fila["DescripcionPrescrito"].ToString();
                        if (string.IsNullOrEmpty(CodigoDispensado) || CodigoPrescrito == CodigoDispensado)
                        {
                            CodigoDispensado = CVarias.WhiteSpacesAtRight("  " + CodigoDispensado, 8);
                        }
                        else
                        {
                            CodigoDispensado = CVarias.WhiteSpacesAtRight("* " + CodigoDispensado, 8);
                        }
                        CodigoPrescrito = CVarias.WhiteSpacesAtLeft(CodigoPrescrito, 8);
                        if (Descripcion.Length > MAXLENGTH_TICKET_DESCRIPTION) { Descripcion = Descripcion.Substring(0, MAXLENGTH_TICKET_DESCRIPTION); }
                        else { Descripcion = CVarias.WhiteSpacesAtRight(Descripcion, MAXLENGTH_TICKET_DESCRIPTION); }
                        Fila = null;
                        File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, System.Environment.NewLine + CodigoPrescrito + " " + CodigoDispensado + " " + UnidadesStr + " " + Descripcion);
                    }
                }
            }
            catch (Exception ex)
            {
                // Null arrays are logged as zero so that building the log entry does not itself
                // fail on them.
                String[] Campos = { "Código de Grupo:" + CodigoGrupo, "Nº de Ventas:" + (ColVentasAnulaciones != null ? ColVentasAnulaciones.Length : 0).ToString(), "Nº Prescripciones Pendientes:" + (ColPendientes != null ? ColPendientes.Length : 0).ToString() };
                EventRegister(RegisterType.ErrorInesperado,
                              null,
                              null,
                              "CrearLineasResguardo",
                              "Error Inesperado al Tratar de Crear Líneas del Ticket para Impresión de Recetas.",
                              Campos,
                              ex);
                Campos = null;
            }
        }

        /// <summary>
        /// Prints a receipt of the sales and returns held in dTVentasRealizadas, optionally with
        /// pending prescriptions. With no sales, it either falls back to ImprimirPrescripciones
        /// with ModoImpresionExt.Todas or warns and stops. Without a listBoxPCodigos control it
        /// prints only rows whose CodigoGrupo is empty. With one, it prints a block for each group
        /// found in the sales, then, if pending rows are wanted, a block for each listed group that
        /// had no sales.
        /// </summary>
        private void ImprimirResguardo(Boolean ImprimirPendientes)
        {
            // Comprobamos que la Impresora está Operativa.
            if (!CPrinterUtils.SystemCanPrint(Configuracion.Parametros.Impresora, true)) { return; }

            // Comprobamos que hay Algo que Imprimir.
            if (this.dTVentasRealizadas.Rows.Count <= 0)
            {
                if (ImprimirPendientes)
                {
                    // Si hay Pendientes y no se hay ventas, simplemente imprimimos la lista de Pendientes.
                    // Si ImprimirPendintes es falso, la Función que llama a ésta, ya controla que haya o no elementos.
                    this.ImprimirPrescripciones(ModoImpresionExt.Todas);
                    return;
                }
                else
                {
                    CMessageFunctions.ShowAlertMessage("No hay Datos para Imprimir un Resguardo.\n\nNo se realizó en esta sesión de eReceta Ninguna Venta ni Devolución." +
                                                       "Cancelada la Impresión de un Resguardo pues no hay nada que Imprimir.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Ni Ventas ni Anulaciones");
                    return;
                }
            }
        
            // Creamos los Objetos DataRow a usar dentro de la Función de Impresión.
            DataRow[] ColVentasDevoluciones = null;
            DataRow[] ColPendientes = null;
            try
            {
                // Creamos el Ticket de Impresión
                try
                {
                    // The header includes the patient block and no mode line. If it fails, nothing
                    // more is appended and the file is not sent.
                    if (this.CrearTicket(TipoTicket.Resguardo, ModoImpresionExt.Todas, true))
                    {
                        // Controls.Find with true searches the whole control tree by name, so a
                        // control with this name anywhere on the form switches printing to
                        // per-group blocks.
                        if (this.Controls.Find("listBoxPCodigos", true).Length <= 0)
                        {
                            /*
                             * No estan habilitados los Códigos de grupo para las recetas, 
                             * por tanto imprimimos únicamente el Listado completo.
                             * El resto de Listados no están habilitados.
                             */
                            ColVentasDevoluciones = this.dTVentasRealizadas.Select("CodigoGrupo = ''");
                            // Pending rows are selected only when asked for; null makes
                            // CrearLineasResguardo skip that part.
                            ColPendientes = ImprimirPendientes ? this.dTPrescripciones.Select("CodigoGrupo = ''") : null;
                            this.CrearLineasResguardo("", ColVentasDevoluciones, ColPendientes);
                        }
                        else
                        {
                            // Obtenemos todos los Codigos de grupo de las Ventas o Devoluciones.
                            string StrCodigosDone = "";
                            // Collects the distinct non-empty group codes of the sales as a
                            // semicolon-separated string, in the order they are first met.
                            // Wrapping both sides in ';' makes the lookup match whole codes. For
                            // example, with 'A1;B2' collected, ';B2;' is found in ';A1;B2;' but
                            // ';B;' is not.
                            for (int i = 0; i < this.dTVentasRealizadas.Rows.Count; i++)
                            {
                                string StrCodigoGrupo = this.dTVentasRealizadas.Rows[i]["CodigoGrupo"].ToString();
                                if (!string.IsNullOrEmpty(StrCodigoGrupo) && (";" + StrCodigosDone + ";").IndexOf(";" + StrCodigoGrupo + ";") < 0) { StrCodigosDone += (string.IsNullOrEmpty(StrCodigosDone)) ? StrCodigoGrupo : ";" + StrCodigoGrupo; }
                            }

                            // Imprimimos cada Grupo de Contenga Recetas Completadas.
                            string[] StrCs = StrCodigosDone.Split(';');
                            foreach (string CodigoGrupo in StrCs)
                            {
                                string StrCodigo = CodigoGrupo.ToString();
                                // The group's sales are ordered by UnidadesDispensado, highest
                                // first. Single quotes in the code are doubled so the
                                // DataTable.Select filter expression stays valid.
                                ColVentasDevoluciones = this.dTVentasRealizadas.Select("CodigoGrupo = '" + StrCodigo.Replace("'", "''") + "'", "UnidadesDispensado DESC");
                                ColPendientes = ImprimirPendientes ? dTPrescripciones.Select("CodigoGrupo = '" + StrCodigo.Replace("'", "''") + "'") : null;
                                this.CrearLineasResguardo(StrCodigo, ColVentasDevoluciones, ColPendientes);
                            }

                            // Imprimimos cada Grupo de Contenga Recetas Pendientes.
                            for (int i1 = 0; i1 < this.listBoxPCodigos.ItemCount; i1++)
                            {
                                string CodigoGrupo = this.listBoxPCodigos.Items[i1].ToString();
                                // A listed group gets a pending-only block only if it has not
                                // already been printed with its sales. This keeps the same pending
                                // rows from appearing twice on one receipt.
                                if (ImprimirPendientes && (";" + StrCodigosDone + ";").IndexOf(";" + CodigoGrupo + ";") < 0)
                                {
                                    ColPendientes = dTPrescripciones.Select("CodigoGrupo = '" + CodigoGrupo.Replace("'", "''") + "'");
                                    this.CrearLineasResguardo(CodigoGrupo, null, ColPendientes);
                                }
                            }
                        }

                        // Imprimimos un último retorno de carro por si la impresora es matricial, para que se dé todo el salto.
                        File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, "" + System.Environment.NewLine);

                        // Lanzamos la Impresión.
                        CRawPrinterHelper.SendFileToPrinter(Configuracion.Parametros.Impresora, GlobalProperties.PATH_DEFAULT_PRINTER_FILE);
                    }
                }
                catch (Exception ex)
                {
                    // Only the pending flag is logged. An exception that reaches here skips the
                    // send call, so a partly built file is not printed.
                    String[] Campos = { "Imprimir Prescripciones Pendientes:" + ImprimirPendientes.ToString() };
                    EventRegister(RegisterType.ErrorInesperado,
                                  null,
                                  null,
                                  "ImprimirResguardo",
                                  "Error Inesperado al Tratar de Imprimir el Resguardo de las Ventas Realizadas.",
                                  Campos,
                                  ex);
                    Campos = null;
                }
            }
            finally
            {
                ColVentasDevoluciones = null;
                ColPendientes = null;
            }
        }

        /// <summary>
        /// Prints the pending prescriptions shown in gViewPrescPendientes, filtered by Modo. It
        /// builds dTPrex with the columns of dTPrescripciones. For a filtered mode, it fills dTPrex
        /// with the selected grid rows or with the rows matching SQL_PRESCRIPCIONES_PREPARADAS or
        /// SQL_PRESCRIPCIONES_NO_PREPARADAS. For Todas and any other mode, it uses dTPrescripciones
        /// itself. The rows are then written per group code through CrearTicket and
        /// CrearLineasTicket and sent to the printer. ImprimirResguardo also calls it when there
        /// are no sales.
        /// </summary>
        private void ImprimirPrescripciones(ModoImpresionExt Modo)
        {
            // Comprobamos que la Impresora está Operativa.
            if (!CPrinterUtils.SystemCanPrint(Configuracion.Parametros.Impresora, true)) { return; }

            // Comprobamos que hay Algo que Imprimir.
            if (this.gViewPrescPendientes.IsEmpty)
            {
                CMessageFunctions.ShowAlertMessage("No hay Ninguna Prescripción Pendiente que Imprimir.\n\nSi desea Imprimir la Lista de Prescripciones Pendientes de un Paciente, " +
                                                   "\nprimero realice la Carga de dicha Lista.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones Pendientes");
                // Señalamos el Textbox lector 01 (Nº de Receta de Ventas).
                this.txtBoxLector01.SelectAll();
                this.txtBoxLector01.Focus();
                return;
            }

            // Comprobamos que si se ha elegido Imprimir una Selección, realmente hay una Selección.
            if (Modo == ModoImpresionExt.Seleccionadas && this.gViewPrescPendientes.SelectedRowsCount <= 0)
            {
                CMessageFunctions.ShowAlertMessage("No hay Prescripciones Pendientes Seleccionadas.\n\nSi desea Imprimir una Selección de Prescripciones Pendientes, " +
                                                                   "\nrealice primero dicha Selección de las Prescripciones Pendientes deseadas.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Selección de Prescripciones");
                // Señalamos el Grid de Prescripciones Pendientes.
                this.gViewPrescPendientes.GridControl.Focus();
                return;
            }

            // Creamos el Datatable de Prescripciones a Imprimir sobre el que trabajaremos.
            DataTable dTPrex = new DataTable();
            try
            {
                try
                {
                    // Clone copies only the schema, so the filtered modes start from an empty
                    // table with the same columns. Each chosen row is copied in through ItemArray
                    // rather than moved from the source table.
                    dTPrex = dTPrescripciones.Clone();
                    switch (Modo)
                    {
                        case ModoImpresionExt.Seleccionadas:
                            // Rows are copied in the order GetSelectedRows returns their handles,
                            // and GetDataRow maps each handle back to its DataRow.
                            int[] RowHandles = this.gViewPrescPendientes.GetSelectedRows();
                            for (int i = 0; i < RowHandles.Length; i++)
                            {
                                DataRow rsex = dTPrex.NewRow();
                                rsex.ItemArray = this.gViewPrescPendientes.GetDataRow(RowHandles[i]).ItemArray;
                                dTPrex.Rows.Add(rsex);
                                rsex = null;
                            }
                            break;
                        case ModoImpresionExt.Preparadas:
                            // The filter string SQL_PRESCRIPCIONES_PREPARADAS is applied with
                            // DataTable.Select on the full table, not on what the grid currently
                            // shows.
                            DataRow[] ColRecetasPreparadas = dTPrescripciones.Select(SQL_PRESCRIPCIONES_PREPARADAS);
                            for (int i = 0; i < ColRecetasPreparadas.Length; i++)
                            {
                                DataRow rsex = dTPrex.NewRow();
                                rsex.ItemArray = ColRecetasPreparadas[i].ItemArray;
                                dTPrex.Rows.Add(rsex);
                                rsex = null;
                            }
                            ColRecetasPreparadas = null;
                            break;
                        case ModoImpresionExt.NoPreparadas:
                            DataRow[] ColRecetasNoPreparadas = dTPrescripciones.Select(SQL_PRESCRIPCIONES_NO_PREPARADAS);
                            for (int i = 0; i < ColRecetasNoPreparadas.Length; i++)
                            {
                                DataRow rsex = dTPrex.NewRow();
                                rsex.ItemArray = ColRecetasNoPreparadas[i].ItemArray;
                                dTPrex.Rows.Add(rsex);
                                rsex = null;
                            }
                            ColRecetasNoPreparadas = null;
                            break;
                        default:
                            // Todas reads the form's table directly; dTPrex is only read
                            // afterwards, so no copy is made.
                            dTPrex = dTPrescripciones;
                            break;
                    }

                    // Preparadas or NoPreparadas can match no rows even when the grid is not
                    // empty, so emptiness is checked again after filtering. Returning here still
                    // runs the finally block.
                    if (dTPrex.Rows.Count <= 0)
                    {
                        CMessageFunctions.ShowAlertMessage("No hay Prescripciones Pendientes que Imprimir.\n\nNo hay Prescripciones Pendientes que cumplan la Opción de Impresión Escogida.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones que Imprimir");
                        return;
                    }

                    // Creamos el Objeto DataRow[] a usar dentro de la Función de Impresión.
                    DataRow[] dRPrescrip;

                    // Creamos el Ticket de Impresión
                    if (this.CrearTicket(TipoTicket.Prescripciones, Modo, true))
                    {
                        // Without listBoxPCodigos, only rows with an empty CodigoGrupo are
                        // printed, under no heading.
                        if (this.Controls.Find("listBoxPCodigos", true).Length <= 0)
                        {
                            /*
                             * No estan habilitados los Códigos de grupo para las recetas, 
                             * por tanto imprimimos únicamente el Listado completo.
                             * El resto de Listados no están habilitados.
                             */
                            dRPrescrip = dTPrex.Select("CodigoGrupo = ''");
                            // Empty results are skipped, so no bare column header is printed. This
                            // differs from the receipt, where every block is written.
                            if (dRPrescrip != null && dRPrescrip.Length > 0) { this.CrearLineasTicket("", dRPrescrip, TipoTicket.Prescripciones); }
                            dRPrescrip = null;
                        }
                        else
                        {
                            // Imprimimos cada Grupo de Prescripciones.
                            for (int i1 = 0; i1 < listBoxPCodigos.ItemCount; i1++)
                            {
                                string CodigoGrupo = listBoxPCodigos.Items[i1].ToString();
                                // Groups are printed in list box order; a listed group with no
                                // matching rows adds nothing to the file.
                                dRPrescrip = dTPrex.Select("CodigoGrupo = '" + CodigoGrupo.Replace("'", "''") + "'");
                                if (dRPrescrip != null && dRPrescrip.Length > 0) { this.CrearLineasTicket(CodigoGrupo, dRPrescrip, TipoTicket.Prescripciones); }
                                dRPrescrip = null;
                            }
                        }

                        // Imprimimos un último retorno de carro por si la impresora es matricial, para que se dé todo el salto.
                        File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, "" + System.Environment.NewLine);

                        // Lanzamos la Impresión.
                        CRawPrinterHelper.SendFileToPrinter(Configuracion.Parametros.Impresora, GlobalProperties.PATH_DEFAULT_PRINTER_FILE);
                    }
                }
                catch (Exception ex)
                {
                    // Only the mode is logged. An exception reaching here leaves the file unsent.
                    String[] Campos = { "Modo:" + Modo.ToString() };
                    EventRegister(RegisterType.ErrorInesperado,
                                  null,
                                  null,
                                  "ImprimirPrescripciones",
                                  "Error Inesperado al Tratar de Imprimir las Prescripciones Pendientes.",
                                  Campos,
                                  ex);
                    Campos = null;
                }
            }
            finally
            {
                dTPrex = null;
            }
        }

        /// <summary>
        /// Follows the same flow as ImprimirPrescripciones, applied to the dispensed list. It uses
        /// gViewPrescDispensadas, dTDispensaciones, the SQL_DISPENSACIONES_PREPARADAS and
        /// SQL_DISPENSACIONES_NO_PREPARADAS filters, the listBoxDCodigos group list and the
        /// Dispensaciones header title. A change to row copying or grouping in one of the two
        /// methods has its counterpart in the other.
        /// </summary>
        private void ImprimirDispensaciones(ModoImpresionExt Modo)
        {
            // Comprobamos que la Impresora está Operativa.
            if (!CPrinterUtils.SystemCanPrint(Configuracion.Parametros.Impresora, true)) { return; }

            // Comprobamos que hay Algo que Imprimir.
            if (this.gViewPrescDispensadas.IsEmpty)
            {
                CMessageFunctions.ShowAlertMessage("No hay Ninguna Dispensación Realizada que Imprimir.\n\nSi desea Imprimir la Lista de Prescripciones Dispensadas a un Paciente, " +
                                                   "\nprimero realice la Carga de dicha Lista.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Dispensaciones Realizadas");
                // Señalamos el Textbox lector 02 (Nº de Receta de Dispensaciones).
                this.txtBoxLector02.SelectAll();
                this.txtBoxLector02.Focus();
                return;
            }

            // Comprobamos que si se ha elegido Imprimir una Selección, realmente hay una Selección.
            if (Modo == ModoImpresionExt.Seleccionadas && this.gViewPrescDispensadas.SelectedRowsCount <= 0)
            {
                CMessageFunctions.ShowAlertMessage("No hay Dispensaciones Realizadas Seleccionadas.\n\nSi desea Imprimir una Selección de Dispensaciones Realizadas, " +
                                                                   "\nrealice primero dicha Selección de las Dispensaciones deseadas.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Selección de Dispensaciones");
                // Señalamos el Grid de Prescripciones Dispensadas.
                this.gViewPrescDispensadas.GridControl.Focus();
                return;
            }

            // Creamos el Datatable de Dispensaciones a Imprimir sobre el que trabajaremos.
            DataTable dTPrex = new DataTable();
            try
            {
                try
                {
                    // Clone gives an empty table with the dispensed schema; only the filtered
                    // modes fill it, row by row through ItemArray.
                    dTPrex = dTDispensaciones.Clone();
                    switch (Modo)
                    {
                        case ModoImpresionExt.Seleccionadas:
                            int[] RowHandles = this.gViewPrescDispensadas.GetSelectedRows();
                            for (int i = 0; i < RowHandles.Length; i++)
                            {
                                DataRow rsex = dTPrex.NewRow();
                                rsex.ItemArray = this.gViewPrescDispensadas.GetDataRow(RowHandles[i]).ItemArray;
                                dTPrex.Rows.Add(rsex);
                                rsex = null;
                            }
                            break;
                        case ModoImpresionExt.Preparadas:
                            // Both the Preparadas and NoPreparadas filters run on the whole
                            // dTDispensaciones table, independent of the grid's current view.
                            DataRow[] ColRecetasDispensadas = dTDispensaciones.Select(SQL_DISPENSACIONES_PREPARADAS);
                            for (int i = 0; i < ColRecetasDispensadas.Length; i++)
                            {
                                DataRow rsex = dTPrex.NewRow();
                                rsex.ItemArray = ColRecetasDispensadas[i].ItemArray;
                                dTPrex.Rows.Add(rsex);
                                rsex = null;
                            }
                            ColRecetasDispensadas = null;
                            break;
                        case ModoImpresionExt.NoPreparadas:
                            DataRow[] ColRecetasNoDispensadas = dTDispensaciones.Select(SQL_DISPENSACIONES_NO_PREPARADAS);
                            for (int i = 0; i < ColRecetasNoDispensadas.Length; i++)
                            {
                                DataRow rsex = dTPrex.NewRow();
                                rsex.ItemArray = ColRecetasNoDispensadas[i].ItemArray;
                                dTPrex.Rows.Add(rsex);
                                rsex = null;
                            }
                            ColRecetasNoDispensadas = null;
                            break;
                        default:
                            // Todas prints from dTDispensaciones itself without copying it.
                            dTPrex = dTDispensaciones;
                            break;
                    }

                    // A filter can leave no rows even though the grid had some, so this second
                    // check guards the header from being printed alone.
                    if (dTPrex.Rows.Count <= 0)
                    {
                        CMessageFunctions.ShowAlertMessage("No hay Dispensaciones Realizadas que Imprimir.\n\nNo hay Dispensaciones Realizadas que cumplan la Opción de Impresión Escogida.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Dispensaciones que Imprimir");
                        return;
                    }

                    // Creamos el Objeto DataRow a usar dentro de la Función de Impresión.
                    DataRow[] dRPrescrip;

                    // Creamos el Ticket de Impresión
                    if (this.CrearTicket(TipoTicket.Dispensaciones, Modo, true))
                    {
                        // Looks for listBoxDCodigos, the dispensed list's own group control, not
                        // listBoxPCodigos.
                        if (this.Controls.Find("listBoxDCodigos", true).Length <= 0)
                        {
                            /*
                             * No estan habilitados los Códigos de grupo para las recetas, 
                             * por tanto imprimimos únicamente el Listado completo.
                             * El resto de Listados no están habilitados.
                             */
                            dRPrescrip = dTPrex.Select("CodigoGrupo = ''");
                            if (dRPrescrip != null && dRPrescrip.Length > 0) { this.CrearLineasTicket("", dRPrescrip, TipoTicket.Dispensaciones); }
                            dRPrescrip = null;
                        }
                        else
                        {
                            // Imprimimos cada Grupo de Prescripciones.
                            for (int i1 = 0; i1 < this.listBoxDCodigos.ItemCount; i1++)
                            {
                                string CodigoGrupo = this.listBoxDCodigos.Items[i1].ToString();
                                dRPrescrip = dTPrex.Select("CodigoGrupo = '" + CodigoGrupo.Replace("'", "''") + "'");
                                // Rows are passed as TipoTicket.Dispensaciones, which
                                // CrearLineasTicket formats exactly like prescriptions.
                                if (dRPrescrip != null && dRPrescrip.Length > 0) { this.CrearLineasTicket(CodigoGrupo, dRPrescrip, TipoTicket.Dispensaciones); }
                                dRPrescrip = null;
                            }
                        }

                        // Imprimimos un último retorno de carro por si la impresora es matricial, para que se dé todo el salto.
                        File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, "" + System.Environment.NewLine);

                        // Lanzamos la Impresión.
                        CRawPrinterHelper.SendFileToPrinter(Configuracion.Parametros.Impresora, GlobalProperties.PATH_DEFAULT_PRINTER_FILE);
                    }
                }
                catch (Exception ex)
                {
                    // Only the mode is logged; an exception that reaches here skips the send call.
                    String[] Campos = { "Modo:" + Modo.ToString() };
                    EventRegister(RegisterType.ErrorInesperado,
                                  null,
                                  null,
                                  "ImprimirDispensaciones",
                                  "Error Inesperado al Tratar de Imprimir las Dispensaciones Realizadas.",
                                  Campos,
                                  ex);
                    Campos = null;
                }
            }
            finally
            {
                dTPrex = null;
            }
        }
        #endregion

        #endregion
    }
}
