using System;
using System.Windows.Forms;
using eRGenFunctions;

namespace valsaVia
{
    /// <summary>
    /// Gestiona los diferentes avisos/warnings que se puedan mostrar en las diferentes zonas de gestión de la aplicación.
    /// </summary>
    public class WarningsManager
    {
        /// <summary>
        /// Stored values are compared as the text of these integers ("0" to "3"). Renumbering a
        /// member changes how existing saved configurations are read.
        /// </summary>
        public enum CONTROL_PRECIOMASBAJODELGRUPO : int
        {
            SIEMPRE = 0,                        //Siempre mostrar el aviso
            APORTACIONES_CON_GESTION_PMENOR = 1,//Mostrar el aviso solo si la aportación tiene PM
            APORTACIONES_SIN_GESTION_PMENOR = 2,//Mostrar el aviso solo si la aportación NO tiene PM
            NUNCA = 3                           //Nunca mostrar el aviso
        }
        /// <summary>
        /// Comprueba si existen conflicto entre el medicamento y la aportación para mostrar el aviso de Excluido ss en el caso de ventas.
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena de conexión necesaria para construir el MedicineInfo deseado con el Código de medicamento en el caso de que medicineInfo sea null</param>
        /// <param name="ptIn_code">Código del fármaco que se usa para construir el Info de fármaco sólo si no se le ha pasado uno por parámetro</param>
        /// <param name="ptIn_aportacion">Vamos a comprobar la aportación del paciente en el conflicto con el código de medicemento</param>
        /// <param name="ptIn_showAskingWarning">Indica si se debe mostrar el aviso que el que se pregunta o el normal</param>
        /// <returns></returns>
        public static bool WARNING_ExcluidoSS(string ptIn_connectionString, string ptIn_code, string ptIn_aportacion, bool ptIn_showAskingWarning)
        {
            // False means the sale goes on. The result is true only when the user answered No to
            // the asking dialog.
            bool toRet = false;
            CMedicineBasicInfo medicineInfo = null;

            //Crear el objeto y pasarlo al otro método
            try
            {
                // A null or empty connection string falls back to the last login's connection.
                if (string.IsNullOrEmpty(ptIn_connectionString))
                {
                    ptIn_connectionString = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
                }

                medicineInfo = new CMedicineBasicInfo(ptIn_connectionString, ptIn_code);
                // Any failure while building the medicine info or checking it is swallowed, and
                // the method returns false, so the sale is not blocked.
                toRet = WARNING_ExcluidoSS(ptIn_connectionString, medicineInfo, ptIn_aportacion, ptIn_showAskingWarning);
            }
            catch
            {
                //No hacer nada
            }
            finally
            {
                medicineInfo = null;
            }
            return toRet;
        }
        /// <summary>
        /// Comprueba si existen conflicto entre el medicamento y la aportación para mostrar el aviso de Excluido ss en el caso de ventas.
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena de conexión necesaria para construir el MedicineInfo deseado con el Código de medicamento en el caso de que medicineInfo sea null</param>
        /// <param name="ptIn_medicineInfo">object medicamento que encierra el código y la descripción del mismo para mostrarlo luego en el posible mensaje de aviso</param>
        /// <param name="ptIn_aportacion">Vamos a comprobar la aportación del paciente en el conflicto con el código de medicemento</param>
        /// <param name="ptIn_showAskingWarning">Indica si se debe mostrar el aviso que el que se pregunta o el normal</param>
        /// <returns></returns>
        public static bool WARNING_ExcluidoSS(string ptIn_connectionString, CMedicineExtendedInfo ptIn_medicineInfo, string ptIn_aportacion, bool ptIn_showAskingWarning)
        {
            bool toRet = false;

            try
            {
                // If the cast fails, the exception is caught and the method returns false.
                toRet = WARNING_ExcluidoSS(ptIn_connectionString, (CMedicineBasicInfo)ptIn_medicineInfo, ptIn_aportacion, ptIn_showAskingWarning);
            }
            catch
            {
                //No hacer nada
            }

            return toRet;
        }
        /// <summary>
        /// Comprueba si existen conflicto entre el medicamento y la aportación para mostrar el aviso de Excluido ss en el caso de ventas.
        /// </summary>
        /// <param name="ptIn_connectionString">Cadena de conexión necesaria para construir el MedicineInfo deseado con el Código de medicamento en el caso de que medicineInfo sea null</param>
        /// <param name="ptIn_medicineInfo">object medicamento que encierra el código y la descripción del mismo para mostrarlo luego en el posible mensaje de aviso</param>
        /// <param name="ptIn_aportacion">Vamos a comprobar la aportación del paciente en el conflicto con el código de medicemento</param>
        /// <param name="ptIn_showAskingWarning">Indica si se debe mostrar el aviso que el que se pregunta o el normal</param>
        /// <returns></returns>
        public static bool WARNING_ExcluidoSS(string ptIn_connectionString, CMedicineBasicInfo ptIn_medicineInfo, string ptIn_aportacion, bool ptIn_showAskingWarning)
        {
            // Returns true only when the user rejects the assignment in the Yes/No dialog. The
            // plain alert, no conflict, or any exception all give false.
            bool toRet = false;
            bool exclusiveSS = false;

            try
            {
                // An empty connection string falls back to the last login's connection, the same
                // as in the code-based overload.
                if (string.IsNullOrEmpty(ptIn_connectionString))
                {
                    ptIn_connectionString = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
                }

                //Leer si la aportación es sólo de medicamentos Excluidos SS
                exclusiveSS = DbQueryManager.ExecuteCount(ptIn_connectionString, "Aportacion", string.Format("WHERE IdAportacion = '{0}' AND Excluido = 1", (ptIn_aportacion ?? string.Empty).Replace("'", "''"))) > 0;

                //comprobar si el artículo es además excluido del SS y avisar de que hay que chequear la receta o algo así !!!
                if (ptIn_medicineInfo.ExcluidoSS || ptIn_medicineInfo.ExcluidoSSExc)
                {
                    //Comprobar si existe conflicto entre el tipo de aportación y el fármaco
                    if (!exclusiveSS)
                    {
                        // The "with exceptions" flag is checked first. When both flags are set,
                        // the exceptions message wins.
                        if (ptIn_medicineInfo.ExcluidoSSExc)
                        {
                            if (ptIn_showAskingWarning)
                            {
                                // No is the default button, so pressing Enter rejects the
                                // medicine. Equals(DialogResult.No) makes true mean "rejected".
                                toRet = MessageBox.Show(string.Format("El artículo '{0}' {1}\nestá marcado como Excluido s.s. con EXCEPCIONES.\nVerifique su dispensación.\n\n¿Desea aceptar la asignación del medicamento?",
                                                     ptIn_medicineInfo.Codigo,
                                                     ptIn_medicineInfo.Descripcion),
                                                     "Conflicto Artículo-Aportación",
                                                     MessageBoxButtons.YesNo,
                                                     MessageBoxIcon.Warning,
                                                     MessageBoxDefaultButton.Button2).Equals(DialogResult.No);
                            }
                            else //Mostrar simplemente la advertencia
                            {
                                CMessageFunctions.ShowAlertMessage(string.Format("El artículo '{0}' {1}\nestá marcado como Excluido s.s. con EXCEPCIONES.\nVerifique su dispensación.",
                                                     ptIn_medicineInfo.Codigo,
                                                     ptIn_medicineInfo.Descripcion),
                                                     "Conflicto Artículo-Aportación");
                            }
                        }
                        else
                        {
                            if (ptIn_showAskingWarning)
                            {
                                toRet = MessageBox.Show(string.Format("El artículo '{0}' {1}\nestá marcado como Excluido s.s. y la aportación del paciente\nno admite artículos Excluidos s.s.\n\n¿Desea aceptar la asignación del medicamento?",
                                                     ptIn_medicineInfo.Codigo,
                                                     ptIn_medicineInfo.Descripcion),
                                                     "Conflicto Artículo-Aportación",
                                                     MessageBoxButtons.YesNo,
                                                     MessageBoxIcon.Warning,
                                                     MessageBoxDefaultButton.Button2).Equals(DialogResult.No);
                            }
                            else //Mostrar simplemente la advertencia
                            {
                                CMessageFunctions.ShowAlertMessage(string.Format("El artículo '{0}' {1}\nestá marcado como Excluido s.s. y la aportación del paciente\nno admite artículos Excluidos s.s.",
                                                     ptIn_medicineInfo.Codigo,
                                                     ptIn_medicineInfo.Descripcion),
                                                     "Conflicto Artículo-Aportación");
                            }
                        }
                    }
                }
            }
            catch
            {
                //No hacer nada
            }
            return toRet;
        }
        /// <summary>
        /// Controla el aviso de que el P.V.P. de venta del medicamento es mayor que el precio más bajo del grupo.
        /// </summary>
        /// <param name="pt_CadenaConexionBD">Cadena de conexión necesaria para consultar la configuración: SELECT Valor FROM Parametro WHERE IdEntorno='Grupos P.Menor' AND IdParametro='VentasPrecioMasBajo'</param>
        /// <param name="pt_Codigo">Código del medicamento.</param>
        /// <param name="pt_PVPArticulo">P.V.P. de venta del artículo.</param>
        /// <param name="pt_PVPMasBajoGrupo">P.V.P. más bajo del grupo.</param>
        /// <param name="pt_Aportacion">Id de aportación del paciente.</param>
        public static void WARNING_SuperiorAlPrecioMasBajoDelGrupo(string pt_CadenaConexionBD,  string pt_Codigo, decimal pt_PVPArticulo, decimal pt_PVPMasBajoGrupo, string pt_Aportacion)
        {
            try
            {
                //Si el P.V.P. no es mayor que el precio más bajo del grupo no hay que mostrar el aviso.
                if (pt_PVPArticulo <= pt_PVPMasBajoGrupo)
                {
                    return;
                }
                //Preguntar la configuración. Si la configuración lo indica, mostrar el aviso.
                if (!WARNING_MostrarPVPSuperiorAlPrecioMasBajoDelGrupo(pt_CadenaConexionBD, pt_Aportacion))
                {
                    return;
                }
                //Mostrar aviso.
                CMessageFunctions.ShowAvisoPVPMayorPrecioMasBajo(pt_Codigo, $"El P.V.P. ({pt_PVPArticulo.ToString("#,##0.00")} €) del artículo {pt_Codigo} es superior al precio\nmás bajo del grupo ({pt_PVPMasBajoGrupo.ToString("#,##0.00")} €).");
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Devuelve un valor que indica si se debe o no mostrar el aviso de que el P.V.P. de venta del medicamento es mayor que el precio más bajo del grupo.
        /// </summary>
        /// <param name="pt_CadenaConexionBD">Cadena de conexión necesaria para consultar la configuración: SELECT Valor FROM Parametro WHERE IdEntorno='Grupos P.Menor' AND IdParametro='VentasPrecioMasBajo'</param>
        /// <param name="pt_Aportacion">Id de aportación del paciente.</param>
        /// <returns></returns>
        public static bool WARNING_MostrarPVPSuperiorAlPrecioMasBajoDelGrupo(string pt_CadenaConexionBD, string pt_Aportacion)
        {
            try
            {
                String sSelect = "SELECT Valor FROM Parametro WHERE IdEntorno='Grupos P.Menor' AND IdParametro='VentasPrecioMasBajo'";
                Object oConfiguracion = DbQueryManager.ExecuteScalar(pt_CadenaConexionBD, sSelect);
                // A missing parameter row or a NULL value means the warning is off.
                if (oConfiguracion == DBNull.Value || oConfiguracion == null)
                {
                    return false;
                }
                // NUNCA and SIEMPRE are decided without looking at the aportación. Any other
                // stored text, such as "5", falls through and ends as false.
                if (Convert.ToString((Int32)CONTROL_PRECIOMASBAJODELGRUPO.NUNCA).Equals(Convert.ToString(oConfiguracion)))
                {
                    return false;
                }
                else if (Convert.ToString((Int32)CONTROL_PRECIOMASBAJODELGRUPO.SIEMPRE).Equals(Convert.ToString(oConfiguracion)))
                {
                    return true;
                }

                //Comprobar configuración relacionada con la aportación.
                if (String.IsNullOrEmpty(pt_Aportacion))
                {
                    return false;
                }
                // An aportación manages lowest prices when it has a GeneApor row with IdGrupoGen =
                // -1.
                Boolean bAportacionTienePrecioMasBajo = (DbQueryManager.ExecuteCount(pt_CadenaConexionBD, "GeneApor", " WHERE IdGrupoGen=-1 AND IdAportacion='" + pt_Aportacion.Replace("'", "''") + "'") > 0);
                if (bAportacionTienePrecioMasBajo && Convert.ToString((Int32)CONTROL_PRECIOMASBAJODELGRUPO.APORTACIONES_CON_GESTION_PMENOR).Equals(Convert.ToString(oConfiguracion)))
                {
                    return true;
                }
                else if (!bAportacionTienePrecioMasBajo && Convert.ToString((Int32)CONTROL_PRECIOMASBAJODELGRUPO.APORTACIONES_SIN_GESTION_PMENOR).Equals(Convert.ToString(oConfiguracion)))
                {
                    return true;
                }

                return false;
            }
            catch (Exception) { }
            // Any exception while reading the configuration disables the warning.
            return false;
        }
    }
}
