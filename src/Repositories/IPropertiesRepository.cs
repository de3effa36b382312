/*
 * Declares a paged list of field property options and an unpaged list of all operator options.
 */
using TalnoFen.Repositories.Models.Common;
using System.Collections.Generic;

namespace TalnoFen.Repositories
{
    public interface IPropertiesRepository
    {
        PageModel<ItemOptionModel> GetAllFieldProperties(PageableModel pageable);

        IList<ItemOptionModel> GetAllOperators();
    }
}
