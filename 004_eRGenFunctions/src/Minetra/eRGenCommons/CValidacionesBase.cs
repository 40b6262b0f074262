/*
 * Accepts a string only when it parses as an absolute URI with an http or https scheme. A parse
 * failure, null input or any other scheme yields false.
 */
using System;



namespace Minetra.eRGenCommons
{
    public class CValidacionesBase
    {
        public static bool IsValidURL(string URL)
        {
            bool returnValue = false;
            try
            {
                Uri uriResult = new Uri(URL);
                returnValue = uriResult.Scheme == Uri.UriSchemeHttp;
                if (!returnValue) returnValue = uriResult.Scheme == Uri.UriSchemeHttps;
            }
            catch { returnValue = false;  }
            return returnValue;
        }

	}
}
