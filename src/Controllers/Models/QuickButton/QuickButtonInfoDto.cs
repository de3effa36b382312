/*
 * Holds a quick button's long id and name; the fuller quick button type inherits both.
 */
namespace TalnoFen.Controllers.Models.QuickButton
{
    public class QuickButtonInfoDto
    {
        public long id { get; set; }

        public string name { get; set; }
    }
}
