namespace TalnoFen.Controllers.Models.Template
{
  /// <summary>
  /// Template Model
  /// </summary>
  public class TemplateInfoDto
  {
    /// <summary>
    /// Template's Id
    /// </summary>
    public long? id { get; set; }

    /// <summary>
    /// Template's Name
    /// </summary>
    public string name { get; set; }
  }
}
