// Sustituto del API local de receta electrónica: operaciones de facturación (dispensaciones facturables, registro de
// las que se facturan o se excluyen, día de cierre de facturación) y consulta de las dispensaciones de un periodo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ncd = qualeRex.Beans.Ncd;
using V3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace API
{
    public partial class Operaciones
    {
        #region Registro de operaciones
        private void RegistrarFacturacion(ServidorApi servidor)
        {
            servidor.Registrar<Ncd.PeticionDispensacionesFacturables.PeticionDispensacionesFacturables>(Facturables);
            servidor.Registrar<Ncd.NCD_PeticionDispensacionesFacturar_.PeticionDispensacionesFacturar>(Facturar);
            servidor.Registrar<Ncd.PeticionConsultaDiaFacturacion.PeticionConsultaDiaFacturacion>(ConsultarDiaFacturacion);
            servidor.Registrar<Ncd.PeticionCambioDiaFacturacion.PeticionCambioDiaFacturacion>(CambiarDiaFacturacion);
            servidor.Registrar<Ncd.PeticionConsultaDispensaciones.PeticionConsultaDispensaciones>(DispensacionesPeriodo);
        }
        #endregion

        #region Facturación
        /// <summary>
        /// Dispensaciones aún sin facturar (ni anuladas); las excluidas antes van marcadas.
        /// </summary>
        private object Facturables(Ncd.PeticionDispensacionesFacturables.PeticionDispensacionesFacturables peticion)
        {
            Ncd.RespuestaDispensacionesFacturables.RespuestaDispensacionesFacturables respuesta = new Ncd.RespuestaDispensacionesFacturables.RespuestaDispensacionesFacturables();
            respuesta.Dispensaciones = _estado.Dispensaciones.Where(d => !d.Anulada && !d.Facturada).Select(d => new Ncd.RespuestaDispensacionesFacturables.RespuestaDispensacionesFacturablesItem
            {
                Id = d.Id,
                Fec = d.Fecha,
                Prod = d.Documento.elementoDispensado != null ? d.Documento.elementoDispensado.codigoNacional : null,
                Des = d.Documento.elementoDispensado != null ? d.Documento.elementoDispensado.descripcion : null,
                Num = d.Documento.numeroEnvasesDispensados,
                Pvp = d.Documento.precios != null ? (decimal)d.Documento.precios.precioFacturacionEnvase : 0,
                Apor = (decimal)d.ImportePaciente,
                Tipo = d.Credito.tipoFinanciacion,
                Exc = d.Excluida
            }).ToList();
            return respuesta;
        }

        /// <summary>
        /// Factura las dispensaciones pedidas, salvo las marcadas para excluir, que quedan pendientes y excluidas. Si
        /// alguna no se puede facturar no se cambia ninguna.
        /// </summary>
        private object Facturar(Ncd.NCD_PeticionDispensacionesFacturar_.PeticionDispensacionesFacturar peticion)
        {
            List<Ncd.NCD_PeticionDispensacionesFacturar_.PeticionDispensacionesFacturarItem> pedidas = peticion.Dispensaciones ?? new List<Ncd.NCD_PeticionDispensacionesFacturar_.PeticionDispensacionesFacturarItem>();
            if (pedidas.Count == 0)
            {
                return Accion(ERROR_PETICION, "Petición sin dispensaciones", "La petición de facturación no trae ninguna dispensación.");
            }
            List<string> erroneas = pedidas.Select(p => p.Id).Where(id => { DispensacionApi d = _estado.BuscarDispensacion(id); return d == null || d.Anulada || d.Facturada; }).ToList();
            if (erroneas.Count > 0)
            {
                return Accion(ERROR_DISPENSACION, "Dispensaciones no facturables", "No existen, están anuladas o ya están facturadas: " + string.Join(", ", erroneas) + ".");
            }
            Ncd.RespuestaDispensacionesFacturar.RespuestaDispensacionesFacturar respuesta = new Ncd.RespuestaDispensacionesFacturar.RespuestaDispensacionesFacturar();
            respuesta.Dispensaciones = new List<Ncd.RespuestaDispensacionesFacturar.RespuestaDispensacionesFacturarItem>();
            foreach (Ncd.NCD_PeticionDispensacionesFacturar_.PeticionDispensacionesFacturarItem pedida in pedidas)
            {
                DispensacionApi dispensacion = _estado.BuscarDispensacion(pedida.Id);
                dispensacion.Excluida = pedida.ExcluirSpecified && pedida.Excluir;
                dispensacion.Facturada = !dispensacion.Excluida;
                respuesta.Dispensaciones.Add(new Ncd.RespuestaDispensacionesFacturar.RespuestaDispensacionesFacturarItem { Id = dispensacion.Id, Excluida = dispensacion.Excluida });
            }
            return respuesta;
        }

        private Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion DatosFacturacion()
        {
            return new Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion
            {
                Periodo = _estado.FechaCierreFacturacion.ToString("yyyyMM"),
                Fecha = _estado.FechaCierreFacturacion
            };
        }

        private object ConsultarDiaFacturacion(Ncd.PeticionConsultaDiaFacturacion.PeticionConsultaDiaFacturacion peticion)
        {
            return DatosFacturacion();
        }

        /// <summary>
        /// Cambia el día de cierre del periodo de facturación; no puede ser anterior a hoy.
        /// </summary>
        private object CambiarDiaFacturacion(Ncd.PeticionCambioDiaFacturacion.PeticionCambioDiaFacturacion peticion)
        {
            if (peticion.Fecha.Date < DateTime.Today)
            {
                return Accion(ERROR_PETICION, "Fecha de cierre no válida", "La fecha de cierre de facturación " + peticion.Fecha.ToString("dd/MM/yyyy") + " es anterior a hoy.");
            }
            _estado.FechaCierreFacturacion = peticion.Fecha.Date;
            return DatosFacturacion();
        }
        #endregion

        #region Consulta de dispensaciones
        /// <summary>
        /// Dispensaciones (no anuladas) de los días pedidos de un mes.
        /// </summary>
        private object DispensacionesPeriodo(Ncd.PeticionConsultaDispensaciones.PeticionConsultaDispensaciones peticion)
        {
            Ncd.PeticionConsultaDispensaciones.PeticionConsultaDispensacionesPeriodoConsultar periodo = peticion.PeriodoConsultar;
            if (periodo == null || periodo.Mes < 1 || periodo.Mes > 12 || periodo.Anio < 1)
            {
                return Accion(ERROR_PETICION, "Periodo no válido", "La petición no indica un mes y un año válidos.");
            }
            int diaDesde = periodo.DiaDesdeSpecified ? periodo.DiaDesde : 1;
            int diaHasta = periodo.DiaHastaSpecified ? periodo.DiaHasta : DateTime.DaysInMonth(periodo.Anio, periodo.Mes);
            List<DispensacionApi> dispensaciones = _estado.Dispensaciones.Where(d => !d.Anulada && d.Fecha.Year == periodo.Anio && d.Fecha.Month == periodo.Mes
                && d.Fecha.Day >= diaDesde && d.Fecha.Day <= diaHasta).ToList();

            Ncd.RespuestaConsultarDispensacionesV4.RespuestaDispensaciones respuesta = new Ncd.RespuestaConsultarDispensacionesV4.RespuestaDispensaciones();
            respuesta.FechaSincronizacion = DateTime.Now;
            respuesta.Dispensaciones = dispensaciones.Select(d => new Ncd.RespuestaConsultarDispensacionesV4.RespuestaDispensacionesItem
            {
                Id = d.Id,
                Fec = d.Fecha,
                Pvp = d.Documento.precios != null ? (decimal)d.Documento.precios.precioFacturacionEnvase : 0,
                Apor = (decimal)d.ImportePaciente,
                Num = EstadoApi.ParsearEntero(d.Documento.numeroEnvasesDispensados),
                Prod = d.Documento.elementoDispensado != null ? d.Documento.elementoDispensado.codigoNacional : null,
                Des = d.Documento.elementoDispensado != null ? d.Documento.elementoDispensado.descripcion : null,
                Tipo = d.Credito.tipoFinanciacion.ToString(),
                Fact = d.Facturada,
                TSI = d.Paciente.Datos.copago != null ? d.Paciente.Datos.copago.tsi : null,
                Prof = d.Documento.profesionalDispensador != null ? d.Documento.profesionalDispensador.idProfesional : null,
                PresProd = d.Prescripcion.elementoPrescrito.codigoNacional,
                TipoProd = d.Prescripcion.elementoPrescrito.tipo.ToString(),
                DilTipo = d.Documento.diligencia != null && d.Documento.diligencia.tipo != null ? d.Documento.diligencia.tipo.id : null,
                DilMotivo = d.Documento.diligencia != null && d.Documento.diligencia.motivo != null ? d.Documento.diligencia.motivo.codigo : null,
                DilObs = d.Documento.diligencia != null ? d.Documento.diligencia.observaciones : null,
                Residenciado = d.Paciente.Datos.pacienteResidenciado
            }).ToList();
            respuesta.TotlEnv = dispensaciones.Sum(d => EstadoApi.ParsearEntero(d.Documento.numeroEnvasesDispensados));
            respuesta.TotlEnvSpecified = true;
            respuesta.TotlEnvFact = dispensaciones.Where(d => d.Facturada).Sum(d => EstadoApi.ParsearEntero(d.Documento.numeroEnvasesDispensados));
            respuesta.TotlEnvFactSpecified = true;
            return respuesta;
        }
        #endregion
    }
}
