namespace eRGenComponents.Robot
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using valsaVia.Log;
    using valsaVia.Robot;

    /// <summary>
    /// Datos del evento EstadoActualizado: la fila (posición en ListaEstados) cuyo estado en el
    /// robot ha cambiado.
    /// </summary>
    public class EstadoActualizadoEventArgs : EventArgs
    {
        private int _RowHandle;

        public EstadoActualizadoEventArgs(int pRowHandle)
        {
            _RowHandle = pRowHandle;
        }

        /// <summary>
        /// Posición en ListaEstados (y en la rejilla que la muestra) del estado actualizado.
        /// </summary>
        public int RowHandle
        {
            get { return _RowHandle; }
        }
    }

    /// <summary>
    /// Botón del robot dispensador: carga el robot configurado en el puesto (valsaVia.Robot.cRobot),
    /// le envía los envases de ListaEstados, sigue con un temporizador el estado de sus órdenes y
    /// avisa con EstadoActualizado de cada línea cuyo icono cambia. Pulsarlo envía los envases
    /// pendientes (los que el modo lotes sólo ha marcado).
    /// </summary>
    public class FarmaRobot : Button
    {
        #region Delegados

            public delegate void EstadoActualizadoEventHandler(object sender, EstadoActualizadoEventArgs e);

        #endregion

        #region Variables

            private cRobot _Robot;
            private RegisterLog _Logger;
            private BindingList<Robot_Estado> _ListaEstados = new BindingList<Robot_Estado>();
            /// <summary>
            /// Último icono de cada línea de ListaEstados, para saber cuáles cambian al refrescar.
            /// </summary>
            private List<string> _IconosMostrados = new List<string>();
            private bool _UnEnvasePorOrden = true;
            private bool _RefrescoActivo;
            private System.Windows.Forms.Timer TimerRefresco = new System.Windows.Forms.Timer();
            private ToolTip _Ayuda = new ToolTip();

        #endregion

        #region Constructor

            public FarmaRobot()
            {
                TimerRefresco.Enabled = false;
                TimerRefresco.Interval = 1000;
                TimerRefresco.Tick += new EventHandler(TimerRefresco_Tick);
            }

        #endregion

        #region Propiedades

            /// <summary>
            /// El robot cargado con LoadRobot; null hasta entonces o si no se pudo cargar.
            /// </summary>
            [Browsable(false)]
            public cRobot Robot
            {
                get { return _Robot; }
            }

            /// <summary>
            /// Registro donde se anotan los errores del robot.
            /// </summary>
            [Browsable(false)]
            public RegisterLog Logger
            {
                get { return _Logger; }
                set { _Logger = value; }
            }

            /// <summary>
            /// Milisegundos entre dos consultas del estado de las órdenes enviadas al robot.
            /// </summary>
            public int TimerInterval
            {
                get { return TimerRefresco.Interval; }
                set { TimerRefresco.Interval = value; }
            }

            /// <summary>
            /// Una orden del robot por cada envase (true) o una por línea con todos sus envases.
            /// </summary>
            public bool UnEnvasePorOrden
            {
                get { return _UnEnvasePorOrden; }
                set
                {
                    _UnEnvasePorOrden = value;
                    if (_Robot != null)
                        _Robot.UnaOrdenPorEnvase = value;
                }
            }

            /// <summary>
            /// Estados en el robot de las líneas que se dispensan, uno por fila de la rejilla.
            /// </summary>
            [Browsable(false)]
            public BindingList<Robot_Estado> ListaEstados
            {
                get { return _ListaEstados; }
            }

            /// <summary>Icono de la línea que está en el robot.</summary>
            public static Bitmap Robot_InRobot
            {
                get { return Properties.Resources.Robot_InRobot; }
            }

            /// <summary>Icono de la línea que el robot está sirviendo.</summary>
            public static Bitmap Robot_InProcess
            {
                get { return Properties.Resources.Robot_InProcess; }
            }

            /// <summary>Icono de la línea en la cola del robot.</summary>
            public static Bitmap Robot_InQueue
            {
                get { return Properties.Resources.Robot_InQueue; }
            }

            /// <summary>Icono de la línea que el robot no ha servido.</summary>
            public static Bitmap Robot_NOK
            {
                get { return Properties.Resources.Robot_NOK; }
            }

            /// <summary>Icono de la línea servida por el robot.</summary>
            public static Bitmap Robot_OK
            {
                get { return Properties.Resources.Robot_OK; }
            }

            /// <summary>Icono de la línea servida en parte.</summary>
            public static Bitmap Robot_Parcial
            {
                get { return Properties.Resources.Robot_Parcial; }
            }

        #endregion

        #region Eventos

            /// <summary>
            /// Se lanza cuando cambia el estado (el icono) de una línea de ListaEstados.
            /// </summary>
            public event EstadoActualizadoEventHandler EstadoActualizado;

            /// <summary>
            /// Se lanza cuando LoadRobot encuentra un robot configurado en el puesto.
            /// </summary>
            public event EventHandler RobotEncontrado;

            protected virtual void OnEstadoActualizado(EstadoActualizadoEventArgs e)
            {
                if (EstadoActualizado != null)
                    EstadoActualizado(this, e);
            }

            protected override void OnClick(EventArgs e)
            {
                Dispensar(true);
                base.OnClick(e);
            }

        #endregion

        #region Métodos

            /// <summary>
            /// Carga el robot configurado en el puesto sobre la conexión dada. Si lo hay, empieza a
            /// refrescar el estado de sus órdenes y lanza RobotEncontrado; si no, oculta el botón.
            /// </summary>
            public void LoadRobot(SqlConnection pConexion)
            {
                DetenerRefresco();
                try
                {
                    _Robot = new cRobot(pConexion, _UnEnvasePorOrden);
                }
                catch (Exception ex)
                {
                    _Robot = null;
                    Registrar(ex, "LoadRobot");
                }

                if (_Robot != null && _Robot.GestionRobot)
                {
                    ActualizarBoton();
                    ActivarRefresco();
                    if (RobotEncontrado != null)
                        RobotEncontrado(this, EventArgs.Empty);
                }
                else
                {
                    this.Visible = false;
                }
            }

            /// <summary>
            /// Envía al robot los envases de ListaEstados.
            /// </summary>
            /// <param name="pEnviarPendientes">true: envía ya todos los envases pendientes, también
            /// en modo lotes; false: dispensación normal del robot, que en modo lotes sólo marca
            /// las líneas que están en el robot.</param>
            /// <returns>Envases que quedan pendientes de enviar.</returns>
            public int Dispensar(bool pEnviarPendientes)
            {
                return Dispensar(pEnviarPendientes, true);
            }

            /// <summary>
            /// Envía al robot los envases de ListaEstados.
            /// </summary>
            /// <param name="pEnviarPendientes">true: envía ya todos los envases pendientes, también
            /// en modo lotes; false: dispensación normal del robot, que en modo lotes sólo marca
            /// las líneas que están en el robot.</param>
            /// <param name="pDevolverFoco">Devuelve el foco al control que lo tenía (el robot puede
            /// preguntar al usuario).</param>
            /// <returns>Envases que quedan pendientes de enviar.</returns>
            public int Dispensar(bool pEnviarPendientes, bool pDevolverFoco)
            {
                int lPendientes = 0;

                if (_Robot == null || !_Robot.GestionRobot)
                    return lPendientes;

                Form lFormulario = this.FindForm();
                Control lFoco = (lFormulario != null) ? lFormulario.ActiveControl : null;
                bool lRefresco = DetenerRefresco();
                try
                {
                    string lImagen = string.Empty;
                    string lTexto = string.Empty;
                    bool lHabilitado = this.Enabled;

                    if (pEnviarPendientes)
                    {
                        _Robot.DispensaRobotLote(_ListaEstados);
                        lPendientes = _Robot.RobotPendiente(_ListaEstados, ref lImagen, ref lTexto, ref lHabilitado);
                    }
                    else
                    {
                        lPendientes = _Robot.DispensarRobot(_ListaEstados, ref lImagen, ref lTexto, ref lHabilitado);
                    }
                    RefrescarEstados();
                }
                catch (Exception ex)
                {
                    Registrar(ex, "Dispensar");
                }
                finally
                {
                    if (lRefresco)
                        ActivarRefresco();
                    if (pDevolverFoco && lFoco != null && !lFoco.IsDisposed)
                        lFoco.Focus();
                }

                return lPendientes;
            }

            /// <summary>
            /// Reanuda el robot (sale del modo StandBy).
            /// </summary>
            public void Play()
            {
                if (_Robot == null)
                    return;
                _Robot.RobotStandBy = false;
                ActualizarBoton();
            }

            /// <summary>
            /// Detiene el robot (modo StandBy): no se le envían órdenes.
            /// </summary>
            public void Pause()
            {
                if (_Robot == null)
                    return;
                _Robot.RobotStandBy = true;
                ActualizarBoton();
            }

            /// <summary>
            /// Activa el refresco periódico del estado de las órdenes. Devuelve si queda activo.
            /// </summary>
            public bool ActivarRefresco()
            {
                if (_Robot == null || !_Robot.GestionRobot)
                    return false;
                _RefrescoActivo = true;
                TimerRefresco.Start();
                return true;
            }

            /// <summary>
            /// Detiene el refresco periódico. Devuelve si estaba activo.
            /// </summary>
            public bool DetenerRefresco()
            {
                bool lActivo = _RefrescoActivo;
                _RefrescoActivo = false;
                TimerRefresco.Stop();
                return lActivo;
            }

            protected override void Dispose(bool disposing)
            {
                // El robot usa la conexión de quien lo cargó, que no se cierra aquí.
                DetenerRefresco();
                if (disposing)
                {
                    TimerRefresco.Tick -= new EventHandler(TimerRefresco_Tick);
                    TimerRefresco.Dispose();
                    _Ayuda.Dispose();
                }
                base.Dispose(disposing);
            }

        #endregion

        #region Auxiliar

            private void TimerRefresco_Tick(object sender, EventArgs e)
            {
                TimerRefresco.Stop();
                try
                {
                    RefrescarEstados();
                }
                catch (Exception ex)
                {
                    Registrar(ex, "RefrescarEstadoRobot");
                }
                if (_RefrescoActivo)
                    TimerRefresco.Start();
            }

            /// <summary>
            /// Lee del robot el estado de las órdenes de ListaEstados y lanza EstadoActualizado por
            /// cada línea cuyo icono ha cambiado.
            /// </summary>
            private void RefrescarEstados()
            {
                if (_Robot == null || !_Robot.GestionRobot)
                    return;

                _Robot.RefrescarEstadoRobot(_ListaEstados);

                for (int i = 0; i < _ListaEstados.Count; i++)
                {
                    string lIcono = (_ListaEstados[i] != null) ? _Robot.IconoRobot(_ListaEstados[i]) : string.Empty;
                    if (i >= _IconosMostrados.Count)
                        _IconosMostrados.Add(string.Empty);
                    if (_IconosMostrados[i] != lIcono)
                    {
                        _IconosMostrados[i] = lIcono;
                        OnEstadoActualizado(new EstadoActualizadoEventArgs(i));
                    }
                }
                if (_IconosMostrados.Count > _ListaEstados.Count)
                    _IconosMostrados.RemoveRange(_ListaEstados.Count, _IconosMostrados.Count - _ListaEstados.Count);

                ActualizarBoton();
            }

            /// <summary>
            /// Habilita el botón y pone su ayuda según el robot (activado, desactivado, envases
            /// pendientes).
            /// </summary>
            private void ActualizarBoton()
            {
                string lImagen = string.Empty;
                string lTexto = string.Empty;
                bool lHabilitado = this.Enabled;

                _Robot.RobotPendiente(_ListaEstados, ref lImagen, ref lTexto, ref lHabilitado);
                this.Enabled = lHabilitado;
                _Ayuda.SetToolTip(this, lTexto.Replace("\n", " "));
            }

            private void Registrar(Exception ex, string pMetodo)
            {
                if (_Logger != null)
                    _Logger.EventRegister(EventLogEntryType.Error, "Error del robot dispensador en " + pMetodo + ".", null, ex);
            }

        #endregion
    }
}
