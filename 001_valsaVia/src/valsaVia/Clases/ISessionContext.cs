/*
 * Declares the settable members a session context exposes: configuration, a printing component,
 * the master SQL connection, a SOAP client proxy, generic and ticket printer names, and an error
 * list.
 */
using System.Collections.Generic;
using Minetra.eRGenCommons;

namespace valsaVia.Clases
{
    public interface ISessionContext
    {
        CConfig Configuracion { get; set; }
        PrintUtilsNet.Printing CompImpresion { get; set; }
        System.Data.SqlClient.SqlConnection MasterConn { get; set; }
        System.Web.Services.Protocols.SoapHttpClientProtocol Proxy { get; set; }
        string ImpresoraGenerica { get; set; }
        string ImpresoraTickets { get; set; }
        List<valsaVia.Tools.IEInfo> ErrorList { get; set; }
    }
}
