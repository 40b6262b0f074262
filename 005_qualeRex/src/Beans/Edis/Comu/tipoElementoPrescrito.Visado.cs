namespace qualeRex.Beans.Edis.Comu
{
    using System.Xml.Serialization;

    /// <summary>
    /// Visado por indicación del elemento prescrito, que traen las prescripciones de la segunda y
    /// tercera versión del API.
    /// </summary>
    public partial class tipoElementoPrescrito
    {
        [XmlElement("visadoPorIndicacion", Order = 10)]
        public bool visadoPorIndicacion { get; set; }

        [XmlIgnore]
        public bool visadoPorIndicacionSpecified { get; set; }
    }
}
