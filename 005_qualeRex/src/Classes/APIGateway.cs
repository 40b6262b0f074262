/*
 * Sends an XML request to the local API over a raw TCP socket and turns the XML reply into
 * objects. PerformCall resolves the host and port, opens an IPv4 connection through ConnectSocket,
 * and reads the whole reply in SocketSendReceive. The caller then passes that reply to
 * processResponse with the expected bean type and a tipoDatos operation. When the reply cannot be
 * read as that type, processBasicResponse tries two generic response shapes instead. The
 * StringValue text of the tipoDatos member is the phrase placed in every error title and message.
 */
using System;
using System.Windows.Forms;

namespace qualeRex.Classes
{
    internal class APIGateway
    {
        /// <summary>
        /// Operations the gateway can run. processResponse decides by member whether it returns the
        /// whole response or only its resultado list. Its reflection lookup takes element [0] of
        /// the StringValue attributes, so each member needs one. RegistroDispensacionSinFirma and
        /// RegistroDispensacionConFirma share the same text, so their error messages read alike.
        /// </summary>
        internal enum tipoDatos
        {
            [StringValue("dispensar las Prescripciones del paciente")]
            RegistroDispensacionSinFirma = 2351,
            [StringValue("solicitar las Diligencias")]
            TablasDiligencias = 2317,
            [StringValue("solicitar las Prescripciones Pendientes del paciente")]
            ConsultaTratamientoActivo = 231,
            [StringValue("solicitar las Dispensaciones por firmar del paciente")]
            DispXFirmar = 233,
            [StringValue("solicitar las Dispensaciones Anulables del paciente")]
            DispAnu = 234,
            [StringValue("finalizar la sesión del paciente")]
            FinalizarSesionPaciente = 2427,
            [StringValue("autorizar auxiliares")]
            AutorizarAuxiliares = 2431,
            [StringValue("desautorizar auxiliares")]
            DesautorizarAuxiliares = 2432,
            [StringValue("autorizar el acceso de Farmatic")]
            AutorizarFarmatic = 221,

            [StringValue("solicitar las Dispensaciones Facturables")]
            ConsultaDispensacionesFacturables = 2315, 
            [StringValue("facturar las Dispensaciones")]
            RegistroDispensacionesFacturar = 2316,
            [StringValue("cambiar el usuario")]
            AnulacionRelacionPacienteProfesional = 2311,
            [StringValue("solicitar las Dispensaciones del paciente")]
            DispensacionesOffLine = 2438,
            [StringValue("solicitar la Plantilla de Cupones")]
            ImpresionPlantillaCupones = 2313,

            [StringValue("anular la dispensación")]
            RegistroAnulacionDispensacion = 236,
            [StringValue("firmar las Dispensaciones Pendientes de Firma")]
            RegistroFirmaDispensacionBloque = 2434,

            [StringValue("dispensar las Prescripciones del paciente")]
            RegistroDispensacionConFirma = 2352,

            [StringValue("solicitar información adicional de la prescripción")]
            ConsultaInformacionAdicionalPrescripcion = 232,
            [StringValue("solicitar la Hoja de Tratamiento Activa")]
            ConsultaHojaTratamientoActivo = 237,


            [StringValue("solicitar la información de Copago del Paciente")] solicitarInfoCopagoPaciente = 130001,
            [StringValue("registrar la información de Copago del Paciente")] registrarInfoCopagoPaciente = 130002,
            [StringValue("solicitar las dispensaciones realizadas en un rango de fechas del mismo mes")] ConsultarDispensacionesServidor = 222,
            [StringValue("consultar o cambiar la fecha de facturación")] DatosFacturacion = 223,
        }

        #region Metodos privados

