/*
 * Detects when an article flagged ExcluidoSS is assigned under a patient aportación that has no
 * row marked Excluido, and warns the user. It counts matching rows in the Articu and Aportacion
 * tables through DbQueryManager. If no connection string is given, it uses the last login one. It
 * then either asks a yes/no question or shows an alert.
 */
using System;
using System.Windows.Forms;

namespace eRGenFunctions
{
    public class WarningsManager
    {
        /// <summary>
        /// Returns true only when the user answers Yes to cancel. It returns false when there is no
        /// conflict, on the alert-only path, and when any exception is swallowed, including
        /// database failures.
        /// </summary>
        public static bool WARNING_ExcluidoSS(string ptIn_connectionString, string ptIn_code, string ptIn_aportacion, bool ptIn_showAskingWarning)
        {
            bool returnValue = false;
            bool soloExcluidos = false;
            bool aportaExcluidos = false;
            try
            {
                if (string.IsNullOrEmpty(ptIn_connectionString))
                {
                    ptIn_connectionString = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
                }
                // Single quotes are doubled so that a quote inside the code stays within the
                // quoted literal, and null becomes an empty string. For example, an article
                // flagged excluded with an aportación having Excluido = 1 raises no warning.
                soloExcluidos = DbQueryManager.ExecuteCount(ptIn_connectionString, "Articu", string.Format("WHERE IdArticu = '{0}' AND ExcluidoSS = 1", (ptIn_code ?? string.Empty).Replace("'", "''"))) > 0;
                aportaExcluidos = DbQueryManager.ExecuteCount(ptIn_connectionString, "Aportacion", string.Format("WHERE IdAportacion = '{0}' AND Excluido = 1", (ptIn_aportacion ?? string.Empty).Replace("'", "''"))) > 0;
                if (soloExcluidos && !aportaExcluidos)
                {
                    if (ptIn_showAskingWarning)
                    {
                        // Button2 (No) is the default, so pressing Enter keeps the assignment and
                        // the method returns false.
                        returnValue = DialogResult.Yes.Equals(MessageBox.Show("El artículo indicado está marcado como Excluido s.s.\n" +
                            "y la aportación del paciente no admite artículos Excluidos s.s.\n\n¿Cancelar la asignación?", "Conflicto Artículo-Aportación",
                                                                                        MessageBoxButtons.YesNo,
                                                                                        MessageBoxIcon.Warning,
                                                                                        MessageBoxDefaultButton.Button2));
                    }
                    else
                    {
                        eRGenFunctions.CMessageFunctions.ShowAlertMessage("El artículo indicado está marcado como Excluido s.s.\n" +
                            "y la aportación del paciente no admite artículos Excluidos s.s.", "Conflicto Artículo-Aportación");
                    }
                }
            }
            catch { }
            return returnValue;
        }
    }
}
