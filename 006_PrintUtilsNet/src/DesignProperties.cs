/*
 * Plain settings objects that describe a printed page: header and footer switches, margins, a
 * font, and whether to restore settings after printing. CustomizeProgram turns them into registry
 * values, and Printing reads RestaurarAlFinalizar after each job. Fuente records whether any of
 * its values was ever set, and that decides whether a font is applied at all.
 */
namespace PrintUtilsNet
{
    public class DesignProperties
    {
        private bool _mostrarEncabezado = true;

        public bool MostrarEncabezado
        {
            get { return _mostrarEncabezado; }
            set { _mostrarEncabezado = value; }
        }
        private bool _mostrarPieDePagina = true;

        public bool MostrarPieDePagina
        {
            get { return _mostrarPieDePagina; }
            set { _mostrarPieDePagina = value; }
        }
        private Margenes _margenes = new Margenes();

        public Margenes Margenes
        {
            get { return _margenes; }
            set { _margenes = value; }
        }
        /// <summary>
        /// A read-only reference: callers change the font through its own setters, and each setter
        /// clears Default.
        /// </summary>
        private Fuente _fuente = new Fuente();

        public Fuente Fuente
        {
            get { return _fuente; }
        }
        /// <summary>
        /// True by default, so page settings changed for a job are put back after it unless a
        /// caller sets this to false.
        /// </summary>
        private bool _restaurar = true;
        public bool RestaurarAlFinalizar
        {
            get { return _restaurar; }
            set { _restaurar = value; }
        }

    }

    /// <summary>
    /// Holds two command strings, both empty by default, with no logic.
    /// </summary>
    public class TicketCommands
    {
        private string _writeLine = string.Empty;

        public string WriteLine
        {
            get { return _writeLine; }
            set { _writeLine = value; }
        }
        private string _cut = string.Empty;

        public string Cut
        {
            get { return _cut; }
            set { _cut = value; }
        }

    }
    public class Margenes
    {
        private int izquierda = 20;

        public int Izquierda
        {
            get { return izquierda; }
            set { izquierda = value; }
        }

        private int derecha = 20;

        public int Derecha
        {
            get { return derecha; }
            set { derecha = value; }
        }

        private int superior = 25;

        public int Superior
        {
            get { return superior; }
            set { superior = value; }
        }

        private int inferior = 25;

        public int Inferior
        {
            get { return inferior; }
            set { inferior = value; }
        }

    }

    public class Fuente
    {
        private bool _default = true;
        /// <summary>
        /// Starts true and becomes false when any of the four setters below runs, even if the value
        /// set equals the current one. Setting it back to true afterwards makes the font values
        /// ignored again.
        /// </summary>
        public bool Default
        {
            get { return _default; }
            set { _default = value; }
        }
        private string _nombre = "Courier";
        public string Nombre
        {
            get { return _nombre; }
            set 
            { 
                _nombre = value;
                Default = false;
            }
        }
        private bool _cursiva = false;
        public bool Cursiva
        {
            get { return _cursiva; }
            set 
            { 
                _cursiva = value;
                Default = false;
            }
        }
        private bool _negrita = false;
        public bool Negrita
        {
            get { return _negrita; }
            set 
            { 
                _negrita = value;
                Default = false;

            }
        }
        /// <summary>
        /// CustomizeProgram writes this times 10 for Notepad.
        /// </summary>
        private int _tamaño = 10;
        public int Tamaño
        {
            get { return _tamaño; }
            set 
            { 
                _tamaño = value;
                Default = false;
            }
        }

    }
}
