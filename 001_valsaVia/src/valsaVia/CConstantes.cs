/*
 * Declares two plain enums for prescriptions, one for the payment regime and one for the regional
 * health service.
 */
using System;

namespace valsaVia
{
    #region Enum RegimenReceta

    public enum RegimenReceta
    {
        Activo,
        ActivoTLD,
        Pensionista,
        PensionistaTLD,
        AccidenteDeTrabajo,
        CampanyaSanitaria,
        CampanyaSanitariaCA,
        CampanyaSanitariaEA,
        SindromeToxico
    } 
    #endregion

    #region Enum ServicioSaludReceta
    /// <summary>
    /// Values run from 0 in declaration order (INSALUD = 0 up to AP = 18), so inserting or
    /// reordering members changes the integer any member casts to.
    /// </summary>
    public enum ServicioSaludReceta
    {
            INSALUD,
            Cataluña,
            Andalucia,
            PaísVasco,
            Valencia,
            Navarra,
            Galicia,
            Canarias,
            LaRioja,
            Madrid,
            Murcia,
            Aragon,
            Asturias,
            Baleares,
            Cantabria,
            CastillaLaMancha,
            CastillaLeon,
            Extremadura,
            /// <summary>
            /// Sin servicio de salud concreto: la búsqueda del grupo por principio activo no filtra por descripción.
            /// </summary>
            AP
    }
    #endregion

}
