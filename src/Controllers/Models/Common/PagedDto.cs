using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Common
{
    /// <summary>
    /// Response shape for datatables.net server-side paging; draw is echoed back so the table can
    /// drop stale replies.
    /// </summary>
    public class PagedDto<T>
    {
        /// <summary>
        /// Information for the DOM object
        /// Used for creation a table in respect to the datatables.net library
        /// </summary>
        public int draw { get; set; }
        
        /// <summary>
        /// Total number of records (without any filtering)
        /// </summary>
        public int recordsTotal { get; set; }
        
        /// <summary>
        /// Total number of records after filtering has been applied (e.g. the number of records that the filter returned)
        /// When there is no filtering, recordsTotal = recordsFiltered
        /// </summary>
        public int recordsFiltered { get; set; }
        
        /// <summary>
        /// Derived from the filtered count and page size, for example 25 records at 10 per page
        /// gives 3.
        /// </summary>
        public int totalPages { get; set; }
        public IList<T> data { get; set; }
    }
}
