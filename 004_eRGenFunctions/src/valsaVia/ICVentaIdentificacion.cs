/*
 * Seven read-write strings identifying a sale, codigogrupo through usuario; the contract does no
 * format checking on any of them.
 */
using System;

namespace valsaVia
{
    public interface ICVentaIdentificacion
    {
        String codigogrupo {get ; set; }
        String provincia {get ; set; }
        String clave {get ; set; }
        String farmaceutico {get ; set; }
        String farmacia {get ; set; }
        String cippaciente {get ; set; }
        String usuario {get ; set; }
    }
}
