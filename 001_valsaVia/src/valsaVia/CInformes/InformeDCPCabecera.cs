using System;
using System.Drawing;

namespace valsaVia.CInformes
{
    /// <summary>
    /// Datos de la cabecera de la hoja de dispensación (DCP): fecha, SIP, CGD, farmacia, régimen,
    /// beneficiario, año, mes y COM, con la marca de receta subvencionada y el logotipo.
    /// </summary>
    public class InformeDCPCabecera
    {
        #region Propiedades
        public string Fecha { get; set; }
        public string SIP { get; set; }
        public string CGD { get; set; }
        public string Farmacia { get; set; }
        public string Regimen { get; set; }
        public string Beneficiario { get; set; }
        public string Año { get; set; }
        public string Mes { get; set; }
        public string COM { get; set; }

        /// <summary>
        /// Si es true, la hoja lleva el texto <see cref="STR_Subvencionado"/>.
        /// </summary>
        public bool EsSubvencionado { get; set; }

        /// <summary>
        /// Texto que se imprime en las recetas subvencionadas.
        /// </summary>
        public string STR_Subvencionado { get; set; } = "SUBVENCIONADO";

        /// <summary>
        /// Logotipo de la cabecera; sin logotipo no se dibuja.
        /// </summary>
        public Image ImagenLogo { get; set; }
        #endregion
    }
}
