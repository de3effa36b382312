namespace TalnoFen.Controllers.Models.Template
{
  /// <summary>
  /// The edit body has the same shape as create; the route id replaces the id inside it.
  /// </summary>
  public class EditTemplateDto : NewTemplateDto
  {
    
  }
}
