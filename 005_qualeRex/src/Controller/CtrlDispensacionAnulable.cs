/*
 * Maps each entry of the response collection to a DispensacionAnulable that carries only its
 * identifier, in input order; a null collection or any exception makes the result null.
 */
using System.Collections.Generic;
using qualeRex.Model;
using qualeRex.Beans.Ncd.RespuestaConsultaDispensacionesAnulables;

namespace qualeRex.Controller
{
    static class CtrlDispensacionAnulable 
    {
        static internal List<DispensacionAnulable> ProcessCollection(List<RespuestaConsultaDispensacionesAnulablesDispensacion> inputCollection)
        {
            List<DispensacionAnulable> vReturn = new List<DispensacionAnulable>(); 
            try
            {
                foreach (var vIter in inputCollection)
                {
                    DispensacionAnulable vDispensacion = new DispensacionAnulable();

                    vDispensacion.IdDispensacion = vIter.dispensacionAnulable;

                    vReturn.Add(vDispensacion);
                }
            }
            catch
            {
                // Callers get null rather than a partially filled list, so they must check for
                // null.
                vReturn = null;
            }
            return vReturn;
        }
    }
}
