/*
 * Holds a template's name, main and property rows, display columns and menu id; edits reuse it.
 */
namespace TalnoFen.Controllers.Models.Template
{
  public class NewTemplateDto
  {
    public long id { get; set; }

    public string name { get; set; }

    public TemplateMainRowDto[] main { get; set; }

    public TemplatePropertyRowDto[] properties { get; set; }

    public TemplateDisplayColumnDto[] displayProperties { get; set; }

    public string menuId { get; set; }
  }
}
