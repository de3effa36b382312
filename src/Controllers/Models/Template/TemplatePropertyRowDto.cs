/*
 * Extends a base row with a system flag, a chosen property type and operation values.
 */
using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Template
{
  public class TemplatePropertyRowDto : TemplateBaseRowDto
  {

    public bool isSystemField { get; set; }

    public TemplateFieldValueDto propertyType { get; set; }

    public IList<TemplateFieldValueDto> operations;
  }
}
