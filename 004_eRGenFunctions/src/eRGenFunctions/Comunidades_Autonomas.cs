/*
 * Keeps a fixed catalogue of Comunidad_Autonoma entries in static fields and hands them out as
 * lists or through a lookup. GetComunidades builds a fresh list in display-name order, and its
 * flags decide whether the Ministerio, Ingesa and mutual entries are added. getCAutonomaFromCITE
 * searches the default list for an entry matching a code. Every list holds the same static
 * instances, so all callers share one object per entry.
 */
using System;
using System.Collections.Generic;

namespace eRGenFunctions
{
    public class Comunidades_Autonomas
    {
        /// <summary>
        /// Property names kept as strings. ValueMember names Codigo, which is one of the three
        /// values getCAutonomaFromCITE matches on.
        /// </summary>
        public static string DisplayMember = "Nombre", ValueMember = "Codigo";

        /// <summary>
        /// CA_Ministerio takes this as its second constructor argument. It must stay declared above
        /// that field, because static initializers run in textual order and a later declaration
        /// would still be null when CA_Ministerio is built.
        /// </summary>
        public static string CodigoMinisterio = "21";


        /// <summary>
        /// Each entry is created once, when the class is first used. The fields are not readonly,
        /// so assigning another instance to one changes what later lists and lookups return.
        /// CA_Ingesa is built with three arguments instead of four.
        /// </summary>
        public static Comunidad_Autonoma CA_Catalunya = new Comunidad_Autonoma("01", "80724000015", "Cataluña", "2.16.724.4.9"),
                        CA_PaisVasco = new Comunidad_Autonoma("02", "80724000023", "País Vasco", "2.16.724.4.16"),
                        CA_Galicia = new Comunidad_Autonoma("03", "80724000031", "Galicia", "2.16.724.4.12"),
                        CA_Andalucia = new Comunidad_Autonoma("04", "80724000049", "Andalucía", "2.16.724.4.1"),
                        CA_Asturias = new Comunidad_Autonoma("05", "80724000056", "Asturias", "2.16.724.4.3"),
                        CA_Cantabria = new Comunidad_Autonoma("06", "80724000064", "Cantabria", "2.16.724.4.6"),
                        CA_LaRioja = new Comunidad_Autonoma("07", "80724000072", "La Rioja", "2.16.724.4.17"),
                        CA_Murcia = new Comunidad_Autonoma("08", "80724000080", "Murcia", "2.16.724.4.14"),
                        CA_ComValenc = new Comunidad_Autonoma("09", "80724000098", "Comunidad Valenciana", "2.16.724.4.10"),
                        CA_Aragon = new Comunidad_Autonoma("10", "80724000106", "Aragón", "2.16.724.4.2"),
                        CA_CastMancha = new Comunidad_Autonoma("11", "80724000114", "Castilla La Mancha", "2.16.724.4.8"),
                        CA_Canarias = new Comunidad_Autonoma("12", "80724000122", "Canarias", "2.16.724.4.5"),
                        CA_Extremadu = new Comunidad_Autonoma("13", "80724000130", "Extremadura", "2.16.724.4.11"),
                        CA_Balears = new Comunidad_Autonoma("14", "80724000148", "Illes Balears", "2.16.724.4.4"),
                        CA_Navarra = new Comunidad_Autonoma("15", "80724000155", "Navarra", "2.16.724.4.15"),
                        CA_Madrid = new Comunidad_Autonoma("16", "80724000163", "Madrid", "2.16.724.4.13"),
                        CA_CastiLeon = new Comunidad_Autonoma("17", "80724000171", "Castilla y León", "2.16.724.4.7"),
                        CA_Ceuta = new Comunidad_Autonoma("18", "80724000189", "Ceuta", "2.16.724.4.18"),
                        CA_Melilla = new Comunidad_Autonoma("19", "80724000197", "Melilla", "2.16.724.4.19"),
                        CA_Ingesa = new Comunidad_Autonoma("20", "80724000205", "Ingesa"),
                        CA_Ministerio = new Comunidad_Autonoma("21", CodigoMinisterio, "Ministerio", "2.16.724.4.21"),
                        CA_Muface = new Comunidad_Autonoma("23", "80724000213", "Muface", "2.16.724.4.23"),
                        CA_Mugeju = new Comunidad_Autonoma("24", "80724000221", "Mugeju", "2.16.724.4.24"),
                        CA_Isfas = new Comunidad_Autonoma("25", "80724000239", "Isfas", "2.16.724.4.25");


