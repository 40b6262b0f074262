/*
 * Serves canned replies for offline tests of the prescription service. Each method fills a ref
 * string with reply XML and returns 0, or shows an error dialog and returns -2. Most methods read
 * a fixed file under the common application data folder, resolved by getPath, and hand back its
 * markup. The registration, session close and treatment sheet calls instead build reply objects in
 * memory and turn them into XML with Serializer.Serializar. The copay registration call is the
 * only one that writes: it lowers the balance in the patient copay file and saves it, so later
 * copay reads see the new balance.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using qualeRex.Beans.Ncd;
using qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2;
using eRGenFunctions;

namespace qualeRex.Model
{
    /// <summary>
    /// Holds only static methods and constants and keeps no fields, so calls can be made in any
    /// order. The only state carried from one call to the next is the content of the copay file.
    /// </summary>
    class Offline
    {
        #region Constants

        /// <summary>
        /// Every path below is relative and starts with a backslash, so getPath can append it as
        /// is; each reading method uses one of them.
        /// </summary>
        private const string OFFLINE_PRESCRIPCIONES = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuestaPrescripcionesOfflineGallania.xml";
        private const string OFFLINE_PRESCRIPCIONES_V2 = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuestaPrescripcionesOfflineGallania_v2.xml";
        private const string OFFLINE_PRESCRIPCIONES_VX = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuestaPrescripcionesOfflineGallania_vX.xml";
        private const string OFFLINE_DILIGENCIAS = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuestaDiligencias.xml";
        private const string OFFLINE_DISPENSACIONES_PENDIENTES_FIRMA = "\\Farmatic\\eRecetaGallania\\OFFLINE\\repuestaGetDispensacionesPentientesFirma.xml";
        private const string OFFLINE_GET_DISPENSACIONES = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuestaGetDispensaciones.xml";
        private const string OFFLINE_DISPENSACIONES_ANULABLES = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuestaGetDispensacionesAnulables.xml";
        private const string OFFLINE_DISPENSACIONES_FACTURABLES = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuestaGetDispensacionesFacturables.xml";
        /// <summary>
        /// Shared by the copay read and the copay registration methods; registration rewrites this
        /// file, so its content changes from run to run.
        /// </summary>
        private const string OFFLINE_COPAGO_PACIENTE = "\\Farmatic\\eRecetaGallania\\OFFLINE\\CopagoVascoPaciente.xml";
        private const string OFFLINE_DETALLE_PRESCRIPCION = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuesaConsultarInformacionAdicionalPrescripcion.xml";
        private const string OFFLINE_DISPENSACIONES_SERVIDOR = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuestaDispensacionesServidor.xml";
        private const string OFFLINE_DISPENSACIONES_SERVIDOR_V4 = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuestaDispensacionesServidor_v4.xml";
        private const string OFFLINE_REGISTRO_DISPENSACION_V2 = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuestaRegistroDispensacion_v2.xml";
        private const string OFFLINE_REGISTRO_DISPENSACION_V3 = "\\Farmatic\\eRecetaGallania\\OFFLINE\\respuestaRegistroDispensacion_v3.xml";

        /// <summary>
        /// A PDF rather than XML; it is read as raw bytes and wrapped in a serialized reply.
        /// </summary>
        private const string OFFLINE_HTA = "\\Farmatic\\eRecetaGallania\\OFFLINE\\PV_HTA.pdf";
        /// <summary>
        /// Only a file name prefix: the prescription id and .xml are appended, so id 1234 resolves
        /// to ...\OFFLINE\DispensacionesPrescripcion_1234.xml.
        /// </summary>
        private const string OFFLINE_DISPENSACIONES_PRESCRIPCION = "\\Farmatic\\eRecetaGallania\\OFFLINE\\DispensacionesPrescripcion_";
        /// <summary>
        /// Prepends the machine-wide common application data folder to one of the relative paths
        /// above. Every constant starts with a backslash, so plain concatenation yields a valid
        /// path, for example the ProgramData folder followed by
        /// \Farmatic\eRecetaGallania\OFFLINE\PV_HTA.pdf.
        /// </summary>
        private static string getPath(string file)
        {
            string fileAux = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + file;
            return fileAux;
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Returns the stored list of cancellable dispensations. OutXML is assigned only on
        /// success, so after -2 the caller's value is left as it was.
        /// </summary>
        public static int LoadOfflineResult_RecuperarDispensacionesAnulables(ref string OutXML)
        {
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                // Loading through XmlDocument parses the file, so a missing or malformed file
                // throws and ends in the catch below. OutXML then receives the document's markup
                // rather than the file's raw text.
                xmlFile.Load(getPath(OFFLINE_DISPENSACIONES_ANULABLES));

                OutXML = xmlFile.InnerXml;
            }
            catch (Exception ex)
            {
                // The dialog shows a short message plus the exception text; the caller itself only
                // gets -2.
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar las dispensaciones anulables de manera Offline.",
                    "Al tratar de cargar las dispensaciones anulables Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Same load-and-return pattern as the cancellable list, pointed at the file of
        /// dispensations pending signature; the error texts shown are the ones used by that method.
        /// </summary>
        public static int LoadOfflineResult_RecuperarDispensacionesPendientesFirma(ref string OutXML)
        {
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                xmlFile.Load(getPath(OFFLINE_DISPENSACIONES_PENDIENTES_FIRMA));

                OutXML = xmlFile.InnerXml;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar las dispensaciones anulables de manera Offline.",
                    "Al tratar de cargar las dispensaciones anulables Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Same load-and-return pattern, reading the billable dispensations file.
        /// </summary>
        public static int LoadOfflineResult_RecuperarDispensacionesFacturables(ref string OutXML)
        {
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                xmlFile.Load(getPath(OFFLINE_DISPENSACIONES_FACTURABLES));

                OutXML = xmlFile.InnerXml;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar las dispensaciones anulables de manera Offline.",
                    "Al tratar de cargar las dispensaciones anulables Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Same load-and-return pattern, reading the general dispensation query reply.
        /// </summary>
        public static int LoadOfflineResult_RecuperarDispensacionesDetalle(ref string OutXML)
        {
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                xmlFile.Load(getPath(OFFLINE_GET_DISPENSACIONES));

                OutXML = xmlFile.InnerXml;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar las dispensaciones de manera Offline.",
                    "Al tratar de cargar las dispensaciones Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }


        /// <summary>
        /// Same load-and-return pattern for the proceedings file, returned through sXMLOut.
        /// </summary>
        public static int LoadOfflineResult_RecuperarDiligencias(ref string sXMLOut)
        {
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                xmlFile.Load(getPath(OFFLINE_DILIGENCIAS));

                sXMLOut = xmlFile.InnerXml;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar las diligencias de manera Offline.",
                    "Al tratar de cargar las diligencias Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Deserializes the block registration request and builds a success reply with one result
        /// per requested dispensation. The caller is then handed the contents of the stored v2
        /// reply file in place of that reply.
        /// </summary>
        public static int LoadOfflineResult_RegistroDispensacionesV2(string inXml, ref string OutXML)
        {
            try
            {
                // The as cast yields null when the result is not this request type;
                // peticion.dispensacion then throws, and the catch turns that into -2.
                PeticionRegistroDispensacionSinFirma peticion = Serializer.Deserializar(inXml, typeof(PeticionRegistroDispensacionSinFirma)) as PeticionRegistroDispensacionSinFirma;
                qualeRex.Beans.Ncd.RespuestaRegistroDispensacionSinFirmaV2.RespuestaRegistroDispensacionSinFirma respuesta = new qualeRex.Beans.Ncd.RespuestaRegistroDispensacionSinFirmaV2.RespuestaRegistroDispensacionSinFirma();
                respuesta.resultado = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoRegistroDispensacion();
                respuesta.resultado.registroDispensacion = new List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoDispensacion>();
                respuesta.resultado.registroCopago = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoRegistroCopago();
                // Both copay balances are reported as zero, so this offline reply never moves a
                // balance.
                respuesta.resultado.registroCopago.nuevoSaldoFarmacia = 0;
                respuesta.resultado.registroCopago.nuevoSaldoPaciente = 0;
                respuesta.aviso = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso();
                // A fixed success notice is attached whatever the request contains.
                respuesta.aviso.categoria = qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCategoriaAviso.EXITO;
                respuesta.aviso.codigo = "NE0000";
                respuesta.aviso.descripcionCorta = "Eragiketa behar bezala gauzatu da";
                respuesta.aviso.descripcionLarga = "Eragiketa behar bezala gauzatu da";

                // One result per requested dispensation, in request order, each keeping its credit
                // id so results can be matched to requests; an empty list gives a reply with no
                // results.
                foreach (PeticionRegistroDispensacionSinFirmaDispensacion peticionDispensacion in peticion.dispensacion)
                {
                    qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoDispensacion dispensacion = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoDispensacion();
                    dispensacion.idCredito = peticionDispensacion.idCredito;
                    // The dispensation id is the current clock tick count written as a decimal
                    // string, not a value taken from the request.
                    dispensacion.idDispensacion = DateTime.Now.Ticks.ToString();
                    respuesta.resultado.registroDispensacion.Add(dispensacion);
                }
                OutXML = Serializer.Serializar(respuesta);
                // The file text, read without parsing, replaces the serialized reply from the
                // previous line, so that reply only has to serialize without error. A missing file
                // throws and returns -2.
                OutXML = File.ReadAllText(getPath(OFFLINE_REGISTRO_DISPENSACION_V2));
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar la respuesta del registro de las dispensaciones en bloque de manera Offline.",
                    "Al tratar de cargar la respuesta del registro de dispensaciones en bloque Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// Builds a fixed rejection reply by string concatenation. The top-level notice carries
        /// AREG01, and the single result, for the given credit, carries EREG09. Returning 0 only
        /// means the string was built; the reply itself reports the dispensing as not registered,
        /// so callers must read its notices to learn the outcome.
        /// </summary>
        public static int LoadOfflineResult_RegistroDispensaciones(CreditoPrescripcion credito, ref string OutXML)
        {
            string respuesta = string.Empty;
            try
            {
                respuesta = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><n1:RespuestaRegistroDispensacionSinFirma xmlns:n1=\"http://NCD/eRezeta/request/RespuestaRegistroDispensacionSinFirma/v1_0\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"RespuestaRegistroDispensacionSinFirma_1.0.xsd\">";
                respuesta += "<aviso><categoria>ERROR</categoria><codigo>AREG01</codigo><descripcionCorta>No se han podido registrar todas las dispensaciones</descripcionCorta><descripcionLarga>Verificar los avisos y mensajes de validación de cada resultado de dispensación   (logRef=####)</descripcionLarga></aviso>";
                // The credit id is the only variable part of the reply; a null credito throws on
                // this access and ends in -2.
                respuesta += "<resultado><registroDispensacion><idCredito>" + credito.IdCredito + "</idCredito>";                
                respuesta += "<aviso><categoria>ERROR</categoria><codigo>EREG09</codigo><descripcionCorta>No es posible dispensar, verifique los datos enviados</descripcionCorta><descripcionLarga>[20162721549671].Es posible que se esté superando el límite de la duración del envase</descripcionLarga></aviso></registroDispensacion></resultado></n1:RespuestaRegistroDispensacionSinFirma>";
                OutXML = respuesta;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de dispensar de manera Offline.",
                    "Al tratar de dispensar Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// Builds the same in-memory success reply as the v2 variant, using the v3 request and
        /// reply types. Here the serialized reply is what the caller receives, and no file is read.
        /// </summary>
        public static int LoadOfflineResult_RegistroDispensacionesV3(string inXml, ref string OutXML)
        {
            try
            {
                qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV3.PeticionRegistroDispensacionSinFirma peticion = Serializer.Deserializar(inXml, typeof(qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV3.PeticionRegistroDispensacionSinFirma)) as qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV3.PeticionRegistroDispensacionSinFirma;
                qualeRex.Beans.Ncd.RespuestaRegistroDispensacionSinFirmaV3.RespuestaRegistroDispensacionSinFirma respuesta = new qualeRex.Beans.Ncd.RespuestaRegistroDispensacionSinFirmaV3.RespuestaRegistroDispensacionSinFirma();
                respuesta.resultado = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoRegistroDispensacion();
                respuesta.resultado.registroDispensacion = new List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoDispensacion>();
                respuesta.resultado.registroCopago = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoRegistroCopago();
                respuesta.resultado.registroCopago.nuevoSaldoFarmacia = 0;
                respuesta.resultado.registroCopago.nuevoSaldoPaciente = 0;
                respuesta.aviso = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoAviso();
                respuesta.aviso.categoria = qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoCategoriaAviso.EXITO;
                respuesta.aviso.codigo = "NE0000";
                respuesta.aviso.descripcionCorta = "Eragiketa behar bezala gauzatu da";
                respuesta.aviso.descripcionLarga = "Eragiketa behar bezala gauzatu da";

                foreach (PeticionRegistroDispensacionSinFirmaDispensacion peticionDispensacion in peticion.dispensacion)
                {
                    qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoDispensacion dispensacion = new qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoDispensacion();
                    dispensacion.idCredito = peticionDispensacion.idCredito;
                    // Ids come from the clock, as in the v2 variant.
                    dispensacion.idDispensacion = DateTime.Now.Ticks.ToString();
                    respuesta.resultado.registroDispensacion.Add(dispensacion);
                }
                OutXML = Serializer.Serializar(respuesta);
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar la respuesta del registro de las dispensaciones en bloque de manera Offline.",
                    "Al tratar de cargar la respuesta del registro de dispensaciones en bloque Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// Returns the stored dispensable prescriptions reply. It is one of three prescription
        /// files (plain, v2, vX), each served by its own method.
        /// </summary>
        public static int LoadOfflineResult_RecuperarPrescripciones(ref string sXMLOut)
        {
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                xmlFile.Load(getPath(OFFLINE_PRESCRIPCIONES));

                sXMLOut = xmlFile.InnerXml;
            }
            catch(Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar las prescripciones dispensables de manera Offline.",
                    "Al tratar de cargar las prescripciones dispensables Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Needs no file: it builds a reply with response code "0" and the current local time and
        /// serializes it, so the call succeeds unless serialization fails.
        /// </summary>
        public static int LoadOfflineResult_FinalizarSesionPaciente(ref string sXMLOut)
        {
            Beans.Ncd.RespuestaAccion.RespuestaAccionType respuesta = new Beans.Ncd.RespuestaAccion.RespuestaAccionType();
            try
            {
                respuesta.RespuestaOperacion = new Beans.Ncd.RespuestaAccion.tipoRespuestaOperacion();
                respuesta.RespuestaOperacion.CodigoRespuesta = "0";
                respuesta.RespuestaOperacion.FechaHora = DateTime.Now;
                sXMLOut = Serializer.Serializar(respuesta);
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de finalizar la sesión del paciente de manera Offline.",
                    "Al tratar de finalizar la sesión del paciente Offline ocurrió el siguiente error:\n" + ex.Message, "Offline - Error");
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// Reads the patient copay file that LoadOfflineResult_RegistrarDatosCopago updates, so the
        /// balance returned reflects every registration made before.
        /// </summary>
        public static int LoadOfflineResult_RecuperarDatosCopago(ref string OutXML)
        {
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                xmlFile.Load(getPath(OFFLINE_COPAGO_PACIENTE));

                OutXML = xmlFile.InnerXml;
            }
            catch (Exception ex)
            {

                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de obtener los datos del Copago de manera Offline.",
                    "Al tratar de obtener los datos del Copago Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Simulates charging a copay against the balance stored in the patient copay file. The
        /// file is parsed as a patient info reply. If Tope or Saldo is not marked as specified, an
        /// error code is returned and the file is left untouched. Otherwise the balance is lowered
        /// and the file is saved before the reply is serialized.
        /// </summary>
        public static int LoadOfflineResult_RegistrarDatosCopago(ref string OutXML, qualeRex.Beans.Ncd.PeticionCopagoRegistro.Registro peticion)
        {
            XmlDocument xmlFile = new XmlDocument();
            Beans.Ncd.RespuestaCopagoRegistro.RespuestaRegistro respuesta = null;
            try
            {
                xmlFile.Load(getPath(OFFLINE_COPAGO_PACIENTE));

                // Parsing the file into a typed object lets the balance be changed and written
                // back; a null result or null Datos throws and gives -2.
                qualeRex.Beans.Ncd.RespuestaCopagoPacienteInfo.RespuestaPacienteInfo infoPaciente = Serializer.Deserializar(xmlFile.InnerXml, typeof(qualeRex.Beans.Ncd.RespuestaCopagoPacienteInfo.RespuestaPacienteInfo)) as qualeRex.Beans.Ncd.RespuestaCopagoPacienteInfo.RespuestaPacienteInfo;

                respuesta = new Beans.Ncd.RespuestaCopagoRegistro.RespuestaRegistro();
                respuesta.Resultado = new Beans.Ncd.RespuestaCopagoRegistro.RespuestaRegistroResultado();

                // Both flags must be set. Testing the Specified flags instead of the values tells
                // an absent element apart from one holding zero.
                if (!infoPaciente.Datos.TopeSpecified || !infoPaciente.Datos.SaldoSpecified)
                {
                    respuesta.Resultado.Codigo = "CopgErr";
                    respuesta.Resultado.Descripcion = "Se está intentando registrar una Tis sin Tope";
                }
                else
                {
                    respuesta.Resultado.Codigo = "0000";
                    respuesta.Resultado.Descripcion = "Operación Correcta";
                    respuesta.Datos = new Beans.Ncd.RespuestaCopagoRegistro.RespuestaRegistroDatos();
                    // When the balance does not exceed the theoretical amount, the reply also
                    // reports that the pharmacy is owed the gap between theoretical and real
                    // amounts. Example: Saldo 10, ImporteTeorico 15 and ImporteReal 12 give a
                    // reply Saldo of -2 and AdeudadoFarmacia of 3.
                    if (infoPaciente.Datos.Saldo <= peticion.Datos.ImporteTeorico)
                    {
                        respuesta.Datos.Saldo = infoPaciente.Datos.Saldo - peticion.Datos.ImporteReal;
                        respuesta.Datos.AdeudadoFarmacia = peticion.Datos.ImporteTeorico - peticion.Datos.ImporteReal;
                    }
                    else
                    {
                        // Otherwise only the balance is reported: Saldo 20 and ImporteReal 5 give
                        // 15, and AdeudadoFarmacia keeps its default value.
                        respuesta.Datos.Saldo = infoPaciente.Datos.Saldo - peticion.Datos.ImporteReal;
                    }
                    // The stored balance does not go below zero, unlike the reported one: with
                    // Saldo 10 and ImporteReal 12 the file keeps 0 while the reply says -2.
                    infoPaciente.Datos.Saldo -= Math.Min(infoPaciente.Datos.Saldo, peticion.Datos.ImporteReal);

                    // Re-serializing replaces the whole document before saving, so the saved file
                    // holds only what the typed object maps.
                    xmlFile.InnerXml = Serializer.Serializar(infoPaciente);
                    xmlFile.Save(getPath(OFFLINE_COPAGO_PACIENTE));
                }
                OutXML = Serializer.Serializar(respuesta);
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de registrar los valores del copago de manera Offline.",
                    "Al tratar de cargar registrar los valores del copago Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Returns the stored dispensations for one prescription, chosen by its id. A null request
        /// returns -1 without a dialog, and a missing or unreadable file gives an empty serialized
        /// reply instead of an error.
        /// </summary>
        public static int LoadOfflineResult_DispensacionesPrescripcion(ref string OutXML, qualeRex.Beans.Ncd.PeticionInfoDispensacionesPrescripcion.PeticionInfoDispensacionesPrescripcion peticion)
        {
            XmlDocument xmlFile = new XmlDocument();
            Beans.Ncd.RespuestaInfoDispensacionesPrescripcion.RespuestaInfoDispensacionesPrescripcion respuesta = null;
            try
            {
                if (peticion == null) return -1;
                try
                {
                    // Any load failure falls into the inner catch, which swallows it and builds an
                    // empty reply.
                    xmlFile.Load(getPath(OFFLINE_DISPENSACIONES_PRESCRIPCION + peticion.idPrescripcion + ".xml"));
                }
                catch
                {
                    respuesta = new qualeRex.Beans.Ncd.RespuestaInfoDispensacionesPrescripcion.RespuestaInfoDispensacionesPrescripcion();
                    OutXML = Serializer.Serializar(respuesta);
                }
                // The file markup is used only while OutXML is still null or empty, so the caller
                // must pass an empty value: a non-empty incoming value stays unchanged after a
                // successful load. After a failed load, OutXML already holds the empty reply.
                if (string.IsNullOrEmpty(OutXML)) OutXML = xmlFile.InnerXml;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de registrar los valores del copago de manera Offline.",
                    "Al tratar de cargar registrar los valores del copago Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Returns the stored server dispensations as raw text without parsing, so a malformed file
        /// passes through unchanged. Only a read failure switches to an empty serialized reply, and
        /// the outer catch is reached only if that serialization throws.
        /// </summary>
        public static int LoadOfflineResult_DispensacionesServidor(ref string OutXML)
        {
            qualeRex.Beans.Ncd.RespuestaConsultarDispensacionesV2.RespuestaDispensaciones respuesta = null;
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                try
                {
                    OutXML = File.ReadAllText(getPath(OFFLINE_DISPENSACIONES_SERVIDOR));
                }
                catch
                {
                    respuesta = new qualeRex.Beans.Ncd.RespuestaConsultarDispensacionesV2.RespuestaDispensaciones();
                    OutXML = Serializer.Serializar(respuesta);
                }
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de obtener las dispensaciones del servidor de manera Offline.",
                    "Al tratar de obtener las dispensaciones del servidor Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Same fallback as the v2 server query, using the v4 file and reply type.
        /// </summary>
        public static int LoadOfflineResult_DispensacionesServidorV4(ref string OutXML)
        {
            qualeRex.Beans.Ncd.RespuestaConsultarDispensacionesV4.RespuestaDispensaciones respuesta = null;
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                try
                {
                    OutXML = File.ReadAllText(getPath(OFFLINE_DISPENSACIONES_SERVIDOR_V4));
                }
                catch
                {
                    respuesta = new qualeRex.Beans.Ncd.RespuestaConsultarDispensacionesV4.RespuestaDispensaciones();
                    OutXML = Serializer.Serializar(respuesta);
                }
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de obtener las dispensaciones del servidor de manera Offline.",
                    "Al tratar de obtener las dispensaciones del servidor Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Returns the stored reply with additional prescription information through the usual
        /// load-and-return pattern.
        /// </summary>
        public static int LoadOfflineResult_RecuperarDetallePrescripcion(ref string OutXML)
        {
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                xmlFile.Load(getPath(OFFLINE_DETALLE_PRESCRIPCION));

                OutXML = xmlFile.InnerXml;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar el detalle de la prescripción de manera Offline.",
                    "Al tratar de cargar el detalle de la prescripción Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Reads the treatment sheet PDF as raw bytes and stores them in the reply's
        /// hojaTratamientoActivo field before serializing. A missing PDF fails the whole call with
        /// -2 instead of producing an empty reply.
        /// </summary>
        public static int LoadOfflineResult_ConsultaHojaTratamientoActivo(ref string outXml)
        {
            try
            {
                byte[] hojaTratamientoActivoPdf = File.ReadAllBytes(getPath(OFFLINE_HTA));

                Beans.Ncd.RespuestaConsultaHojaTratamientoActivo.RespuestaConsultaHojaTratamientoActivo respuesta = new Beans.Ncd.RespuestaConsultaHojaTratamientoActivo.RespuestaConsultaHojaTratamientoActivo();
                respuesta.resultado = new Beans.Ncd.RespuestaConsultaHojaTratamientoActivo.RespuestaConsultaHojaTratamientoActivoResultado();
                respuesta.resultado.hojaTratamientoActivo = hojaTratamientoActivoPdf;
                outXml = Serializer.Serializar(respuesta);
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de obtener la hoja de tratamiento activo del paciente de manera Offline.",
                    "Al tratar de obtener la hoja de tratamiento activo del servidor Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// Internal variant that serves the v2 prescriptions file, with the same pattern and
        /// messages as the first prescriptions call.
        /// </summary>
        internal static int LoadOfflineResult_RecuperarPrescripciones_v2(ref string outXml)
        {
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                xmlFile.Load(getPath(OFFLINE_PRESCRIPCIONES_V2));

                outXml = xmlFile.InnerXml;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar las prescripciones dispensables de manera Offline.",
                    "Al tratar de cargar las prescripciones dispensables Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }

        /// <summary>
        /// Same pattern for the vX prescriptions file.
        /// </summary>
        internal static int LoadOfflineResult_RecuperarPrescripciones_vX(ref string outXml)
        {
            XmlDocument xmlFile = new XmlDocument();
            try
            {
                xmlFile.Load(getPath(OFFLINE_PRESCRIPCIONES_VX));

                outXml = xmlFile.InnerXml;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar las prescripciones dispensables de manera Offline.",
                    "Al tratar de cargar las prescripciones dispensables Offline ocurrió el siguiente error:\n" + ex.Message, "Pruebas Offline - Error");
                return -2;
            }
            finally
            {
                xmlFile = null;
            }
            return 0;
        }
        #endregion
    }
}
