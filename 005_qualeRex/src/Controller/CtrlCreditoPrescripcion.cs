/*
 * Static helpers that carry one prescription credit from the electronic prescription service to
 * the record of its dispensation. The two conversion methods turn a received prescription, V1 or
 * V2, into CreditoPrescripcion items, one per credit, and can register each one with the robot
 * component. LoadDispensacionData then loads the article chosen for dispensing and asks for the
 * collector's NIF when needed. It also computes the patient's co-payment per unit from a price and
 * a régimen looked up in the local database. The icon builders draw the small bitmaps shown in
 * each row, and they branch on whether the item holds V1 or V2 data. The four record builders read
 * the prices that the loading step left on the item (PvpUsado, PvpComerDispensado,
 * PvpCalculadoDispensado), so they are meant to run after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using qualeRex.Model;
using qualeRex.Classes;
using qualeRex.View.Forms;
using qualeRex.Beans.Ncd;
using qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2;
using qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirma;
using qualeRex.Beans.Ncd.PeticionRegistroDispensacionConFirma;
using eRGenComponents.Robot;
using System.Data.SqlClient;
using System.Data;
using eRGenFunctions;
using API = qualeRex.Beans.Ncd.API_NCD_ComunV3;
using APIv2 = qualeRex.Beans.Ncd.API_NCD_ComunV3;
using Edis = qualeRex.Beans.Edis.Comu;

namespace qualeRex.Controller
{
    /// <summary>
    /// Holds no state of its own. Everything it reads or changes lives on the CreditoPrescripcion
    /// passed in, on its Context, or on the SessionContext, so each call works only on the objects
    /// handed to it.
    /// </summary>
    public static class CtrlCreditoPrescripcion
    {
        /// <summary>
        /// Holds the same entorno value that QUERY_APORTACION_FARMATIC writes out literally inside
        /// its SQL text.
        /// </summary>
        private const string REGIMEN_IDENTORNO = "REGIMEN_RE_VAS";
        private const string QUERY_APORTACION_FARMATIC = @"SELECT v.Cadena FROM varios v WHERE v.IdEntorno = 'REGIMEN_RE_VAS' AND v.IdIdentificador LIKE @IdIdentificador ";

        #region Funcionalidades de Negocio

        #region Dispensables/Dispensaciones
        
        /// <summary>
        /// Carga los datos de la dispensación
        /// </summary>
        /// <param name="prescripcion"></param>
        internal static void LoadDispensacionData(CreditoPrescripcion prescripcion, SessionContext context)
        {
            // Uses the prescribed code as the dispensed one, so this overload dispenses exactly
            // what was prescribed. It discards the validity result that the three-argument
            // overload returns.
            LoadDispensacionData(prescripcion, prescripcion.CodigoPrescrito, context);
        }

        /// <summary>
        /// Carga los datos de la dispensación
        /// </summary>
        /// <param name="prescripcion"></param>
        internal static bool LoadDispensacionData(CreditoPrescripcion prescripcion, string codDispensado, SessionContext context)
        {
            // Declared outside the try so the finally block can dispose the NIF dialog whether or
            // not the user saw it, and even when an exception ends the method early.
            FrmSolicitarDNILibroRecet fNIFPsicotropos = null;

            // Any exception in the steps below is logged in the catch, and the method then returns
            // the item's current esDispensacionValida instead of throwing. The early returns
            // inside the try return false directly.
            try
            {
                #region Nuevo flujo de dispensación
                // The dispensed code is written first because LoadExtendedInfo and the later price
                // lookups all read MedicamentoDISPENSADO.Codigo.
                prescripcion.MedicamentoDISPENSADO.Codigo = codDispensado;
                // Under the new flow, an empty dispensed code ends the load at once with false,
                // before any article data is read. When the setting has no value, or is false, an
                // empty code goes on to LoadExtendedInfo.
                if (prescripcion.Context.UtilizarNuevoFlujoDispensacion.HasValue)
                    if (prescripcion.Context.UtilizarNuevoFlujoDispensacion.Value && String.IsNullOrEmpty(prescripcion.MedicamentoDISPENSADO.Codigo))
                        return false;
                #endregion

                #region Carga la información extendida del envase a dispensar

                // Every check below reads ExtendedInfo, so it must be loaded before any of them.
                prescripcion.MedicamentoDISPENSADO.LoadExtendedInfo();
                
                // A null ExtendedInfo is treated as a failed load. The code logs it, tells the
                // user, clears the dispensed article so no partial data remains, and returns
                // false.
                if (prescripcion.MedicamentoDISPENSADO.ExtendedInfo == null)
                {
                    CUtilReceta.EventRegister(prescripcion.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "LoadDispensacionData",
                        "No se ha podido cargar la información extendida del artículo.", null, null);

                    CMessageFunctions.ShowErrorMessage("No se puede preparar la dispensación al no poderse cargar la\ninformación del artículo.",
                        eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Información Incorrecta");

                    prescripcion.MedicamentoDISPENSADO.Clear();

                    return false;
                }

                // An article missing from the local database is allowed only if the user agrees to
                // continue. In that case its data comes from what ExtendedInfo was able to load.
                if (!prescripcion.MedicamentoDISPENSADO.ExtendedInfo.ExisteEnBda)
                {
                    CUtilReceta.EventRegister(prescripcion.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "LoadDispensacionData",
                        string.Format("El producto {0} en ExtendedInfo no existe en base de datos.", codDispensado), null, null);

                    // The message is HTML-styled text with the code shown in dark red bold. If the
                    // user declines, the dispensed article is cleared and the method returns
                    // false.
                    if (!CMessageFunctions.ShowExtAskingMessage("El medicamento no se encuentra dado de alta en Farmatic Windows.", 
                            string.Format("No se ha encontrado el artículo de código '<font color=\"darkred\"><b>{0}</b></font>' dado de alta en Farmatic Windows," +
                                          " por tanto, de dispensar este medicamento se utilizarán" +
                                          " los datos encontrados en la base de datos del consejo.\n\n<b>¿Desea continuar con la asignación" +
                                          " para ser dispensado de este medicamento?</b>", codDispensado),
                            eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Medicamento no dado de alta"))
                    {
                        prescripcion.MedicamentoDISPENSADO.Clear();
                        return false; 
                    }
                }

                // PvpComerDispensado takes the current PvpUsado only when the article has a
                // non-empty PVP string, and is set to null otherwise. PvpUsado is read here before
                // GetImporteAportacionAmount below sets it again, so this is the value it held
                // before this price calculation.
                if (prescripcion.MedicamentoDISPENSADO.ExtendedInfo == null || String.IsNullOrEmpty(prescripcion.MedicamentoDISPENSADO.ExtendedInfo.PVP))
                    prescripcion.PvpComerDispensado = null;
                else
                    prescripcion.PvpComerDispensado = prescripcion.MedicamentoDISPENSADO.PvpUsado;

                // Copies description and the two type flags from ExtendedInfo onto the dispensed
                // article. The record builders later read these, and GetImporteAportacionAmount
                // returns null early when PrincipioActivo is true.
                prescripcion.MedicamentoDISPENSADO.Descripcion     = prescripcion.MedicamentoDISPENSADO.ExtendedInfo.Descripcion;
                prescripcion.MedicamentoDISPENSADO.MarcaComercial  = prescripcion.MedicamentoDISPENSADO.ExtendedInfo.IsEF;
                prescripcion.MedicamentoDISPENSADO.PrincipioActivo = prescripcion.MedicamentoDISPENSADO.ExtendedInfo.IsPA;

                #endregion

                #region Solicita el NIF del paciente si no tenemos uno ya informado
                
                // A NIF, NIE or passport on the patient from the service counts as an identity
                // document. Any other document type, or a missing PacienteAPI, leaves this false.
                bool tenemosUnNIFDelPaciente = false;

                // This reads context.Paciente, the session context passed in, while the feature
                // switches above are read from prescripcion.Context.
                if (context.Paciente.PacienteAPI != null)
                {
                    if(context.Paciente.PacienteAPI.documentoIdentificacion.tipo == API.tipoClaseDocumentoIdentificacion.NIF ||
                       context.Paciente.PacienteAPI.documentoIdentificacion.tipo == API.tipoClaseDocumentoIdentificacion.NIE ||
                       context.Paciente.PacienteAPI.documentoIdentificacion.tipo == API.tipoClaseDocumentoIdentificacion.PASAPORTE)
                    {
                        tenemosUnNIFDelPaciente = true;
                    }
                }

                // The patient's document id becomes the collector's NIF, and any value NIFRecoge
                // held before is replaced.
                if (tenemosUnNIFDelPaciente)
                    prescripcion.NIFRecoge = context.Paciente.PacienteAPI.documentoIdentificacion.id;

                // The dialog is shown only when three things hold: the article is a psychotropic,
                // the DNI_en_Psicotropo setting has a value and is true, and no identity document
                // was found above.
                if (prescripcion.MedicamentoDISPENSADO.ExtendedInfo.IsPsicotropo)
                {
                    if (prescripcion.Context.DNI_en_Psicotropo.HasValue)
                    {
                        if (prescripcion.Context.DNI_en_Psicotropo.Value && !tenemosUnNIFDelPaciente)
                        {
                            // Shown modally, so the load waits until the user closes the dialog.
                            fNIFPsicotropos = new FrmSolicitarDNILibroRecet();

                            fNIFPsicotropos.ShowDialog();

                            // OK stores the NIF the user typed. Any other result marks the
                            // dispensation invalid, but the method still goes on to compute the
                            // co-payment below.
                            if (fNIFPsicotropos.DialogResult.Equals(DialogResult.OK))
                            {
                                prescripcion.NIFRecoge = fNIFPsicotropos.NIF;
                            }
                            else
                            {
                                // This is the flag the method returns at its end. Nothing in this
                                // method sets it back to true.
                                prescripcion.esDispensacionValida = false;
                            }
                        }
                    }
                }

                #endregion

                #region Consultar aportación dispensables

				// Stores the patient's co-payment for one unit. It is null when the article is
				// marked as active ingredient or when the calculation fails, and the record
				// builders later multiply it by the units dispensed.
				if (prescripcion.MedicamentoDISPENSADO != null && !String.IsNullOrEmpty(prescripcion.MedicamentoDISPENSADO.Codigo))
					prescripcion.PvpCalculadoDispensado = GetImporteAportacionAmount(prescripcion, prescripcion.MedicamentoDISPENSADO);                

                #endregion
            }
            catch (Exception ex)
            {
                // Errors are only logged. The caller sees whatever esDispensacionValida held when
                // the exception happened.
                CUtilReceta.EventRegister(prescripcion.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "LoadDispensacionData",
                    "Ocurrió un error inesperado al tratar de cargar los datos de dispensación en el objeto CreditoPrescripcion.", null, ex);
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the dialog is released
                // whenever it was created.
                if (fNIFPsicotropos != null)
                    fNIFPsicotropos.Dispose();
            }

            // Gives true only if the flag was already true when the method started and nothing
            // here set it to false.
            return prescripcion.esDispensacionValida;
        }

        /// <summary>
        /// Returns the régimen string of the prescription from
        /// CUtilReceta.ObtenerRegimenPrescripcion. It never returns null: on an exception or a null
        /// result it returns an empty string, so callers can use the result directly as a query
        /// parameter or with Contains.
        /// </summary>
        private static string GetIdentificadorAportacionReceta(CreditoPrescripcion presc)
        {
            string cadena = string.Empty;

            try
            {
                // A failure here is logged with the exception, and cadena keeps its empty starting
                // value.
                cadena = CUtilReceta.ObtenerRegimenPrescripcion(presc);
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(presc.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "GetIdentificadorAportacionReceta",
                    "Se ha producido un error al intentar obtener el Regímen de la Prescripción de la Receta.", null, ex);
            }

            // Turns a null result into an empty string.
            if (String.IsNullOrEmpty(cadena))
                cadena = string.Empty;

            return cadena;
        }

        /// <summary>
        /// Maps the prescription's régimen to the co-payment identifier stored in the local varios
        /// table. It returns the first two characters of the Cadena found, or an empty string when
        /// no row matches. For example, a Cadena of "ABxyz" gives "AB".
        /// </summary>
        private static string GetIdentificadorAportacionFarmatic(CreditoPrescripcion presc)
        {
            string identificadorAportacionFarmatic = string.Empty;
            string aportacionReceta = string.Empty;

            try
            {
                // The régimen must be read first, since it is both the query parameter and the
                // text used in the messages below.
                aportacionReceta = GetIdentificadorAportacionReceta(presc);

                // Each call opens and closes its own connection using the session's connection
                // string, so nothing stays open between lookups.
                using (SqlConnection cnn = new SqlConnection(SessionContext.CadenaConexionBd))
                using (SqlCommand cmd = new SqlCommand(QUERY_APORTACION_FARMATIC, cnn))
                {
                    // An empty régimen is sent as an empty pattern, which matches only
                    // IdIdentificador values that are empty.
                    cmd.Parameters.AddWithValue("@IdIdentificador", aportacionReceta);
                    cmd.CommandTimeout = 30;
                    cnn.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader())
                    {
                        // Only the first row is read. dr.GetValue(0).ToString() gives an empty
                        // string for a DBNull Cadena, so a null Cadena is handled the same as no
                        // row.
                        if (dr.Read())
                            identificadorAportacionFarmatic = dr.GetValue(0).ToString();
                    }
                }

                // No mapping was found. The method returns the empty string, and the user may be
                // warned first.
                if (String.IsNullOrEmpty(identificadorAportacionFarmatic))
                {
                    // Régimen strings that contain "B" skip the warning and just return empty.
                    if (!aportacionReceta.Contains("B"))
                    {
                        // The warning is shown only while this flag on the prescription is true.
                        if (presc.mostrarMensajeAporFarmatic) //Este flag nos sirve para mostrar este mensaje de error una única vez para esta instancia de la aplicación.
                        {
                            CUtilReceta.EventRegister(presc.Context, RegisterType.ErrorGeneral,
                                "CtrlCreditoPrescripcion", "GetAportacionFarmatic",
                                String.Format("El régimen {0} no se ha parametrizado correctamente.", aportacionReceta), null, null);

                            CMessageFunctions.ShowErrorMessage("Este régimen no se ha parametrizado correctamente,\npor favor corrija esta situación desde Opciones\n/Parámetros Configuración.",
                                eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No se ha encontrado la Aportación");
                            
                            // Clearing the flag means later calls that read it will log nothing
                            // more and show no message.
                            presc.mostrarMensajeAporFarmatic = false;
                        }
                    }
                    // Returns early with the empty string, so the Substring step below is never
                    // reached for a missing mapping.
                    return identificadorAportacionFarmatic;
                }
                else
                    identificadorAportacionFarmatic = identificadorAportacionFarmatic.Substring(0, 2);
            }
            catch (Exception ex)
            {
                // The method name logged here is GetAportacionFarmatic, not the method's real
                // name.
                CUtilReceta.EventRegister(presc.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "GetAportacionFarmatic",
                    string.Format("Se ha producido un error al intentar obtener la aportación de Farmatic del identificador de receta {0}.", aportacionReceta), null, ex);
            }

            // Gives the two-character identifier, an empty string, or the unshortened value
            // described above.
            return identificadorAportacionFarmatic;
        }

        /// <summary>
        /// Works out what the patient pays for one unit of medicamento. It picks a price, may
        /// replace it with a price required by the diligence, and stores that price in PvpUsado. It
        /// then asks CUtilReceta.GetAportacionPaciente for the co-payment that matches the régimen
        /// identifier. A null result means the article is marked as active ingredient or the price
        /// was rejected, or an error occurred; in the two rejection cases the dispensed article is
        /// cleared.
        /// </summary>
        internal static decimal? GetImporteAportacionAmount(CreditoPrescripcion presc, ItemData medicamento)
        {
            decimal pvp = 0;
            string pvpitem = string.Empty;

            try
            {
                // Returns before any price is read, so PvpUsado is left as it was.
                if (medicamento.PrincipioActivo)
                    return null;

                // The flag passed is true unless the prescription is handled as a white
                // (non-funded) prescription.
                pvpitem = medicamento.ExtendedInfo.GetPrecioNotificado(!CUtilReceta.EsTratadaComoRecetaBlanca(presc));
                
                decimal precioAnt;
                // Order of price sources: first the notified price if it parses and is above zero,
                // then PvpComerDispensado if it is above zero, then the article's PVP string.
                // Example: a notified "0" and a PvpComerDispensado of 8.40 give pvp = 8.40. A PVP
                // string that does not parse leaves pvp at 0.
                if (decimal.TryParse(pvpitem, out precioAnt) && precioAnt > 0)
                    pvp = precioAnt;
                else if (presc.PvpComerDispensado != null && presc.PvpComerDispensado > 0)
                    pvp = presc.PvpComerDispensado.Value;
                else
                    decimal.TryParse(medicamento.ExtendedInfo.PVP, out pvp);
                
                // A zero price goes to CUtilReceta.CambioPvp with the prescription and code. If
                // that call returns true, the code takes PvpComerDispensado when it is above zero,
                // and otherwise pvp stays at 0 and the calculation goes on with it.
                if (new decimal(0).Equals(pvp))
                {
                    // When CambioPvp returns true and PvpComerDispensado is still null or zero,
                    // nothing here rejects the zero price.
                    if (CUtilReceta.CambioPvp(presc, medicamento.Codigo))
                    {
                        if (presc.PvpComerDispensado != null && presc.PvpComerDispensado > 0)
                            pvp = presc.PvpComerDispensado.Value;
                    }
                    else
                    {
                        // When CambioPvp returns false, the zero price is rejected: the code logs
                        // it, alerts the user, clears the dispensed article and returns null.
                        CUtilReceta.EventRegister(presc.Context, RegisterType.ErrorGeneral, "CtrlCreditoPrescripcion", "LoadDispensacionData",
                        string.Format("El Pvp introducido no es válido para el producto {0}", medicamento.Codigo), null, null);

                        CMessageFunctions.ShowAlertMessage("El Pvp del producto de 0,00 € no es válido.", "Pvp Inválido");
                        presc.MedicamentoDISPENSADO.Clear();

                        return null;
                    }
                }

                //Punto de inflexión donde se calcula la aportación del paciente: comprobamos si la diligencia elegida requiere un precio y lo vamos
                //a usar en el cálculo de la aportación y para enviarlo al NCD
                if (medicamento != null && medicamento.ExtendedInfo != null && medicamento.ExtendedInfo.GrupoGenericoPrecioMenor != null &&
                    presc != null && presc.Diligencia != null && presc.Diligencia.motivo != null && !String.IsNullOrEmpty(presc.Diligencia.motivo.codigo))
                    pvp = Diligencias.GetPvpSegunDiligencia(presc.Diligencia, precioAnt, (decimal)medicamento.ExtendedInfo.GrupoGenericoPrecioMenor.PrecioRef);

                // This is the price after any diligence override above. The override is used only
                // when the article has a cheaper-generic group and a diligence with a motive code.
                // It receives precioAnt, the parsed notified price (0 if that did not parse),
                // together with the group's PrecioRef, and not the pvp chosen earlier. The record
                // builders later read PvpUsado to fill importeTotal and precioFacturacionEnvase.
                medicamento.PvpUsado = pvp;

                // The lookup runs a database query and may show a one-time warning, and it gives
                // an empty string when no régimen mapping exists.
                string identificadorAportacionFarmatic = GetIdentificadorAportacionFarmatic(presc);

                // The last argument is true when the article is flagged as Cícero, or the
                // prescription has a health campaign seal or a reduced contribution.
                string aportacionPaciente = CUtilReceta.GetAportacionPaciente(presc.Context, identificadorAportacionFarmatic, pvp,
                    medicamento.ExtendedInfo.IsCicero || presc.SelloCampaniaSanitaria || presc.EsAportacionReducida);

                // With no co-payment returned, the patient pays the full price. It is formatted as
                // text so it can go through the same parse step as a returned value.
                if (string.IsNullOrEmpty(aportacionPaciente))
                {
                    CUtilReceta.EventRegister(presc.Context, CUtilReceta.EsTratadaComoRecetaBlanca(presc) ? RegisterType.ErrorAportacionRechazo : RegisterType.ErrorGeneral,
                        "CtrlCreditoPrescripcion", "LoadDispensacionData", String.Format("No se ha recibido ninguna aportación para el producto {0}, se cargará" +
                        " como aportación el pvp del producto {1}.", medicamento.Codigo, pvp.ToString("#,##0.00 €")), null, null);

                    // Uses the current culture for both format and parse, so the text round-trips.
                    // Example: 1234.5 is written as "1,234.50" under an English culture and parses
                    // back to 1234.50.
                    aportacionPaciente = pvp.ToString("#,##0.00");
                }

                // This block only writes an informational log entry. Any exception from building
                // it is swallowed, so logging can never stop the calculation.
                try
                {
                    // The detail lines record each input of the calculation. The régimen is looked
                    // up a second time for the "Aportación Receta" entry.
                    CUtilReceta.EventRegister(presc.Context, RegisterType.Informacion,
                    "CtrlCreditoPrescripcion", "GetImporteAportacionAmount", String.Format("Se va a calcular la aportación del paciente" +
                    " para 1 unidad del producto {0} - la aportación resultante es {1}.", medicamento.Codigo, aportacionPaciente),
                    new string[]
                     {
                      "Regimen Prescrito:" + presc.credito.tipoFinanciacion.ToString(),
                      "Tipo Artículo:" + presc.credito.elementoPrescrito.tipo.ToString(),
                      "Aportación Receta:'" + GetIdentificadorAportacionReceta(presc), 
                      ">Aportación Farmatic:" + identificadorAportacionFarmatic,
                      "Pvp:" + pvpitem,
                      "Pvp Grupo:" + (medicamento.ExtendedInfo.GrupoGenericoPrecioMenor != null ? medicamento.ExtendedInfo.GrupoGenericoPrecioMenor.PrecioRef.ToString() : eRGenForms.GlobalProperties.STR_NOINFO_TEXT),
					  ">Pvp Usado:" + pvp.ToString(),
                      "Diligencia.Motivo:" + (presc.Diligencia != null ? presc.Diligencia.motivo.descripcion : eRGenForms.GlobalProperties.STR_NOINFO_TEXT),
                      "Grupo P.Menor:"  + (medicamento.ExtendedInfo.GrupoGenericoPrecioMenor != null ? medicamento.ExtendedInfo.GrupoGenericoPrecioMenor.IdGrupoGen.ToString() : String.Empty),
                      ">Es Cícero:"     + (medicamento.ExtendedInfo.IsCicero ? "Sí" : "No"),
                      ">Es Campaña Sanit:" + (presc.SelloCampaniaSanitaria ? "Sí" : "No"),
                      ">Es Aport. Reduci:" + (presc.EsAportacionReducida ? "Sí" : "No"),
                      "Es Excluido S.S.:"+ (medicamento.ExtendedInfo.ExcluidoSS  ? "Sí" : "No")}, null);
                }
                catch { }

                decimal aportacionPacienteDecimal;

                // Text that does not parse as a decimal, for example because it uses a different
                // decimal separator, falls back to the full price after a log entry and an alert.
                if (!decimal.TryParse(aportacionPaciente, out aportacionPacienteDecimal))
                {
                    CUtilReceta.EventRegister(presc.Context, RegisterType.ErrorGeneral, "CtrlCreditoPrescripcion", "LoadDispensacionData",
                        String.Format("Ha ocurrido un error al intentar transformar la aportación de Farmatic recibida {0} a número decimal, se cargará"+
                                      " como aportación el pvp del producto {1}.", aportacionPaciente, pvp.ToString("#,##0.00 €")), null, null);

                    CMessageFunctions.ShowAlertMessage(String.Format("Ha ocurrido un error al intentar transformar la aportación de Farmatic recibida {0} a número decimal, se cargará" +
                                                      " como aportación el pvp del producto {1}.", aportacionPaciente, pvp.ToString("#,##0.00 €")), "Aportación del Producto Inválida");

                    // The patient's co-payment becomes the whole unit price.
                    aportacionPacienteDecimal = pvp;
                }

                // This is the co-payment per unit. Callers multiply it by the units dispensed.
                return aportacionPacienteDecimal;
            }
            catch (Exception ex)
            {
                // On any unexpected error the code logs it, shows an error, clears the dispensed
                // article, marks the dispensation invalid and returns null. The caller
                // LoadDispensacionData therefore returns false.
                CUtilReceta.EventRegister(presc.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "LoadDispensacionData",
                    string.Format("Ha ocurrido un error inesperado al tratar de obtener el importe a pagar por el paciente para la prescripción {0}.", presc.IdCredito), null, ex);

                CMessageFunctions.ShowErrorMessage(string.Format("Ha ocurrido un error inesperado al tratar de obtener el importe a pagar por el paciente para la prescripción {0}.", presc.IdCredito),
                    "Error Cálculo Importe Paciente");

                // Clearing it removes the article the user had picked, so the dispensation has to
                // be prepared again.
                presc.MedicamentoDISPENSADO.Clear();

                presc.esDispensacionValida = false;

                return null;
            }
        }

        /// <summary>
        /// Rellena los iconos del crédito
        /// </summary>
        /// <param name="prescripcion"></param>
        /// <returns></returns>
        internal static object MontarIconosCred(CreditoPrescripcion prescripcion, ref int SizeColumnIconosCred)
        {
            // Builds the credit-column icons and records a sort key on the item. ordenacion
            // becomes 1 for green, 2 for amber, 3 for red and 4 for grey dispensability, and stays
            // 0 when there is no match. The column width goes back to the caller through the ref
            // parameter.
            int cantidad      = 0;
            int ordenIconsCred = 0;

            System.Drawing.Bitmap IconosCred = null;
			// The array grows by one slot for each icon added, so its length equals the number of
			// icons to draw, in the order they were added.
			System.Drawing.Bitmap[] imagenes = new System.Drawing.Bitmap[0];

            try
            {
				#region Dispensalibilidad
				// Data from V1 wins when both are set. The V2 branch below repeats the same rules
				// against the V2 object.
				if (prescripcion.PrescripcionObj != null)
				{
					// At most one dispensability icon is added, because the four colours are
					// exclusive branches.
					if (prescripcion.PrescripcionObj.marcas.dispensabilidad.tipo == API.tipoClaseDispensabilidad.VERDE)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.dispensable_verde;

						// The sort key follows the colour. Grey sorts last and green first.
						ordenIconsCred = 1;
					}
					else if (prescripcion.PrescripcionObj.marcas.dispensabilidad.tipo == API.tipoClaseDispensabilidad.ROJO)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.dispensable_rojo;

						ordenIconsCred = 3;
					}
					else if (prescripcion.PrescripcionObj.marcas.dispensabilidad.tipo == API.tipoClaseDispensabilidad.AMARILLO)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.dispensable_ambar;

						ordenIconsCred = 2;
					}
					else if (prescripcion.PrescripcionObj.marcas.dispensabilidad.tipo == API.tipoClaseDispensabilidad.GRIS)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.dispensable_gris;

						ordenIconsCred = 4;
					}

					// The printed-credit and exhausted-credit icons are independent, so up to
					// three icons can appear in total.
					if (prescripcion.PrescripcionObj.marcas.creditoImpresoDispensable)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.credito_impreso;
					}

					if (prescripcion.PrescripcionObj.marcas.creditoAgotado)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.credito_agotado;
					}
				}
				else if (prescripcion.PrescripcionObjV2 != null)
				{
					// Same rules as the V1 branch, read from PrescripcionObjV2.
					if (prescripcion.PrescripcionObjV2.marcas.dispensabilidad.tipo == APIv2.tipoClaseDispensabilidad.VERDE)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.dispensable_verde;

						ordenIconsCred = 1;
					}
					else if (prescripcion.PrescripcionObjV2.marcas.dispensabilidad.tipo == APIv2.tipoClaseDispensabilidad.ROJO)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.dispensable_rojo;

						ordenIconsCred = 3;
					}
					else if (prescripcion.PrescripcionObjV2.marcas.dispensabilidad.tipo == APIv2.tipoClaseDispensabilidad.AMARILLO)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.dispensable_ambar;

						ordenIconsCred = 2;
					}
					else if (prescripcion.PrescripcionObjV2.marcas.dispensabilidad.tipo == APIv2.tipoClaseDispensabilidad.GRIS)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.dispensable_gris;

						ordenIconsCred = 4;
					}

					if (prescripcion.PrescripcionObjV2.marcas.creditoImpresoDispensable)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.credito_impreso;
					}

					if (prescripcion.PrescripcionObjV2.marcas.creditoAgotado)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.credito_agotado;
					}
				}
				#endregion

                // Each icon takes a 16-pixel slot in the strip.
                cantidad = imagenes.Length * 16;

                // The column is never narrower than 44 pixels. Example: 3 icons give 48, so the
                // column is 52. 2 icons give 32, so it stays 44.
                if (cantidad > 44)
                    SizeColumnIconosCred = cantidad + 4;
                else
                    SizeColumnIconosCred = 44;
                
				// With no icons the bitmap stays null, and the item gets a null image.
				if (imagenes.Length > 0)
					IconosCred = MontarImagen(imagenes, cantidad);                

                // The bitmap is stored on the item and also returned, so the grid can use either.
                prescripcion.IconosCred = IconosCred;
                // ordenacion is written even when no colour matched, which resets the item's sort
                // key to 0.
                prescripcion.ordenacion = ordenIconsCred;
            }
            catch (Exception Ex)
            {
                // After an error is logged, the method returns whatever bitmap was built before
                // it, possibly null. The ref width may be left unchanged.
                CUtilReceta.EventRegister(prescripcion.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "MontarIconosCred", "Ocurrió un error al mostrar los iconos del crédito.", null, Ex);
            }
            finally
            {
                imagenes = null;
            }

            // Returned as object so the result can be put straight into a grid cell.
            return IconosCred;
        }

        /// <summary>
        /// Rellena los iconos de la prescripcion
        /// </summary>
        /// <param name="prescripcion"></param>
        /// <returns></returns>
        internal static object MontarIconosPres(CreditoPrescripcion prescripcion, ref int SizeColumnIconosPresc)
        {
            // Builds the prescription-column icons: a visa-state icon when the visa state is
            // present, then one state-sphere icon. At most two icons are added, so the strip is at
            // most 32 pixels wide, and the width set on the normal path is always 44.
            int cantidad        = 0;
            System.Drawing.Bitmap IconosPresc = null;
			System.Drawing.Bitmap[] imagenes = new System.Drawing.Bitmap[0];

            try
            {
				#region Esferas
				// As in the credit icons, V1 data is checked first and V2 only when V1 is null.
				if (prescripcion.PrescripcionObj != null)
				{
					// The visa icon is added only when estadoVisadoSpecified is true, so a visa
					// state that is absent adds nothing.
					if (prescripcion.PrescripcionObj.estadoVisadoSpecified)
					{
						if (prescripcion.PrescripcionObj.estadoVisado == API.tipoEstadoVisado.AUTORIZADO)
						{
							Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
							imagenes[imagenes.Length - 1] = Properties.Resources.visado_autorizado;
						}
						else if (prescripcion.PrescripcionObj.estadoVisado == API.tipoEstadoVisado.DENEGADO)
						{
							Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
							imagenes[imagenes.Length - 1] = Properties.Resources.visado_denegado;
						}
						else if (prescripcion.PrescripcionObj.estadoVisado == API.tipoEstadoVisado.PENDIENTE)
						{
							Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
							imagenes[imagenes.Length - 1] = Properties.Resources.visado_pendiente;
						}
					}
					// The sphere colour picks one of three states: red shows inactive, amber shows
					// temporarily inactive and green shows active. Any other value adds no icon.
					if (prescripcion.PrescripcionObj.marcas.esferaEstado.tipo == API.tipoEsfera.ROJO)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.pres_inactiva;
					}
					else if (prescripcion.PrescripcionObj.marcas.esferaEstado.tipo == API.tipoEsfera.AMARILLA)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.pres_inactiva_temporalmente;
					}
					else if (prescripcion.PrescripcionObj.marcas.esferaEstado.tipo == API.tipoEsfera.VERDE)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.pres_activa;
					}
				}
                else if (prescripcion.PrescripcionObjV2 != null)
                {
					if (prescripcion.PrescripcionObjV2.estadoVisadoSpecified)
					{
						if (prescripcion.PrescripcionObjV2.estadoVisado == APIv2.tipoEstadoVisado.AUTORIZADO)
						{
							Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
							imagenes[imagenes.Length - 1] = Properties.Resources.visado_autorizado;
						}
						else if (prescripcion.PrescripcionObjV2.estadoVisado == APIv2.tipoEstadoVisado.DENEGADO)
						{
							Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
							imagenes[imagenes.Length - 1] = Properties.Resources.visado_denegado;
						}
						else if (prescripcion.PrescripcionObjV2.estadoVisado == APIv2.tipoEstadoVisado.PENDIENTE)
						{
							Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
							imagenes[imagenes.Length - 1] = Properties.Resources.visado_pendiente;
						}
					}

					if (prescripcion.PrescripcionObjV2.marcas.esferaEstado.tipo == APIv2.tipoEsfera.ROJO)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.pres_inactiva;
					}
					else if (prescripcion.PrescripcionObjV2.marcas.esferaEstado.tipo == APIv2.tipoEsfera.AMARILLA)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.pres_inactiva_temporalmente;
					}
					else if (prescripcion.PrescripcionObjV2.marcas.esferaEstado.tipo == APIv2.tipoEsfera.VERDE)
					{
						Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
						imagenes[imagenes.Length - 1] = Properties.Resources.pres_activa;
					}
                }
				#endregion

                // Slot width is 16 pixels, as in the credit strip.
                cantidad = imagenes.Length * 16;

                // Cannot go above 44 here, since there are at most two icons.
                if (cantidad > 44)
					SizeColumnIconosPresc = cantidad + 4;
				else
					SizeColumnIconosPresc = 44;

				// With neither a visa nor a sphere icon, the bitmap stays null.
				if (imagenes.Length > 0)
					IconosPresc = MontarImagen(imagenes, cantidad);                

                // Stored on the item for the grid, and also returned.
                prescripcion.IconosPresc = IconosPresc;
            }
            catch (Exception Ex)
            {
                CUtilReceta.EventRegister(prescripcion.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "MontarIconosCred", "Ocurrió un error al mostrar los iconos del crédito.", null, Ex);
            }
            finally
            {
                imagenes = null;
            }

            // After an error the catch logs the credit-column text, and the method returns the
            // bitmap as far as it was built.
            return IconosPresc;
        }

        /// <summary>
        /// Rellena los iconos del tipo de Receta
        /// </summary>
        /// <param name="prescripcion"></param>
        /// <returns></returns>
        internal static object MontarIconoTipoReceta(CreditoPrescripcion prescripcion)
        {
            // Always draws exactly one prescription-type icon, so the result is a 16x15 bitmap
            // unless an exception occurs.
            int cantidad = 0;
            System.Drawing.Bitmap IconosTipoReceta = null;
            System.Drawing.Bitmap[] imagenes = new System.Drawing.Bitmap[0];

            try
            {
                #region Esferas

                // Handling as a white prescription wins over the credit's financing colour.
                if (CUtilReceta.EsTratadaComoRecetaBlanca(prescripcion))
                {
                    Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
                    imagenes[imagenes.Length - 1] = Properties.Resources.x16RecetaBlanca;
                }
                else if (prescripcion != null && prescripcion.credito != null && prescripcion.credito.tipoFinanciacion.Equals(API.tipoFinanciacionCredito.ROJA))
                {
                    Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
                    imagenes[imagenes.Length - 1] = Properties.Resources.x16RecetaRojo;
                }
                else if (prescripcion != null && prescripcion.credito != null && prescripcion.credito.tipoFinanciacion.Equals(API.tipoFinanciacionCredito.VERDE))
                {
                    Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
                    imagenes[imagenes.Length - 1] = Properties.Resources.x16RecetaVerde;
                }
                else
                {
                    // Used when there is no credit, or when its financing is neither red nor
                    // green.
                    Array.Resize<System.Drawing.Bitmap>(ref imagenes, imagenes.Length + 1);
                    imagenes[imagenes.Length - 1] = Properties.Resources.x16RecetaSinCredito;
                }
                #endregion

                // One icon gives a width of 16.
                cantidad = imagenes.Length * 16;                

                if (imagenes.Length > 0)
                    IconosTipoReceta = MontarImagen(imagenes, cantidad);

                // Stored on the item as well as returned.
                prescripcion.IconoTipoReceta = IconosTipoReceta;
            }
            catch (Exception Ex)
            {
                CUtilReceta.EventRegister(prescripcion.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "MontarIconosTipoReceta", "Ocurrió un error al mostrar los iconos del tipo de receta.", null, Ex);
            }
            finally
            {
                imagenes = null;
            }

            return IconosTipoReceta;
        }

        private static System.Drawing.Bitmap MontarImagen(System.Drawing.Bitmap[] imagenes, int tamaño)
        {
            // Draws the icons in order into one strip 15 pixels high. The caller owns the new
            // bitmap; the source images are only read.
            System.Drawing.Graphics graph;
            // tamaño must be greater than zero, because a Bitmap cannot be zero pixels wide. Every
            // caller calls this only when at least one icon exists.
            System.Drawing.Bitmap imgAdd = new System.Drawing.Bitmap(tamaño, 15);
            graph = System.Drawing.Graphics.FromImage(imgAdd);
            for (int s = 0; s < imagenes.Length; s++)
            {
                // Each icon is scaled into a 15x15 box at x = s * 16, which leaves a 1-pixel gap
                // between icons. Example: three icons in a 48-pixel strip start at x = 0, 16 and
                // 32.
                graph.DrawImage(imagenes[s], new System.Drawing.Rectangle(new System.Drawing.Point(s * 16, 0), new System.Drawing.Size(15, 15)));
            }
            // The Graphics object is left open when the bitmap is returned.
            return imgAdd;
        }

        /// <summary>
        /// Convierte un objeto de la clase API_NCD_C de tipo tipoPrescripcion a un objeto Prescripcion, según
        /// el modelo de negocio de QualeRex.
        /// </summary>
        /// <param name="prescripciones"></param>
        /// <param name="prescripcionDispensableAPI"></param>
        public static void APIPrescripcionDispensable_TO_Prescripcion(SessionContext Context, ref List<CreditoPrescripcion> prescripciones, qualeRex.Beans.Ncd.API_NCD_C.tipoPrescripcion prescripcionDispensableAPI, ref FarmaRobot fRobot)
        {
            // Appends to prescripciones one CreditoPrescripcion for each credit of the V1
            // prescription, or a single item with no credit when the list is empty. Each item
            // keeps a reference to the shared prescription object.
            try
            {
                CreditoPrescripcion prescripcion = null;
                CreditoPrescripcion prescripcion1 = null;

                // The credit list must not be null. A null list throws on Count, and the catch
                // below only logs it.
                if (prescripcionDispensableAPI.credito.Count > 0)
                {

                    foreach (Edis.tipoCredito cred in prescripcionDispensableAPI.credito)
                    {
                        

                        // A new object for each credit, so changes made later to one credit's item
                        // do not touch the others.
                        prescripcion1 = new CreditoPrescripcion(Context);

                        // Setting PrescripcionObj, and not the V2 field, sends every later icon
                        // and record step down the V1 branch.
                        prescripcion1.PrescripcionObj = prescripcionDispensableAPI;
                        
                        prescripcion1.IdPrescripcion = prescripcionDispensableAPI.id;

                        prescripcion1.CreditoObj = cred;
                        prescripcion1.credito = new Credito(cred);
                        prescripcion1.IdCredito = cred.idCredito;

                        // The prescribed article comes from the credit's own elementoPrescrito, so
                        // different credits may show different articles.
                        prescripcion1.MedicamentoPRESCRITO.Codigo = cred.elementoPrescrito.codigoNacional;
                        prescripcion1.MedicamentoPRESCRITO.Descripcion = cred.elementoPrescrito.descripcion;
                        prescripcion1.MedicamentoPRESCRITO.MarcaComercial = cred.elementoPrescrito.tipoElemento.esProducto;
                        prescripcion1.MedicamentoPRESCRITO.PrincipioActivo = cred.elementoPrescrito.tipoElemento.esCi;
                        prescripcion1.MedicamentoPRESCRITO.formulaMagistral = cred.elementoPrescrito.tipo == API.tipoClaseProducto.FORMULA;
                        prescripcion1.MedicamentoPRESCRITO.LoadExtendedInfo();

                        // A numeroEnvases value that cannot be converted throws. That ends the
                        // loop through the catch, and the items already added stay in the list.
                        prescripcion1.MedicamentoPRESCRITO.Unidades = Convert.ToInt32(cred.numeroEnvases);

                        // The planned dispensation date of this credit.
                        prescripcion1.FechaCredito = cred.fechaDispensacionPrevista;

                        prescripcion1.MedicamentoPRESCRITO.EstupefacienteWS = cred.elementoPrescrito.esEstupefaciente;
                        prescripcion1.MedicamentoPRESCRITO.PsicotropoWS = cred.elementoPrescrito.esPsicotropo;
                        prescripcion = prescripcion1;
                        // Robot registration happens only when a robot object exists and robot
                        // management is turned on.
                        if (fRobot != null)
                        if (fRobot.Robot != null)
                        if (fRobot.Robot.GestionRobot)
                        {
                            // Adds one status row for each item. The row index taken right after
                            // it becomes the item's link to that row.
                            Context.ComponenteRobot.EstadoRecetas.AddNew();
                            // Checks stock for the dispensed code when one is already set, and
                            // otherwise for the prescribed code.
                            if (String.IsNullOrEmpty(prescripcion.CodigoDispensado))
                                prescripcion.EnRobot = fRobot.Robot.ExisteEnRobot(prescripcion.CodigoPrescrito);
                            else
                                prescripcion.EnRobot = fRobot.Robot.ExisteEnRobot(prescripcion.CodigoDispensado);
                            // Refreshes the new row's icon for this item, using the index of the
                            // last row.
                            Context.ComponenteRobot.ActualizarIconoIdSpool(fRobot.Robot, Context.ComponenteRobot.EstadoRecetas.Count - 1, prescripcion);
                            // The row index is stored as a string, for example "4" for the fifth
                            // row.
                            prescripcion.IdEstadoRobot = Convert.ToString(Context.ComponenteRobot.EstadoRecetas.Count - 1);
                        }
                        // The marker icon width is computed only for items that have a credit. The
                        // no-credit item below skips this step.
                        prescripcion.SizeIconMarcas = CUtilPreciosMenores.CargarIconosPrescripcion(Context, ref prescripcion); 
                        // Items are appended, so a caller that passes the same list for several
                        // prescriptions builds up all of them.
                        prescripciones.Add(prescripcion);
                    }
                }
                else
                {
                    // No credits: the item is built from the prescription's own elementoPrescrito,
                    // and its credito, CreditoObj and IdCredito are left empty.
                    prescripcion1 = new CreditoPrescripcion(Context);

                    prescripcion1.PrescripcionObj = prescripcionDispensableAPI;

                    prescripcion1.IdPrescripcion = prescripcionDispensableAPI.id;

                    prescripcion1.CreditoObj = null;
                    prescripcion1.credito = null;
                    prescripcion1.IdCredito = string.Empty;

                    prescripcion1.MedicamentoPRESCRITO.Codigo = prescripcionDispensableAPI.elementoPrescrito.codigoNacional;
                    prescripcion1.MedicamentoPRESCRITO.Descripcion = prescripcionDispensableAPI.elementoPrescrito.descripcion;
                    prescripcion1.MedicamentoPRESCRITO.MarcaComercial = prescripcionDispensableAPI.elementoPrescrito.tipoElemento.esProducto;
                    prescripcion1.MedicamentoPRESCRITO.PrincipioActivo = prescripcionDispensableAPI.elementoPrescrito.tipoElemento.esCi;
                    prescripcion1.MedicamentoPRESCRITO.formulaMagistral = prescripcionDispensableAPI.elementoPrescrito.tipo == API.tipoClaseProducto.FORMULA;
                    prescripcion1.MedicamentoPRESCRITO.LoadExtendedInfo();

                    // There is no credit to give a package count, so zero units are recorded, and
                    // no planned date is set below.
                    prescripcion1.MedicamentoPRESCRITO.Unidades = 0;

                    prescripcion1.FechaCredito = null;

                    prescripcion1.MedicamentoPRESCRITO.EstupefacienteWS = prescripcionDispensableAPI.elementoPrescrito.esEstupefaciente;
                    prescripcion1.MedicamentoPRESCRITO.PsicotropoWS = prescripcionDispensableAPI.elementoPrescrito.esPsicotropo;
                    prescripcion = prescripcion1;
                    if (fRobot != null)
                    if (fRobot.Robot != null)
                    if (fRobot.Robot.GestionRobot)
                    {
                        Context.ComponenteRobot.EstadoRecetas.AddNew();
                        if (String.IsNullOrEmpty(prescripcion.CodigoDispensado))
                            prescripcion.EnRobot = fRobot.Robot.ExisteEnRobot(prescripcion.CodigoPrescrito);
                        else
                            prescripcion.EnRobot = fRobot.Robot.ExisteEnRobot(prescripcion.CodigoDispensado);
                        Context.ComponenteRobot.ActualizarIconoIdSpool(fRobot.Robot, Context.ComponenteRobot.EstadoRecetas.Count - 1, prescripcion);
                        prescripcion.IdEstadoRobot = Convert.ToString(Context.ComponenteRobot.EstadoRecetas.Count - 1);
                    }
                    // Added to the list without SizeIconMarcas being computed.
                    prescripciones.Add(prescripcion);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the caller gets back the list as far as it was
                // filled.
                CUtilReceta.EventRegister(Context,
                    RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "APIPrescripcionDispensable_TO_Prescripcion",
                    "Ocurrió un error inesperado al tratar de convertir el objeto 'tipoPrescripcion' en un objeto 'Prescripcion.", null, ex);
            }
        }

        /// <summary>
        /// Convierte un objeto de la clase API_NCD_Comun_2 de tipo tipoPrescripcion a un objeto Prescripcion, según
        /// el modelo de negocio de QualeRex.
        /// </summary>
        /// <param name="prescripciones"></param>
        /// <param name="prescripcionDispensableAPI"></param>
        public static void APIPrescripcionDispensable_V2_TO_Prescripcion(SessionContext Context, ref List<CreditoPrescripcion> prescripciones, APIv2.tipoPrescripcion prescripcionDispensableAPI, ref FarmaRobot fRobot)
        {
            // Same conversion as the V1 method, but it fills PrescripcionObjV2 and CreditoObjV2.
            // The icon builders and CreditoPrescripcion2Dispensacion then follow their V2
            // branches, and CreditoPrescripcion2Dispensacion_v2 reads these fields directly.
            try
            {
                CreditoPrescripcion prescripcion = null;
                CreditoPrescripcion prescripcion1 = null;

                // A null credit list throws here and is only logged.
                if (prescripcionDispensableAPI.credito.Count > 0)
                {

                    foreach (Edis.tipoCredito cred in prescripcionDispensableAPI.credito)
                    {
                        prescripcion1 = new CreditoPrescripcion(Context);

                        // PrescripcionObj is left unset, which is what tells later code that this
                        // item holds V2 data.
                        prescripcion1.PrescripcionObjV2 = prescripcionDispensableAPI;
                        prescripcion1.IdPrescripcion = prescripcionDispensableAPI.id;

                        // The credit goes into the V2 slot, and it is also wrapped in a Credito
                        // that the record builders read.
                        prescripcion1.CreditoObjV2 = cred;
                        prescripcion1.credito = new Credito(cred);
                        prescripcion1.IdCredito = cred.idCredito;

                        prescripcion1.MedicamentoPRESCRITO.Codigo = cred.elementoPrescrito.codigoNacional;
                        prescripcion1.MedicamentoPRESCRITO.Descripcion = cred.elementoPrescrito.descripcion;
                        prescripcion1.MedicamentoPRESCRITO.MarcaComercial = cred.elementoPrescrito.tipoElemento.esProducto;
                        prescripcion1.MedicamentoPRESCRITO.PrincipioActivo = cred.elementoPrescrito.tipoElemento.esCi;
                        prescripcion1.MedicamentoPRESCRITO.formulaMagistral = cred.elementoPrescrito.tipo == APIv2.tipoClaseProducto.FORMULA;
                        prescripcion1.MedicamentoPRESCRITO.LoadExtendedInfo();

                        prescripcion1.MedicamentoPRESCRITO.Unidades = Convert.ToInt32(cred.numeroEnvases);

                        prescripcion1.FechaCredito = cred.fechaDispensacionPrevista;

                        prescripcion1.MedicamentoPRESCRITO.EstupefacienteWS = cred.elementoPrescrito.esEstupefaciente;
                        prescripcion1.MedicamentoPRESCRITO.PsicotropoWS = cred.elementoPrescrito.esPsicotropo;
                        prescripcion = prescripcion1;
                        if (fRobot != null)
                        if (fRobot.Robot != null)
                        if (fRobot.Robot.GestionRobot)
                        {
                            Context.ComponenteRobot.EstadoRecetas.AddNew();
                            if (String.IsNullOrEmpty(prescripcion.CodigoDispensado))
                                prescripcion.EnRobot = fRobot.Robot.ExisteEnRobot(prescripcion.CodigoPrescrito);
                            else
                                prescripcion.EnRobot = fRobot.Robot.ExisteEnRobot(prescripcion.CodigoDispensado);
                            Context.ComponenteRobot.ActualizarIconoIdSpool(fRobot.Robot, Context.ComponenteRobot.EstadoRecetas.Count - 1, prescripcion);
                            prescripcion.IdEstadoRobot = Convert.ToString(Context.ComponenteRobot.EstadoRecetas.Count - 1);
                        }
                        // As in V1, the marker icon width is computed only for items that have a
                        // credit.
                        prescripcion.SizeIconMarcas = CUtilPreciosMenores.CargarIconosPrescripcion(Context, ref prescripcion); 
                        prescripciones.Add(prescripcion);
                    }
                }
                else
                {
                    // The no-credit item for V2 data. It has zero units and no date, and its
                    // credito is null.
                    prescripcion1 = new CreditoPrescripcion(Context);

                    prescripcion1.PrescripcionObjV2 = prescripcionDispensableAPI;
                    prescripcion1.IdPrescripcion = prescripcionDispensableAPI.id;

                    // Both credit fields are cleared, so code that reads credito must allow for
                    // null on this item.
                    prescripcion1.CreditoObjV2 = null;
                    prescripcion1.credito = null;
                    prescripcion1.IdCredito = string.Empty;

                    prescripcion1.MedicamentoPRESCRITO.Codigo = prescripcionDispensableAPI.elementoPrescrito.codigoNacional;
                    prescripcion1.MedicamentoPRESCRITO.Descripcion = prescripcionDispensableAPI.elementoPrescrito.descripcion;
                    prescripcion1.MedicamentoPRESCRITO.MarcaComercial = prescripcionDispensableAPI.elementoPrescrito.tipoElemento.esProducto;
                    prescripcion1.MedicamentoPRESCRITO.PrincipioActivo = prescripcionDispensableAPI.elementoPrescrito.tipoElemento.esCi;
                    prescripcion1.MedicamentoPRESCRITO.formulaMagistral = prescripcionDispensableAPI.elementoPrescrito.tipo == APIv2.tipoClaseProducto.FORMULA;
                    prescripcion1.MedicamentoPRESCRITO.LoadExtendedInfo();

                    prescripcion1.MedicamentoPRESCRITO.Unidades = 0;

                    prescripcion1.FechaCredito = null;

                    prescripcion1.MedicamentoPRESCRITO.EstupefacienteWS = prescripcionDispensableAPI.elementoPrescrito.esEstupefaciente;
                    prescripcion1.MedicamentoPRESCRITO.PsicotropoWS = prescripcionDispensableAPI.elementoPrescrito.esPsicotropo;
                    prescripcion = prescripcion1;
                    if (fRobot != null)
                    if (fRobot.Robot != null)
                    if (fRobot.Robot.GestionRobot)
                    {
                        Context.ComponenteRobot.EstadoRecetas.AddNew();
                        if (String.IsNullOrEmpty(prescripcion.CodigoDispensado))
                            prescripcion.EnRobot = fRobot.Robot.ExisteEnRobot(prescripcion.CodigoPrescrito);
                        else
                            prescripcion.EnRobot = fRobot.Robot.ExisteEnRobot(prescripcion.CodigoDispensado);
                        Context.ComponenteRobot.ActualizarIconoIdSpool(fRobot.Robot, Context.ComponenteRobot.EstadoRecetas.Count - 1, prescripcion);
                        prescripcion.IdEstadoRobot = Convert.ToString(Context.ComponenteRobot.EstadoRecetas.Count - 1);
                    }
                    // Appended without SizeIconMarcas, as in the V1 path.
                    prescripciones.Add(prescripcion);
                }
            }
            catch (Exception ex)
            {
                // Only logged, so items already added stay in the caller's list.
                CUtilReceta.EventRegister(Context,
                    RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "APIPrescripcionDispensable_V2_TO_Prescripcion",
                    "Ocurrió un error inesperado al tratar de convertir el objeto 'tipoPrescripcion' en un objeto 'Prescripcion.", null, ex);
            }
        }

        internal static Beans.PeticionRegistroDispensacionSinFirmaDispensacion_v_1_3 CreditoPrescripcion2Dispensacion_v_1_3(CreditoPrescripcion currentPresc)
        {
            // Builds the v1.3 unsigned record from V1 data. It reads PrescripcionObj, credito and
            // MedicamentoDISPENSADO.ExtendedInfo without null checks, so LoadDispensacionData must
            // have run on a V1 item that has a credit.
            Beans.PeticionRegistroDispensacionSinFirmaDispensacion_v_1_3 target = new Beans.PeticionRegistroDispensacionSinFirmaDispensacion_v_1_3();

            try
            {
                // The credit id identifies which credit of the prescription this dispensation
                // uses.
                target.idCredito = currentPresc.IdCredito;

                #region target.documentoDispensacion

                // Patient names come from the service's patient data; the TIS and identification
                // mode come from the session.
                target.documentoDispensacion.paciente = new API.tipoPacienteSimple();
                target.documentoDispensacion.paciente.apellido1 = currentPresc.Context.Paciente.PacienteAPI.apellido1;
                target.documentoDispensacion.paciente.apellido2 = currentPresc.Context.Paciente.PacienteAPI.apellido2;
                target.documentoDispensacion.paciente.nombre = currentPresc.Context.Paciente.PacienteAPI.nombre;
                target.documentoDispensacion.paciente.tis = currentPresc.Context.Paciente.TIS;
                target.documentoDispensacion.paciente.modoIdentificacion = currentPresc.Context.Paciente.TipoIdPaciente;

                target.documentoDispensacion.idPrescripcion = currentPresc.IdPrescripcion;
                // The dispensation time is the local time when the record is built.
                target.documentoDispensacion.fechaDispensacion = DateTime.Now;
                target.documentoDispensacion.farmacia = null;
                target.documentoDispensacion.profesionalAutorizador = null;
                target.documentoDispensacion.profesionalDispensador = null;
                target.documentoDispensacion.profesionalPrescriptor = currentPresc.PrescripcionObj.profesionalPrescriptor;
                target.documentoDispensacion.tieneJustificacionTerapeutica = currentPresc.PrescripcionObj.tieneJustificacionTerapeutica;
                target.documentoDispensacion.selloCampaniaSanitaria = currentPresc.PrescripcionObj.selloCampaniaSanitaria;
                target.documentoDispensacion.numeroEnvasesDispensados = currentPresc.UnidadesDispensado.ToString();

                if (target.documentoDispensacion.creditoPropuesto == null)
                    target.documentoDispensacion.creditoPropuesto = new Edis.tipoCreditoPropuesto();

                // An article excluded from Social Security is always proposed with BLANCA
                // financing. Otherwise the credit's financing is kept.
                if (currentPresc.MedicamentoDISPENSADO.ExtendedInfo.ExcluidoSS)
                    target.documentoDispensacion.creditoPropuesto.tipoFinanciacion = API.tipoFinanciacionCredito.BLANCA;
                else
                    target.documentoDispensacion.creditoPropuesto.tipoFinanciacion = currentPresc.credito.tipoFinanciacion;

                // The remaining credit fields are copied as received, so the record repeats the
                // credit that was offered.
                target.documentoDispensacion.creditoPropuesto.tipo = currentPresc.credito.tipo;
                target.documentoDispensacion.creditoPropuesto.numeroEnvases = currentPresc.credito.numeroEnvases;
                target.documentoDispensacion.creditoPropuesto.idCredito = currentPresc.credito.idCredito;
                target.documentoDispensacion.creditoPropuesto.fechaDispensacionPrevista = currentPresc.credito.fechaDispensacionPrevista;

                if (target.documentoDispensacion.creditoPropuesto.elementoPrescrito == null)
                    target.documentoDispensacion.creditoPropuesto.elementoPrescrito = new Edis.tipoElementoSinVDM();

                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.codigoNacional = currentPresc.credito.elementoPrescrito.codigoNacional;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.descripcion = currentPresc.credito.elementoPrescrito.descripcion;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.esEstupefaciente = currentPresc.credito.elementoPrescrito.esEstupefaciente;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.esPsicotropo = currentPresc.credito.elementoPrescrito.esPsicotropo;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipo = (API.tipoClaseProducto)currentPresc.credito.elementoPrescrito.tipo;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento = new Edis.tipoClaseElemento();
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento.esCi = (currentPresc.credito.elementoPrescrito.tipoElemento.esCi);
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento.esProducto = (currentPresc.credito.elementoPrescrito.tipoElemento.esProducto);

                API.tipoPrecios precios = new API.tipoPrecios();

                // The total uses the prescribed article's billing price times the units dispensed.
                // Example: 5.10 × 2 gives 10.20, whatever the dispensed article costs.
                double importeTotal = (currentPresc.PrescripcionObj.elementoPrescrito.precioFacturacion * currentPresc.UnidadesDispensado);
                precios.importeTotal = importeTotal;

                // The patient's share is the per-unit co-payment times the units. Example: 3.20 ×
                // 2 gives 6.40. A null co-payment makes the product null, and it is then converted
                // to 0.
                precios.importePaciente = Convert.ToDouble(currentPresc.PvpCalculadoDispensado * Convert.ToDecimal(currentPresc.UnidadesDispensado));

                precios.precioMenorProducto = currentPresc.PrescripcionObj.elementoPrescrito.precioMenor;
                precios.precioFacturacionEnvase = currentPresc.PrescripcionObj.elementoPrescrito.precioFacturacion;
                target.documentoDispensacion.precios = precios;

                // The narcotic identification is sent only when it has a non-empty id; otherwise
                // the field is null.
                if (currentPresc.IdentificacionEstupefaciente != null && !string.IsNullOrEmpty(currentPresc.IdentificacionEstupefaciente.id))
                {
                    target.documentoDispensacion.identificacionEstupefacientes = currentPresc.IdentificacionEstupefaciente;
                }
                else
                {
                    target.documentoDispensacion.identificacionEstupefacientes = null;
                }

                // A diligence is included only when its type id is set. A diligence with a null
                // type is dropped.
                if (currentPresc.Diligencia != null && currentPresc.Diligencia.tipo != null && currentPresc.Diligencia.tipo.id != null)
                {
                    target.documentoDispensacion.diligencia = currentPresc.Diligencia;
                }
                else
                {
                    target.documentoDispensacion.diligencia = null;
                }

                if (target.documentoDispensacion.elementoDispensado == null)
                    target.documentoDispensacion.elementoDispensado = new Edis.tipoElementoSinVDM();

                // Code and description come from the dispensed article.
                target.documentoDispensacion.elementoDispensado.codigoNacional = currentPresc.CodigoDispensado;
                target.documentoDispensacion.elementoDispensado.descripcion = currentPresc.DescripcionDispensado;
                // In this builder the narcotic and psychotropic flags and the type come from the
                // prescribed article, not from the dispensed one.
                target.documentoDispensacion.elementoDispensado.esEstupefaciente = currentPresc.PrescripcionObj.elementoPrescrito.esEstupefaciente;
                target.documentoDispensacion.elementoDispensado.esPsicotropo = currentPresc.PrescripcionObj.elementoPrescrito.esPsicotropo;

                if (target.documentoDispensacion.elementoDispensado.tipoElemento == null)
                    target.documentoDispensacion.elementoDispensado.tipoElemento = new Edis.tipoClaseElemento();

                target.documentoDispensacion.elementoDispensado.tipoElemento.esCi = (currentPresc.PrescripcionObj.elementoPrescrito.tipoElemento.esCi);
                target.documentoDispensacion.elementoDispensado.tipoElemento.esProducto = (currentPresc.PrescripcionObj.elementoPrescrito.tipoElemento.esProducto);
                target.documentoDispensacion.elementoDispensado.tipo = currentPresc.PrescripcionObj.elementoPrescrito.tipo;

                #endregion
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(currentPresc.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "CreditoPrescripcion2Dispensacion", "Ocurrió un error al convertir a Dispensacion.", null, ex);
                // The exception is thrown again after logging, so the caller must handle it.
                throw ex;
            }

            return target;
        }

        internal static Beans.Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirmaDispensacion CreditoPrescripcion2Dispensacion(CreditoPrescripcion currentPresc)
        {
            // Builds the unsigned record from either V1 or V2 data, and takes prices and flags
            // from the dispensed article. It needs LoadDispensacionData to have set PvpUsado and
            // ExtendedInfo, and it reads credito without a null check.
            Beans.Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirmaDispensacion target = new Beans.Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirmaDispensacion();
            
            try
            {
                target.idCredito = currentPresc.IdCredito;

                #region target.documentoDispensacion

                // The document is created here, so this builder does not depend on the request's
                // own defaults.
                target.documentoDispensacion = new API.tipoDocumentoDispensacion();
                target.documentoDispensacion.paciente = new API.tipoPacienteSimple();
                target.documentoDispensacion.paciente.apellido1 = currentPresc.Context.Paciente.PacienteAPI.apellido1;
                target.documentoDispensacion.paciente.apellido2 = currentPresc.Context.Paciente.PacienteAPI.apellido2;
                target.documentoDispensacion.paciente.nombre = currentPresc.Context.Paciente.PacienteAPI.nombre;
                target.documentoDispensacion.paciente.tis = currentPresc.Context.Paciente.TIS;
                target.documentoDispensacion.paciente.modoIdentificacion = currentPresc.Context.Paciente.TipoIdPaciente;

                target.documentoDispensacion.idPrescripcion = currentPresc.IdPrescripcion;
                target.documentoDispensacion.fechaDispensacion = DateTime.Now;
                target.documentoDispensacion.farmacia = null;
                target.documentoDispensacion.profesionalAutorizador = null;
                target.documentoDispensacion.profesionalDispensador = null;

                // V1 data supplies prescriber, justification and campaign seal directly. V2 data
                // copies the prescriber field by field and takes the seal from the item.
                if (currentPresc.PrescripcionObj != null)
                {
                    target.documentoDispensacion.profesionalPrescriptor = currentPresc.PrescripcionObj.profesionalPrescriptor;
                    target.documentoDispensacion.tieneJustificacionTerapeutica = currentPresc.PrescripcionObj.tieneJustificacionTerapeutica;
                    target.documentoDispensacion.selloCampaniaSanitaria = currentPresc.PrescripcionObj.selloCampaniaSanitaria;
                }
                else if (currentPresc.PrescripcionObjV2 != null)
                {
                    // A new V1-shaped prescriber is filled from the V2 object, because the
                    // document uses the V1 types.
                    target.documentoDispensacion.profesionalPrescriptor = new API.tipoProfesionalPrescriptor();
                    target.documentoDispensacion.profesionalPrescriptor.apellido1 = currentPresc.PrescripcionObjV2.profesionalPrescriptor.apellido1;
                    target.documentoDispensacion.profesionalPrescriptor.apellido2 = currentPresc.PrescripcionObjV2.profesionalPrescriptor.apellido2;
                    target.documentoDispensacion.profesionalPrescriptor.nombre = currentPresc.PrescripcionObjV2.profesionalPrescriptor.nombre;
                    target.documentoDispensacion.profesionalPrescriptor.numeroColegiado = currentPresc.PrescripcionObjV2.profesionalPrescriptor.numeroColegiado;
                    target.documentoDispensacion.tieneJustificacionTerapeutica = currentPresc.PrescripcionObjV2.tieneJustificacionTerapeutica;
                    // For V2 the seal comes from the item's SelloCampaniaSanitaria, not from the
                    // V2 prescription.
                    target.documentoDispensacion.selloCampaniaSanitaria = currentPresc.SelloCampaniaSanitaria;
                }

                target.documentoDispensacion.numeroEnvasesDispensados = currentPresc.UnidadesDispensado.ToString();

                if (target.documentoDispensacion.creditoPropuesto == null)
                    target.documentoDispensacion.creditoPropuesto = new Edis.tipoCreditoPropuesto();

                // Excluded articles are proposed with BLANCA financing, as in the v1.3 builder.
                if (currentPresc.MedicamentoDISPENSADO.ExtendedInfo.ExcluidoSS)
                    target.documentoDispensacion.creditoPropuesto.tipoFinanciacion = API.tipoFinanciacionCredito.BLANCA;
                else
                    target.documentoDispensacion.creditoPropuesto.tipoFinanciacion = currentPresc.credito.tipoFinanciacion;

                target.documentoDispensacion.creditoPropuesto.tipo = currentPresc.credito.tipo;
                target.documentoDispensacion.creditoPropuesto.numeroEnvases = currentPresc.credito.numeroEnvases;
                target.documentoDispensacion.creditoPropuesto.idCredito = currentPresc.credito.idCredito;
                target.documentoDispensacion.creditoPropuesto.fechaDispensacionPrevista = currentPresc.credito.fechaDispensacionPrevista;

                if (target.documentoDispensacion.creditoPropuesto.elementoPrescrito == null)
                    target.documentoDispensacion.creditoPropuesto.elementoPrescrito = new Edis.tipoElementoSinVDM();

                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.codigoNacional = currentPresc.credito.elementoPrescrito.codigoNacional;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.descripcion = currentPresc.credito.elementoPrescrito.descripcion;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.esEstupefaciente = currentPresc.credito.elementoPrescrito.esEstupefaciente;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.esPsicotropo = currentPresc.credito.elementoPrescrito.esPsicotropo;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipo = (API.tipoClaseProducto) currentPresc.credito.elementoPrescrito.tipo;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento = new Edis.tipoClaseElemento();
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento.esCi = (currentPresc.credito.elementoPrescrito.tipoElemento.esCi);
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento.esProducto = (currentPresc.credito.elementoPrescrito.tipoElemento.esProducto);

                API.tipoPrecios precios = new API.tipoPrecios();
                // The total is the price used for the co-payment times the units. Example: 8.40 ×
                // 2 gives 16.80.
                double importeTotal = ((double)currentPresc.MedicamentoDISPENSADO.PvpUsado * currentPresc.UnidadesDispensado);
                precios.importeTotal = importeTotal;

                // importePaciente is set only when a co-payment exists. Otherwise the field keeps
                // the default of the new tipoPrecios.
                if (currentPresc.PvpCalculadoDispensado != null)
                {
                    precios.importePaciente = Convert.ToDouble(currentPresc.PvpCalculadoDispensado * Convert.ToDecimal(currentPresc.UnidadesDispensado));
                }

                // The fallback lowest price is the prescribed article's precioMenor, from
                // whichever version the item holds.
                double precioMenorPrescrito = currentPresc.PrescripcionObj != null ? currentPresc.PrescripcionObj.elementoPrescrito.precioMenor : currentPresc.PrescripcionObjV2.elementoPrescrito.precioMenor;

                // Choosing the lowest price: an article missing from the local database, or one
                // with no generic group, uses the prescribed value. Otherwise a set lowest-price
                // group id uses that group's PrecioRef, then a set generic group uses the set
                // group's PrecioRef. The prescribed value is the last fallback.
                if (!currentPresc.MedicamentoDISPENSADO.ExtendedInfo.ExisteEnBda)
                {
                    precios.precioMenorProducto = precioMenorPrescrito;
                }
                else if (currentPresc.MedicamentoDISPENSADO.ExtendedInfo.GrupoGenericoPrecioMenor == null && currentPresc.MedicamentoDISPENSADO.ExtendedInfo.GrupoGenericoConjunto == null)
                {
                    precios.precioMenorProducto = precioMenorPrescrito;
                }
                else if (!String.IsNullOrEmpty(currentPresc.MedicamentoDISPENSADO.ExtendedInfo.IdGrupoPrecioMenor.Trim()))
                {
                    precios.precioMenorProducto = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.GrupoGenericoPrecioMenor.PrecioRef;
                }
                else if (!String.IsNullOrEmpty(currentPresc.MedicamentoDISPENSADO.ExtendedInfo.Grupo_Generico.Trim()))
                {
                    precios.precioMenorProducto = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.GrupoGenericoConjunto.PrecioRef;
                }
                else
                {
                    precios.precioMenorProducto = precioMenorPrescrito;
                }

                // The billing price per package is the price used for the co-payment, not the
                // prescribed billing price.
                precios.precioFacturacionEnvase = (double)currentPresc.MedicamentoDISPENSADO.PvpUsado;

                // When the dispensed code differs from the prescribed one (a substitution), the
                // modified billing price is also sent, and its Specified flag is set so that it is
                // included.
                if (!target.documentoDispensacion.creditoPropuesto.elementoPrescrito.codigoNacional.Equals(currentPresc.CodigoDispensado))
                {
                    precios.precioFacturacionEnvaseModificadoSpecified = true;
                    precios.precioFacturacionEnvaseModificado = (double)currentPresc.MedicamentoDISPENSADO.PvpUsado;
                }
                target.documentoDispensacion.precios = precios;

                if (currentPresc.IdentificacionEstupefaciente != null && !String.IsNullOrEmpty(currentPresc.IdentificacionEstupefaciente.id))
                {
                    target.documentoDispensacion.identificacionEstupefacientes = currentPresc.IdentificacionEstupefaciente;
                }
                else
                {
                    target.documentoDispensacion.identificacionEstupefacientes = null;
                }

                if (currentPresc.Diligencia != null && currentPresc.Diligencia.tipo != null && currentPresc.Diligencia.tipo.id != null)
                {
                    target.documentoDispensacion.diligencia = currentPresc.Diligencia;
                }
                else
                {
                    target.documentoDispensacion.diligencia = null;
                }

                if (target.documentoDispensacion.elementoDispensado == null)
                    target.documentoDispensacion.elementoDispensado = new Edis.tipoElementoSinVDM();

                // The dispensed element describes what was actually handed out: the code and
                // description of the item and the flags from the dispensed article's ExtendedInfo.
                target.documentoDispensacion.elementoDispensado.codigoNacional = currentPresc.CodigoDispensado;
                target.documentoDispensacion.elementoDispensado.descripcion = currentPresc.DescripcionDispensado;
                // Unlike the v1.3 and signed builders, these flags come from the dispensed
                // article's own data.
                target.documentoDispensacion.elementoDispensado.esEstupefaciente = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.IsEstupefaciente;
                target.documentoDispensacion.elementoDispensado.esPsicotropo = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.IsPsicotropo;

                if (target.documentoDispensacion.elementoDispensado.tipoElemento == null)
                    target.documentoDispensacion.elementoDispensado.tipoElemento = new Edis.tipoClaseElemento();

                target.documentoDispensacion.elementoDispensado.tipoElemento.esCi = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.IsPA;
                target.documentoDispensacion.elementoDispensado.tipoElemento.esProducto = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.IsEF;

                // The element type still comes from the prescribed article. If neither V1 nor V2
                // data is present, it is left unset.
                if (currentPresc.PrescripcionObj != null)
                    target.documentoDispensacion.elementoDispensado.tipo = currentPresc.PrescripcionObj.elementoPrescrito.tipo;
                else if (currentPresc.PrescripcionObjV2 != null)
                    target.documentoDispensacion.elementoDispensado.tipo = (API.tipoClaseProducto)currentPresc.PrescripcionObjV2.elementoPrescrito.tipo;

                #endregion
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(currentPresc.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "CreditoPrescripcion2Dispensacion", "Ocurrió un error al convertir a Dispensacion.", null, ex);
                // Logged and thrown again to the caller.
                throw ex;
            }

            return target;
        }

        internal static Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion CreditoPrescripcion2Dispensacion_v2(CreditoPrescripcion currentPresc)
        {
            // Only the result type is declared here. The V2 request document is built inside the
            // try.
            Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion target = new Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion();

            try
            {
                target.idCredito = currentPresc.IdCredito;

                #region target.documentoDispensacion

                // Builds the V2 unsigned record. It reads PrescripcionObjV2 directly, so it is
                // meant only for items loaded from V2. Errors are logged and thrown again to the
                // caller.
                target.documentoDispensacion = new APIv2.tipoDocumentoDispensacion();
                target.documentoDispensacion.fechaDispensacion = DateTime.Now;
                target.documentoDispensacion.idPrescripcion = currentPresc.IdPrescripcion;
                target.documentoDispensacion.paciente = new APIv2.tipoPacienteSimple();
                target.documentoDispensacion.paciente.apellido1 = currentPresc.Context.Paciente.PacienteAPI.apellido1;
                target.documentoDispensacion.paciente.apellido2 = currentPresc.Context.Paciente.PacienteAPI.apellido2;
                target.documentoDispensacion.paciente.nombre = currentPresc.Context.Paciente.PacienteAPI.nombre;
                target.documentoDispensacion.paciente.tis = currentPresc.Context.Paciente.TIS;
                // The session's identification mode is cast to the V2 enum type.
                target.documentoDispensacion.paciente.modoIdentificacion = (APIv2.tipoModoIdentificacion)currentPresc.Context.Paciente.TipoIdPaciente;

                target.documentoDispensacion.profesionalPrescriptor = new APIv2.tipoProfesionalPrescriptor();
                target.documentoDispensacion.profesionalPrescriptor.apellido1 = currentPresc.PrescripcionObjV2.profesionalPrescriptor.apellido1;
                target.documentoDispensacion.profesionalPrescriptor.apellido2 = currentPresc.PrescripcionObjV2.profesionalPrescriptor.apellido2;
                target.documentoDispensacion.profesionalPrescriptor.nombre = currentPresc.PrescripcionObjV2.profesionalPrescriptor.nombre;
                target.documentoDispensacion.profesionalPrescriptor.numeroColegiado = currentPresc.PrescripcionObjV2.profesionalPrescriptor.numeroColegiado;

                target.documentoDispensacion.farmacia = null;
                target.documentoDispensacion.profesionalAutorizador = null;
                target.documentoDispensacion.profesionalDispensador = null;

                target.documentoDispensacion.tieneJustificacionTerapeutica = currentPresc.PrescripcionObjV2.tieneJustificacionTerapeutica;
                target.documentoDispensacion.selloCampaniaSanitaria = currentPresc.SelloCampaniaSanitaria;
                
                // The proposed credit is built step by step, creating each nested object only when
                // it is still null.
                if (target.documentoDispensacion.creditoPropuesto == null)
                    target.documentoDispensacion.creditoPropuesto = new Edis.tipoCreditoPropuesto();

                if (target.documentoDispensacion.creditoPropuesto.elementoPrescrito == null)
                    target.documentoDispensacion.creditoPropuesto.elementoPrescrito = new Edis.tipoElementoSinVDM();

                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.codigoNacional = currentPresc.credito.elementoPrescrito.codigoNacional;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.descripcion = currentPresc.credito.elementoPrescrito.descripcion;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipo = currentPresc.credito.elementoPrescrito.tipo;

                if (target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento == null)
                    target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento = new Edis.tipoClaseElemento();

                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento.esCi = (currentPresc.credito.elementoPrescrito.tipoElemento.esCi);
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento.esProducto = (currentPresc.credito.elementoPrescrito.tipoElemento.esProducto);
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.esPsicotropo = currentPresc.credito.elementoPrescrito.esPsicotropo;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.esEstupefaciente = currentPresc.credito.elementoPrescrito.esEstupefaciente;
                // financiadoPorReceta is copied from the credit's prescribed element, a field only
                // the V2 document carries.
                target.documentoDispensacion.financiadoPorReceta = currentPresc.credito.elementoPrescrito.financiadoPorReceta;

                // No tipoFinanciacion is set here, so the ExcluidoSS override used by the V1
                // builders has no counterpart in V2.
                target.documentoDispensacion.creditoPropuesto.tipo = (APIv2.tipoClaseCredito)currentPresc.credito.tipo;
                target.documentoDispensacion.creditoPropuesto.numeroEnvases = currentPresc.credito.numeroEnvases;
                target.documentoDispensacion.creditoPropuesto.idCredito = currentPresc.credito.idCredito;
                target.documentoDispensacion.creditoPropuesto.fechaDispensacionPrevista = currentPresc.credito.fechaDispensacionPrevista;

                target.documentoDispensacion.numeroEnvasesDispensados = currentPresc.UnidadesDispensado.ToString();

                APIv2.tipoPrecios precios = new APIv2.tipoPrecios();

                // Total = PvpUsado × units, as in the unsigned V1 builder.
                double importeTotal = ((double)currentPresc.MedicamentoDISPENSADO.PvpUsado * currentPresc.UnidadesDispensado);
                precios.importeTotal = importeTotal;
                
                // importePaciente takes the item's ImportePacienteCalculado, but only when a
                // per-unit co-payment exists.
                if (currentPresc.PvpCalculadoDispensado != null)
                {
                    precios.importePaciente = currentPresc.ImportePacienteCalculado;
                }

                // Same lowest-price chain as the V1 builder, but without the step that checks for
                // a missing generic group, so an article found in the local database goes straight
                // to the group id checks.
                if (!currentPresc.MedicamentoDISPENSADO.ExtendedInfo.ExisteEnBda)
                {
                    precios.precioMenorProducto = currentPresc.PrescripcionObjV2.elementoPrescrito.precioMenor;
                }
                else if (!String.IsNullOrEmpty(currentPresc.MedicamentoDISPENSADO.ExtendedInfo.IdGrupoPrecioMenor.Trim()))
                {
                    precios.precioMenorProducto = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.GrupoGenericoPrecioMenor.PrecioRef;
                }
                else if (!String.IsNullOrEmpty(currentPresc.MedicamentoDISPENSADO.ExtendedInfo.Grupo_Generico.Trim()))
                {
                    precios.precioMenorProducto = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.GrupoGenericoConjunto.PrecioRef;
                }
                else
                {
                    precios.precioMenorProducto = currentPresc.PrescripcionObjV2.elementoPrescrito.precioMenor;
                }

                // aportacionTeorica is the per-unit co-payment times the units. Example: 2.50 × 3
                // gives 7.50. A null co-payment gives 0.
                precios.aportacionTeorica = Convert.ToDouble(currentPresc.PvpCalculadoDispensado * Convert.ToDecimal(currentPresc.UnidadesDispensado));

                precios.precioFacturacionEnvase = (double)currentPresc.MedicamentoDISPENSADO.PvpUsado;

                // As in V1, a substitution also sends the modified billing price, with its
                // Specified flag set.
                if (!target.documentoDispensacion.creditoPropuesto.elementoPrescrito.codigoNacional.Equals(currentPresc.CodigoDispensado))
                {
                    precios.precioFacturacionEnvaseModificadoSpecified = true;
                    precios.precioFacturacionEnvaseModificado = (double)currentPresc.MedicamentoDISPENSADO.PvpUsado;
                }
                target.documentoDispensacion.precios = precios;

                if (currentPresc.IdentificacionEstupefaciente != null && !String.IsNullOrEmpty(currentPresc.IdentificacionEstupefaciente.id))
                {
                    // The identification is copied into a new V2 object, and its type is cast to
                    // the V2 enum.
                    target.documentoDispensacion.identificacionEstupefacientes = new APIv2.tipoDocumentoIdentificacion();
                    target.documentoDispensacion.identificacionEstupefacientes.id = currentPresc.IdentificacionEstupefaciente.id;
                    target.documentoDispensacion.identificacionEstupefacientes.tipo = (APIv2.tipoClaseDocumentoIdentificacion)currentPresc.IdentificacionEstupefaciente.tipo;
                }
                else
                {
                    target.documentoDispensacion.identificacionEstupefacientes = null;
                }

                if (currentPresc.Diligencia != null && currentPresc.Diligencia.tipo != null && currentPresc.Diligencia.tipo.id != null)
                {
                    // The diligence is rebuilt field by field in V2 types. The motive is read
                    // without a null check once the type id is known to be set.
                    target.documentoDispensacion.diligencia = new APIv2.tipoDiligencia();
                    target.documentoDispensacion.diligencia.motivo = new APIv2.tipoMotivo();
                    target.documentoDispensacion.diligencia.motivo.codigo = currentPresc.Diligencia.motivo.codigo;
                    target.documentoDispensacion.diligencia.motivo.descripcion = currentPresc.Diligencia.motivo.descripcion;
                    target.documentoDispensacion.diligencia.observaciones = currentPresc.Diligencia.observaciones;
                    target.documentoDispensacion.diligencia.tipo = new APIv2.tipoClaseDiligencia();
                    target.documentoDispensacion.diligencia.tipo.descripcion = currentPresc.Diligencia.tipo.descripcion;
                    target.documentoDispensacion.diligencia.tipo.id = currentPresc.Diligencia.tipo.id;
                }
                else
                {
                    target.documentoDispensacion.diligencia = null;
                }

                if (target.documentoDispensacion.elementoDispensado == null)
                    target.documentoDispensacion.elementoDispensado = new Edis.tipoElementoSinVDM();

                // The dispensed element uses the item's code and description and the flags from
                // the dispensed article's ExtendedInfo.
                target.documentoDispensacion.elementoDispensado.codigoNacional = currentPresc.CodigoDispensado;
                target.documentoDispensacion.elementoDispensado.descripcion = currentPresc.DescripcionDispensado;

                target.documentoDispensacion.elementoDispensado.esEstupefaciente = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.IsEstupefaciente;
                target.documentoDispensacion.elementoDispensado.esPsicotropo = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.IsPsicotropo;

                if (target.documentoDispensacion.elementoDispensado.tipoElemento == null)
                    target.documentoDispensacion.elementoDispensado.tipoElemento = new Edis.tipoClaseElemento();

                target.documentoDispensacion.elementoDispensado.tipoElemento.esCi = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.IsPA;
                target.documentoDispensacion.elementoDispensado.tipoElemento.esProducto = currentPresc.MedicamentoDISPENSADO.ExtendedInfo.IsEF;
                // The element type comes from the V2 prescribed element.
                target.documentoDispensacion.elementoDispensado.tipo = currentPresc.PrescripcionObjV2.elementoPrescrito.tipo;

                // The Specified flag is always set, so visadoPorIndicacion is always included in
                // the V2 record.
                target.documentoDispensacion.visadoPorIndicacionSpecified = true;
                target.documentoDispensacion.visadoPorIndicacion = currentPresc.PrescripcionObjV2.elementoPrescrito.visadoPorIndicacion;

                #endregion
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(currentPresc.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "CreditoPrescripcion2Dispensacion_v2", "Ocurrió un error al convertir a Dispensacion.", null, ex);            
                // A bare throw keeps the original exception for the caller.
                throw;
            }

            return target;
        }

        /// <summary>
        /// Builds the signed record from V1 data. The total is the commercial PVP × units, and a
        /// null PVP gives 0. Errors are logged and thrown again to the caller.
        /// </summary>
        internal static Beans.Ncd.PeticionRegistroDispensacionConFirma.PeticionRegistroDispensacionConFirmaDispensacion CreditoPrescripcion2DispensacionFirmada(CreditoPrescripcion currentPresc)
        {
            // Needs V1 data: PrescripcionObj is read without a null check.
            Beans.Ncd.PeticionRegistroDispensacionConFirma.PeticionRegistroDispensacionConFirmaDispensacion target = new Beans.Ncd.PeticionRegistroDispensacionConFirma.PeticionRegistroDispensacionConFirmaDispensacion();

            try
            {
                target.idCredito = currentPresc.IdCredito;

                #region target.documentoDispensacion

                // The patient data is filled in the same way as in the unsigned v1.3 builder.
                target.documentoDispensacion.paciente = new API.tipoPacienteSimple();
                target.documentoDispensacion.paciente.apellido1 = currentPresc.Context.Paciente.PacienteAPI.apellido1;
                target.documentoDispensacion.paciente.apellido2 = currentPresc.Context.Paciente.PacienteAPI.apellido2;
                target.documentoDispensacion.paciente.nombre = currentPresc.Context.Paciente.PacienteAPI.nombre;
                target.documentoDispensacion.paciente.tis = currentPresc.Context.Paciente.TIS;
                target.documentoDispensacion.paciente.modoIdentificacion = currentPresc.Context.Paciente.TipoIdPaciente;

                target.documentoDispensacion.idPrescripcion = currentPresc.IdPrescripcion;
                target.documentoDispensacion.fechaDispensacion = DateTime.Now;
                target.documentoDispensacion.farmacia = null;
                target.documentoDispensacion.profesionalAutorizador = null;
                target.documentoDispensacion.profesionalDispensador = null;
                // Prescriber, justification and campaign seal are taken from the V1 prescription
                // as they are.
                target.documentoDispensacion.profesionalPrescriptor = currentPresc.PrescripcionObj.profesionalPrescriptor;
                target.documentoDispensacion.tieneJustificacionTerapeutica = currentPresc.PrescripcionObj.tieneJustificacionTerapeutica;
                target.documentoDispensacion.selloCampaniaSanitaria = currentPresc.PrescripcionObj.selloCampaniaSanitaria;
                target.documentoDispensacion.numeroEnvasesDispensados = currentPresc.UnidadesDispensado.ToString();

                if (target.documentoDispensacion.creditoPropuesto == null)
                    target.documentoDispensacion.creditoPropuesto = new Edis.tipoCreditoPropuesto();

                // Unlike the unsigned V1 builders, the credit's financing is always copied, even
                // for articles excluded from Social Security.
                target.documentoDispensacion.creditoPropuesto.tipoFinanciacion = currentPresc.credito.tipoFinanciacion;
                target.documentoDispensacion.creditoPropuesto.tipo = currentPresc.credito.tipo;
                target.documentoDispensacion.creditoPropuesto.numeroEnvases = currentPresc.credito.numeroEnvases;
                target.documentoDispensacion.creditoPropuesto.idCredito = currentPresc.credito.idCredito;
                target.documentoDispensacion.creditoPropuesto.fechaDispensacionPrevista = currentPresc.credito.fechaDispensacionPrevista;

                if (target.documentoDispensacion.creditoPropuesto.elementoPrescrito == null)
                    target.documentoDispensacion.creditoPropuesto.elementoPrescrito = new Edis.tipoElementoSinVDM();

                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.codigoNacional = currentPresc.credito.elementoPrescrito.codigoNacional;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.descripcion = currentPresc.credito.elementoPrescrito.descripcion;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.esEstupefaciente = currentPresc.credito.elementoPrescrito.esEstupefaciente;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.esPsicotropo = currentPresc.credito.elementoPrescrito.esPsicotropo;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipo = (API.tipoClaseProducto)currentPresc.credito.elementoPrescrito.tipo;
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento = new Edis.tipoClaseElemento();
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento.esCi = (currentPresc.credito.elementoPrescrito.tipoElemento.esCi);
                target.documentoDispensacion.creditoPropuesto.elementoPrescrito.tipoElemento.esProducto = (currentPresc.credito.elementoPrescrito.tipoElemento.esProducto);

                API.tipoPrecios precios = new API.tipoPrecios();
                double importeTotal = Convert.ToDouble(currentPresc.PvpComerDispensado * Convert.ToDecimal(currentPresc.UnidadesDispensado));
                precios.importeTotal = importeTotal;
                // The patient's share is the per-unit co-payment times the units, and a null
                // co-payment gives 0.
                precios.importePaciente = Convert.ToDouble(currentPresc.PvpCalculadoDispensado * Convert.ToDecimal(currentPresc.UnidadesDispensado));
                // The lowest price and the billing price are the prescribed article's values, not
                // those of the dispensed article.
                precios.precioMenorProducto = currentPresc.PrescripcionObj.elementoPrescrito.precioMenor;
                precios.precioFacturacionEnvase = currentPresc.PrescripcionObj.elementoPrescrito.precioFacturacion;
                target.documentoDispensacion.precios = precios;

                // The identification is sent only with a non-empty id, and the diligence below
                // only with a type id.
                if (currentPresc.IdentificacionEstupefaciente != null && !string.IsNullOrEmpty(currentPresc.IdentificacionEstupefaciente.id))
                {
                    target.documentoDispensacion.identificacionEstupefacientes = currentPresc.IdentificacionEstupefaciente;
                }
                else
                {
                    target.documentoDispensacion.identificacionEstupefacientes = null;
                }

                if (currentPresc.Diligencia != null && currentPresc.Diligencia.tipo != null && currentPresc.Diligencia.tipo.id != null)
                {
                    target.documentoDispensacion.diligencia = currentPresc.Diligencia;
                }
                else
                {
                    target.documentoDispensacion.diligencia = null;
                }

                if (target.documentoDispensacion.elementoDispensado == null)
                    target.documentoDispensacion.elementoDispensado = new Edis.tipoElementoSinVDM();

                // Code and description come from the dispensed item.
                target.documentoDispensacion.elementoDispensado.codigoNacional = currentPresc.CodigoDispensado;
                target.documentoDispensacion.elementoDispensado.descripcion = currentPresc.DescripcionDispensado;
                target.documentoDispensacion.elementoDispensado.esEstupefaciente = currentPresc.PrescripcionObj.elementoPrescrito.esEstupefaciente;
                target.documentoDispensacion.elementoDispensado.esPsicotropo = currentPresc.PrescripcionObj.elementoPrescrito.esPsicotropo;

                if (target.documentoDispensacion.elementoDispensado.tipoElemento == null)
                    target.documentoDispensacion.elementoDispensado.tipoElemento = new Edis.tipoClaseElemento();

                target.documentoDispensacion.elementoDispensado.tipoElemento.esCi = (currentPresc.PrescripcionObj.elementoPrescrito.tipoElemento.esCi);
                target.documentoDispensacion.elementoDispensado.tipoElemento.esProducto = (currentPresc.PrescripcionObj.elementoPrescrito.tipoElemento.esProducto);
                // Type and flags above come from the prescribed element, as in the v1.3 builder.
                target.documentoDispensacion.elementoDispensado.tipo = currentPresc.PrescripcionObj.elementoPrescrito.tipo;

                #endregion
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(currentPresc.Context, RegisterType.ErrorInesperado, "CtrlCreditoPrescripcion", "CreditoPrescripcion2Dispensacion", "Ocurrió un error al convertir a Dispensacion.", null, ex);            
                // Thrown again after logging, keeping the original exception.
                throw;
            }

            return target;
        }

        #endregion

        #endregion
    }
}
