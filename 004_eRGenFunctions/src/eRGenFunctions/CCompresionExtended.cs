/*
 * Exposes CCompresionExtendedBase's zip extraction and directory-zipping helpers under this
 * namespace, adding nothing.
 */
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.BZip2;
using Minetra.eRGenCommons;

namespace eRGenFunctions
{
    public class CCompresionExtended : CCompresionExtendedBase
    {
        #region Constructores
        public CCompresionExtended()
        { }
        #endregion
    }
}
