/*
 * Provides the ascending and descending sort direction strings as constants in a static class, not
 * as an enum.
 */
namespace TalnoFen.Controllers.Models.Common
{
    public static class SortEnum
    {
        public const string Asc = "asc";
        public const string Desc = "desc";
    }
}
