/*
 * Gives a main field's id, name and options, with an optional dependentChildId that may be null.
 */
using System.Collections.Generic;
using TalnoFen.Controllers.Models.Common;

namespace TalnoFen.Controllers.Models.Template
{
  public class TemplateMainFieldBaseDto
  {
    public int id { get; set; }

    public string name { get; set; }

    public int? dependentChildId { get; set; } 

    public IList<ItemOptionDto> values;
  }
}
