/*
 * Extends a quick button's id and name with a long template number and an icon string.
 */
namespace TalnoFen.Controllers.Models.QuickButton
{
    public class QuickButtonDto : QuickButtonInfoDto
    {
        public long template { get; set; }

        public string icon { get; set; }
    }
}
