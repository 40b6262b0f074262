/*
 * Plain data holder pairing an aportación id and description with a regimen id and description,
 * plus an integer order; each property reads and writes one field unchanged.
 */
using System.Windows.Forms;

namespace eRGenForms.Structures
{
    public class RegimenMapping{
        private string _IdRegimen;
        private string _DescripcionRegimen;
        private string _IdAportacion;
        private string _Descripcion;
        private int _Order;

        /// <summary>
        /// Parameters come in a different order from the properties: Id and Descripcion fill
        /// IdAportacion and Descripcion, then Order, then the regimen pair.
        /// </summary>
        public RegimenMapping(string Id, string Descripcion,int Order,string IdRegimen, string DescripcionRegimen) {
            this._IdAportacion = Id;
            this._Descripcion = Descripcion;
            _Order = Order;
            _IdRegimen = IdRegimen;
            _DescripcionRegimen = DescripcionRegimen;
        }

        public string IdRegimen {

            get { return this._IdRegimen; }
            set { this._IdRegimen = value; }
        }

        public string DescripcionRegimen {

            get { return this._DescripcionRegimen; }
            set { this._DescripcionRegimen = value; }
        }

        public string IdAportacion {

            get { return this._IdAportacion; }
            set { this._IdAportacion = value; }
        }

        public string Descripcion {

            get { return this._Descripcion; }
            set { this._Descripcion = value; }
        }

        public int Order {

            get { return this._Order; }
            set { this._Order = value; }
        }

    }

}
