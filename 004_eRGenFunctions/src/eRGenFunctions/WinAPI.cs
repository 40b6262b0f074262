using System;
using System.Windows.Forms;

namespace eRGenFunctions
{
	/// <summary>
	/// Funciones sobre las ventanas de la aplicación.
	/// </summary>
	public class WinAPI
	{
		/// <summary>
		/// Pone la ventana por encima de todas las demás.
		/// </summary>
		/// <param name="Handle">Handle de la ventana.</param>
		public static void SiempreEncima(int Handle)
		{
			SetTopMost(Handle, true);
		}

		/// <summary>
		/// Quita a la ventana la posición por encima de todas las demás.
		/// </summary>
		/// <param name="Handle">Handle de la ventana.</param>
		public static void NoSiempreEncima(int Handle)
		{
			SetTopMost(Handle, false);
		}

		/// <summary>
		/// Activa (trae al frente) la última ventana abierta de la aplicación, para que los diálogos
		/// que se abren a continuación salgan delante.
		/// </summary>
		public static void SetActiveHandle()
		{
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			{
				Form ventana = Application.OpenForms[i];
				if (ventana.Visible)
				{
					ventana.Activate();
					return;
				}
			}
		}

		private static void SetTopMost(int Handle, bool Encima)
		{
			Form ventana = Control.FromHandle(new IntPtr(Handle)) as Form;
			if (ventana != null)
			{
				ventana.TopMost = Encima;
			}
		}
	}
}
