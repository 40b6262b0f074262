/*
 * Holds one detail row of a report as seven text values, each exposed through a get/set property
 * over a private field with no checks or computation.
 */
using eRGenFunctions;
using System.Data.SqlClient;
using System.Drawing.Printing;

namespace valsaVia.CInformeReport
{
    public class InformeDCPDetalle
    {
        public string CabeceraFilas
        {
            get { return vCabeceraFilas; }
            set { vCabeceraFilas = value; }
        }

        public string NumReceta
        {
            get { return vNumReceta; }
            set { vNumReceta = value; }
        }
        
        public string Descripcion
        {
            get { return vDescripcion; }
            set { vDescripcion = value; }
        }
        
        /// <summary>
        /// Price, quantity and totals are kept as strings exactly as assigned; nothing here parses
        /// them or derives Total from Precio and Cantidad.
        /// </summary>
        public string Precio
        {
            get { return vPrecio; }
            set { vPrecio = value; }
        }
        
        public string Cantidad
        {
            get { return vCantidad; }
            set { vCantidad = value; }
        }
        
        public string Total
        {
            get { return vTotal; }
            set { vTotal = value; }
        }
       
        public string AportacionTotal
        {
            get { return vAportacionTotal; }
            set { vAportacionTotal = value; }
        }


        /// <summary>
        /// Each backing field starts as string.Empty, so an unset property reads as an empty
        /// string, though a setter can still store null.
        /// </summary>
        private string vCabeceraFilas = string.Empty;
        private string vNumReceta = string.Empty;
        private string vDescripcion = string.Empty;
        private string vPrecio = string.Empty;
        private string vCantidad = string.Empty;
        private string vTotal = string.Empty;
        private string vAportacionTotal = string.Empty;

    }



}
