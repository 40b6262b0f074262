/*
 * Collects decoded QR readings grouped under a reading identifier and turns raw scanned text into
 * such readings. All entries live in one list of identifier/reading pairs, so one identifier can
 * hold several readings and the same reading can appear under different identifiers. leerQR turns
 * scanner text into a LecturaQR and addLectura stores it after an optional duplicate prompt.
 * recuperaLecturas looks entries up by identifier, and optionally by code, batch and serial
 * number; removeLectura and generaCadenaXML build on that lookup. Every method with logic catches
 * exceptions and returns a fallback value instead of throwing.
 */
using System.Collections.Generic;
using eRGenFunctions;

namespace valsaVia
{
    public class EstructuraQR
    {
        /// <summary>
        /// Identifier/reading pairs kept in insertion order; using a list rather than a dictionary
        /// allows repeated identifiers.
        /// </summary>
        private List<KeyValuePair<string, LecturaQR>> vValores = new List<KeyValuePair<string, LecturaQR>>();

        public EstructuraQR() {}

        public List<KeyValuePair<string, LecturaQR>> Valores
        {
            get { return this.vValores; }
            // Replaces the whole collection, and the assigned list is then shared with the caller
            // by reference.
            set { this.vValores = value; }
        }
        
        /// <summary>
        /// Returns false only when the user declines to add a duplicate. An empty identifier or a
        /// null reading returns true without storing anything.
        /// </summary>
        public bool addLectura(string pIdLectura, LecturaQR pLecturaQR, bool pValidarSiExiste)
        {
            bool vResultado = true;

            if (string.IsNullOrEmpty(pIdLectura) || pLecturaQR == null) return (vResultado);

            try
            {
                // The duplicate check runs only when requested and when the reading has a serial
                // number. It matches CN, Lote and NSerie under any identifier, not only
                // pIdLectura.
                if (pValidarSiExiste && !string.IsNullOrEmpty(pLecturaQR.NSerie))
                    if (this.vValores.Exists(valor => valor.Value.CN == pLecturaQR.CN && valor.Value.Lote == pLecturaQR.Lote && valor.Value.NSerie == pLecturaQR.NSerie))
                    {
                        // The prompt lists only the non-empty fields. The user's answer becomes
                        // the result and decides whether the pair is added.
                        vResultado = CMessageFunctions.ShowAskingMessage(string.Format("El medicamento ya ha sido asignado.\n\nLos datos del medicamento son:\n{0}{1}{2}{3}\n¿Desea continuar con la carga?",
                            !string.IsNullOrEmpty(pLecturaQR.CN) ? string.Format("  \u0007 Código: {0}\n", pLecturaQR.CN) : string.Empty,
                            !string.IsNullOrEmpty(pLecturaQR.CaducidadFormateada) ? string.Format("  \u0007 Caducidad: {0}\n", pLecturaQR.CaducidadFormateada) : string.Empty,
                            !string.IsNullOrEmpty(pLecturaQR.Lote) ? string.Format("  \u0007 Lote: {0}\n", pLecturaQR.Lote) : string.Empty,
                            !string.IsNullOrEmpty(pLecturaQR.NSerie) ? string.Format("  \u0007 Nº de serie: {0}\n", pLecturaQR.NSerie) : string.Empty), "Medicamento ya asignado.");
                    }
                            

                if (vResultado) this.vValores.Add(new KeyValuePair<string, LecturaQR>(pIdLectura, pLecturaQR));
            }
            catch
            {
                // Any exception, including one from the prompt, still yields true.
                vResultado = true;
            }

            return (vResultado);
        }

        public void clearLectura() { this.vValores.Clear(); }

        public void removeLectura(string pIdLectura, LecturaQR pLecturaQR)
        {
            if (string.IsNullOrEmpty(pIdLectura) || this.vValores.Count == 0) return;

            try
            {
                // Without a reading, every pair stored under the identifier is removed.
                if (pLecturaQR == null) this.vValores.RemoveAll(valor => valor.Key == pIdLectura);
                else
                {
                    // With a reading, the lookup returns at most one stored instance.
                    List<LecturaQR> vEliminar = this.recuperaLecturas(pIdLectura, pLecturaQR);
                    if (vEliminar == null) return;

                    // Rebuilding the pair from the stored instance lets List.Remove match it
                    // through the pair's key and value equality; only the first equal pair is
                    // removed.
                    foreach (LecturaQR vValor in vEliminar) this.vValores.Remove(new KeyValuePair<string, LecturaQR>(pIdLectura, vValor));
                }
            }
            catch { }
        }

