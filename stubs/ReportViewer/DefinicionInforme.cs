// Parte del sustituto de Microsoft.Reporting.WinForms: lectura de la definición .rdlc (conjuntos
// de datos con sus campos, parámetros y tamaño de página) y de la DeviceInfo del renderizado.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Parámetro declarado en la definición.
    /// </summary>
    internal class ParametroInforme
    {
        public string Nombre;
        public string Etiqueta;
        public bool Oculto;
    }

    /// <summary>
    /// Conjunto de datos declarado en la definición: nombre y campos (nombre del miembro de origen).
    /// </summary>
    internal class ConjuntoDatos
    {
        public string Nombre;
        public List<string> Campos = new List<string>();

        /// <summary>
        /// Saca los valores de los campos de cada elemento de una colección de objetos o de una
        /// DataTable, como texto.
        /// </summary>
        public IEnumerable<string[]> LeerFilas(object origen)
        {
            if (origen is DataTable tabla)
            {
                foreach (DataRow fila in tabla.Rows)
                    yield return Campos.Select(c => tabla.Columns.Contains(c) ? Convert.ToString(fila[c], CultureInfo.CurrentCulture) : string.Empty).ToArray();
                yield break;
            }
            if (!(origen is IEnumerable elementos)) yield break;
            foreach (object elemento in elementos)
            {
                if (elemento == null) continue;
                PropertyDescriptorCollection propiedades = TypeDescriptor.GetProperties(elemento);
                yield return Campos.Select(c =>
                {
                    PropertyDescriptor propiedad = propiedades.Find(c, false);
                    return propiedad == null ? string.Empty : Convert.ToString(propiedad.GetValue(elemento), CultureInfo.CurrentCulture);
                }).ToArray();
            }
        }
    }

    /// <summary>
    /// Lo que el sustituto toma de un .rdlc.
    /// </summary>
    internal class DefinicionInforme
    {
        public string Titulo;
        public List<ParametroInforme> Parametros = new List<ParametroInforme>();
        public List<ConjuntoDatos> Conjuntos = new List<ConjuntoDatos>();
        public double AnchoPagina = 8.2677, AltoPagina = 11.6929;
        public double MargenSuperior = 0.5, MargenIzquierdo = 0.5, MargenDerecho = 0.5, MargenInferior = 0.5;

        public static DefinicionInforme Leer(Stream flujo)
        {
            XDocument documento = XDocument.Load(flujo);
            XNamespace ns = documento.Root.Name.Namespace;
            DefinicionInforme definicion = new DefinicionInforme();

            foreach (XElement conjunto in documento.Root.Descendants(ns + "DataSet"))
            {
                ConjuntoDatos datos = new ConjuntoDatos { Nombre = (string)conjunto.Attribute("Name") };
                foreach (XElement campo in conjunto.Descendants(ns + "Field"))
                    datos.Campos.Add((string)campo.Element(ns + "DataField") ?? (string)campo.Attribute("Name"));
                definicion.Conjuntos.Add(datos);
            }
            foreach (XElement parametro in documento.Root.Descendants(ns + "ReportParameter"))
            {
                definicion.Parametros.Add(new ParametroInforme
                {
                    Nombre = (string)parametro.Attribute("Name"),
                    Etiqueta = (string)parametro.Element(ns + "Prompt"),
                    Oculto = string.Equals((string)parametro.Element(ns + "Hidden"), "true", StringComparison.OrdinalIgnoreCase)
                });
            }
            XElement descripcion = documento.Root.Element(ns + "Description");
            definicion.Titulo = descripcion != null ? descripcion.Value : string.Empty;

            XElement pagina = documento.Root.Descendants(ns + "Page").FirstOrDefault() ?? documento.Root;
            definicion.AnchoPagina = Pulgadas((string)pagina.Element(ns + "PageWidth"), definicion.AnchoPagina);
            definicion.AltoPagina = Pulgadas((string)pagina.Element(ns + "PageHeight"), definicion.AltoPagina);
            definicion.MargenSuperior = Pulgadas((string)pagina.Element(ns + "TopMargin"), definicion.MargenSuperior);
            definicion.MargenIzquierdo = Pulgadas((string)pagina.Element(ns + "LeftMargin"), definicion.MargenIzquierdo);
            definicion.MargenDerecho = Pulgadas((string)pagina.Element(ns + "RightMargin"), definicion.MargenDerecho);
            definicion.MargenInferior = Pulgadas((string)pagina.Element(ns + "BottomMargin"), definicion.MargenInferior);
            return definicion;
        }

        /// <summary>
        /// Convierte una medida RDL ("8.27in", "21cm", "210mm", "72pt") a pulgadas.
        /// </summary>
        internal static double Pulgadas(string medida, double porDefecto)
        {
            if (string.IsNullOrWhiteSpace(medida)) return porDefecto;
            medida = medida.Trim();
            string unidad = new string(medida.Where(char.IsLetter).ToArray()).ToLowerInvariant();
            double valor;
            if (!double.TryParse(medida.Substring(0, medida.Length - unidad.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out valor))
                return porDefecto;
            switch (unidad)
            {
                case "cm": return valor / 2.54;
                case "mm": return valor / 25.4;
                case "pt": return valor / 72;
                // Any unit other than cm, mm or pt is read here as inches, including pc (picas)
                // and a bare number; RDL defines one pica as a sixth of an inch.
                default: return valor;
            }
        }
    }

    /// <summary>
    /// DeviceInfo del renderizado: formato de salida y página, que se imponen a los de la definición.
    /// </summary>
    internal class InfoDispositivo
    {
        public string FormatoSalida;
        public double AnchoPagina, AltoPagina, MargenSuperior, MargenIzquierdo, MargenDerecho, MargenInferior;

        public static InfoDispositivo Leer(string deviceInfo, DefinicionInforme definicion)
        {
            InfoDispositivo info = new InfoDispositivo
            {
                AnchoPagina = definicion.AnchoPagina,
                AltoPagina = definicion.AltoPagina,
                MargenSuperior = definicion.MargenSuperior,
                MargenIzquierdo = definicion.MargenIzquierdo,
                MargenDerecho = definicion.MargenDerecho,
                MargenInferior = definicion.MargenInferior
            };
            if (string.IsNullOrWhiteSpace(deviceInfo)) return info;
            XElement raiz = XElement.Parse(deviceInfo);
            info.FormatoSalida = (string)raiz.Element("OutputFormat");
            info.AnchoPagina = DefinicionInforme.Pulgadas((string)raiz.Element("PageWidth"), info.AnchoPagina);
            info.AltoPagina = DefinicionInforme.Pulgadas((string)raiz.Element("PageHeight"), info.AltoPagina);
            info.MargenSuperior = DefinicionInforme.Pulgadas((string)raiz.Element("MarginTop"), info.MargenSuperior);
            info.MargenIzquierdo = DefinicionInforme.Pulgadas((string)raiz.Element("MarginLeft"), info.MargenIzquierdo);
            info.MargenDerecho = DefinicionInforme.Pulgadas((string)raiz.Element("MarginRight"), info.MargenDerecho);
            info.MargenInferior = DefinicionInforme.Pulgadas((string)raiz.Element("MarginBottom"), info.MargenInferior);
            return info;
        }
    }
}