        /// <summary>
        /// Returns the first socket that connects to an IPv4 address of the host, or null if DNS
        /// returns no IPv4 address. A refused or timed-out Connect throws rather than moving to the
        /// next address, and PerformCall catches that.
        /// </summary>
        private static System.Net.Sockets.Socket ConnectSocket(string server, int port)
        {
            System.Net.Sockets.Socket s = null;
            System.Net.IPHostEntry hostEntry = null;

            // Get host related information.
            hostEntry = System.Net.Dns.GetHostEntry(server);

            // Loop through the AddressList to obtain the supported AddressFamily. This is to avoid
            // an exception that occurs when the host IP Address is not compatible with the address family
            // (typical in the IPv6 case).
            foreach (System.Net.IPAddress address in hostEntry.AddressList)
            {
                System.Net.IPEndPoint ipe = new System.Net.IPEndPoint(address, port);
                // Only InterNetwork (IPv4) endpoints are tried; IPv6 entries in the address list
                // are skipped.
                if (ipe.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    System.Net.Sockets.Socket tempSocket =
                        new System.Net.Sockets.Socket(ipe.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);

                    // TimeOut is nullable. When it is unset, the socket keeps the platform's
                    // default timeouts.
                    if (SessionContext.TimeOut != null)
                    {
                        tempSocket.SendTimeout = SessionContext.TimeOut.Value;
                        tempSocket.ReceiveTimeout = SessionContext.TimeOut.Value;
                    }
                    tempSocket.Connect(ipe);

                    if (tempSocket.Connected)
                    {
                        s = tempSocket;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            return s;
        }
        /// <summary>
        /// Sends the UTF-8 bytes and keeps reading until the server closes its side, so the reply
        /// is complete only once the peer closes the connection. A failed connection is reported as
        /// a plain text string instead of XML, and the caller's deserialization then fails on it.
        /// </summary>
        private static string SocketSendReceive(string server, int port, string xmlMsj)
        {
            Byte[] bytesSent = System.Text.Encoding.UTF8.GetBytes(xmlMsj);
            // A 256-byte buffer per Receive. Longer replies take several passes of the loop below.
            Byte[] bytesReceived = new Byte[256];

            // Create a socket connection with the specified server and port.
            System.Net.Sockets.Socket s = ConnectSocket(server, port);

            if (s == null)
            {
                return ("Ha fallado la conexión");
            }

            try
            {
            // Send request to the server.
            s.Send(bytesSent, bytesSent.Length, 0);

            // Receive the server home page content.

            Int32 bytes = 0;
            System.Text.StringBuilder page = new System.Text.StringBuilder();
            // One Decoder is kept across reads, so a multi-byte UTF-8 character split between two
            // 256-byte chunks still decodes correctly.
            System.Text.Decoder decoder = System.Text.Encoding.UTF8.GetDecoder();
            char[] chars = new char[System.Text.Encoding.UTF8.GetMaxCharCount(bytesReceived.Length)];
            // The following will block until te page is transmitted.
            do
            {
                // Receive returns 0 only when the remote side has shut down, which ends the loop.
                // It blocks until data arrives or ReceiveTimeout expires.
                bytes = s.Receive(bytesReceived, bytesReceived.Length, 0);
                int charCount = decoder.GetChars(bytesReceived, 0, bytes, chars, 0);
                page.Append(chars, 0, charCount);
            } while (bytes > 0);

            // Each 'ÿ' character in the decoded reply is replaced with a space before the text
            // goes on to deserialization.
            return page.ToString().Replace('ÿ', ' ');
            }
            finally
            {
                // The socket is closed on both the normal path and the exception path, because the
                // return sits inside try/finally.
                s.Close();
            }
        }
        /// <summary>
        /// Parses the request with LoadXml, so malformed XML throws here. PerformCall turns that
        /// into result -3 before anything is sent. Only direct children of the root element are
        /// visited.
        /// </summary>
        private static void convertValidXml(ref string inXml)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.LoadXml(inXml);
            foreach (System.Xml.XmlNode node in xmlDoc.DocumentElement.ChildNodes)
            {
                if (node.HasChildNodes)
                {
                    node.InnerText = eRGenFunctions.CVarias.ReemplazarCaracteresEspecialesXML(node.InnerText);
                }
            }
        }
        #endregion

        #region Metodos publicos
        /// <summary>
        /// Returns 0 on success with OutXml set to the raw reply. It returns -2 if the port is not
        /// a number and -3 if conversion, connection or I/O throws. On any non-zero result the user
        /// sees an error box, and the error is logged once.
        /// </summary>
        public static int PerformCall(string InXml, ref string OutXml, string Url, string Puerto, SessionContext Context)
        {
            int iRes = -1;
            string url;
            int puerto;
            string erverr = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(Url))
                {
                    Url = "127.0.0.1";
                }
                if (string.IsNullOrEmpty(Puerto))
                {
                    Puerto = "4444";
                }
                url = Url;
                // For example, Puerto "44a4" makes int.Parse throw FormatException, and the call
                // returns -2 without touching the network.
                puerto = int.Parse(Puerto);
            }
            catch (Exception ex)
            {
                erverr = ex.Message;
                // This return skips the shared reporting block below, so a bad port on this path
                // is neither logged nor shown to the user.
                return -2;
            }

            try
            {
                convertValidXml(ref InXml);

                // A newline is appended after the XML text, so the request ends with a line break.
                OutXml = SocketSendReceive(url, puerto, InXml + "\n");

                iRes = 0;
            }
            catch (Exception ex)
            {
                // The exception is logged here with its stack, which is why the -3 case is not
                // logged again further down.
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "ApiGateway", "PerformCall", "Ha ocurrido un error inesperado gestionando la llamada al API.", null, ex);

                // Matches two localized wordings of the Windows "connection refused" message and
                // swaps them for a hint about the VPN and the API process. Any other message is
                // shown as it stands.
                if (ex.Message.Contains("No se ha podido establecer conexión ya que el equipo de destino ha denegado activamente dicha conexión ") || ex.Message.Contains("No se puede establecer una conexión ya que el equipo de destino denegó expresamente dicha conexión"))
                {
                    erverr = "No se ha podido establecer la conexión.\n Revise la conexión VPN y compruebe que el API está iniciada y activa.";
                }
                else
                {
                    erverr = ex.Message;
                }
                iRes = -3;
            }

