/*
 * One page of query results together with the counters that PaggingMapper copies into a paged DTO.
 */
using System.Collections.Generic;

namespace TalnoFen.Repositories.Models.Common
{
    public class PageModel<T>
    {
        public int Draw { get; set; }

        public int RecordsTotal { get; set; }

        public int RecordsFiltered { get; set; }

        public int TotalPages { get; set; }

        public IList<T> Data { get; set; }
    }
}
