/*
 * Id and name summary of a quick button; QuickButtonModel extends it.
 */
namespace TalnoFen.Repositories.Models.QuickButton
{
    public class QuickButtonInfoModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
