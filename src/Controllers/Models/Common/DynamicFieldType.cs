/*
 * Holds the lowercase string codes for dynamic field kinds as constants, so callers compare
 * against one fixed spelling.
 */
namespace TalnoFen.Controllers.Models.Common
{
    public static class DynamicFieldType
    {
        public const string Pickup = "pickup";
        public const string Lookup = "lookup";
        public const string Input = "input";
        public const string Datepicker = "datepicker";
        public const string Movable = "movable";
    }
}
