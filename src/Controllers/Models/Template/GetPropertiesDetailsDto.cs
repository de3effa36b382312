/*
 * Wraps the property field details returned for the requested properties.
 */
using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Template
{
  /// <summary>
  /// Template Model
  /// </summary>
  public class GetPropertiesDetailsDto
  {
    public IList<TemplatePropertyFieldDto> data; 
  }
}