        public List<LecturaQR> recuperaLecturas(string pIdLectura, LecturaQR pLecturaQR)
        {
            List<LecturaQR> vResultado = new List<LecturaQR>();

            try
            {
                if (pLecturaQR == null)
                {
                    // A null reading means every non-null reading under the identifier is
                    // returned, in list order.
                    List<KeyValuePair<string, LecturaQR>> vEncontrados = this.vValores.FindAll(valor => valor.Key == pIdLectura);
                    foreach (KeyValuePair<string, LecturaQR> vValor in vEncontrados) if (vValor.Value != null) vResultado.Add(vValor.Value);
                }
                else
                {
                    // Find returns a default pair with a null Value when nothing matches, and the
                    // next check filters that out.
                    KeyValuePair<string, LecturaQR> vValor = this.vValores.Find(valor => valor.Key == pIdLectura && valor.Value.CN == pLecturaQR.CN && valor.Value.Lote == pLecturaQR.Lote && valor.Value.NSerie == pLecturaQR.NSerie);
                    if (vValor.Value != null) vResultado.Add(vValor.Value);
                }
            }
            catch { }

            return (vResultado);
        }

        public List<LecturaQR> recuperaLecturas(string pIdLectura) { return (this.recuperaLecturas(pIdLectura, null)); }

        public string generaCadenaXML(string pIdLectura, LecturaQR pLecturaQR)
        {
            string vResultado = string.Empty;
            List<LecturaQR> vValores = null;

            try
            {
                vValores = this.recuperaLecturas(pIdLectura, pLecturaQR);
                if (vValores != null && vValores.Count > 0)
                {
                    // The result stays empty when nothing matches. For example, two matches give
                    // <lecturasQR><lecturaQR>…</lecturaQR><lecturaQR>…</lecturaQR></lecturasQR>.
                    vResultado = "<lecturasQR>";
                    foreach (LecturaQR vValor in vValores) vResultado += string.Format("<lecturaQR>{0}</lecturaQR>", vValor.GeneraXMLVentas());
                    vResultado += "</lecturasQR>";
                }
            }
            catch {}

            return (vResultado);
        }

        /// <summary>
        /// pCadena is both input and output. The method returns null with pCadena untouched when
        /// the text is empty, 25 characters or shorter, or not decoded with result 1. Otherwise it
        /// returns a reading and sets pCadena to EAN13, else to CN, else leaves it as is. If
        /// validation rejects the reading, it still returns the reading but empties pCadena.
        /// Callers must therefore check pCadena as well as the return value.
        /// </summary>
        public static LecturaQR leerQR(string pCadenaConexion, bool pValidarLectura, ref string pCadena)
        {
            string vCadenaOriginal = pCadena;
            LecturaQR vResultado = null;

            try
            {
                if (!string.IsNullOrEmpty(pCadena) && pCadena.Length > 25 && LecturaQR.GS1_Decode(pCadena) == 1)
                {
                    vResultado = new LecturaQR();
                    if (!string.IsNullOrEmpty(vResultado.EAN13)) pCadena = vResultado.EAN13;
                    else if (!string.IsNullOrEmpty(vResultado.CN)) pCadena = vResultado.CN;
                    
                    if (pValidarLectura)
                    {
                        // An expired reading is rejected only when the user chooses not to
                        // continue.
                        if (vResultado.estaCaducado() && !CMessageFunctions.ShowAskingMessage(string.Format("El medicamento leído tiene fecha de caducidad {0}.\n¿Desea continuar con la carga?", vResultado.CaducidadFormateada), "Medicamento caducado."))
                        {
                            pCadena = string.Empty;
                            return (vResultado);
                        }

                        // A null connection string is passed on as an empty one.
                        if (vResultado.estaVendido(string.IsNullOrEmpty(pCadenaConexion) ? string.Empty : pCadenaConexion, true))
                        {
                            pCadena = string.Empty;
                            return (vResultado);
                        }
                    }
                }
            }
            catch
            {
                vResultado = null;
                // Restores the input text, because it may already have been replaced by EAN13 or
                // CN before the exception.
                pCadena = vCadenaOriginal;
            }
            
            return (vResultado);
        }
    }
}
