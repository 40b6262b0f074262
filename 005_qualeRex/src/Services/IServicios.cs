/*
 * Declares the contracts of the program's services, one interface per area: login to the API,
 * patient copayment, prescriptions and dispensing, the local sales history, the server
 * dispensation query, billing, and matching sales against dispensations. Bean types are reached
 * through the API_NCD_C and API_NCD_ComunV3 aliases or through full Beans.Ncd paths, which keeps
 * similarly named types from different API versions apart. Several methods return results through
 * ref parameters as well as through their return values.
 */
using System;
using System.Collections.Generic;
using qualeRex.Classes;
using qualeRex.Model;
using API_NCD_C = qualeRex.Beans.Ncd.API_NCD_C;
using API_NCD_ComunV3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace qualeRex.Services
{
    // Interfaces de los servicios que crea BaseService, con los métodos públicos de cada servicio.

    /// <summary>
    /// Autenticación del programa ante el API.
    /// </summary>
    public interface ILoginService
    {
        bool AutentificacionAGFProcess(string ptInVersion);
        /// <summary>
        /// ConsultarDispensacionesService calls this overload and sends no request when it returns
        /// false.
        /// </summary>
        bool AutentificacionAGFProcess();
    }

    /// <summary>
    /// Consulta y registro del copago del paciente.
    /// </summary>
    public interface ICopagoService
    {
        bool ComprobarVersion(string version);
        Beans.Ncd.RespuestaCopagoPacienteInfo.RespuestaPacienteInfo ObtenerDatosPaciente(String pTisPaciente);
        String ObtenerInfoCopagoPaciente(String tis);
        /// <summary>
        /// Returns the copayment reply, whose Resultado and Datos are null when their elements are
        /// absent.
        /// </summary>
        Beans.Ncd.RespuestaCopagoRegistro.RespuestaRegistro RegistrarDispensacionesCopago(String pTisPaciente);
        /// <summary>
        /// The nullable amounts let the remaining balance and the patient's contribution be left
        /// unset.
        /// </summary>
        void RegistrarLogDatosCopago(CreditoPrescripcion prescripcionADispensar, decimal? saldoRestante, decimal? aportacionPaciente);
        Beans.Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirmaDispensacionCopago ObtenerDatosDispensacionCopago();
    }

    /// <summary>
    /// Prescripciones del paciente y su dispensación.
    /// </summary>
    public interface IPrescripcionService
    {
        List<CreditoPrescripcion> GetPrescripciones();
        List<CreditoPrescripcion> GetPrescripcionesPreparadas();
        int GetNumPrescripcionesPreparadas();
        Object ObtenerUltimasPrescripciones();
        /// <summary>
        /// robot is passed by ref, so the implementation may replace the caller's FarmaRobot
        /// instance.
        /// </summary>
        string ObtenerPrescripcionesPendientes(string tis, API_NCD_ComunV3.tipoModoIdentificacion modoIdent, ref eRGenComponents.Robot.FarmaRobot robot);
        /// <summary>
        /// Returns the same item type as RespuestaInfoDispensacionesPrescripcion.Dispensacion.
        /// </summary>
        List<API_NCD_C.TipoDispensacion> ObtenerDispensacionesPrescripcion(string idPrescripcion);
        byte[] ImprimirHojaCupones(int numHojasPedir);
        API_NCD_ComunV3.tipoPrescripcionInfoAdicional ObtenerInformacionAdicional(string tis, API_NCD_ComunV3.tipoModoIdentificacion modoIdent, string idPrescripcion);
        byte[] ConsultarHTA(string tis, API_NCD_ComunV3.tipoModoIdentificacion modoIdent, API_NCD_ComunV3.tipoIdioma tipoIdioma);
        int Dispensar(bool firmar, ref eRGenComponents.Robot.FarmaRobot robot);
    }

    /// <summary>
    /// Histórico local de las dispensaciones (tabla QualeRex_Ventas).
    /// </summary>
    public interface IHistoricoService
    {
        bool ComprobarExiste();
        /// <summary>
        /// Both Buscar overloads take nullable dates, and the second adds a flag for including
        /// unfinanced sales.
        /// </summary>
        List<Historico> Buscar(string ptIn_Tsi, DateTime? ptIn_FechaIni, DateTime? ptIn_FechaFin);
        List<Historico> Buscar(DateTime? ptIn_FechaIni, DateTime? ptIn_FechaFin, bool incluirNoFinanciados);
        /// <summary>
        /// The Insertar overloads differ by request shape: this one takes the V2 copayment and
        /// dispensation parts separately, and the other takes a whole request from the
        /// PeticionRegistroDispensacionSinFirma namespace.
        /// </summary>
        bool Insertar(CreditoPrescripcion ptIn_Prescripcion, Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaCopago copago,
                      Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion dispensacion, string idDispensacion, FarmaticSale venta);
        bool Insertar(CreditoPrescripcion ptIn_Prescripcion, Beans.Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirma ptIn_Peticion, string idDispensacion, FarmaticSale venta);
        List<TipoDispensacionExtended> ObtenerDispensacionesPrescripcionBD(List<API_NCD_C.TipoDispensacion> ptIn_ListaDisp);
        List<TipoDispensacionExtended> ObtenerDispensacionesPrescripcionBDOffline(string ptIn_IdPrescripcion);
        List<string> ObtenerTsiValidas();
    }

    /// <summary>
    /// Dispensaciones registradas en el servidor en un periodo.
    /// </summary>
    public interface IConsultarDispensacionesService
    {
        /// <summary>
        /// Both dates must fall in the same month. The implementation returns null on failure and
        /// an empty list for an empty reply.
        /// </summary>
        List<Beans.Ncd.RespuestaConsultarDispensacionesV4.RespuestaDispensacionesItem> ConsultarDispensaciones(DateTime ptInDesde, DateTime ptInHasta);
    }

    /// <summary>
    /// Facturación de las dispensaciones y su fecha de cierre.
    /// </summary>
    public interface IFacturarService
    {
        /// <summary>
        /// The number of dispensations comes back through the ref parameter alongside the list.
        /// </summary>
        List<Beans.Ncd.RespuestaDispensacionesFacturables.RespuestaDispensacionesFacturablesItem> ConsultarDispensacionesFacturables(ref int ptOut_NumeroDispensaciones);
        /// <summary>
        /// Returns the Id and Excluida pairs from the billing registration reply, one per
        /// dispensation sent.
        /// </summary>
        List<Beans.Ncd.RespuestaDispensacionesFacturar.RespuestaDispensacionesFacturarItem> Facturar(List<Beans.Ncd.NCD_PeticionDispensacionesFacturar_.PeticionDispensacionesFacturarItem> ptIn_Dispensaciones);
        Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion ConsultaFechaCierreFacturacion();
        Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion CambioFechaCierreFacturacion(DateTime ptIn_NuevaFechaCierre);
    }

    /// <summary>
    /// Cotejo de las ventas del histórico con las dispensaciones.
    /// </summary>
    public interface ICotejoService
    {
        int ObtenerVentas(DateTime ptInDesde, DateTime ptInHasta, bool incluirNoFinanciados);
        /// <summary>
        /// Results come back both in the returned InfoCotejo and in the ref dictionary.
        /// </summary>
        InfoCotejo Cotejar(List<string> listadoProductosSinAsignar, ref Dictionary<string, int> ptOutDictTotalProductos);
        /// <summary>
        /// The server list has the type returned by IConsultarDispensacionesService. The local rows
        /// and the unassigned list are passed by ref, so the caller's lists may be replaced.
        /// </summary>
        InfoCotejo CotejarFromServidor(DateTime ptInDesde, DateTime ptInHasta, List<Beans.Ncd.RespuestaConsultarDispensacionesV4.RespuestaDispensacionesItem> ptInListServer, ref List<Historico> listaBd, ref List<string> ptInListUnasigned, ref Dictionary<string, int> ptOutDictTotalProductos, bool pCargarNoFinanciadasDesdeBD);
        /// <summary>
        /// filtro takes the same CotejoService filter constants that ReportCotejo checks.
        /// </summary>
        string ImprimirReport(string filtro);
    }
}
