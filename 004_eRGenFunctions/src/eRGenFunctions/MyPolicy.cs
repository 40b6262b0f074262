/*
 * Certificate policy for web requests that accepts a server certificate only when its reported
 * problem code is zero.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace eRGenFunctions
{
    public class MyPolicy : ICertificatePolicy
    {
        public bool CheckValidationResult(ServicePoint srvPoint, X509Certificate certificate,
    WebRequest request, int certificateProblem)
        {
            // Any nonzero problem code rejects the certificate.
            return certificateProblem == 0;
        }
    }
}
