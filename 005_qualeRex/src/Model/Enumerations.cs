/*
 * Yields each distinct element of a sequence once, counting occurrences in a dictionary. Null
 * elements throw when used as keys.
 */
using System.Collections.Generic;

namespace qualeRex.Model
{
    public class Enumerations
    {
        public static IEnumerable<T> GetUniques<T>(IEnumerable<T> things)
        {
            var dict = new Dictionary<T, int>();
            int count;
            foreach (T thing in things)
                if (dict.TryGetValue(thing, out count))
                    dict[thing] = count + 1;
                else
                    dict.Add(thing, 1);

            // Runs lazily on enumeration, after the whole input is consumed.
            foreach (KeyValuePair<T,int> pair in dict)
                yield return pair.Key;
        }
    }
}
