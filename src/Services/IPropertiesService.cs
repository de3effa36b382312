/*
 * Declares the field property and operator option lookups in DTO terms, paged and unpaged
 * respectively.
 */
using TalnoFen.Controllers.Models.Common;
using System.Collections.Generic;

namespace TalnoFen.Services
{
    public interface IPropertiesService
    {
        PagedDto<ItemOptionDto> GetAllFieldProperties(PagingDto pagging);

        IList<ItemOptionDto> GetAllOperators();
    }
}
