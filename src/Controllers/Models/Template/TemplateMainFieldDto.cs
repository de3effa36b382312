/*
 * Extends a main field with a field string and a required flag.
 */
namespace TalnoFen.Controllers.Models.Template
{
  public class TemplateMainFieldDto : TemplateMainFieldBaseDto
  {
    public string field { get; set; }

    public bool required { get; set; }
  }
}
