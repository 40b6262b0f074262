/*
 * Wraps a TipoDispensacion by copying its fields into a subclass instance, and adds an ExisteEnBD
 * flag and an image property a grid can show. The image is the accept icon when the flag is set,
 * otherwise a blank 15×15 bitmap.
 */
using qualeRex.Properties;
using System.Drawing;

namespace qualeRex.Model
{
    public class TipoDispensacionExtended : Beans.Ncd.API_NCD_C.TipoDispensacion
    {

        bool existeEnBD;
        public TipoDispensacionExtended(Beans.Ncd.API_NCD_C.TipoDispensacion t)
        {
            this.CN = t.CN;
            CNPrescrito = t.CNPrescrito;
            this.Codigo = t.Codigo;
            this.Descripcion = t.Descripcion;
            this.DOE = t.DOE;
            this.Fecha = t.Fecha;
            this.Unidades = t.Unidades;
        }

        public bool ExisteEnBD
        {

            get { return existeEnBD; }
            set { existeEnBD = value; }
        }

        public object MarcaVisualExisteEnBD
        {
            get {

                Bitmap res = null;
                if (existeEnBD)
                {
                    res = Resources.x16Aceptar;
                }
                else
                {
                    // A blank bitmap, not null, keeps the cell type the same. PrintReport prints
                    // Bitmap values as empty text.
                    res = new Bitmap(15, 15);
                }

                return res; }
        }
    }
}
