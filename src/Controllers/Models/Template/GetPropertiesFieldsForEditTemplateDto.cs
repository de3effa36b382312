using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Template
{
  /// <summary>
  /// Model with all fields required by UX to present as form in the Template Edit form
  /// </summary>
  public class GetPropertiesFieldsForEditTemplateDto
  {
    /// <summary>
    /// The template id is echoed with the property fields returned for it.
    /// </summary>
    public int id { get; set; }

    public IList<TemplatePropertyFieldDto> data;
  }
}
