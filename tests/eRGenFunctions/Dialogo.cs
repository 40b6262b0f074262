using System;
using System.Linq;
using System.Windows.Forms;

namespace Tests.eRGenFunctions
{
    /// <summary>
    /// Contesta desde un temporizador el primer diálogo modal que abre la acción.
    /// </summary>
    internal static class Dialogo
    {
        public static T Responder<T>(Func<Form, Button> boton, Func<T> accion, Action<Form> alAbrir = null)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (dialogo == null) return;
                timer.Stop();
                alAbrir?.Invoke(dialogo);
                boton(dialogo).PerformClick();
            };
            timer.Start();
            try { return accion(); }
            finally { timer.Dispose(); }
        }

        /// <summary>Botón del diálogo por su nombre o, en los de MessageBox, por su texto.</summary>
        public static Func<Form, Button> Boton(string nombreOTexto)
        {
            return f => Todos(f).OfType<Button>().First(b => b.Name == nombreOTexto || b.Text.Replace("&", "") == nombreOTexto);
        }

        public static System.Collections.Generic.IEnumerable<Control> Todos(Control c)
        {
            foreach (Control h in c.Controls)
            {
                yield return h;
                foreach (Control n in Todos(h)) yield return n;
            }
        }
    }
}
