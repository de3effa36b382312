/*
 * Describes a display column by key and text, with a flag that marks system fields.
 */
namespace TalnoFen.Controllers.Models.Template
{
    public class TemplateDisplayColumnDto
    {
        public string key { get; set; }

        public string text { get; set; }

        public bool isSystemField { get; set; }
    }
}
