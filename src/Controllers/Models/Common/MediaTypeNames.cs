namespace TalnoFen.Controllers.Models.Common
{
    /// <summary>
    /// Media types named in the controllers' Produces attributes.
    /// </summary>
    public static class MediaTypeNames
    {
        public const string APPLICATION_JSON = "application/json";
    }
}
