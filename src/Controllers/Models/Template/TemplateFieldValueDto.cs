/*
 * Extends a field value with a flag marking whether it is selected.
 */
namespace TalnoFen.Controllers.Models.Template
{
  public class TemplateFieldValueDto : FieldValueDto
  {
    public bool selected { get; set; }
  }
}
