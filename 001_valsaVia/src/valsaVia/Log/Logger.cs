/*
 * Keeps the old logger type usable: it inherits the base's folder setup and hides Save with a
 * version that casts the log kind by number.
 */
using System;

namespace valsaVia.Log
{
    [Obsolete("Esta clase está obsoleta, usar en su lugar Minetra.eRGenCommons.Log.LoggerBase", false)]
    public class Logger : Minetra.eRGenCommons.Log.LoggerBase
    {
        [Obsolete("Este método está obsoleto, usar en su lugar Minetra.eRGenCommons.Log.RegistroBase.Save", false)]
        public new void Save(object oLog, RegisterType eLogType)
        {
            base.Save(oLog, (Minetra.eRGenCommons.Log.RegisterType)eLogType);
        }
    }
}
