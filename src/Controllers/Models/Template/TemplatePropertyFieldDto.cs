/*
 * Extends a main field with a system flag, an integer type and a list of operation options.
 */
using System.Collections.Generic;
using TalnoFen.Controllers.Models.Common; 

namespace TalnoFen.Controllers.Models.Template
{
  public class TemplatePropertyFieldDto : TemplateMainFieldDto
  {
    public bool isSystemField { get; set; }

    public int type { get; set; }

    public IList<ItemOptionDto> operations;
  }
}
