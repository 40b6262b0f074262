/*
 * Holds sixteen string settings: seven with the Prescrito suffix, seven with the Dispensado
 * suffix, plus CodSinonimo and IDPrescripcion. Each starts as an empty string. Callers either set
 * them one by one through the properties or call LoadDefaults, which fills every one with text
 * identical to its own property name.
 */
using System;

namespace valsaVia
{
#pragma warning disable 0169
    public class CGeneralColumnNames
    {
        /// <summary>
        /// Initialised to String.Empty, so a fresh instance returns "" rather than null; a setter
        /// can still store null.
        /// </summary>
        private string _CodigoPrescrito = String.Empty;
        private string _DescripcionPrescrito = String.Empty;
        private string _UnidadesPrescrito = String.Empty;
        private string _IdGrupoGenPrescrito = String.Empty;
        private string _StockPrescrito = String.Empty;
        private string _CaducidadPrescrito = String.Empty;
        private string _PVPPrescrito = String.Empty;

        /// <summary>
        /// Uses the same seven suffixes as the prescribed group, in the same order, so each
        /// prescribed setting has a dispensed counterpart.
        /// </summary>
        private string _CodigoDispensado = String.Empty;
        private string _DescripcionDispensado = String.Empty;
        private string _UnidadesDispensado = String.Empty;
        private string _IdGrupoGenDispensado = String.Empty;
        private string _StockDispensado = String.Empty;
        private string _CaducidadDispensado = String.Empty;
        private string _PVPDispensado = String.Empty;

        /// <summary>
        /// These two sit outside both groups; LoadDefaults fills them like the rest.
        /// </summary>
        private string _CodSinonimo = String.Empty;
        private string _IDPrescripcion = String.Empty;

        /// <summary>
        /// Leaves all sixteen values empty, because the field initialisers have already run.
        /// </summary>
        public CGeneralColumnNames()
        {
        }

        /// <summary>
        /// A plain pass-through to the backing field. The other fifteen properties follow the same
        /// pattern with no validation.
        /// </summary>
        public string CodigoPrescrito
        {
            get { return _CodigoPrescrito; }
            set { _CodigoPrescrito = value; }
        }

        public string DescripcionPrescrito
        {
            get { return _DescripcionPrescrito; }
            set { _DescripcionPrescrito = value; }
        }

        public string UnidadesPrescrito
        {
            get { return _UnidadesPrescrito; }
            set { _UnidadesPrescrito = value; }
        }

        public string IdGrupoGenPrescrito
        {
            get { return _IdGrupoGenPrescrito; }
            set { _IdGrupoGenPrescrito = value; }
        }

        public string StockPrescrito
        {
            get { return _StockPrescrito; }
            set { _StockPrescrito = value; }
        }

        public string CaducidadPrescrito
        {
            get { return _CaducidadPrescrito; }
            set { _CaducidadPrescrito = value; }
        }

        public string PVPPrescrito
        {
            get { return _PVPPrescrito; }
            set { _PVPPrescrito = value; }
        }

        public string CodigoDispensado
        {
            get { return _CodigoDispensado; }
            set { _CodigoDispensado = value; }
        }

        public string DescripcionDispensado
        {
            get { return _DescripcionDispensado; }
            set { _DescripcionDispensado = value; }
        }

        public string UnidadesDispensado
        {
            get { return _UnidadesDispensado; }
            set { _UnidadesDispensado = value; }
        }

        public string IdGrupoGenDispensado
        {
            get { return _IdGrupoGenDispensado; }
            set { _IdGrupoGenDispensado = value; }
        }

        public string StockDispensado
        {
            get { return _StockDispensado; }
            set { _StockDispensado = value; }
        }

        public string CaducidadDispensado
        {
            get { return _CaducidadDispensado; }
            set { _CaducidadDispensado = value; }
        }

        public string PVPDispensado
        {
            get { return _PVPDispensado; }
            set { _PVPDispensado = value; }
        }

        public string CodSinonimo
        {
            get { return _CodSinonimo; }
            set { _CodSinonimo = value; }
        }

        public string IDPrescripcion
        {
            get { return _IDPrescripcion; }
            set { _IDPrescripcion = value; }
        }

        /// <summary>
        /// Overwrites all sixteen values, including any set earlier through the properties.
        /// Example: a new instance returns "" for CodigoPrescrito, and after this call it returns
        /// "CodigoPrescrito". Calling it twice has the same outcome as calling it once.
        /// </summary>
        public void LoadDefaults()
        {
            try
            {
                _CodigoPrescrito = "CodigoPrescrito";
                _DescripcionPrescrito = "DescripcionPrescrito";
                _UnidadesPrescrito = "UnidadesPrescrito";
                _IdGrupoGenPrescrito = "IdGrupoGenPrescrito";
                _StockPrescrito = "StockPrescrito";
                _CaducidadPrescrito = "CaducidadPrescrito";
                _PVPPrescrito = "PVPPrescrito";

                _CodigoDispensado = "CodigoDispensado";
                _DescripcionDispensado = "DescripcionDispensado";
                _UnidadesDispensado = "UnidadesDispensado";
                _IdGrupoGenDispensado = "IdGrupoGenDispensado";
                _StockDispensado = "StockDispensado";
                _CaducidadDispensado = "CaducidadDispensado";
                _PVPDispensado = "PVPDispensado";

                _CodSinonimo = "CodSinonimo";
                _IDPrescripcion = "IDPrescripcion";
            }
            catch
            {
            }
        }
    }
}
