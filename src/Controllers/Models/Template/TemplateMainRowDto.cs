/*
 * Adds nothing to the base row; it gives main rows their own type.
 */
namespace TalnoFen.Controllers.Models.Template
{
  public class TemplateMainRowDto : TemplateBaseRowDto
  {

  }
}
