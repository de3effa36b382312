/*
 * Pairs a property name with a value typed dynamic, so its members resolve only at run time.
 */
namespace TalnoFen.Controllers.Models.Document
{
    public class DocumentPropertyDto
    {
        public string name { get; set; }

        public dynamic value { get; set; }
    }
}
