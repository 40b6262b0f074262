/*
 * Static checks on a CPaciente: IsLogged treats the patient as identified when TIS or Banda holds
 * a non-empty string, and PacienteValido picks its result from the patient's identification mode.
 */
using System;

namespace qualeRex.Controller
{
    public static class CtrlCPaciente 
    {
        /// <summary>
        /// Si no está logado no está informado
        /// </summary>
        public static bool IsLogged(qualeRex.Model.CPaciente Paciente) 
        {
            // Paciente must not be null, since its properties are read directly; either value
            // alone is enough, so an empty TIS with a filled Banda still returns true.
            return (!string.IsNullOrEmpty(Paciente.TIS) || !string.IsNullOrEmpty(Paciente.Banda)); 
        }
        public static bool PacienteValido(qualeRex.Model.CPaciente Paciente) 
        {
            bool retorno = false;
            switch (Paciente.TipoIdPaciente)
            {                    
                case Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion.BANDA_LECTURA:
                    retorno = true;
                    throw new NotImplementedException("Metodo no implementado");
                case Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion.CHIP_LECTURA:
                    retorno = true;
                    throw new NotImplementedException("Metodo no implementado");
                case Beans.Ncd.API_NCD_ComunV3.tipoModoIdentificacion.TIS_MANUAL:
                    retorno = true;
                    throw new NotImplementedException("Metodo no implementado");
                // Any identification mode other than the three listed cases yields false.
                default:
                    retorno = false;
                    break;
            }

            return retorno; 
        }
    }
}