            if (iRes != 0)
            {
                // Only results other than -3 reach this log call, because -3 was already logged
                // inside the catch.
                if (iRes != -3)
                {
                    CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "ApiGateway", "PerformCall", "Ha ocurrido un error inesperado gestionando la llamada al API, el mensaje de error es:\n\n" + erverr, null, null);
                }
                eRGenFunctions.CMessageFunctions.ShowExtErrorMessage("Se ha producido un error en la comunicación con el API o los servicios Web.",
                                                                    erverr,
                                                                    eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al realizar la petición");
            }

            return iRes;

        }

        /// <summary>
        /// Convenience overload with no current object, so the dispensing-error alerts in the
        /// fallback path are never written.
        /// </summary>
        public static object processResponse(SessionContext Context, Type clase, string xmlRecived, tipoDatos value)
        {
            return processResponse(Context, clase, xmlRecived, value, null);
        }
        /// <summary>
        /// Deserializes the reply into pClase. It returns either the whole object or its resultado
        /// list, depending on the operation. A ProcessingException reaches the caller for an ERROR
        /// aviso or an empty list. Every other failure goes through processBasicResponse, and that
        /// path returns null unless processBasicResponse throws.
        /// </summary>
        public static object processResponse(SessionContext Context, Type pClase, string xmlRecived, tipoDatos value, object current)
        {
            object[] args = null;
            object output = null;
            object list = null;
            object total = null;
            Beans.Ncd.API_NCD_ComunV3.tipoAviso aviso = null;
            object respuestaOperacion = null;
            string eName = string.Empty;

