/*
 * Enumerates comparison operations with explicit values starting at 1, so the default value of
 * zero matches no member.
 */
namespace TalnoFen.Controllers.Models.Common
{
    public enum OperationsType
    {
        Equals = 1,
        StartsWith = 2,
        Contains = 3,
        IsEmpty = 4,
        GreaterThan = 5,
        LessThan = 6,
        Within = 7,
        Includes = 8
    }
}
