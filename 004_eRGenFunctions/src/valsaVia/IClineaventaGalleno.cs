/*
 * Contract for one sale line: prescribed and dispensed product codes and descriptions, units,
 * amounts, doctor, patient and card data. Numeric and date values such as unidades, importe, pvp
 * and FechaHora are carried as strings, so parsing and format checks fall to the code that reads
 * them. Only EsDevolucion and actualizarPVP are booleans.
 */
using System;

namespace valsaVia
{
    public interface IClineaVentaGalleno
    {
        string numeroreceta { get; set; }
        string idprescripcion { get; set; }
        string IdSpool { get; set; }
        string codigoprescrito { get; set; }
        string descripcionprescrito { get; set; }
        string descdispensado { get; set; }
        string codigoproducto { get; set; }
        string unidades { get; set; }
        string importe { get; set; }
        string aportacion { get; set; }
        string regimen { get; set; }
        string FechaHora { get; set; }
        string Aux1 { get; set; } 
        string Aux2 { get; set; }
        string pvp { get; set; }
        string numcolegiado { get; set; }
        string nombrecolegiado { get; set; }
        string cip { get; set; }
        string nifrecoge { get; set; }
        bool EsDevolucion { get; set; }
        string IdDispensacion { get; set; }
        bool actualizarPVP { get; set; }
        string aportRD_importe { get; set; }
        string NumHojaPrecintos { get; set; }
        string TSI { get; set; }
        String Foraneo { get; set; }
        string CITE { get; set; }
    }
}
