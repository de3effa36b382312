namespace TalnoFen.Controllers.Models.Template
{
  /// <summary>
  /// The edit body has the same shape as create; the id inside it identifies the template.
  /// </summary>
  public class EditTemplateDto : NewTemplateDto
  {
    
  }
}
