/*
 * Holds a template's search form: id, name, main fields, property rows and the display columns to
 * show.
 */
namespace TalnoFen.Controllers.Models.Template
{
  public class SearchTemplateDto
  {
    public int id { get; set; }

    public string name { get; set; }
    
    public TemplateMainFieldBaseDto[] main { get; set; }
    
    public SearchPropertyRowDto[] properties { get; set; }

    public TemplateDisplayColumnDto[] displayColumns { get; set; }
  }
}
