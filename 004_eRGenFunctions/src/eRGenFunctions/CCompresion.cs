/*
 * Exposes the GZip helpers of CCompresionBase under this namespace and adds nothing of its own.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.BZip2;
using Minetra.eRGenCommons;

namespace eRGenFunctions
{
	public class CCompresion : CCompresionBase
	{        
        #region Constructores
        public CCompresion()
        { }
        #endregion
	}
}
