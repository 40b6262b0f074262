/*
 * Builds the text of the pending-prescription and sales-receipt tickets for this module. Most
 * methods append lines to a plain-text file; CrearCabeceraTicket instead returns a list of
 * formatted header entries. CrearTicket or CrearCabeceraTicket produce the title block: date,
 * patient, ticket type and print mode. CrearLineasTicket and CrearLineasResguardo add an optional
 * group caption, a column header and one fixed-width row per item, wrapping long descriptions
 * under their column. Every writer only appends, so earlier file content is kept and the header
 * must be written before the rows. Failures are logged through CUtilReceta.EventRegister and not
 * rethrown.
 */
namespace qualeRex.View.Modules
{
    using valsaVia.Tools;
    using eRGenComponents;
    using eRGenFunctions;
    using qualeRex.Classes;
    using static qualeRex.Classes.Printer;
    using qualeRex.Model;
    using PrintUtilsNet;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Implementación del módulo de Prescripciones Pendientes de Retirar.
    /// </summary>
    public partial class ModPrescripcionesPendientes : BasePanel
    {
        /// <summary>
        /// Crea las líneas del ticket de impresión de prescripciones pendientes
        /// </summary>
        /// <param name="lstPrescripciones">lista de prescripciones pendientes</param>
        private void CrearLineasTicket(string sCodigoGrupo, List<CreditoPrescripcion> lstPrescripciones, TipoTicket enumTipo,
            ModoImpresionExt modoImpresion, string fileName)
        {
            // Holds the indent for continuation lines of a wrapped description, so they start
            // under the description column instead of under the codes.
            var iLength = 0;
            string sCodigoNacional = string.Empty;
            string sCodigoNacionalDispensado = string.Empty;
            string sUdsAReintegrar = string.Empty;
            string sDescripcion = string.Empty;
            string line = string.Empty;
            string sFechaRecogida = string.Empty;
            int index;
            try
            {
                // A null or empty group code writes no caption, so an ungrouped list starts
                // directly with the column header.
                if (!string.IsNullOrEmpty(sCodigoGrupo))
                {
                    // The line breaks before and after set the caption apart as its own block.
                    // AppendAllText creates the file if it is missing and otherwise adds to its
                    // end.
                    System.IO.File.AppendAllText(fileName, Printer.NEWLINE() + "Recetas del Codigo: '" + sCodigoGrupo + "'" + Printer.NEWLINE());
                }
                /* cabecera - grupo */
                if (enumTipo == TipoTicket.Resguardo)
                {
                    // The dashes set the column widths the rows rely on: 8 for the prescribed
                    // code, 8 for the dispensed code with its marker, 3 for units, then the
                    // description.
                    System.IO.File.AppendAllText(fileName, Printer.NEWLINE() + "Prescrip Dispens  Uds Descripcion");
                    System.IO.File.AppendAllText(fileName, Printer.NEWLINE() + "-------- -------- --- -----------");
                }
                else if (enumTipo == TipoTicket.PrescripcionesSinCredito)
                {
                    // The sin-crédito layout has no codes or units, only a description column and
                    // a pickup-date column. That column's 10 dashes match the width of 10 that the
                    // date is given below.
                    System.IO.File.AppendAllText(fileName, Environment.NewLine + "Descripcion                  P.Recogida");
                    System.IO.File.AppendAllText(fileName, Environment.NewLine + "---------------------------- ----------");
                }
                else
                {
                    // Any other ticket type, including Prescripciones, gets the three-column
                    // layout: 8-wide code, 3-wide units, then the description.
                    System.IO.File.AppendAllText(fileName, Printer.NEWLINE() + "Prescrip Uds Descripcion");
                    System.IO.File.AppendAllText(fileName, Printer.NEWLINE() + "-------- --- -----------");
                }

                /* recorremos las líneas */
                sCodigoNacional = string.Empty;
                // These fields are cleared once before the loop, not per item. The cases overwrite
                // them as they build each row.
                sCodigoNacionalDispensado = string.Empty;
                sUdsAReintegrar = string.Empty;
                sFechaRecogida = string.Empty;
                sDescripcion = string.Empty;
                // Rows are written in list order. An item skipped by continue writes nothing at
                // all, not even a blank line.
                foreach (CreditoPrescripcion item in lstPrescripciones)
                {
                    // Reset per item so the wrapped text of one prescription never leaks into the
                    // next.
                    line = string.Empty;
                    // index counts passes through the wrapping loop, and 1 marks the first chunk.
                    // The Resguardo case also resets it on its own.
                    index = 1;
                    switch (enumTipo)
                    {
                        case TipoTicket.Prescripciones:
                            sCodigoNacional = item.CodigoPrescrito;
                            // The units are converted to text and given width 3 to match the Uds
                            // column.
                            sUdsAReintegrar = CVarias.WhiteSpacesAtLeft(item.UnidadesPrescrito.ToString(), 3);
                            sDescripcion = item.DescripcionPrescrito;

                            // Zero-unit prescriptions are dropped only in the TodasConUnidades and
                            // NoPreparadas modes. In any other mode they are printed with 0 units.
                            if (item.UnidadesPrescrito.Equals(0)
                                && (modoImpresion == ModoImpresionExt.TodasConUnidades || modoImpresion == ModoImpresionExt.NoPreparadas))
                            {
                                continue;
                            }
                            /* cod nacional */
                            sCodigoNacional = CVarias.WhiteSpacesAtLeft(sCodigoNacional, 8);

                            /* descripción */
                            while (sDescripcion.Length > MAXLENGTH_TICKET_LONG_DESCRIPTION)
                            {
                                // The first pass emits its chunk without indent, because the code
                                // and units are prepended when the row is written. Later passes
                                // indent by iLength. Example with a limit of 20 and a 45-character
                                // description: pass 1 takes 20 and leaves 25, pass 2 takes 20 and
                                // leaves 5. The loop then stops, and the remaining 5 characters
                                // are handled after it.
                                if (index > 1)
                                {
                                    if (sDescripcion.Length >= MAXLENGTH_TICKET_LONG_DESCRIPTION)
                                    {
                                        // The indent is the code length plus the units text length
                                        // plus the two single spaces that separate the three
                                        // columns in the written row.
                                        iLength = sCodigoNacional.Length + sUdsAReintegrar.Length + 2;
                                        line += CVarias.WhiteSpacesAtLeft("", iLength) + sDescripcion.Substring(0, MAXLENGTH_TICKET_LONG_DESCRIPTION) + Environment.NewLine;
                                        sDescripcion = sDescripcion.Remove(0, MAXLENGTH_TICKET_LONG_DESCRIPTION);
                                    }
                                    else
                                    {
                                        iLength = sCodigoNacional.Length + sUdsAReintegrar.Length + 2;
                                        line += CVarias.WhiteSpacesAtLeft("", iLength) + CVarias.WhiteSpacesAtRight(sDescripcion, MAXLENGTH_TICKET_LONG_DESCRIPTION);
                                        sDescripcion = string.Empty;
                                    }
                                }
                                else
                                {
                                    // Each chunk ends with Environment.NewLine so the next chunk
                                    // starts on its own ticket line.
                                    line += sDescripcion.Substring(0, MAXLENGTH_TICKET_LONG_DESCRIPTION) + Environment.NewLine;
                                    sDescripcion = sDescripcion.Remove(0, MAXLENGTH_TICKET_LONG_DESCRIPTION);
                                }
                                index++;
                            }
                            // When the loop ends, at most one limit's worth of text remains. An
                            // empty description skips this block and leaves line empty, so the row
                            // ends right after the units.
                            if (sDescripcion.Length > 0)
                            {
                                // index greater than 1 means the text was wrapped, so the tail
                                // becomes an indented last line. Otherwise the whole description
                                // fitted, and line is replaced by it at the full width.
                                if (index > 1)
                                {
                                    iLength = sCodigoNacional.Length + sUdsAReintegrar.Length + 2;
                                    line += CVarias.WhiteSpacesAtLeft("", iLength) + (sDescripcion.Length <= MAXLENGTH_TICKET_LONG_DESCRIPTION ? CVarias.WhiteSpacesAtRight(sDescripcion, MAXLENGTH_TICKET_LONG_DESCRIPTION) : sDescripcion.Substring(0, MAXLENGTH_TICKET_LONG_DESCRIPTION));
                                }
                                else
                                {
                                    line = CVarias.WhiteSpacesAtRight(sDescripcion, MAXLENGTH_TICKET_LONG_DESCRIPTION);
                                }
                            }
                            // sDescripcion now holds the formatted, possibly multi-line text,
                            // which the row writer after the switch prints.
                            sDescripcion = line;
                            break;

                        case TipoTicket.Resguardo:
                            sCodigoNacional = item.CodigoPrescrito;
                            sCodigoNacionalDispensado = item.CodigoDispensado;
                            // When a dispensed code exists, the receipt shows what was dispensed:
                            // its units here and its description on the next line. Otherwise both
                            // fall back to the prescribed values.
                            sUdsAReintegrar = !string.IsNullOrEmpty(item.CodigoDispensado) ? CVarias.WhiteSpacesAtLeft(item.UnidadesDispensado.ToString(), 3) : CVarias.WhiteSpacesAtLeft(item.UnidadesPrescrito.ToString(), 3);
                            sDescripcion = !string.IsNullOrEmpty(item.CodigoDispensado) ? item.DescripcionDispensado : item.DescripcionPrescrito;

                            // Trim removes the width-3 spacing so the test matches a units value
                            // of 0. Such lines are left off the receipt whatever the print mode.
                            if (sUdsAReintegrar.Trim().Equals("0"))
                            {
                                continue;
                            }
                            /* cod nacional dispensado */
                            if (string.IsNullOrEmpty(sCodigoNacionalDispensado) || sCodigoNacional.Equals(sCodigoNacionalDispensado))
                            {
                                // A blank two-character marker goes before the dispensed code, or
                                // stands alone when nothing was dispensed, and the result gets
                                // width 8 for the Dispens column.
                                sCodigoNacionalDispensado = CVarias.WhiteSpacesAtRight("  " + sCodigoNacionalDispensado, 8);
                            }
                            else
                            {
                                // The asterisk flags a row whose dispensed code differs from its
                                // prescribed code.
                                sCodigoNacionalDispensado = CVarias.WhiteSpacesAtRight("* " + sCodigoNacionalDispensado, 8);
                            }

                            /* cod nacional */
                            sCodigoNacional = CVarias.WhiteSpacesAtLeft(sCodigoNacional, 8);

                            /* descripción */
                            line = string.Empty;
                            // Reset here as well, so the receipt case does not depend on the reset
                            // at the top of the loop.
                            index = 1;
                            // Receipt wrapping takes MAXLENGTH_TICKET_DESCRIPTION characters for
                            // the first chunk and fixed 40-character chunks after it. These middle
                            // chunks are appended without the indent that the last fragment gets.
                            while (sDescripcion.Length > MAXLENGTH_TICKET_DESCRIPTION)
                            {
                                if (index > 1)
                                {
                                    if (sDescripcion.Length >= 40)
                                    {
                                        line += sDescripcion.Substring(0, 40) + Environment.NewLine;
                                        sDescripcion = sDescripcion.Remove(0, 40);
                                    }
                                    else
                                    {
                                        // A remainder shorter than 40 is taken whole and ends the
                                        // loop, with no line break after it.
                                        line += sDescripcion;
                                        sDescripcion = string.Empty;
                                    }
                                }
                                else
                                {
                                    line += sDescripcion.Substring(0, MAXLENGTH_TICKET_DESCRIPTION) + Environment.NewLine;
                                    sDescripcion = sDescripcion.Remove(0, MAXLENGTH_TICKET_DESCRIPTION);
                                }
                                index++;
                            }
                            if (sDescripcion.Length > 0)
                            {
                                if (index > 1)
                                {
                                    // The indent covers both codes, the units and the three single
                                    // spaces that separate the four columns of the receipt row.
                                    iLength = sCodigoNacional.Length + sCodigoNacionalDispensado.Length + sUdsAReintegrar.Length + 3;
                                    line += CVarias.WhiteSpacesAtLeft("", iLength) + CVarias.WhiteSpacesAtRight(sDescripcion, MAXLENGTH_TICKET_DESCRIPTION - sDescripcion.Length);
                                }
                                else
                                {
                                    // A description that never entered the loop becomes the whole
                                    // line at the first-chunk width.
                                    line = CVarias.WhiteSpacesAtRight(sDescripcion, MAXLENGTH_TICKET_DESCRIPTION);
                                }
                            }
                            sDescripcion = line;
                            break;
                        case TipoTicket.PrescripcionesSinCredito:
                            // The next pickup date comes from whichever prescription object is
                            // present, PrescripcionObj first and PrescripcionObjV2 second. It is
                            // formatted as day/month/two-digit year and given width 10 for the
                            // P.Recogida column.
                            if (item.PrescripcionObj != null) { sFechaRecogida = CVarias.WhiteSpacesAtLeft(item.PrescripcionObj.fechaProximaRecogida.ToString("dd/MM/yy"), 10); }//primera posibilidad de recogida
                            else if (item.PrescripcionObjV2 != null) { sFechaRecogida = CVarias.WhiteSpacesAtLeft(item.PrescripcionObjV2.fechaProximaRecogida.ToString("dd/MM/yy"), 10); }//primera posibilidad de recogida
                            // This layout wraps at the long limit without any indent, because its
                            // rows carry no code or units before the description.
                            sDescripcion = item.DescripcionPrescrito;

                            while (sDescripcion.Length > MAXLENGTH_TICKET_LONG_DESCRIPTION)
                            {
                                if (index > 1)
                                {
                                    if (sDescripcion.Length >= MAXLENGTH_TICKET_LONG_DESCRIPTION)
                                    {
                                        line += sDescripcion.Substring(0, MAXLENGTH_TICKET_LONG_DESCRIPTION) + Environment.NewLine;
                                        sDescripcion = sDescripcion.Remove(0, MAXLENGTH_TICKET_LONG_DESCRIPTION);
                                    }
                                    else
                                    {
                                        line += CVarias.WhiteSpacesAtRight(sDescripcion, MAXLENGTH_TICKET_LONG_DESCRIPTION);
                                        sDescripcion = string.Empty;
                                    }
                                }
                                else
                                {
                                    line += sDescripcion.Substring(0, MAXLENGTH_TICKET_LONG_DESCRIPTION) + Environment.NewLine;
                                    sDescripcion = sDescripcion.Remove(0, MAXLENGTH_TICKET_LONG_DESCRIPTION);
                                }
                                index++;
                            }
                            // Same tail handling as the Prescripciones case, but with no indent
                            // before the last fragment.
                            if (sDescripcion.Length > 0)
                            {
                                if (index > 1)
                                {
                                    line += (sDescripcion.Length <= MAXLENGTH_TICKET_LONG_DESCRIPTION ? CVarias.WhiteSpacesAtRight(sDescripcion, MAXLENGTH_TICKET_LONG_DESCRIPTION) : sDescripcion.Substring(0, MAXLENGTH_TICKET_LONG_DESCRIPTION));
                                }
                                else
                                {
                                    line = CVarias.WhiteSpacesAtRight(sDescripcion, MAXLENGTH_TICKET_LONG_DESCRIPTION);
                                }
                            }
                            sDescripcion = line;
                            break;
                    }
                    /* añadimos la línea */
                    if (enumTipo == TipoTicket.Prescripciones)
                    {
                        // Prescriptions row: code, units and the formatted description, separated
                        // by single spaces. A wrapped description's continuation lines go out in
                        // this same append.
                        System.IO.File.AppendAllText(fileName, Environment.NewLine
                        + sCodigoNacional + " "
                        + sUdsAReintegrar + " "
                        + sDescripcion
                        );
                    }
                    else if (enumTipo == TipoTicket.Resguardo)
                    {
                        // The receipt row places the dispensed column, with its marker, between
                        // the prescribed code and the units.
                        System.IO.File.AppendAllText(fileName, Environment.NewLine
                        + sCodigoNacional + " "
                        + sCodigoNacionalDispensado + " "
                        + sUdsAReintegrar + " "
                        + sDescripcion
                        );
                    }
                    else if (enumTipo == TipoTicket.PrescripcionesSinCredito)
                    {
                        // The wrapped text is split on '\n' so the pickup date can be attached to
                        // its first line only. Any '\r' left from Environment.NewLine is stripped
                        // before each part is written on a new line.
                        var lines = sDescripcion.Split('\n');
                        for (int n = 0; n < lines.Length; n++)
                        {
                            if (n == 0)
                            {
                                // Example: a description wrapped into two chunks yields the first
                                // chunk followed by a space and the date, then the second chunk on
                                // its own line.
                                System.IO.File.AppendAllText(fileName, Environment.NewLine + lines[n].Replace("\r", "") + " " + sFechaRecogida);
                            }
                            else
                            {
                                System.IO.File.AppendAllText(fileName, Environment.NewLine + lines[n].Replace("\r", ""));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry carries the ticket type, group code and list size. The exception
                // is not rethrown, so the caller goes on, and the file keeps whatever lines were
                // appended before the failure.
                var aInfo = new string[]
                {
                    "Tipo de Ticket:" + enumTipo.ToString(),
                    "Código de Grupo:" + sCodigoGrupo,
                    "Nº de Recetas:" + lstPrescripciones.Count.ToString()
                };
                CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, string.Empty, "CrearLineasTicket", "Error inesperado al tratar de crear las líneas del Ticket para la impresión de Recetas.", aInfo, ex);
            }
        }

        /// <summary>
        /// Crea las líneas del ticket de impresión de prescripciones que se promocionarán a Resguardo, que son un porcentaje de las prescripciones
        /// que ficostrés tiene por pendientes (por cuestiones de performance), pero necesitamos tenerlas localmente en el resguardo para un reingreso de crédito local futuro
        /// </summary>
        /// <param name="lstPrescripciones">list<>lista de ventas asimiladas a devolución / anulación para crear las líneas de resguardo de devoluciones (y no pendientes de ingresar en la cuenta del paciente)
        /// y lista de PrescripcionesPendientes naturales para fundirla con el resto de devoluciones/anulaciones</param>
        public void CrearLineasResguardo(string sCodigoGrupo, List<FarmaticSale> VentasAnulaciones, List<CreditoPrescripcion> Pendientes)
        {
            try
            {
                // Builds a per-context file name from the default printer file: everything before
                // the first '.', then '_', the context hash code and '.txt'. Example:
                // 'C:\tickets\print.txt' with hash 42 gives 'C:\tickets\print_42.txt'. A path with
                // no dot makes Substring throw, which the catch logs before anything is written.
                var path = eRGenForms.GlobalProperties.PATH_DEFAULT_PRINTER_FILE.Substring(0, eRGenForms.GlobalProperties.PATH_DEFAULT_PRINTER_FILE.IndexOf('.')) + "_" + Context.HashCode + ".txt";

                var sUdsAReintegrar = string.Empty;
                var line = string.Empty;
                var index = 1;
                var length = 0;

                // Unlike CrearLineasTicket, the caption is preceded by two line breaks, and the
                // column header is always the receipt layout.
                if (!string.IsNullOrEmpty(sCodigoGrupo)) System.IO.File.AppendAllText(path, Printer.NEWLINE() + Printer.NEWLINE() + "Recetas del Codigo: '" + sCodigoGrupo + "'" + Printer.NEWLINE());
                System.IO.File.AppendAllText(path, Printer.NEWLINE() + "Prescrip Dispens  Uds Descripcion");
                System.IO.File.AppendAllText(path, Printer.NEWLINE() + "-------- -------- --- -----------");

                var sCodigoNacional = string.Empty;
                var sCodigoNacionalDispensado = string.Empty;
                var sDescripcion = string.Empty;

                // Sales are written first and pending prescriptions second, so both sources share
                // one column header in that order. A null list is skipped.
                if (VentasAnulaciones != null)
                {
                    foreach (FarmaticSale item in VentasAnulaciones)
                    {
                        // A sale always uses the dispensed units and description, with no fallback
                        // to the prescribed values.
                        sCodigoNacional = item.CodigoNacionalPrescrito;
                        sCodigoNacionalDispensado = item.CodigoNacionalDispensado;
                        sUdsAReintegrar = CVarias.WhiteSpacesAtLeft(item.UnidadesDispensado.ToString(), 3);
                        sDescripcion = item.DescripcionDispensado;

                        // Sales with zero units write no row.
                        if (!sUdsAReintegrar.Trim().Equals("0"))
                        {
                            // Blank marker when nothing different was dispensed, '* ' when the
                            // dispensed code differs from the prescribed one. The result gets
                            // width 8 for the Dispens column.
                            if (string.IsNullOrEmpty(sCodigoNacionalDispensado) || sCodigoNacional.Equals(sCodigoNacionalDispensado))
                                sCodigoNacionalDispensado = CVarias.WhiteSpacesAtRight("  " + sCodigoNacionalDispensado, 8);
                            else
                                sCodigoNacionalDispensado = CVarias.WhiteSpacesAtRight("* " + sCodigoNacionalDispensado, 8);

                            /* cod nacional */
                            sCodigoNacional = CVarias.WhiteSpacesAtLeft(sCodigoNacional, 8);

                            /* descripción */
                            line = string.Empty;
                            index = 1;
                            // Same wrapping as the receipt case of CrearLineasTicket: the first
                            // chunk up to MAXLENGTH_TICKET_DESCRIPTION, later chunks 40 characters
                            // each.
                            while (sDescripcion.Length > MAXLENGTH_TICKET_DESCRIPTION)
                            {
                                if (index > 1)
                                {
                                    if (sDescripcion.Length >= 40)
                                    {
                                        line += sDescripcion.Substring(0, 40) + Environment.NewLine;
                                        sDescripcion = sDescripcion.Remove(0, 40);
                                    }
                                    else
                                    {
                                        line += sDescripcion;
                                        sDescripcion = string.Empty;
                                    }
                                }
                                else
                                {
                                    line += sDescripcion.Substring(0, MAXLENGTH_TICKET_DESCRIPTION) + Environment.NewLine;
                                    sDescripcion = sDescripcion.Remove(0, MAXLENGTH_TICKET_DESCRIPTION);
                                }
                                index++;
                            }
                            if (sDescripcion.Length > 0)
                            {
                                if (index > 1)
                                {
                                    // The last fragment of a wrapped description is indented past
                                    // both codes, the units and three separators, then given width
                                    // 40.
                                    length = sCodigoNacional.Length + sCodigoNacionalDispensado.Length + sUdsAReintegrar.Length + 3;
                                    line += CVarias.WhiteSpacesAtLeft("", length) + CVarias.WhiteSpacesAtRight(sDescripcion, 40);
                                }
                                else
                                    line = CVarias.WhiteSpacesAtRight(sDescripcion, MAXLENGTH_TICKET_DESCRIPTION);
                            }
                            sDescripcion = line;

                            // Each sale becomes one append: the codes, units and formatted
                            // description joined by single spaces.
                            System.IO.File.AppendAllText(path, Environment.NewLine + sCodigoNacional + " " + sCodigoNacionalDispensado + " " + sUdsAReintegrar + " " + sDescripcion);
                        }
                    }
                }
                // Pending prescriptions are added only when the ImprimirPendientes setting is on.
                // Unlike sales, pending lines with zero units are not filtered out.
                if (Pendientes != null && Context.Configuracion.Parametros.ImprimirPendientes)
                {
                    foreach (CreditoPrescripcion item in Pendientes)
                    {
                        sCodigoNacional = item.CodigoPrescrito;
                        sCodigoNacionalDispensado = item.CodigoDispensado;
                        // Units and description come from the dispensed side when a dispensed code
                        // exists, otherwise from the prescribed side.
                        sUdsAReintegrar = string.IsNullOrEmpty(item.CodigoDispensado) ? CVarias.WhiteSpacesAtLeft(item.UnidadesPrescrito.ToString(), 3) : CVarias.WhiteSpacesAtLeft(item.UnidadesDispensado.ToString(), 3);
                        sDescripcion = !string.IsNullOrEmpty(item.CodigoDispensado) ? item.DescripcionDispensado : item.DescripcionPrescrito;

                        /* cod nacional dispensado */
                        if (string.IsNullOrEmpty(sCodigoNacionalDispensado) || sCodigoNacional.Equals(sCodigoNacionalDispensado))
                            sCodigoNacionalDispensado = CVarias.WhiteSpacesAtRight("  " + sCodigoNacionalDispensado, 8);
                        else
                            sCodigoNacionalDispensado = CVarias.WhiteSpacesAtRight("* " + sCodigoNacionalDispensado, 8);

                        /* cod nacional */
                        sCodigoNacional = CVarias.WhiteSpacesAtLeft(sCodigoNacional, 8);

                        /* descripción */
                        line = string.Empty;
                        index = 1;
                        // Same wrapping rule as for sales: a first chunk of
                        // MAXLENGTH_TICKET_DESCRIPTION, then 40-character chunks, then an indented
                        // tail.
                        while (sDescripcion.Length > MAXLENGTH_TICKET_DESCRIPTION)
                        {
                            if (index > 1)
                            {
                                if (sDescripcion.Length >= 40)
                                {
                                    line += sDescripcion.Substring(0, 40) + Environment.NewLine;
                                    sDescripcion = sDescripcion.Remove(0, 40);
                                }
                                else
                                {
                                    line += sDescripcion;
                                    sDescripcion = string.Empty;
                                }
                            }
                            else
                            {
                                line += sDescripcion.Substring(0, MAXLENGTH_TICKET_DESCRIPTION) + Environment.NewLine;
                                sDescripcion = sDescripcion.Remove(0, MAXLENGTH_TICKET_DESCRIPTION);
                            }
                            index++;
                        }
                        if (sDescripcion.Length > 0)
                        {
                            if (index > 1)
                            {
                                length = sCodigoNacional.Length + sCodigoNacionalDispensado.Length + sUdsAReintegrar.Length + 3;
                                line += CVarias.WhiteSpacesAtLeft("", length) + CVarias.WhiteSpacesAtRight(sDescripcion, 40);
                            }
                            else
                                line = CVarias.WhiteSpacesAtRight(sDescripcion, MAXLENGTH_TICKET_DESCRIPTION);
                        }
                        sDescripcion = line;

                        // Writes the pending row in the same four-column receipt layout as the
                        // sales above it.
                        System.IO.File.AppendAllText(path, Environment.NewLine + sCodigoNacional + " " + sCodigoNacionalDispensado + " " + sUdsAReintegrar + " " + sDescripcion);
                    }
                }
            }
            catch (Exception ex)
            {
                // Counts report 0 for a null list so that building the log entry does not itself
                // fail on it.
                var aInfo = new string[]
                {
                    "Código de Grupo:" + sCodigoGrupo,
                    "Nº de Ventas:" + (VentasAnulaciones != null ? VentasAnulaciones.Count.ToString() : "0"),
                    "Nº Prescripciones Pendientes:" + (Pendientes != null ? Pendientes.Count.ToString() : "0")
                };
                CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, string.Empty, "CrearLineasResguardo", "Error inesperado al tratar de crear las líneas del Ticket para la impresión de Recetas.", aInfo, ex);
            }
        }

        /// <summary>
        /// Crea el ticket de impresión del resguardo de ventas
        /// </summary>
        private bool CrearTicket(TipoTicket enumTipo, ModoImpresionExt enumModo, bool bShowDataPaciente, string fileName)
        {
            // Starts true and becomes false only in the catch, so the return value tells the
            // caller whether the whole header was written.
            var bResult = true;
            string sTipo = string.Empty;
            string sModo = string.Empty;
            string sFechaHora;
            string sPacienteCIP;
            string sPacienteNombre = string.Empty;
            string sPacienteRegimen = string.Empty;
            string sPaciente = string.Empty;
            try
            {
                /* tipo de impresión */
                switch (enumTipo)
                {
                    // Only Prescripciones and Resguardo have a title. Any other type leaves sTipo
                    // empty, and an empty title line is still written.
                    case TipoTicket.Prescripciones:
                        sTipo = "Prescripciones pendientes del Paciente";
                        break;

                    case TipoTicket.Resguardo:
                        sTipo = "Resguardo de ventas realizadas";
                        break;
                }
                /* modo de la impresión */
                switch (enumModo)
                {
                    // Modes without a case here, such as SinCredito or TodasConUnidades, leave
                    // sModo empty.
                    case ModoImpresionExt.Todas:
                        sModo = "Listado completo";
                        break;

                    case ModoImpresionExt.Seleccionadas:
                        sModo = "Seleccion de la lista cargada";
                        break;

                    case ModoImpresionExt.Preparadas:
                        sModo = "Recetas preparadas de la lista";
                        break;

                    case ModoImpresionExt.NoPreparadas:
                        sModo = "Recetas No preparadas de la lista";
                        break;
                }

                /* cabecera del ticket */
                sFechaHora = DateTime.Now.ToString("dd/MM/yyyy [HH:mm]");
                // A missing CIP is replaced by a notice that the patient's TSE card was not read,
                // so the patient block always has a first line. Name and regime are optional.
                sPacienteCIP = string.IsNullOrEmpty(Context.Configuracion.Paciente.CIP) ? "Tarjeta TSE del Paciente no leida." : Context.Configuracion.Paciente.CIP;
                sPacienteNombre = string.IsNullOrEmpty(Context.Configuracion.Paciente.Nombre) ? string.Empty : Context.Configuracion.Paciente.Nombre;
                sPacienteRegimen = string.IsNullOrEmpty(Context.Configuracion.Paciente.Regimen) ? string.Empty : Context.Configuracion.Paciente.Regimen;
                // Builds the multi-line patient block with Printer.NEWLINE() between its parts. An
                // empty name or regime adds no line.
                sPaciente = "Paciente atendido:" + Printer.NEWLINE();
                sPaciente = sPaciente + sPacienteCIP;
                sPaciente = sPaciente + (!string.IsNullOrEmpty(sPacienteNombre) ? Printer.NEWLINE() + sPacienteNombre : string.Empty);
                sPaciente = sPaciente + (!string.IsNullOrEmpty(sPacienteRegimen) ? Printer.NEWLINE() + "Regimen " + sPacienteRegimen : string.Empty);

                /* cab */
                System.IO.File.AppendAllText(fileName, Printer.NEWLINE());
                // SinCredito tickets begin with the pharmacy name, upper-cased, and its address,
                // both read by GetFarmaticParam through the configured connection string. A null
                // name makes ToUpper throw, which the catch turns into a false result.
                if (enumModo == ModoImpresionExt.SinCredito)
                {
                    string sName = Minetra.eRGenCommons.CBDFarmaticBase.GetFarmaticParam("Datos Farmacia", "FarmaciaNombre", this.Context.Configuracion.Parametros.CadenaConexionBD) as string;
                    string sAdress = Minetra.eRGenCommons.CBDFarmaticBase.GetFarmaticParam("Datos Farmacia", "FarmaciaDireccion", this.Context.Configuracion.Parametros.CadenaConexionBD) as string;
                    System.IO.File.AppendAllText(fileName, sName.ToUpper() + Printer.NEWLINE());
                    System.IO.File.AppendAllText(fileName, sAdress + Printer.NEWLINE());
                    System.IO.File.AppendAllText(fileName, Printer.NEWLINE());
                }
                // The date and time come from the local clock when the ticket is built.
                System.IO.File.AppendAllText(fileName, sFechaHora + Printer.NEWLINE());
                // The patient block is written only when bShowDataPaciente is true.
                if (bShowDataPaciente)
                {
                    System.IO.File.AppendAllText(fileName, sPaciente + Printer.NEWLINE());
                }
                System.IO.File.AppendAllText(fileName, Printer.NEWLINE() + sTipo + Printer.NEWLINE());
                // Receipts omit the mode line. Other types print it even when sModo is empty.
                if (enumTipo != TipoTicket.Resguardo)
                {
                    System.IO.File.AppendAllText(fileName, sModo + Printer.NEWLINE());
                }
            }
            catch (Exception ex)
            {
                // When false is returned, the file may already hold part of the header, since each
                // earlier append has already completed.
                bResult = false;
                var aInfo = new string[]
                {
                    "Tipo de Ticket:" + enumTipo.ToString(),
                    "Modo de Impresión:" + enumModo.ToString()
                };
                CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, string.Empty, "CrearTicket", "Error inesperado al tratar de crear el Ticket para impresión de Recetas.", aInfo, ex);
            }
            return bResult;
        }

        /// <summary>
        /// Crea el ticket de impresión del resguardo de ventas
        /// </summary>
        private List<CObjetoTicket.Cabeceras> CrearCabeceraTicket(TipoTicket enumTipo, ModoImpresionExt enumModo, bool bShowDataPaciente)
        {
            // Same content as CrearTicket, built as header entries instead of file text. Each
            // entry uses left alignment, medium font and the InBetween style, plus a final 0 or 1.
            // That value is 1 on the address, date, regime and mode entries and 0 on the others.
            var lstCabeceras = new List<CObjetoTicket.Cabeceras>();
            string sTipo = string.Empty;
            string sModo = string.Empty;
            string sFechaHora;
            string sPacienteCIP;
            string sPacienteNombre = string.Empty;
            string sPacienteRegimen = string.Empty;
            try
            {
                /* tipo de impresión */
                switch (enumTipo)
                {
                    case TipoTicket.Prescripciones:
                        sTipo = "Prescripciones pendientes del Paciente";
                        break;

                    case TipoTicket.Resguardo:
                        sTipo = "Resguardo de ventas realizadas";
                        break;
                }
                /* modo de la impresión */
                switch (enumModo)
                {
                    case ModoImpresionExt.Todas:
                        sModo = "Listado completo";
                        break;

                    case ModoImpresionExt.Seleccionadas:
                        sModo = "Seleccion de la lista cargada";
                        break;

                    case ModoImpresionExt.Preparadas:
                        sModo = "Recetas preparadas de la lista";
                        break;

                    case ModoImpresionExt.NoPreparadas:
                        sModo = "Recetas No preparadas de la lista";
                        break;
                }

                /* cabecera del ticket */
                sFechaHora = DateTime.Now.ToString("dd/MM/yyyy [HH:mm]");
                sPacienteCIP = string.IsNullOrEmpty(Context.Configuracion.Paciente.CIP) ? "Tarjeta TSE del Paciente no leida." : Context.Configuracion.Paciente.CIP;
                sPacienteNombre = string.IsNullOrEmpty(Context.Configuracion.Paciente.Nombre) ? string.Empty : Context.Configuracion.Paciente.Nombre;
                sPacienteRegimen = string.IsNullOrEmpty(Context.Configuracion.Paciente.Regimen) ? string.Empty : Context.Configuracion.Paciente.Regimen;

                // For SinCredito the pharmacy name and address become the first two entries, ahead
                // of the date.
                if (enumModo == ModoImpresionExt.SinCredito)
                {
                    string sName = Minetra.eRGenCommons.CBDFarmaticBase.GetFarmaticParam("Datos Farmacia", "FarmaciaNombre", this.Context.Configuracion.Parametros.CadenaConexionBD) as string;
                    string sAdress = Minetra.eRGenCommons.CBDFarmaticBase.GetFarmaticParam("Datos Farmacia", "FarmaciaDireccion", this.Context.Configuracion.Parametros.CadenaConexionBD) as string;
                    lstCabeceras.Add(new CObjetoTicket.Cabeceras(sName.ToUpper(), CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Medium, CObjetoTicket.FontStyle.InBetween, 0));
                    lstCabeceras.Add(new CObjetoTicket.Cabeceras(sAdress, CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Medium, CObjetoTicket.FontStyle.InBetween, 1));
                }
                // The date entry is always present and, without the pharmacy lines, is the first
                // entry.
                lstCabeceras.Add(new CObjetoTicket.Cabeceras(sFechaHora, CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Medium, CObjetoTicket.FontStyle.InBetween, 1));
                if (bShowDataPaciente)
                {
                    // The patient block is always the caption, the CIP or its not-read notice, the
                    // name when present, and then either the regime or an empty entry.
                    lstCabeceras.Add(new CObjetoTicket.Cabeceras("Paciente atendido:", CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Medium, CObjetoTicket.FontStyle.InBetween, 0));
                    lstCabeceras.Add(new CObjetoTicket.Cabeceras(sPacienteCIP, CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Medium, CObjetoTicket.FontStyle.InBetween, 0));
                    if (!string.IsNullOrEmpty(sPacienteNombre)) { lstCabeceras.Add(new CObjetoTicket.Cabeceras(sPacienteNombre, CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Medium, CObjetoTicket.FontStyle.InBetween, 0)); }
                    if (!string.IsNullOrEmpty(sPacienteRegimen)) { lstCabeceras.Add(new CObjetoTicket.Cabeceras("Regimen " + sPacienteRegimen, CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Medium, CObjetoTicket.FontStyle.InBetween, 1)); }
                    else { lstCabeceras.Add(new CObjetoTicket.Cabeceras("", CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Medium, CObjetoTicket.FontStyle.InBetween, 0)); }//si no hay regimen que mude el index del aligntext
                }
                // The title entry is always added, even when sTipo is empty for types other than
                // Prescripciones and Resguardo.
                lstCabeceras.Add(new CObjetoTicket.Cabeceras(sTipo, CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Medium, CObjetoTicket.FontStyle.InBetween, 0));
                // As in the text version, receipts get no mode entry.
                if (enumTipo != TipoTicket.Resguardo)
                {
                    lstCabeceras.Add(new CObjetoTicket.Cabeceras(sModo, CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Medium, CObjetoTicket.FontStyle.InBetween, 1));
                }
            }
            catch (Exception ex)
            {
                // On any failure the partly built list is dropped and null is returned, so callers
                // must check for null before using the headers.
                lstCabeceras = null;
                var aInfo = new string[]
                {
                    "Tipo de Ticket:" + enumTipo.ToString(),
                    "Modo de Impresión:" + enumModo.ToString()
                };
                CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, string.Empty, "CrearTicket", "Error inesperado al tratar de crear el Ticket para impresión de Recetas.", aInfo, ex);
            }
            return lstCabeceras;
        }
    }
}
