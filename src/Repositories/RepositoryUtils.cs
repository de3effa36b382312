/*
 * Treats null, empty, and "null" in any case with surrounding spaces, such as " NULL ", as empty.
 */
namespace TalnoFen.Repositories
{
    public class RepositoryUtils
    {
        private const string Null = "null";

        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value) || value.ToLower().Trim().Equals(Null);
        }
    }
}
