namespace TalnoFen.Controllers.Models.Template
{
  /// <summary>
  /// Template Model
  /// </summary>
  public class TemplateDto : TemplateInfoDto
  {

  }
}
