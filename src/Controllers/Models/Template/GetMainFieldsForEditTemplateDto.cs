/*
 * Carries a template's id and name plus the main fields for editing.
 */
using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Template
{
  public class GetMainFieldsForEditTemplateDto
  {
    public int id { get; set; }

    public string name { get; set; }

    public IList<TemplateMainFieldDto> data;
  }
}