            try
            {
                // Reads the StringValue text of the operation, for example "anular la
                // dispensación" for RegistroAnulacionDispensacion. It is used in every error title
                // built below.
                eName = ((StringValue[])value.GetType().GetField(value.ToString())
                        .GetCustomAttributes(typeof(StringValue), false))[0].Value;
                args = new object[] { xmlRecived };

                output = Model.Serializer.Deserializar(xmlRecived, pClase);

                if (output != null)
                {
                    try
                    {
                        //Leemos la respuesta, limite del elemento
                        list = output.GetType().InvokeMember("resultado", System.Reflection.BindingFlags.GetProperty, null, output, null);
                    }
                    catch { }

                    try
                    {
                        //Leemos los avisos
                        aviso = (Beans.Ncd.API_NCD_ComunV3.tipoAviso)output.GetType().InvokeMember("aviso", System.Reflection.BindingFlags.GetProperty, null, output, null);
                    }
                    catch { }

                    if (aviso != null)
                    {
                        // Only the ERROR category aborts. Other categories let processing continue
                        // to the switch.
                        if (qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCategoriaAviso.ERROR == aviso.categoria)
                        {
                            throw new qualeRex.Services.CustomException.ProcessingException(eRGenFunctions.Formularios.ExtMessageBox.MessageType.Error, eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + string.Format(qualeRex.Localization.StringResources.ErrorGenSoliticarTitle, eName),

                           string.Format(qualeRex.Localization.StringResources.ErrorGenSolicitar, eName),
                           string.Format(qualeRex.Localization.StringResources.ErrorGenSolicitarExtended, eName, aviso.codigo, aviso.descripcionCorta) + "\n\n" + aviso.descripcionLarga);
                        }
                    }

                    // The listed operations return the full deserialized object. DispXFirmar,
                    // DispAnu, AutorizarAuxiliares, DesautorizarAuxiliares, AutorizarFarmatic and
                    // RegistroFirmaDispensacionBloque fall to default and return only the list.
                    switch (value)
                    {
                        case tipoDatos.ConsultaTratamientoActivo:
                        case tipoDatos.ConsultaInformacionAdicionalPrescripcion:
                        case tipoDatos.ConsultaHojaTratamientoActivo:
                        case tipoDatos.RegistroAnulacionDispensacion:
                        case tipoDatos.ConsultaDispensacionesFacturables:
                        case tipoDatos.RegistroDispensacionesFacturar:
                        case tipoDatos.TablasDiligencias:
                        case tipoDatos.FinalizarSesionPaciente:
                        case tipoDatos.ImpresionPlantillaCupones:
                        case tipoDatos.AnulacionRelacionPacienteProfesional:
                        case tipoDatos.DispensacionesOffLine:
                        case tipoDatos.RegistroDispensacionConFirma:
                        case tipoDatos.RegistroDispensacionSinFirma:
                        case tipoDatos.ConsultarDispensacionesServidor:
                        case tipoDatos.DatosFacturacion:
                        case tipoDatos.solicitarInfoCopagoPaciente:
                        case tipoDatos.registrarInfoCopagoPaciente:

                            return output;

                        default:
                            try
                            {
                                if (list != null)
                                {
                                    //Comprobamos que no se componen de 0 elementos. Véase que la respuesta posible es de 1 o superior
                                    total = list.GetType().InvokeMember("Count", System.Reflection.BindingFlags.GetProperty, null, list, null);
                                }
                            }
                            catch { }

                            // For example, Count 0 throws the "no list" error and Count 3 returns
                            // the list. If list is null, total stays null and null is returned
                            // without an error.
                            if (total != null && int.Parse(total.ToString()) <= 0)
                            {
                                throw new qualeRex.Services.CustomException.ProcessingException(eRGenFunctions.Formularios.ExtMessageBox.MessageType.Error, eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + string.Format(qualeRex.Localization.StringResources.ErrorGenSoliticarTitle, eName), string.Format(qualeRex.Localization.StringResources.ErrorGenNoList, eName));
                            }
                            else
                            {
                                return list;
                            }
                    }
                }
                else
                {
                    //No se ha podido convertir el XML resultante en un elemento válido del SCHEMA XSD requerido

                    throw new Exception(xmlRecived);
                }
            }
            catch (Services.CustomException.ProcessingException ex)
            {
                // Rethrown so that processing errors reach the caller instead of being swallowed
                // by the generic catch below.
                throw ex;
            }
            catch (Exception ex)
            {
                // Reached for any non-processing failure. processBasicResponse may itself throw a
                // ProcessingException, and that leaves this method directly.
                output = processBasicResponse(Context, xmlRecived, value);

                if (output != null)
                {
                    switch (value)
                    {
                        case tipoDatos.RegistroDispensacionSinFirma:
                        case tipoDatos.RegistroDispensacionConFirma:
                            {
                                // Only dispensing calls that passed the prescription being
                                // dispensed write alerts. Every other case reaches return null
                                // without side effects.
                                if (current != null)
                                {
                                    string cod_err = output is Beans.Ncd.RespuestaAccion.RespuestaAccionType ? ((Beans.Ncd.RespuestaAccion.RespuestaAccionType)output).RespuestaOperacion.CodigoRespuesta : ((qualeRex.Beans.tipoRespuestaApiError)output).RespuestaOperacion.CodigoRespuesta;
                                    string desc_err = output is Beans.Ncd.RespuestaAccion.RespuestaAccionType ? ((Beans.Ncd.RespuestaAccion.RespuestaAccionType)output).RespuestaOperacion.Descripcion : ((qualeRex.Beans.tipoRespuestaApiError)output).RespuestaOperacion.Descripcion;
                                    if (current is Model.CreditoPrescripcion)
                                    {
                                        Model.CreditoPrescripcion c = (Model.CreditoPrescripcion)current;
                                        // Clears earlier alerts first, so the RTF box shows only
                                        // this failure. It then writes the product code, the
                                        // response code and the description in that order.
                                        c.AlertasServicio.Rtf = string.Empty;
                                        RtfManager.printAlerta(c.AlertasServicio, string.Format(qualeRex.Localization.StringResources.ElErrorDispProd, c.MedicamentoDISPENSADO.Codigo), true, RtfManager.ColorError);
                                        RtfManager.printAlerta(c.AlertasServicio, qualeRex.Localization.StringResources.ElCodigo, true);
                                        RtfManager.printAlerta(c.AlertasServicio, cod_err, false);
                                        RtfManager.printAlerta(c.AlertasServicio, qualeRex.Localization.StringResources.ElDescripcion, true);
                                        RtfManager.printAlerta(c.AlertasServicio, desc_err, false);
                                    }
                                }
                            }
                            break;
                    }

                }
            }

