/*
 * Describes one menu command by its string id, display name and icon string.
 */
namespace TalnoFen.Controllers.Models.Menu
{
    public class MenuCommandDto
    {
        public string id { get; set; }

        public string name { get; set; }

        public string icon { get; set; }
    }
}
