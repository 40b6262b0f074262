using System;

namespace valsaVia.Robot
{
    /// <summary>
    /// Estado de una línea de venta frente al robot dispensador: unidades pedidas y servidas,
    /// órdenes enviadas (IdSpools, ids de HistoRowa separados por comas, "-1" si se rechazó el envío)
    /// y marcas de estado que usa el icono de la línea.
    /// </summary>
    [Serializable]
    public class Robot_Estado
    {
        #region Propiedades
        public string Index { get; set; }
        public string CodigoDispensado { get; set; }
        public int UnidadesDispensado { get; set; }
        public int Solicitadas { get; set; }
        public int SolicitadasReales { get; set; }
        public int UltimasSolicitadas { get; set; }
        public int Servidas { get; set; }
        public string IdSpools { get; set; }
        public string Mensaje { get; set; }
        public bool InRobot { get; set; }
        public bool InQueue { get; set; }
        public bool InProcess { get; set; }
        public bool Ok { get; set; }
        public bool Nok { get; set; }
        public bool Parcial { get; set; }
        #endregion

        #region Métodos
        /// <summary>
        /// Marca el estado según el código de cRobot.SpoolStatus: 1 en cola, 2 en proceso, 10 error
        /// del robot, 11 servida entera, 12 servida en parte, 13 no servida; 0 no marca nada.
        /// </summary>
        public void SetRobotStatus(int Codigo)
        {
            InQueue = Codigo == 1;
            InProcess = Codigo == 2;
            Nok = Codigo == 10 || Codigo == 13;
            Ok = Codigo == 11;
            Parcial = Codigo == 12;
        }

        /// <summary>
        /// Deja la línea como nueva: sin código, unidades, órdenes ni marcas.
        /// </summary>
        public void ClearRobotStatus()
        {
            CodigoDispensado = null;
            UnidadesDispensado = Solicitadas = SolicitadasReales = UltimasSolicitadas = Servidas = 0;
            IdSpools = null;
            Mensaje = null;
            InRobot = InQueue = InProcess = Ok = Nok = Parcial = false;
        }
        #endregion
    }
}
