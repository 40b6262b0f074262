/*
 * Two icon enums: the first gives G, N and M each Red, White and Green in turn as 1–9, the second
 * has only A as 1–3, and None is 0 in both.
 */
namespace eRGenFunctions.GestionConjuntos
{
    #region FarmaWebUpdate

    public enum enIconoConjuntos1
    {
        None = 0,
        G_Red = 1,
        G_White = 2,
        G_Green = 3,
        N_Red = 4,
        N_White = 5,
        N_Green = 6,
        M_Red = 7,
        M_White = 8,
        M_Green = 9
    }

    public enum enIconoConjuntos2
    {
        None = 0,
        A_Red = 1,
        A_White = 2,
        A_Green = 3
    }

    #endregion //FarmaWebUpdate
}
