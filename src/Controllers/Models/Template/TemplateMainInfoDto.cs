/*
 * Holds main template rows in a public array field; each row carries a long id, a name and an
 * array of field values.
 */
namespace TalnoFen.Controllers.Models.Template
{
    public class TemplateMainInfoDto
    {
        public TemplateMainInfoRowDto[] main;
    }

    public class TemplateMainInfoRowDto
    {
        public long id { get; set; }

        public string name { get; set; }

        public TemplateFieldValueDto[] values;
    }
}
