/*
 * Wraps a list of command bar entries under a single items property.
 */
using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Common
{
    public class ExpenseReportCommandBarItemsDto
    {
        public IList<CommandBarItemDto> items { get; set; }
    }
}
