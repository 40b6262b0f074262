/*
 * Holds one dispensed item's editable fields and raises PropertyChanged with the old and new value
 * whenever a tracked field changes. Extended medicine data is fetched lazily from the database
 * named in the session configuration, either by commercial code or by active-ingredient code
 * depending on MarcaComercial, and the retail price is derived from it on first read. Changing
 * Codigo drops both cached values, so the next read of ExtendedInfo or PvpUsado reloads them for
 * the new code. Clear resets the fields without property events and raises only ItemDataCleared.
 */
using System;
using valsaVia;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using qualeRex.Classes;

namespace qualeRex.Model
{

	public class ItemData
	{
		/// <summary>
		/// Used for the database connection string in LoadExtendedInfo and for error logging in
		/// Clear and LoadExtendedInfo.
		/// </summary>
		private SessionContext Context;

		public delegate void PropertyChangedEventHandler(object sender, CustomPropertyChangedEventArgs e);
		protected virtual void OnPropertyChanged(CustomPropertyChangedEventArgs e)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, e);
		}
		public event PropertyChangedEventHandler PropertyChanged;

		public delegate void ItemDataClearedEventHandler(object sender, EventArgs e);
		protected virtual void OnItemDataCleared(EventArgs e)
		{
			if (this.ItemDataCleared != null)
				this.ItemDataCleared(this, e);
		}
		public event ItemDataClearedEventHandler ItemDataCleared;

		/// <summary>
		/// Null means no financing type is known, which makes PvpUsado skip the database price and
		/// fall back to pvpComerWs.
		/// </summary>
		private tipoFinanciacionCredito? tipoFinanciacion = null;

		/// <summary>
		/// pvpComerWs becomes the fallback price for PvpUsado; the other constructor leaves it at
		/// 0.
		/// </summary>
		public ItemData(SessionContext sessionContext, tipoFinanciacionCredito? tipoFinanciacion, decimal pvpComerWs)
		{
			this.Context = sessionContext;
			this.tipoFinanciacion = tipoFinanciacion;
			this.pvpComerWs = pvpComerWs;
		}
		public ItemData(SessionContext sessionContext, tipoFinanciacionCredito? tipoFinanciacion)
		{
			this.Context = sessionContext;
			this.tipoFinanciacion = tipoFinanciacion;
		}

		private string _codigo = String.Empty;
		/// <summary>
		/// One field shared by every setter, so it only holds the previous value of whichever
		/// property changed last and is meaningful just for the event being raised.
		/// </summary>
		private object _oldValue;
		public string Codigo
		{
			get { return _codigo; }
			set
			{
				if (_codigo != value)
				{
					_oldValue = _codigo;
					_codigo = value;
					// Dropping the cached info and price ties both to the current code, so the
					// next read of ExtendedInfo or PvpUsado loads them again.
					_extendedInfo = null;
					pvpUsado = 0;
					this.OnPropertyChanged(new CustomPropertyChangedEventArgs("Codigo", typeof(string), _oldValue, _codigo));
				}
			}
		}

		private string _descripcion = String.Empty;
		public string Descripcion
		{
			get { return _descripcion; }
			set
			{
				if (_descripcion != value)
				{
					_oldValue = _descripcion;
					_descripcion = value;
					this.OnPropertyChanged(new CustomPropertyChangedEventArgs("Descripcion", typeof(string), _oldValue, _descripcion));
				}
			}
		}

		private int _unidades = 0;
		public int Unidades
		{
			get { return _unidades; }
			set
			{
				if (_unidades != value)
				{
					_oldValue = _unidades;
					_unidades = value;
					this.OnPropertyChanged(new CustomPropertyChangedEventArgs("Unidades", typeof(int), _oldValue, _unidades));
				}
			}
		}

		private bool _marcaComercial = true;
		public bool MarcaComercial
		{
			get { return _marcaComercial.Equals(true); }
			set
			{
				if (_marcaComercial != value)
				{
					_oldValue = _marcaComercial;
					_marcaComercial = value;
					this.OnPropertyChanged(new CustomPropertyChangedEventArgs("MarcaComercial", typeof(Boolean), _oldValue, _marcaComercial));
				}
			}
		}

		private bool _principioActivo = false;
		public bool PrincipioActivo
		{
			get { return _principioActivo.Equals(true); }
			set
			{
				if (_principioActivo != value)
				{
					_oldValue = _principioActivo;
					_principioActivo = value;
					this.OnPropertyChanged(new CustomPropertyChangedEventArgs("PrincipioActivo", typeof(Boolean), _oldValue, _principioActivo));
				}
			}
		}

		private bool _formulaMagistral = false;
		public bool formulaMagistral
		{
			get { return _formulaMagistral.Equals(true); }
			set
			{
				if (_formulaMagistral != value)
				{
					_oldValue = _formulaMagistral;
					_formulaMagistral = value;
					this.OnPropertyChanged(new CustomPropertyChangedEventArgs("FormulaMagistral", typeof(Boolean), _oldValue, _formulaMagistral));
				}
			}
		}

		/// <summary>
		/// Set without raising PropertyChanged.
		/// </summary>
		private bool _estupefacienteWS = false;
		public bool EstupefacienteWS
		{
			get { return _estupefacienteWS; }
			set { _estupefacienteWS = value; }
		}

		private bool _psicotropoWS = false;
		public bool PsicotropoWS
		{
			get { return _psicotropoWS; }
			set { _psicotropoWS = value; }
		}

		private CMedicineExtendedInfo _extendedInfo = null;
		/// <summary>
		/// Loaded lazily. It can stay null when the code is empty, the item is a magistral formula,
		/// or loading failed, so callers must check for null.
		/// </summary>
		public CMedicineExtendedInfo ExtendedInfo
		{
			get
			{
				if (this._extendedInfo == null)
					this.LoadExtendedInfo();
				return this._extendedInfo;
			}
		}

		private decimal pvpComerWs = 0;
		private decimal pvpUsado = 0;
		/// <summary>
		/// PVP calculado en la precarga: Se toma el PVP de la BDA.
		/// Si en la BDA no existe, se toma el que nos ha llegado del WS COMER (el que devuelve el WS de CÁLCULO en la preDispensación)
		/// </summary>
		public decimal PvpUsado
		{
			get
			{
				// 0 marks the price as not yet computed, so a price that resolves to 0 is computed
				// again on every read.
				if (this.pvpUsado == 0)
				{
					// The condition short-circuits: missing info, a code absent from the database
					// or no financing type goes straight to the fallback. The bool passed to
					// GetPrecioNotificado is true for any financing type other than BLANCA.
					// TryParse writes into pvpUsado directly and leaves 0 there when parsing
					// fails, which the fallback then overwrites.
					if (this.ExtendedInfo == null || !this.ExtendedInfo.ExisteEnBda || !this.tipoFinanciacion.HasValue || (!Decimal.TryParse(this.ExtendedInfo.GetPrecioNotificado(this.tipoFinanciacion.Value != tipoFinanciacionCredito.BLANCA), out this.pvpUsado)))
					{
						this.pvpUsado = pvpComerWs;
					}
				}
				return pvpUsado;
			}
			set
			{
				// A set value is kept until Codigo changes or Clear runs; setting 0 makes the next
				// read compute the price again.
				this.pvpUsado = value;
			}
		}

		/// <summary>
		/// Events are bypassed: only ItemDataCleared fires. pvpComerWs, tipoFinanciacion
		/// and the WS flags are not reset; the cached price is.
		/// </summary>
		public void Clear()
		{
			try
			{

				this._codigo = String.Empty;
				this._descripcion = String.Empty;
				this._unidades = 0;
				this._marcaComercial = true;
				this._principioActivo = false;
				this._formulaMagistral = false;
				this._extendedInfo = null;
				this.pvpUsado = 0;
				this.OnItemDataCleared(new EventArgs());
			}
			catch (Exception ex)
			{
				CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "ItemData", "Clear", "Ocurrió un error inesperado al tratar de reiniciar y limpiar todos los datos cargados en la clase.", null, ex);
			}
		}

		public void LoadExtendedInfo()
		{
			try
			{
				// Without a code, or for a magistral formula, nothing is loaded and _extendedInfo
				// stays null.
				if (String.IsNullOrEmpty(this._codigo))
					return;

				if (this._formulaMagistral)
					return;

				if (this._extendedInfo == null)
				{
					// Assigned before loading, so the ExtendedInfo getter used below returns this
					// object instead of calling back into this method.
					this._extendedInfo = new CMedicineExtendedInfo(this.Context.Configuracion.Parametros.CadenaConexionBD);

					if (this._marcaComercial)
					{
						this.ExtendedInfo.LoadEF(this._codigo);
					}
					else
					{
						// Leading zeros are stripped and the tagged form is tried first, then the
						// bare code; for example code 00456 is looked up as (DOE:456) and, if
						// ExisteEnBda is still false, as 456.
						this.ExtendedInfo.LoadPA("(DOE:" + this._codigo.TrimStart('0') + ")");

						if (!this._extendedInfo.ExisteEnBda)
						{
							this.ExtendedInfo.LoadPA(this._codigo.TrimStart('0'));
						}

						// Only the active-ingredient path fills the cheapest generic group.
						this._extendedInfo.GrupoGenericoPrecioMenor = new CMedicineGrupoGenerico(this.Context.Configuracion.Parametros.CadenaConexionBD, this._codigo.TrimStart('0'), ServicioSaludReceta.AP);
					}
				}

			}
			catch (Exception ex)
			{
				// Code and flags are logged with the exception because they decide which lookup
				// ran.
				string[] infoAdicional = { "Código:" + this._codigo, "Marca comercial:" + this._marcaComercial, "Principio activo:" + this._principioActivo };
				CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, "ItemData", "LoadExtendedInfo", "Ocurrió un error inesperado al tratar de cargar la información ampliada del artículo.", infoAdicional, ex);
			}
		}
	}
}
