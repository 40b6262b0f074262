/*
 * Holds four WinForms BindingSource objects that are created lazily on first read. Each getter
 * builds its source only when the field is null and sets DataSource to a Type rather than to data,
 * so bound controls can read the item properties (for example to build grid columns) before any
 * list is supplied. Each setter replaces the source. Assigning null makes the next read create a
 * fresh source typed again.
 */
using qualeRex.Model;
using System.Windows.Forms;

namespace qualeRex.Classes
{
	public class Bindables
	{
        #region Prescripciones

        private BindingSource prescripciones;
		public BindingSource Prescripciones 
		{ 
			get
            {
                if (prescripciones == null)
                {
                    prescripciones = new BindingSource();
                    // A Type as DataSource gives an empty list shaped like CreditoPrescripcion.
                    // Later code can swap in real data without the bound grid losing its columns.
                    prescripciones.DataSource = typeof(CreditoPrescripcion);
                } 
                return prescripciones;  
            } 
			set 
			{ 
				prescripciones = value; 
			}
		}

        #endregion

        #region Diligencias

        private BindingSource diligencias;
        public BindingSource Diligencias
        {
            get
            {
                if (diligencias == null)
                {
                    diligencias = new BindingSource();
                    diligencias.DataSource = typeof(Beans.Ncd.RespuestaTablasDiligencias.RespuestaTablasDiligencias);
                }
                return diligencias;
            }
            // The value is stored as given, with no typing step. A source passed in here keeps
            // whatever DataSource it already has.
            set
            {
                diligencias = value;
            }
        }
        #endregion

        #region DispensacionesServidor

        private BindingSource dispensacionesServidor;
        public BindingSource DispensacionesServidor
        {
            get
            {
                if (dispensacionesServidor == null)
                {
                    dispensacionesServidor = new BindingSource();
                    dispensacionesServidor.DataSource = typeof(Beans.Ncd.RespuestaConsultarDispensacionesV2.RespuestaDispensacionesItem);
                }
                return dispensacionesServidor;
            }
            set
            {
                dispensacionesServidor = value;
            }
        }

        #endregion
        
        #region DispensacionesCotejo

        private BindingSource dispensacionesCotejo;
        public BindingSource DispensacionesCotejo
        {
            get
            {
                if (dispensacionesCotejo == null)
                {
                    dispensacionesCotejo = new BindingSource();
                    dispensacionesCotejo.DataSource = typeof(Model.Historico);
                }
                return dispensacionesCotejo;
            }
            set
            {
                dispensacionesCotejo = value;
            }
        }

        #endregion
	}
}
