/*
 * Plain data holders: a Proveedor keeps an id, a name and a list of Protocolo entries, each with
 * its own id and title, with no logic beyond get and set.
 */
using System.Collections.Generic;

namespace eRGenForms.Clases
{
    public class Proveedor
    {
        #region atributos
        string idProveedor;
        string nombre;
        List<Protocolo> protocolos;
        #endregion

        #region propiedades
        public string IdProveedor
        {
            get{ return idProveedor;}
            set{ idProveedor = value;}
        }
        public string Nombre
        {
            get{ return nombre;}
            set{ nombre = value;}
        }
        public List<Protocolo> Protocolos
        {
            get{ return protocolos;}
            set{ protocolos = value;}
        }
        #endregion

        #region constructor
        /// <summary>
        /// Starts Protocolos as an empty list so callers can add to it at once; the setter can
        /// still replace it with null, and the id and name stay null until set.
        /// </summary>
        public Proveedor()
        {
            protocolos = new List<Protocolo>();
        }
        #endregion
    }

    /// <summary>
    /// Has no constructor, so both strings start null.
    /// </summary>
    public class Protocolo
    {
        #region atributos
        string idProtocolo;
        string titulo;
        #endregion

        #region propiedades
        public string IdProtocolo
        {
            get{ return idProtocolo;}
            set{ idProtocolo = value;}
        }
        public string Titulo
        {
            get { return titulo; }
            set { titulo = value; }
        }
        #endregion
    }
}
