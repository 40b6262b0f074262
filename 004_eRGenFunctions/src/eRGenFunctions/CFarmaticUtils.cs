/*
 * Reads the installed application's version and install path from the registry key named by
 * c_REGKEY_FARMATIC. The key is taken from HKEY_LOCAL_MACHINE when it exists there, otherwise from
 * HKEY_CURRENT_USER. Both public methods return a default instead of throwing.
 */
using System;
using Microsoft.Win32;

namespace eRGenFunctions
{
	public class CFarmaticUtils	
	{		
		#region Constantes
		
		public const string c_REGKEY_FARMATIC = @"Software\Minetra\Farmatic";
		public const string INSTALLPATH_KEY_NAME = "InstallPath";
		#endregion		

		public static Version GetFarmaticVersion()		
		{			
			Version ret = new Version(0, 0, 0);			
			RegistryKey _regKey = null;			
			try			
			{				
				if (eRGenFunctions.CFarmaticUtils.SubKeyIsInLocalMachine(c_REGKEY_FARMATIC))					
					_regKey = Registry.LocalMachine;				
				else					
					_regKey = Registry.CurrentUser;				
				// Joins the Version and Build values, for example "2.1" and "5" into 2.1.5; a
				// missing key or unparsable text leaves 0.0.0.
				string _s = _regKey.OpenSubKey(c_REGKEY_FARMATIC).GetValue("Version", "0.0").ToString() + "." + _regKey.OpenSubKey(c_REGKEY_FARMATIC).GetValue("Build", "0").ToString();				ret = new Version(_s);			
			} catch {}			
			finally			
			{				
				_regKey = null;			
			}			
			return ret;
		}
		
		/// <summary>
		/// Any exception while opening the key counts as not present, which sends callers to the
		/// current-user hive.
		/// </summary>
		private static bool SubKeyIsInLocalMachine(string p_SubKey)
		{
			bool ret = false;
			
			try {
				ret = (Microsoft.Win32.Registry.LocalMachine.OpenSubKey(p_SubKey, false) != null);
			} catch {}
			return ret;
		}
		
		public static string GetFarmaticInstallationPath()
		{
			string ret = string.Empty;
			RegistryKey rk;
			try
			{
				if (SubKeyIsInLocalMachine(c_REGKEY_FARMATIC)) 					
					rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(c_REGKEY_FARMATIC, false);
				else 					
					rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(c_REGKEY_FARMATIC, false);
				
				ret = rk.GetValue(INSTALLPATH_KEY_NAME, string.Empty).ToString();
				rk.Close();
				// Non-empty paths get a trailing backslash so callers can append file names
				// directly; any failure, including a missing key, returns an empty string.
				if (!string.IsNullOrEmpty(ret) && ret.Substring(ret.Length - 1) != @"\") 
				{
					ret += @"\";
				}
			}
			catch (Exception) {
				ret = "";
			}
			finally
			{
				rk = null;
			}
			
			return ret;
		}

	}
}
