using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
namespace qualeRex.Classes
{
    public class Diligencias
    {
        // Tipos estándar definidos en el portal
        public const string TIPO_URGENCIA = "URG";
        public const string TIPO_OTROS = "OTR";
        public const string TIPO_NO_EXISTE_DILIGENCIA = "NED";
        public const string TIPO_DESABASTECIMIENTO = "DES";
        /// <summary>
        /// Internal, unlike the other codes, so it is only visible inside this assembly.
        /// </summary>
        internal const string TIPO_SUPERA_PMBO = "EFG";

        public const string APORT_VOLUNTARIA_TEXTO = "[aportacion100%]"; // En el campo OBSERVAIONES
        public const string APORT_VOLUNTARIA_CODIGO_TIPO_NUEVO = "-1"; // No está en la tabla MotivoDiligenciaAG
        public const string APORT_VOLUNTARIA_TEXTO_TIPO_NUEVO = "Aportación voluntaria 100%"; // No está en la tabla MotivoDiligenciaAG
        public const string APORT_VOLUNTARIA_CODIGO_TIPO_FORZADA = "FOR"; // No está en la tabla MotivoDiligenciaAG

        /// <summary>
        /// Returns the price to charge for a dispensation given its note. For example, with a
        /// notified price of 12.50 and a lower price of 10.00, code OTR gives 10.00 and code URG
        /// gives 12.50. pDiligencia itself must not be null.
        /// </summary>
        public static decimal GetPvpSegunDiligencia(tipoDiligencia pDiligencia, decimal precioNotificado, decimal precioMenor)
        {
            // Si no hay diligencia el precio es el que venga
            if (pDiligencia.motivo == null)
                return precioNotificado;

            // Si no hay precio no podemos valorar la diligencia
            if (precioMenor == 0)
                return precioNotificado;

            // If the notified price is not above the lower price, the note cannot lower it, so the
            // code is never looked at.
            if (precioNotificado <= precioMenor)
                return precioNotificado;

            decimal importeDevolver;
            switch (pDiligencia.motivo.codigo)
            {
                case Diligencias.TIPO_URGENCIA:
                case Diligencias.TIPO_DESABASTECIMIENTO:
                    importeDevolver = precioNotificado;
                    break;
                case Diligencias.TIPO_OTROS:
                case Diligencias.TIPO_NO_EXISTE_DILIGENCIA:
                case Diligencias.TIPO_SUPERA_PMBO:
                    importeDevolver = precioMenor;
                    break;
                // Unknown codes charge the notified price. This includes FOR and -1, which are not
                // listed here.
                default:
                    importeDevolver = precioNotificado;
                    break;
            }

            // CASO ESPECIAL 
            //              CODIGO TIPO:OTR Y
            //              OBSERVACIONES= "[aportacion100%]"
            // ESTO ES PARA TRATR EL CASO DE DILIGENCIA ANTIGUA Y NUEVA CON PREF.PVP/100% y caso diligencia FORZADA
            // DEBEMOS PERMITRILES SELECIONAR SIEMPRE ESTA OPCION
            if (pDiligencia.motivo.codigo == TIPO_OTROS && pDiligencia.observaciones == APORT_VOLUNTARIA_TEXTO)
            {
                // This override runs after the switch, so it wins over the lower price that OTR
                // would otherwise get. The text must match exactly, including case.
                importeDevolver = precioNotificado;
            }

            return importeDevolver;
        }
    }
}
