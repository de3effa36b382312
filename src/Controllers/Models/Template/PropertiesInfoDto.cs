namespace TalnoFen.Controllers.Models.Template
{
    /// <summary>
    /// The file name says Template, but the class is PropertiesInfoDto; lookups by file name will
    /// not find it.
    /// </summary>
    public class PropertiesInfoDto
    {
        /// <summary>
        /// Public field; ICommonMapper turns this array into a PropertiesInfoModel for the
        /// repository.
        /// </summary>
        public FieldValueDto[] details;
    }
}
