/*
 * Builds an HTML error report from one IECabecera and a list of IEInfo entries, writes it to
 * InformeError.html in the current working directory, and can mail that file as an HTML message.
 * GenerateHtml opens the file and writes head and body, calling WriteCabecera and then
 * WriteListInfo, which uses WriteErrorInfo and WriteParamInfo for each entry. All writing goes
 * through one HtmlTextWriter, where attributes added before RenderBeginTag land on that tag and
 * each RenderEndTag closes the most recently opened one, so begin and end calls must stay paired.
 * Send regenerates the file first and then reads it back as the mail body.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Net.Mail;
using System.IO;
using System.Net;

namespace valsaVia.Tools
{
    public class InformeError
    {
        /// <summary>
        /// Relative path, so the file lands in the process's current directory; each GenerateHtml
        /// overwrites it and Send reads the same file.
        /// </summary>
        private const string RutaFichero = @"./InformeError.html";

        private IECabecera _cabecera;
        private List<IEInfo> _info;

        #region Propiedades
        
        public IECabecera Cabecera
        {
            set { _cabecera = value; }
            get { return _cabecera; }
        }

        public List<IEInfo> Info
        {
            set { _info = value; }
            get { return _info; }
        }

        #endregion


        #region Métodos Privados
        /// <summary>
        /// Writes an H1 with Receta and a one-row bordered table with Version and Farmacia cells. A
        /// null Cabecera throws here, which GenerateHtml turns into false. Values go through
        /// WriteEncodedText, so characters such as &lt; or &amp; show literally.
        /// </summary>
        private static void WriteCabecera(HtmlTextWriter Html, IECabecera Cabecera)
        {
            Html.RenderBeginTag(HtmlTextWriterTag.H1);
            Html.WriteEncodedText("Receta: " + Cabecera.Receta);
            Html.RenderEndTag();

            Html.AddAttribute(HtmlTextWriterAttribute.Border, "1px");
            Html.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0px");
            Html.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            Html.RenderBeginTag(HtmlTextWriterTag.Table);

            Html.RenderBeginTag(HtmlTextWriterTag.Tr);
            Html.RenderBeginTag(HtmlTextWriterTag.Td);
            Html.WriteEncodedText("Versión: " + Cabecera.Version);
            Html.RenderEndTag();

            Html.RenderBeginTag(HtmlTextWriterTag.Td);
            Html.WriteEncodedText("Farmacia: " + Cabecera.Farmacia);
            Html.RenderEndTag();
            Html.RenderEndTag();

            Html.RenderEndTag();
        }

        /// <summary>
        /// Writes one bordered table per entry with up to three rows: a nested table with Clase and
        /// Funcion, the chain of exceptions, and the parameters when there are any. One break
        /// follows all entries; an empty list writes only that break, and a null list throws.
        /// </summary>
        private static void WriteListInfo(HtmlTextWriter Html, List<IEInfo> Listado)
        {
            foreach (IEInfo L in Listado)
            {
                Html.AddAttribute(HtmlTextWriterAttribute.Border, "1px");
                Html.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0px");
                Html.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                Html.RenderBeginTag(HtmlTextWriterTag.Table);

                Html.RenderBeginTag(HtmlTextWriterTag.Tr);
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                Html.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                Html.RenderBeginTag(HtmlTextWriterTag.Table);

                Html.RenderBeginTag(HtmlTextWriterTag.Tr);
                // Width 1 makes the label cell shrink to its text, so the value cell takes the
                // rest of the row.
                Html.AddAttribute(HtmlTextWriterAttribute.Width, "1");
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                Html.RenderBeginTag(HtmlTextWriterTag.B);
                Html.WriteEncodedText("Clase:");
                Html.RenderEndTag();
                Html.RenderEndTag();
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                Html.WriteEncodedText(L.Clase);
                Html.RenderEndTag();

                Html.AddAttribute(HtmlTextWriterAttribute.Width, "1");
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                Html.RenderBeginTag(HtmlTextWriterTag.B);
                Html.WriteEncodedText("Función:");
                Html.RenderEndTag();
                Html.RenderEndTag();
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                Html.WriteEncodedText(L.Funcion);
                Html.RenderEndTag();
                // This and the next three calls close the inner row, the nested table, the outer
                // cell and the outer row, matching the four tags opened for this row.
                Html.RenderEndTag();

                Html.RenderEndTag();
                Html.RenderEndTag(); 
                Html.RenderEndTag();

                Html.RenderBeginTag(HtmlTextWriterTag.Tr);
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                Html.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                Html.RenderBeginTag(HtmlTextWriterTag.Table);
                Html.RenderBeginTag(HtmlTextWriterTag.Caption);
                Html.WriteEncodedText("Listado de Errores");
                Html.RenderEndTag();
                // Writes nothing when IEException is null, leaving a table with only its caption.
                WriteErrorInfo(Html, L.IEException);
                Html.RenderEndTag();
                Html.RenderEndTag();  
                Html.RenderEndTag();

                // The parameters row is left out entirely when the list is empty.
                if (L.ListaParams.Count > 0)
                {
                    Html.RenderBeginTag(HtmlTextWriterTag.Tr);
                    Html.RenderBeginTag(HtmlTextWriterTag.Td);
                    Html.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                    Html.RenderBeginTag(HtmlTextWriterTag.Table);
                    Html.RenderBeginTag(HtmlTextWriterTag.Caption);
                    Html.WriteEncodedText("Listado de Parámetros");
                    Html.RenderEndTag();
                    foreach (IEParam P in L.ListaParams)
                    {
                        WriteParamInfo(Html, P);
                    }
                    Html.RenderEndTag();
                    Html.RenderEndTag();
                    Html.RenderEndTag();
                }

                // Closes the outermost table of this entry.
                Html.RenderEndTag();
            }

            Html.WriteBreak();
        }

        /// <summary>
        /// Writes one row per exception, outermost first, then recurses on InnerException until it
        /// is null; an exception wrapping one inner exception gives two rows in the caller's table.
        /// The message row is always written, while help link, source and trace rows appear only
        /// when non-empty.
        /// </summary>
        private static void WriteErrorInfo(HtmlTextWriter Html, Exception exc)
        {
            if (exc == null)
                return;

            Html.RenderBeginTag(HtmlTextWriterTag.Tr);
            Html.RenderBeginTag(HtmlTextWriterTag.Td);

            Html.AddAttribute(HtmlTextWriterAttribute.Border, "1px");
            Html.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0px");
            Html.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            Html.RenderBeginTag(HtmlTextWriterTag.Table);

            Html.RenderBeginTag(HtmlTextWriterTag.Tr);
            Html.RenderBeginTag(HtmlTextWriterTag.Td);
            // Write sends the markup unencoded, so the bold label renders as HTML, unlike the
            // values, which are encoded.
            Html.Write("<b>Mensaje:</b>");
            Html.RenderEndTag();
            Html.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            Html.RenderBeginTag(HtmlTextWriterTag.Td);
            Html.WriteEncodedText(exc.Message);
            Html.RenderEndTag();
            Html.RenderEndTag();

            if (!string.IsNullOrEmpty(exc.HelpLink))
            {
                Html.RenderBeginTag(HtmlTextWriterTag.Tr);
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                Html.Write("<b>Link de Ayuda:</b>");
                Html.RenderEndTag();
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                // Encoded as a URL rather than as text.
                Html.WriteEncodedUrl(exc.HelpLink);
                Html.RenderEndTag();
                Html.RenderEndTag();
            }

            if (!string.IsNullOrEmpty(exc.Source))
            {
                Html.RenderBeginTag(HtmlTextWriterTag.Tr);
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                Html.Write("<b>Origen:</b>");
                Html.RenderEndTag();
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                Html.WriteEncodedText(exc.Source);
                Html.RenderEndTag();
                Html.RenderEndTag();
            }

            if (!string.IsNullOrEmpty(exc.StackTrace))
            {
                Html.RenderBeginTag(HtmlTextWriterTag.Tr);
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                Html.Write("<b>Traza:</b>");
                Html.RenderEndTag();
                Html.RenderBeginTag(HtmlTextWriterTag.Td);
                Html.WriteEncodedText(exc.StackTrace);
                Html.RenderEndTag();
                Html.RenderEndTag();
            }

            // Closes the inner table, then the cell and row opened at the top.
            Html.RenderEndTag();
            Html.RenderEndTag();
            Html.RenderEndTag();

            WriteErrorInfo(Html, exc.InnerException);
        }

        /// <summary>
        /// The name gets a trailing colon unless it has one: "Receta" becomes "Receta:", and
        /// "Receta:" stays as is. For serialised values "&gt;&lt;" becomes "&gt; &lt;", so
        /// "&lt;a&gt;&lt;b&gt;1&lt;/b&gt;&lt;/a&gt;" turns into "&lt;a&gt; &lt;b&gt;1&lt;/b&gt;
        /// &lt;/a&gt;", giving the browser places to wrap; the XML is then encoded and shown as
        /// text. A null Nombre throws, which GenerateHtml reports as false.
        /// </summary>
        private static void WriteParamInfo(HtmlTextWriter Html, IEParam Param)
        {
            string Nombre = (Param.Nombre.EndsWith(":")) ? Param.Nombre : Param.Nombre + ":";
            string Valor = (Param.IsSerialized) ? Param.Valor.Replace("><", "> <") : Param.Valor;
            
            Html.AddAttribute(HtmlTextWriterAttribute.Border, "1px");
            Html.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0px");
            Html.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            Html.RenderBeginTag(HtmlTextWriterTag.Table);

            Html.RenderBeginTag(HtmlTextWriterTag.Tr);
            Html.RenderBeginTag(HtmlTextWriterTag.Td); 
            Html.RenderBeginTag(HtmlTextWriterTag.B);
            Html.WriteEncodedText(Nombre);
            Html.RenderEndTag(); 
            Html.RenderEndTag();   

            Html.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
            Html.RenderBeginTag(HtmlTextWriterTag.Td);
            Html.WriteEncodedText(Valor);
            Html.RenderEndTag();

            Html.RenderEndTag();
            Html.RenderEndTag(); 
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Envía a soporte el actual informe de error.
        /// </summary>
        /// <returns>Devuelve true si el envió fué satisfactorio</returns>
        public bool Send()
        {
            // Any failure while reading the file or sending, such as an unreachable server or bad
            // settings, is swallowed and reported only as false.
            try
            {
                // If generation fails, nothing is sent and false is returned.
                if (!this.GenerateHtml())
                    return false;

                SmtpClient smtpClient;
                string miCuentaEmail = "hotline@soporte.example";
                string fromAddress = "notificaciones@avisos.example";
                string Subject = "Notificación de Error en la receta: " +
                        Cabecera.Receta + " v:" + Cabecera.Version;

                // The reader is closed as soon as the file has been read.
                string Message;
                // Reads back the file GenerateHtml has just written, so the mail body is exactly
                // the saved report.
                using (StreamReader SR = new StreamReader(RutaFichero))
                {
                    Message = SR.ReadToEnd();
                }

                // The server comes from the program settings. By default it is port 587 with
                // EnableSsl, which uses STARTTLS, required by that server before it accepts
                // credentials.
                smtpClient = new SmtpClient(valsaVia.Properties.Settings.Default.ServidorSmtp);
                smtpClient.EnableSsl = valsaVia.Properties.Settings.Default.SmtpSsl;
                smtpClient.Port = valsaVia.Properties.Settings.Default.PuertoSmtp;
                // Must come before Credentials: setting UseDefaultCredentials replaces the
                // credentials, so the reverse order would leave none.
                smtpClient.UseDefaultCredentials = false;
                // Logs in with the sender account and the password kept in the program settings.
                smtpClient.Credentials = (ICredentialsByHost)new NetworkCredential("notificaciones@avisos.example", valsaVia.Properties.Settings.Default.ClaveSmtpInformes);

                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(fromAddress);
                mail.To.Add(miCuentaEmail);
                mail.Subject = Subject;
                mail.Body = Message;

                // The body is the whole HTML document, so the mail client renders the tables.
                mail.IsBodyHtml = true;
                mail.Priority = MailPriority.High;

                smtpClient.Send(mail);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Genera el informe y lo guarda en `InformeError.HTML´, 
        /// para después poder enviarlo a soporte.
        /// </summary>
        /// <returns>Devuelve true si la creación se ha realizado correctamente.</returns>
        public bool GenerateHtml()
        {
            // Delegates to the static overload with this instance.
            return GenerateHtml(this);
        }

        /// <summary>
        /// Función estática que genera la misma cosa que <see cref="InformeError.GenerateHtml()"/>
        /// </summary>
        /// <param name="Informe">Informe de error origen de donde se pasan los datos.</param>
        /// <returns>Devuelve true si la creación se ha realizado correctamente.</returns>
        public static bool GenerateHtml(InformeError Informe)
        {
            // Starts true and turns false only in the catch, so any exception while writing gives
            // false and may leave a partly written file.
            bool Resultado = true;
            HtmlTextWriter Html = null;
            System.IO.StreamWriter SW = null;

            try
            {
                System.IO.FileInfo FI = new System.IO.FileInfo(RutaFichero);
                // Creates the target folder if it does not exist, so a path into a new folder
                // still works.
                if (!System.IO.Directory.Exists(FI.Directory.FullName))
                {
                    System.IO.Directory.CreateDirectory(FI.Directory.FullName);
                }

                // Append is false, so any earlier report is truncated.
                SW = new System.IO.StreamWriter(FI.FullName, false);
                Html = new HtmlTextWriter(SW);

                Html.RenderBeginTag(HtmlTextWriterTag.Html);

                Html.AddAttribute(HtmlTextWriterAttribute.Title, "Informe de Error");
                Html.RenderBeginTag(HtmlTextWriterTag.Head);
                Html.RenderEndTag();

                Html.AddStyleAttribute(HtmlTextWriterStyle.MarginTop, "60px");
                Html.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, "65px");
                Html.AddStyleAttribute(HtmlTextWriterStyle.MarginBottom, "60px");
                Html.AddStyleAttribute(HtmlTextWriterStyle.MarginRight, "65px");
                Html.RenderBeginTag(HtmlTextWriterTag.Body);

                // Header first, then a break, then the entries; a null Cabecera or Info throws and
                // ends in the catch.
                WriteCabecera(Html, Informe.Cabecera);
                Html.WriteBreak();
                WriteListInfo(Html, Informe.Info);

                Html.RenderEndTag();
                Html.RenderEndTag();

            }
            catch
            {
                Resultado = false;
            }
            finally
            {
                // Closing the HtmlTextWriter also flushes and closes the StreamWriter beneath it,
                // so the later Close on SW has nothing left to do.
                if (Html != null) Html.Close();
                if (SW != null) SW.Close();
            }



            return Resultado;
        }

        #endregion

    }
}
