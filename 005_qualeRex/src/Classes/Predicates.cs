using System;
using qualeRex.Model;
using API_NCD_C = qualeRex.Beans.Ncd.API_NCD_C;
using API_NCD_ComunV3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace qualeRex.Classes
{
    /// <summary>
    /// Filtros y comparaciones de las listas de prescripciones.
    /// </summary>
    public static class Predicates
    {
        /// <summary>
        /// Prescripción preparada para dispensar.
        /// </summary>
        public static bool Prescripcion_Preparadas(CreditoPrescripcion prescripcion)
        {
            return prescripcion.IsReadyForDispensing;
        }

        /// <summary>
        /// Prescripción sin preparar.
        /// </summary>
        public static bool Prescripcion_NoPreparadas(CreditoPrescripcion prescripcion)
        {
            return !prescripcion.IsReadyForDispensing;
        }

        /// <summary>
        /// Prescripción sin crédito disponible (su próxima dispensación es posterior).
        /// </summary>
        public static bool Prescripcion_SinCredito(CreditoPrescripcion prescripcion)
        {
            return String.IsNullOrEmpty(prescripcion.IdCredito);
        }

        /// <summary>
        /// Prescripción con crédito que aún no se ha preparado.
        /// </summary>
        public static bool Prescripcion_PendientesDispensar(CreditoPrescripcion prescripcion)
        {
            return !String.IsNullOrEmpty(prescripcion.IdCredito) && !prescripcion.IsReadyForDispensing;
        }

        /// <summary>
        /// Prescripción de la primera versión del API sin créditos.
        /// </summary>
        public static bool PrescripcionAPI_SinCredito(API_NCD_C.tipoPrescripcion prescripcion)
        {
            return prescripcion.credito == null || prescripcion.credito.Count == 0;
        }

        /// <summary>
        /// Prescripción de la segunda o tercera versión del API sin créditos.
        /// </summary>
        public static bool PrescripcionV2_API_SinCredito(API_NCD_ComunV3.tipoPrescripcion prescripcion)
        {
            return prescripcion.credito == null || prescripcion.credito.Count == 0;
        }

        /// <summary>
        /// Ordena por la fecha de próxima recogida; las que no tienen fecha van al final.
        /// </summary>
        public static int comparisonNextDate(CreditoPrescripcion x, CreditoPrescripcion y)
        {
            DateTime fx = x.fechaProximaRecogida ?? DateTime.MaxValue;
            DateTime fy = y.fechaProximaRecogida ?? DateTime.MaxValue;
            return fx.CompareTo(fy);
        }
    }
}
