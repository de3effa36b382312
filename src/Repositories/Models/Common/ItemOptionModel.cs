/*
 * Option item whose value is set in the constructor; Id is set later and Selected may be null.
 */
namespace TalnoFen.Repositories.Models.Common
{
    public class ItemOptionModel
    {
        public ItemOptionModel(string value)
        {
            Value = value;
        }
        public string Id { get; set; }

        public string Value { get; set; }

        public bool? Selected { get; set; }
    }
}
