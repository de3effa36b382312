/*
 * Paging request for repositories; PaggingMapper always fills Asc with true or false.
 */
namespace TalnoFen.Repositories.Models.Common
{
    public class PageableModel
    {
        public string Search { get; set; }

        public int Start { get; set; }

        public int Limit { get; set; }

        public string Sort { get; set; }

        public bool? Asc { get; set; }
    }
}
