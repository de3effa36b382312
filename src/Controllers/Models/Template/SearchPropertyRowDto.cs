/*
 * Describes one property in a search, with its chosen values and an integer operation.
 */
using TalnoFen.Controllers.Models.Common; 

namespace TalnoFen.Controllers.Models.Template
{
  public class SearchPropertyRowDto
  {
    public int id { get; set; }

    public string name { get; set; }

    public bool isSystemField { get; set; }

    public ItemOptionDto[] values { get; set; }

    public int operation { get; set; }
  }
}
