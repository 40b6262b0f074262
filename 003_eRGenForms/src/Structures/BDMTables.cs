/*
 * Holds two plain data classes: a configuration parameter made of a key, value, comment, sort
 * order and numeric data type, and a regime made of an id and a description. Both only store and
 * return what they are given, with no checks or conversion.
 */
namespace eRGenForms.Structures {
    public class ConfParam {

        private string _Clave;
        private string _Valor;
        private string _Comentario;
        private float _Order;
        private int _DataType;

        /// <summary>
        /// Leaves the three strings null and Order and DataType at zero until the properties are
        /// set.
        /// </summary>
        public ConfParam() {
        }
        /// <summary>
        /// The argument order is not the field order: the value comes last, after comment, order
        /// and type.
        /// </summary>
        public ConfParam(string clave, string Comentario, float Order, int Tipo, string Valor) {
            _Clave = clave;
            _Valor = Valor;
            _Comentario = Comentario;
            _Order = Order;
            _DataType = Tipo;
        }

        public string Clave {
            get { return _Clave; }
            set { _Clave = value; }
        }
        public string Valor {
            get { return _Valor; }
            set { _Valor = value; }
        }
        public string Comentario {
            get { return _Comentario; }
            set { _Comentario = value; }
        }
        public float Order {
            get { return _Order; }
            set { _Order = value; }
        }
        public int DataType {
            get { return _DataType; }
            set { _DataType = value; }
        }
    }



    #region Conceptos

    public class RegimenER {
        private string _IdRegimen;
        private string _DescripcionRegimen;

        /// <summary>
        /// There is no parameterless constructor, so both values must be passed at creation;
        /// neither is checked, so null is kept as given.
        /// </summary>
        public RegimenER(string ID, string Desc) {
            _IdRegimen = ID;
            _DescripcionRegimen = Desc;

        }

        public string IdRegimen {
            get { return _IdRegimen; }
            set { _IdRegimen = value; }
        }

        public string DescripcionRegimen {
            get { return _DescripcionRegimen; }
            set { _DescripcionRegimen = value;}
        }

    }


    #endregion



}
