/*
 * Holds one pending dispensing record as a plain set of settable string properties with no logic,
 * checks or defaults, so every field is null until it is assigned.
 */
using System;

namespace valsaVia.Contingencia
{
    /// <summary>
    /// Línea de dispensación hecha en contingencia y aún no enviada. CToolsContingencia la rellena
    /// por nombre desde las columnas de su consulta, con los valores como texto.
    /// </summary>
    public class CContingencia
    {
        #region Propiedades
        /// <summary>
        /// The date is kept as text in whatever format its source supplies, since nothing here
        /// parses or checks it.
        /// </summary>
        public string FechaValorContingencia { get; set; }
        public string CodigoCausaContingencia { get; set; }
        public string DescripCausaContingencia { get; set; }
        public string NIFRegistroDispensacion { get; set; }
        public string DispensadoCodigo { get; set; }
        public string DispensadoDescripcion { get; set; }
        /// <summary>
        /// Package counts here and in CantidadEnvasesPrescritos are text rather than integers, so
        /// adding them up needs a conversion first.
        /// </summary>
        public string CantidadEnvasesDispensados { get; set; }
        /// <summary>
        /// Prices and amounts are strings, so any arithmetic or comparison on them needs parsing
        /// first.
        /// </summary>
        public string DispensadoPVP { get; set; }
        public string DispensadoImporteNeto { get; set; }
        public string DispensadoImporteBruto { get; set; }
        public string PrescritoCodigo { get; set; }
        public string PrescritoDescripcion { get; set; }
        public string CantidadEnvasesPrescritos { get; set; }
        public string PVPPrescrito { get; set; }
        public string Aportacion { get; set; }
        public string Regimen { get; set; }
        public string CodigoBarraReceta { get; set; }
        public string FechaReceta { get; set; }
        public string CodigoCausaSustitucion { get; set; }
        public string DescripcionCausaSustitucion { get; set; }
        public string ComentarioDispensacion { get; set; }
        /// <summary>
        /// Flag-like values such as this one, TieneTLD, TieneVisado and Subvencionado are strings
        /// too, so callers compare text instead of testing a bool.
        /// </summary>
        public string MarcaTSI { get; set; }
        public string CIP { get; set; }
        public string PIN { get; set; }
        public string CITE { get; set; }
        public string TieneTLD { get; set; }
        public string TieneVisado { get; set; }
        public string PrescripcionPorPA { get; set; }
        public string Identificador { get; set; }
        public string Subvencionado { get; set; }
        #endregion
    }
}
