using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Tests.PrintUtilsNet;
using valsaVia.Tools;
using Xunit;

namespace Tests.valsaVia
{
    public class TicketTests
    {
        /// <summary>
        /// Sin base de datos del anfitrión (el puerto no escucha): los parámetros de ticket toman sus
        /// valores por defecto y el ticket sale en modo texto.
        /// </summary>
        private const string SIN_BD = "Server=127.0.0.1,1;Database=Farmatic;User ID=sa;Password=x;Connect Timeout=1";

        [Fact]
        public void GenerarTicket_Imprimir_SacaElTicketDeTextoPorLaCola()
        {
            new ColaPdf();
            DataTable lineas = new DataTable();
            lineas.Columns.Add("Codigo");
            lineas.Columns.Add("Descripcion");
            lineas.Columns.Add("Uds");
            lineas.Rows.Add("654321", "IBUPROFENO 600 MG", "2");
            List<CObjetoTicket.Cabeceras> cabeceras = new List<CObjetoTicket.Cabeceras> { new CObjetoTicket.Cabeceras("FARMACIA DE PRUEBAS", CObjetoTicket.AlignText.C, CObjetoTicket.FontSize.Expand, CObjetoTicket.FontStyle.Negrita, 1) };
            List<CObjetoTicket.CabeceraDetalle> columnas = new List<CObjetoTicket.CabeceraDetalle>
            {
                new CObjetoTicket.CabeceraDetalle("Codigo", CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 8),
                new CObjetoTicket.CabeceraDetalle("Descripcion", CObjetoTicket.AlignText.L, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 24, true),
                new CObjetoTicket.CabeceraDetalle("Uds", CObjetoTicket.AlignText.R, CObjetoTicket.FontSize.Default, CObjetoTicket.FontStyle.Default, 4)
            };
            string fichero = Path.Combine(InformesDCPTests.CarpetaNueva(), "ticket.txt");
            DateTime desde = DateTime.Now.AddSeconds(-1);

            // A la cola de la prueba, como el programa cuando elige la impresora (no la de tickets del anfitrión).
            new CObjetoTicket.GenerarTicket(cabeceras, columnas, lineas.Select(), new List<CObjetoTicket.Pies> { new CObjetoTicket.Pies("Gracias por su visita") },
                                            SIN_BD, fichero, ColaPdf.Cola, true, 40) { UsarImpresoraFarmatic = false }.Imprimir();
            // La cola de impresión avanza con un temporizador de formularios: se procesan mensajes.
            for (int i = 0; i < 100; i++) { Application.DoEvents(); Thread.Sleep(50); }

            string texto = ColaPdf.Esperar(desde, "FARMACIA DE PRUEBAS");
            Assert.NotNull(texto);
            Assert.Contains("FARMACIA DE PRUEBAS", texto);
            Assert.Contains("IBUPROFENO 600 MG", texto);
            Assert.Contains("Gracias por su visita", texto);
        }
    }
}
