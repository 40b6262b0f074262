using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tests.valsaVia
{
    internal static class Dialogos
    {
        /// <summary>
        /// Controles del tipo pedido dentro de un control, a cualquier profundidad.
        /// </summary>
        public static IEnumerable<T> Buscar<T>(Control padre) where T : Control
        {
            foreach (Control hijo in padre.Controls)
            {
                if (hijo is T encontrado) yield return encontrado;
                foreach (T nieto in Buscar<T>(hijo)) yield return nieto;
            }
        }
    }
}
