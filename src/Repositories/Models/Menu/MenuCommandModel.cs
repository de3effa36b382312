/*
 * A menu command identified by a string id, with name and icon.
 */
namespace TalnoFen.Repositories.Models.Menu
{
    public class MenuCommandModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Icon { get; set; }
    }
}
