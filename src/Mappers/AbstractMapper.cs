/*
 * Reports whether an array or sequence is empty, treating null the same as having no elements.
 */
using System.Collections.Generic;
using System.Linq;

namespace TalnoFen.Mappers
{
    public class AbstractMapper
    {
        public static bool IsEmpty<T>(T[] values)
        {
            return values == null || values.Length == 0;
        }

        public static bool IsEmpty<T>(IEnumerable<T> values)
        {
            return values == null || !values.Any();
        }
    }
}
