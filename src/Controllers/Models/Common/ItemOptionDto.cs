/*
 * Describes one selectable option; the constructor stores its argument as the display text and
 * leaves key and selected unset.
 */
namespace TalnoFen.Controllers.Models.Common
{
    public class ItemOptionDto
    {
        public ItemOptionDto(string value)
        {
            text = value;
        }

        public string key { get; set; }

        public string text { get; set; }

        public bool? selected { get; set; }
    }

}
