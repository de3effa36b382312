namespace TalnoFen.Controllers.Models.Template
{
    /// <summary>
    /// The properties picked in the form, sent as JSON in the query.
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
