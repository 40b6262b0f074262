using System;
using System.Runtime.InteropServices;
using System.Text;
using eRGenFunctions;
using System.Data;

namespace valsaVia
{
    /// <summary>
    /// This holds the fields of one GS1 code read by GS1Data.dll. The parameterless constructor
    /// takes whatever the DLL decoded last.
    /// </summary>
    public class LecturaQR
    {
        string vLista, vCN, vEAN13, vCaducidad, vLote, vNSerie;

        #region ExternalMethods

        /// <summary>
        /// GS1_Decode returns 1 on success. The getters below return fields from that most recent
        /// decode.
        /// </summary>
        [DllImport("GS1Data.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)] 
        public static extern int GS1_Decode(string GS1);

        [DllImport("GS1Data.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern string GS1_Lista();

        [DllImport("GS1Data.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern string GS1_CN();

        [DllImport("GS1Data.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern string GS1_EAN13();

        [DllImport("GS1Data.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern string GS1_Caducidad();

        [DllImport("GS1Data.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern string GS1_Lote();

        [DllImport("GS1Data.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern string GS1_NSerie();

        #endregion

        #region Constructores

        /// <summary>
        /// GS1-128
        /// </summary>
        public LecturaQR() : this( GS1_Lista(),
                                   GS1_CN(),
                                   GS1_EAN13(),
                                   GS1_Caducidad(),
                                   GS1_Lote(),
                                   GS1_NSerie() )
        { 
        }
        
        public LecturaQR(string pLista, string pCN, string pEAN13, string pCaducidad, string pLote, string pNSerie)
        {
            vLista = pLista;
            vCN = pCN;
            vEAN13 = pEAN13;
            vCaducidad = pCaducidad;
            vLote = pLote;
            vNSerie = pNSerie;
        }

        #endregion

        #region Properties

        public string Lista
        {
            get { return vLista; }
            set { vLista = value; }
        }

        public string CN
        {
            get { return vCN; }
            set { vCN = value; }
        }

        public string EAN13
        {
            get { return vEAN13; }
            set { vEAN13 = value; }
        }

        /// <summary>
        /// The getter accepts "MM/yy" and returns "MM/yyyy", for example "07/26" becomes "07/2026".
        /// Any other text is returned as it was stored. The setter stores the raw text.
        /// </summary>
        public string CaducidadFormateada
        {
            get
            {
                DateTime result = new DateTime();
                try
                {
                    // A null value also throws here, so the getter returns null unchanged. The
                    // two-digit year is read in this century (yy is 20yy).
                    result = DateTime.ParseExact(this.vCaducidad.Insert(3, "20"), "MM/yyyy", null);
                }
                catch 
                {
                    return this.vCaducidad;
                }
                return result.ToString("MM/yyyy");
            }
            set { vCaducidad = value; }
        }

        public string Lote
        {
            get { return vLote; }
            set { vLote = value; }
        }

        public string NSerie
        {
            get { return vNSerie; }
            set { vNSerie = value; }
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Devuelve el código QR en formato XML para insertar en las ventas.
        /// </summary>
        /// <returns>XML(string) con los datos de la venta.</returns>
        public string GeneraXMLVentas()
        {
            StringBuilder result = new StringBuilder();
            try
            {
                // The raw expiry is written, not the reformatted one. Any failure returns the
                // elements appended up to that point.
                result.Append(string.Format("<caducidad valor=\"{0}\"/>", CVarias.ReemplazarCaracteresEspecialesXML(vCaducidad)));
                result.Append(string.Format("<lote valor=\"{0}\"/>", CVarias.ReemplazarCaracteresEspecialesXML(vLote)));
                result.Append(string.Format("<numeroserie valor=\"{0}\"/>", CVarias.ReemplazarCaracteresEspecialesXML(vNSerie)));
                result.Append(string.Format("<ean13 valor=\"{0}\"/>", CVarias.ReemplazarCaracteresEspecialesXML(vEAN13)));
                result.Append(string.Format("<codigonacional valor=\"{0}\"/>", CVarias.ReemplazarCaracteresEspecialesXML(vCN)));

            }
            catch { }
            return result.ToString();
        }

        /// <summary>
        /// Comprueba si el código qr está caducado.
        /// </summary>
        /// <returns>Verdadero o falso dependiendo de si el código qr está caducado.</returns>
        public bool estaCaducado()
        {
            DateTime now = DateTime.Today;
            DateTime result = new DateTime();
            try
            {
                // Only five-character "MM/yy" values are checked. Anything else counts as not
                // expired.
                if (!string.IsNullOrEmpty(vCaducidad) && vCaducidad.Length == 5)
                {
                    result = DateTime.ParseExact(vCaducidad.Insert(3, "20"), "MM/yyyy", null);
                    // An expiry month stays valid through that month. The product is only expired
                    // from the following month on.
                    if (result.Year == now.Year && result.Month < now.Month  || result.Year < now.Year)
                    {
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }


        /// <summary>
        /// Comprueba si ya se ha vendido el medicamento, para ellos busca por codigo nacional, lote y n serie.
        /// </summary>
        /// <param name="pCadenaConexionBD">Cadena de conexión a la base de datos</param>
        /// <param name="pMostrarMensaje">Indica si se muestra un mensaje en caso de haber sido vendido</param>
        /// <returns>Verdadero o falso dependiendo de si ya se ha vendido.</returns>
        public bool estaVendido(string pCadenaConexionBD, bool pMostrarMensaje)
        {
            string sSQLCommand = "";
            string sMensaje = string.Empty;
            DataTable tDatos = new System.Data.DataTable();
            try
            {
                // A sale is only identified by CN, lot and serial together. Codes missing any of
                // the three are never reported as sold.
                if (string.IsNullOrEmpty(vCN) || string.IsNullOrEmpty(vLote) || string.IsNullOrEmpty(vNSerie))
                {
                    return false; //Si no existe alguno de los 3 campos necesarios para identificarlo como vendido regresamos || continuamos con la venta normal
                }

                if (string.IsNullOrEmpty(pCadenaConexionBD))
                {
                    pCadenaConexionBD = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
                }

                // Quotes are doubled because the values go inside SQL literals. Descending FECHA
                // makes row 0 the most recent sale.
                sSQLCommand = string.Format("SELECT * FROM GS1Registro WHERE CN = '{0}' AND LOTE = '{1}' AND SERIE = '{2}' ORDER BY FECHA DESC", vCN.Replace("'", "''"), vLote.Replace("'", "''"), vNSerie.Replace("'", "''"));
                DbQueryManager.ExecuteReader(pCadenaConexionBD, sSQLCommand, ref tDatos);
                if (tDatos != null && tDatos.Rows != null && tDatos.Rows.Count > 0)
                {
                    if (pMostrarMensaje)
                    {
                        string sFecha = tDatos.Rows[0]["FECHA"].ToString();
                        string sDescripcion = string.IsNullOrEmpty(tDatos.Rows[0]["DESCRIPCION"].ToString()) ? string.Empty : tDatos.Rows[0]["DESCRIPCION"].ToString();
                        sMensaje = string.Format("El medicamento ya ha sido vendido.\n\nLos datos de la venta son:\n{0}{1}{2}{3}{4}{5}\n¿Desea continuar con la carga?",
                                                    (!string.IsNullOrEmpty(vCN) ? string.Format("  \u0007 Medicamento: [{0}] {1}\n", vCN, sDescripcion) : string.Empty),
                                                    (!string.IsNullOrEmpty(vEAN13) ? string.Format("  \u0007 Código EAN13: {0}\n", vEAN13) : string.Empty),
                                                    (!string.IsNullOrEmpty(sFecha) ? string.Format("  \u0007 Fecha de Venta: {0}\n", sFecha) : string.Empty),
                                                    (!string.IsNullOrEmpty(vCaducidad) ? string.Format("  \u0007 Caducidad: {0}\n", CaducidadFormateada) : string.Empty),
                                                    (!string.IsNullOrEmpty(vLote) ? string.Format("  \u0007 Lote: {0}\n", vLote) : string.Empty),
                                                    (!string.IsNullOrEmpty(vNSerie) ? string.Format("  \u0007 Nº de serie: {0}\n", vNSerie) : string.Empty));
                        // When asking, true means the user chose not to continue. Continuing
                        // reports the item as not sold.
                        return (!CMessageFunctions.ShowAskingMessage(sMensaje, "Medicamento ya vendido."));
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch { }
            finally
            {
                tDatos = null;
            }
            return false;
        }

        /// <summary>
        /// Método que comprueba si la cadena obtenida en el parámetro es válida como cadena para la lectura con el lector QR.
        /// </summary>
        /// <param name="qrCode">Código QR a comprobar.</param>
        /// <returns>El objeto LecturaQR con la información parseada, o NULL si la cadena no está en un formato adecuado..</returns>
        public static LecturaQR Create(string qrCode)
        {
            // Only a return value of 1 counts as a valid code. Any other result gives null.
            if (GS1_Decode(qrCode) == 1)
            {
                return new LecturaQR();
            }
            return null;
        }

        #endregion
    }
}
