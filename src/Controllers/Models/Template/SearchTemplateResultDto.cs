/*
 * Carries only the long id of one search result.
 */
namespace TalnoFen.Controllers.Models.Template
{
  public class SearchTemplateResultDto
  {
    public long id { get; set; }
  }
}
