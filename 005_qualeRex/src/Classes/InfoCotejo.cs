namespace qualeRex.Classes
{
    /// <summary>
    /// Plain counters with no validation, so negative values and totals that do not add up are
    /// accepted as given.
    /// </summary>
    public class InfoCotejo
    {
        private int numeroUnidadesCotejadas;
        /// <summary>
        /// Número de unidades en las que el cotejador no ha encontrado ninguna diferencia
        /// </summary>
        public int NumeroUnidadesCotejadas
        {
            get { return numeroUnidadesCotejadas; }
            set { numeroUnidadesCotejadas = value; }
        }

        private int numeroUnidadesRechazasFaltanUnidades;
        /// <summary>
        /// Número de unidades que el cotejador ha indicado que faltan unidades
        /// </summary>
        public int NumeroUnidadesRechazasFaltanUnidades
        {
            get { return numeroUnidadesRechazasFaltanUnidades; }
            set { numeroUnidadesRechazasFaltanUnidades = value; }
        }

        /// <summary>
        /// Counts a subset of NumeroUnidadesRechazasFaltanUnidades, so it should not exceed that
        /// value; e.g. 5 missing with 3 stored leaves 2 unrecorded.
        /// </summary>
        private int numeroUnidadesRechazasFaltanUnidadesRegistradas;
        /// <summary>
        /// Número de unidades en las que el cotejador ha indicado que faltan unidades y ha sido posible registrar la discrepancia en base de datos
        /// </summary>
        public int NumeroUnidadesRechazasFaltanUnidadesRegistradas
        {
            get { return numeroUnidadesRechazasFaltanUnidadesRegistradas; }
            set { numeroUnidadesRechazasFaltanUnidadesRegistradas = value; }
        }

        private int numeroUnidadesRechazasSobranUnidades;
        /// <summary>
        /// Número de unidades que el cotejador ha indicado que sobran unidades
        /// </summary>
        public int NumeroUnidadesRechazasSobranUnidades
        {
            get { return numeroUnidadesRechazasSobranUnidades; }
            set { numeroUnidadesRechazasSobranUnidades = value; }
        }

        /// <summary>
        /// Same rule for surplus units: it is a subset of NumeroUnidadesRechazasSobranUnidades.
        /// </summary>
        private int numeroUnidadesRechazasSobranUnidadesRegistradas;
        /// <summary>
        /// Número de unidades en las que el cotejador ha indicado que sobran unidades y ha sido posible registrar la discrepancia en base de datos
        /// </summary>
        public int NumeroUnidadesRechazasSobranUnidadesRegistradas
        {
            get { return numeroUnidadesRechazasSobranUnidadesRegistradas; }
            set { numeroUnidadesRechazasSobranUnidadesRegistradas = value; }
        }

        /// <summary>
        /// Starts every counter at zero.
        /// </summary>
        public InfoCotejo()
        {
        }

        /// <summary>
        /// Leaves both "Registradas" counters at zero, so callers must set them separately once
        /// each discrepancy has been stored in the database.
        /// </summary>
        public InfoCotejo(int numCotejadas, int numRechazasFaltanUnidades, int numRechazasSobranUnidades)
        {
            NumeroUnidadesCotejadas = numCotejadas;
            NumeroUnidadesRechazasFaltanUnidades = numRechazasFaltanUnidades;
            NumeroUnidadesRechazasSobranUnidades = numRechazasSobranUnidades;            
        }
    }
}
