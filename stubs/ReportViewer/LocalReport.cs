// Sustituto de Microsoft.Reporting.WinForms (LocalReport y tipos que lo acompañan), que ningún
// registro sirve. Solo lleva lo que llaman CDCPReport y FrmVisor de valsaVia: lee la definición
// .rdlc incrustada en el ensamblado que la nombra, comprueba fuentes de datos y parámetros contra
// ella y pinta una página sencilla con los parámetros visibles y las filas del conjunto de datos,
// en PDF o en EMF (una imagen por página).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Devuelve el flujo donde se escribe cada página renderizada.
    /// </summary>
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    /// <summary>
    /// Modo de proceso del visor; el sustituto solo procesa en local.
    /// </summary>
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    /// <summary>
    /// Modo de presentación del visor.
    /// </summary>
    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }

    /// <summary>
    /// Aviso del renderizado.
    /// </summary>
    public sealed class Warning
    {
        public string Code { get; internal set; }
        public string Message { get; internal set; }
    }

    /// <summary>
    /// Valor de un parámetro del informe.
    /// </summary>
    public class ReportParameter
    {
        public ReportParameter() { }

        public ReportParameter(string name, string value)
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }

        public List<string> Values { get; } = new List<string>();
    }

    /// <summary>
    /// Datos de un conjunto de datos del informe: una colección de objetos o una DataTable.
    /// </summary>
    public class ReportDataSource
    {
        public ReportDataSource() { }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// Informe procesado en local a partir de una definición .rdlc incrustada.
    /// </summary>
    public class LocalReport : IDisposable
    {
        #region Declaraciones
        private string _recursoIncrustado;
        private Assembly _ensambladoRecurso;
        private readonly Dictionary<string, string> _parametros = new Dictionary<string, string>();
        #endregion

        #region Propiedades
        /// <summary>
        /// Nombre del recurso .rdlc, que se busca en el ensamblado que asigna la propiedad.
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return _recursoIncrustado; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _recursoIncrustado = value;
                _ensambladoRecurso = Assembly.GetCallingAssembly();
            }
        }

        /// <summary>
        /// Permite imágenes externas (rutas de fichero) en el informe.
        /// </summary>
        public bool EnableExternalImages { get; set; }

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
        #endregion

        #region Métodos
        /// <summary>
        /// Guarda los valores; un nombre que la definición no declara lanza una excepción.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            DefinicionInforme definicion = CargarDefinicion();
            foreach (ReportParameter parametro in parameters)
            {
                if (parametro == null) continue;
                if (!definicion.Parametros.Exists(p => p.Nombre == parametro.Name))
                    throw new ArgumentException("Se ha intentado dar valor al parámetro '" + parametro.Name + "', que no está definido en este informe.");
                _parametros[parametro.Name] = parametro.Values.Count > 0 ? parametro.Values[0] : null;
            }
        }

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        /// <summary>
        /// Renderiza cada página en un flujo pedido a createStream. Solo admite "Image" con salida EMF.
        /// </summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            warnings = new Warning[0];
            if (!string.Equals(format, "Image", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Formato de renderizado no admitido: " + format);
            InfoDispositivo info;
            List<PaginaInforme> paginas = Maquetar(deviceInfo, out info);
            if (!string.IsNullOrEmpty(info.FormatoSalida) && !string.Equals(info.FormatoSalida, "EMF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Formato de imagen no admitido: " + info.FormatoSalida);

            for (int i = 0; i < paginas.Count; i++)
            {
                Stream flujo = createStream(_recursoIncrustado + "_" + (i + 1), "emf", null, "image/x-emf", true);
                byte[] emf = paginas[i].GenerarEmf(info);
                flujo.Write(emf, 0, emf.Length);
            }
        }

        /// <summary>
        /// Renderiza el informe entero y devuelve el fichero. Solo admite "PDF".
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            warnings = new Warning[0];
            streams = new string[0];
            encoding = null;
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Formato de renderizado no admitido: " + format);
            mimeType = "application/pdf";
            fileNameExtension = "pdf";
            InfoDispositivo info;
            List<PaginaInforme> paginas = Maquetar(deviceInfo, out info);
            return PaginaInforme.GenerarPdf(paginas, info);
        }

        public void Dispose()
        {
            _parametros.Clear();
        }
        #endregion

        #region Métodos Privados
        private DefinicionInforme CargarDefinicion()
        {
            if (string.IsNullOrEmpty(_recursoIncrustado) || _ensambladoRecurso == null)
                throw new InvalidOperationException("No se ha indicado la definición del informe.");
            using (Stream flujo = _ensambladoRecurso.GetManifestResourceStream(_recursoIncrustado))
            {
                if (flujo == null)
                    throw new InvalidOperationException("No se encuentra la definición del informe '" + _recursoIncrustado + "' en " + _ensambladoRecurso.GetName().Name + ".");
                return DefinicionInforme.Leer(flujo);
            }
        }

        /// <summary>
        /// Reúne parámetros y filas y los reparte en páginas.
        /// </summary>
        internal List<PaginaInforme> Maquetar(string deviceInfo, out InfoDispositivo info)
        {
            DefinicionInforme definicion = CargarDefinicion();
            info = InfoDispositivo.Leer(deviceInfo, definicion);
            List<string> lineasCabecera = new List<string>();
            foreach (ParametroInforme parametro in definicion.Parametros)
            {
                if (parametro.Oculto) continue;
                string valor;
                _parametros.TryGetValue(parametro.Nombre, out valor);
                lineasCabecera.Add((parametro.Etiqueta ?? parametro.Nombre) + ": " + (valor ?? string.Empty));
            }

            List<string[]> filas = new List<string[]>();
            foreach (ConjuntoDatos conjunto in definicion.Conjuntos)
            {
                ReportDataSource origen = null;
                // Si hay varias fuentes con el mismo nombre vale la última añadida.
                foreach (ReportDataSource ds in DataSources)
                    if (ds != null && ds.Name == conjunto.Nombre) origen = ds;
                if (origen == null)
                    throw new InvalidOperationException("No se ha dado ninguna fuente de datos para el conjunto de datos '" + conjunto.Nombre + "'.");
                filas.AddRange(conjunto.LeerFilas(origen.Value));
            }

            List<string> columnas = definicion.Conjuntos.Count > 0 ? definicion.Conjuntos[0].Campos : new List<string>();
            return PaginaInforme.Maquetar(definicion.Titulo, lineasCabecera, columnas, filas, info);
        }
        #endregion
    }
}
