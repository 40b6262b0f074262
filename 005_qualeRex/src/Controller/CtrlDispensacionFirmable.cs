using System.Collections.Generic;
using qualeRex.Model;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using PeticionV1 = qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirma;

namespace qualeRex.Controller
{
    static class CtrlDispensacionFirmable
    {
        /// <summary>
        /// Convierte las dispensaciones pendientes de firma en filas de la pestaña. El documento de
        /// cada una llega envuelto en una petición de registro sin firma, que se lee para sacar
        /// sus datos. Cualquier excepción, incluida una colección nula, devuelve null en lugar de
        /// una lista a medias.
        /// </summary>
        static internal List<DispensacionFirmable> ProcessCollection(List<tipoDispensacionFirmableConValidacion> inputCollection)
        {
            List<DispensacionFirmable> vReturn = new List<DispensacionFirmable>();
            try
            {
                foreach (var vIter in inputCollection)
                {
                    PeticionV1 peticion = (PeticionV1)Serializer.Deserializar(vIter.documentoDispensacion, typeof(PeticionV1));
                    tipoDocumentoDispensacion documento = peticion.dispensacion.documentoDispensacion;

                    DispensacionFirmable vDispensacion = new DispensacionFirmable();
                    vDispensacion.DispensacionOj = new tipoDispensacionFirmable();
                    vDispensacion.DispensacionOj.id = vIter.id;
                    vDispensacion.DispensacionOj.documentoDispensacion = documento;
                    vDispensacion.IdDispensacion = vIter.id;
                    vDispensacion.Fecha = documento.fechaDispensacion;
                    vDispensacion.Codigo = documento.idPrescripcion;
                    vDispensacion.Descripcion = documento.elementoDispensado != null ? documento.elementoDispensado.descripcion : string.Empty;
                    vDispensacion.Envases = documento.numeroEnvasesDispensados;

                    vReturn.Add(vDispensacion);
                }
            }
            catch
            {
                vReturn = null;
            }
            return vReturn;
        }
    }
}
