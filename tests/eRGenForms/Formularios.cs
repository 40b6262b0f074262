using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Support;

namespace Tests.eRGenForms
{
    /// <summary>
    /// Ayudas para manejar los formularios de eRGenForms en las pruebas: los abre sin modo modal, espera a que se
    /// cierren las animaciones de carga (que valsaVia muestra en su propio hilo) y contesta los mensajes.
    /// </summary>
    internal static class Formularios
    {
        /// <summary>Muestra el formulario y bombea hasta que terminan sus cargas.</summary>
        public static T Abrir<T>(T formulario) where T : Form
        {
            formulario.Show();
            Esperar();
            return formulario;
        }

        /// <summary>
        /// Bombea mensajes y cierra (en su hilo) las animaciones de carga que queden abiertas, hasta que no queda ninguna.
        /// </summary>
        public static void Esperar()
        {
            VentanaFixture.Bombear(200);
            VentanaFixture.Esperar(() =>
            {
                Form[] animaciones = Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.StartsWith("Animacion")).ToArray();
                foreach (Form f in animaciones.Where(f => f.Visible && f.IsHandleCreated))
                {
                    try { f.Invoke(new Action(f.Close)); } catch (Exception) { }
                }
                return animaciones.Length == 0;
            }, 20000);
            VentanaFixture.Bombear(100);
        }

        /// <summary>
        /// Ejecuta la acción contestando cada diálogo modal que abra con No, Cancelar o Aceptar; devuelve el texto de los
        /// diálogos contestados.
        /// </summary>
        public static string Contestar(Action accion)
        {
            return Contestar(accion, dialogo =>
            {
                Button b = new[] { "No", "Cancelar", "Cancel", "Aceptar", "OK" }.Select(n => VentanaFixture.Boton(dialogo, n)).FirstOrDefault(x => x != null);
                if (b != null) b.PerformClick(); else dialogo.Close();
            });
        }

        /// <summary>Ejecuta la acción contestando cada diálogo modal que abra con la respuesta dada.</summary>
        public static string Contestar(Action accion, Action<Form> respuesta)
        {
            string textos = "";
            Timer temporizador = new Timer { Interval = 100 };
            temporizador.Tick += (s, e) =>
            {
                Form dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !f.GetType().Name.StartsWith("Animacion"));
                if (dialogo == null) return;
                textos += dialogo.Text + ": " + string.Join(" ", VentanaFixture.Todos(dialogo).Select(c => c.Text)) + "\n";
                respuesta(dialogo);
            };
            temporizador.Start();
            try { accion(); }
            finally { temporizador.Dispose(); }
            return textos;
        }

        /// <summary>Ejecuta una orden SQL en la base de datos de la prueba.</summary>
        public static int Ejecutar(string conexion, string sql)
        {
            using (System.Data.SqlClient.SqlConnection c = new System.Data.SqlClient.SqlConnection(conexion))
            using (System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(sql, c))
            {
                c.Open();
                return comando.ExecuteNonQuery();
            }
        }

        /// <summary>Primer valor de una consulta SQL en la base de datos de la prueba.</summary>
        public static object Valor(string conexion, string sql)
        {
            using (System.Data.SqlClient.SqlConnection c = new System.Data.SqlClient.SqlConnection(conexion))
            using (System.Data.SqlClient.SqlCommand comando = new System.Data.SqlClient.SqlCommand(sql, c))
            {
                c.Open();
                return comando.ExecuteScalar();
            }
        }

        public static object Campo(object objeto, string nombre)
        {
            return VentanaFixture.Campo(objeto, nombre);
        }

        public static T Campo<T>(object objeto, string nombre)
        {
            return (T)VentanaFixture.Campo(objeto, nombre);
        }

        public static object Invocar(object objeto, string metodo, params object[] argumentos)
        {
            return VentanaFixture.Invocar(objeto, metodo, argumentos);
        }

        /// <summary>Enfoca la fila de la vista cuya columna tiene el valor dado.</summary>
        public static void Enfocar(DevExpress.XtraGrid.Views.Grid.GridView vista, string columna, string valor)
        {
            for (int i = 0; i < vista.RowCount; i++)
            {
                if (vista.GetDataRow(i)[columna].ToString() == valor)
                {
                    vista.FocusedRowHandle = i;
                    Esperar();
                    return;
                }
            }
            throw new InvalidOperationException("No está la fila " + valor);
        }

        /// <summary>Pulsa el botón del formulario por su nombre y bombea.</summary>
        public static void Pulsar(Form formulario, string boton)
        {
            VentanaFixture.Boton(formulario, boton).PerformClick();
            VentanaFixture.Bombear(100);
        }
    }
}
