/*
 * Declares turning request paging input into a repository pageable and a repository page into a
 * paged DTO; one overload takes a separate data list.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Repositories.Models.Common;
using System.Collections.Generic;

namespace TalnoFen.Mappers
{
    public interface IPaggingMapper
    {
        PageableModel Map(PagingDto dto);
        PagedDto<T> Map<T>(PageModel<T> model);
        PagedDto<TV> Map<T, TV>(PageModel<T> model, IList<TV> data);
    }
}
