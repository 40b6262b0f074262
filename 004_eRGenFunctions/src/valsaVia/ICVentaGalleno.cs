/*
 * Contract for a whole sale: its line list, the Identificacion, paciente, Medico and Auxiliar
 * parts, and an Encargos string. ExtraFields has no setter, so callers fill the list the
 * implementation supplies.
 */
using System.Collections.Generic;

namespace valsaVia
{
    public interface ICVentaGalleno
    {
        List<IClineaVentaGalleno> LineasVenta { get; set; }
        ICVentaIdentificacion Identificacion {get; set;}
        ICVentaPaciente paciente { get; set; }
        ICVentaMedico Medico{ get; set; }
        ICVentaAux Auxiliar {  get; set; }
        string Encargos { get; set; }
        List<ICVentaExtra> ExtraFields { get; }

        
    }
}
