/*
 * Gathers one template's id, name, property fields, display columns and main fields for its search
 * form.
 */
using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Template
{
  public class GetTemplateDto
  {
    public int id { get; set; }

    public string name { get; set; }

    public IList<TemplatePropertyFieldDto> data;
    
    public IList<TemplateDisplayColumnDto> displayColumns;

    public IList<TemplateMainFieldBaseDto> main;
  }
}