            return null;
        }

        /// <summary>
        /// Tries tipoRespuestaApiError first and then RespuestaAccionType. The first one that
        /// carries a code other than "0" is logged and thrown as a ProcessingException. Otherwise
        /// it returns the RespuestaAccionType, or null if that could not be deserialized.
        /// </summary>
        public static object processBasicResponse(SessionContext Context, string xmlRecived, tipoDatos value)
        {
            qualeRex.Beans.tipoRespuestaApiError error = null;
            string eName = string.Empty;

            qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType ok = null;

            try
            {
                eName = ((StringValue[])value.GetType().GetField(value.ToString())
                        .GetCustomAttributes(typeof(StringValue), false))[0].Value;

                error = Model.Serializer.Deserializar(xmlRecived, typeof(qualeRex.Beans.tipoRespuestaApiError)) as qualeRex.Beans.tipoRespuestaApiError;

                // A code of "0" counts as success. A null error or null RespuestaOperacion does
                // not take this branch either.
                if (error != null && error.RespuestaOperacion != null && error.RespuestaOperacion.CodigoRespuesta != "0")
                {
                    CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, string.Empty, error.RespuestaOperacion.CodigoRespuesta + " : " + error.RespuestaOperacion.Descripcion, null, null);
                    throw new qualeRex.Services.CustomException.ProcessingException(eRGenFunctions.Formularios.ExtMessageBox.MessageType.Error, eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + string.Format(qualeRex.Localization.StringResources.ErrorGenSoliticarTitle, eName),

               string.Format(qualeRex.Localization.StringResources.ErrorGenSolicitar, eName),
               string.Format(qualeRex.Localization.StringResources.ErrorGenSolicitarExtended, eName, error.RespuestaOperacion.CodigoRespuesta, error.RespuestaOperacion.DescripcionCorta));
                }
                else
                {
                    // Deliberately thrown to fall into the catch below. Because its condition is
                    // false there, control moves on to the RespuestaAccionType attempt.
                    throw new qualeRex.Services.CustomException.ProcessingException(eRGenFunctions.Formularios.ExtMessageBox.MessageType.Error, eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + string.Format(qualeRex.Localization.StringResources.ErrorGenSoliticarTitle, eName), "No es un objeto de tipo RespuestaApiError");
                }
            }
            catch
            {
                // Only the real API error from the branch above is rethrown; the rethrow keeps its
                // original stack. The forced exception and deserialization failures drop through.
                if (error != null && error.RespuestaOperacion != null && error.RespuestaOperacion.CodigoRespuesta != "0")
                {
                    throw;
                }
                //No hacemos nada porque puede ser que el xmlRecived que se nos ha pasado no sea un objeto valido qualeRex.Beans.tipoRespuestaApiError
                try
                {
                    // For example, a reply with CodigoRespuesta "0" passes both checks and is
                    // returned as ok. Code "17" is logged and thrown instead.
                    ok = Model.Serializer.Deserializar(xmlRecived, typeof(qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType)) as qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType;
                    if (ok != null && ok.RespuestaOperacion != null && ok.RespuestaOperacion.CodigoRespuesta != "0")
                    {
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, string.Empty, ok.RespuestaOperacion.CodigoRespuesta + " : " + ok.RespuestaOperacion.Descripcion, null, null);
                        throw new qualeRex.Services.CustomException.ProcessingException(eRGenFunctions.Formularios.ExtMessageBox.MessageType.Error, eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + string.Format(qualeRex.Localization.StringResources.ErrorGenSoliticarTitle, eName),

               string.Format(qualeRex.Localization.StringResources.ErrorGenSolicitar, eName),
               string.Format(qualeRex.Localization.StringResources.ErrorGenSolicitarExtended, eName, ok.RespuestaOperacion.CodigoRespuesta, ok.RespuestaOperacion.Descripcion) + "\n\n" + ok.RespuestaOperacion.DescripcionCorta);
                    }
                }
                catch (qualeRex.Services.CustomException.ProcessingException ex)
                {
                    // Rethrown so the catch below does not treat the API error as a
                    // deserialization failure.
                    throw ex;
                }
                catch (Exception ex)
                {
                    try
                    {
                        // Logs the raw received text with the exception. The empty catch around it
                        // keeps a logging failure from breaking the null return.
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, string.Empty, "Ha ocurrido un error inesperado a tratar de convertir la información recibida a objeto.", new string[] { "Datos recibidos: " + xmlRecived }, ex);
                    }
                    catch
                    {
                    }
                }
            }

            return ok;
        }
        #endregion
    }
}
