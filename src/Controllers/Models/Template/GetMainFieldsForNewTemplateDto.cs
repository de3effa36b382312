/*
 * Lists the main fields offered when a new template is created.
 */
using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Template
{
  public class GetMainFieldsForNewTemplateDto
  {

    public IList<TemplateMainFieldDto> data;
  }
}
