/*
 * Shared row shape of id, name and values for main and property rows.
 */
using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Template
{
  public class TemplateBaseRowDto
  {
    public int id { get; set; }

    public string name { get; set; }

    public IList<TemplateFieldValueDto> values;
  }
}
