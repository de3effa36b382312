/*
 * Full quick button: summary fields plus template and icon.
 */
namespace TalnoFen.Repositories.Models.QuickButton
{
    public class QuickButtonModel: QuickButtonInfoModel
    {
        public long Template { get; set; }
        public string Icon { get; set; }
    }
}
