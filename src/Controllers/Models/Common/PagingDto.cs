/*
 * Carries a query string, a start offset, a sort field and order, and a page size that defaults to
 * ten.
 */
namespace TalnoFen.Controllers.Models.Common
{
    public class PagingDto
    {
        public string q { get; set; }
        public int _start { get; set; }
        public string _sort { get; set; }
        public string _order { get; set; }
        public int _limit { get; set; } = 10;
    }
}