        /// <summary>
        /// Default list, and the one getCAutonomaFromCITE searches: Ministerio and Ingesa are in,
        /// the mutual entries are out, 21 entries in all.
        /// </summary>
        public static List<Comunidad_Autonoma> GetComunidades()
        {
            return GetComunidades(true, true);
        }

        /// <summary>
        /// Forwards with incluirMutuas false, so Muface, Mugeju and Isfas never appear in the
        /// result.
        /// </summary>
        public static List<Comunidad_Autonoma> GetComunidades(bool incluirMinisterio, bool incluirIngesa)
        {
            return GetComunidades(incluirMinisterio, incluirIngesa, false);
        }

        /// <summary>
        /// Builds a new list on each call, so callers can edit it freely. Optional entries go into
        /// their alphabetical slot and the mutual ones go last. With all flags false the list has
        /// 19 entries; with all flags true it has 24.
        /// </summary>
        public static List<Comunidad_Autonoma> GetComunidades(bool incluirMinisterio, bool incluirIngesa, bool incluirMutuas)
        {
            List<Comunidad_Autonoma> returnValue = new List<Comunidad_Autonoma>();
            returnValue.Add(CA_Andalucia);
            returnValue.Add(CA_Aragon);
            returnValue.Add(CA_Asturias);
            returnValue.Add(CA_Canarias);
            returnValue.Add(CA_Cantabria);
            returnValue.Add(CA_CastMancha);
            returnValue.Add(CA_CastiLeon);
            returnValue.Add(CA_Catalunya);
            returnValue.Add(CA_Ceuta);
            returnValue.Add(CA_ComValenc);
            returnValue.Add(CA_Extremadu);
            returnValue.Add(CA_Galicia);
            returnValue.Add(CA_Balears);
            if (incluirIngesa) returnValue.Add(CA_Ingesa);
            returnValue.Add(CA_LaRioja);
            returnValue.Add(CA_Madrid);
            returnValue.Add(CA_Melilla);
            if (incluirMinisterio) returnValue.Add(CA_Ministerio);
            returnValue.Add(CA_Murcia);
            returnValue.Add(CA_Navarra);
            returnValue.Add(CA_PaisVasco);
            if (incluirMutuas) 
            {
                returnValue.Add(CA_Muface);
                returnValue.Add(CA_Mugeju);
                returnValue.Add(CA_Isfas);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the first entry in the default list whose Codigo, Cite or CiteAntiguo equals
        /// pCITE by culture-sensitive CompareTo. Null or empty input, no match or any exception
        /// returns pComAutonomaDefecto, which may itself be null. A code belonging only to Muface,
        /// Mugeju or Isfas also falls back, since the searched list leaves those entries out.
        /// </summary>
        public static Comunidad_Autonoma getCAutonomaFromCITE(string pCITE, Comunidad_Autonoma pComAutonomaDefecto)
        {
            try
            {
                if (string.IsNullOrEmpty(pCITE)) return pComAutonomaDefecto;

                foreach (Comunidad_Autonoma comAut in GetComunidades())
                    if ((pCITE.CompareTo(comAut.Codigo) == 0) || (pCITE.CompareTo(comAut.Cite) == 0) || (pCITE.CompareTo(comAut.CiteAntiguo) == 0))
                        return comAut;
            }
            catch { }
            return pComAutonomaDefecto;
        }


    }
}
