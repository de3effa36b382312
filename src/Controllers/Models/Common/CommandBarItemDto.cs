/*
 * Carries one command bar entry: its key, label and icon, a command URL, and content type and file
 * type strings.
 */
namespace TalnoFen.Controllers.Models.Common
{
    public class CommandBarItemDto
    {
        public string key { get; set; }

        public string label { get; set; }

        public string icon { get; set; }

        public string urlCommand { get; set; }

        public string contentType { get; set; }

        public string fileType { get; set; }
    }
}
