/*
 * Pairs an optional long id with a value of any type.
 */
namespace TalnoFen.Controllers.Models.Template
{
  public class FieldValueDto
  {
    public long? id { get; set; }

    public object value { get; set; }
  }
}
