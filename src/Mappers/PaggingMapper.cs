/*
 * Converts controller paging requests into repository paging models, and repository page results
 * back into paged DTOs. Both result overloads copy the same four counters; the second takes a data
 * list the caller has already mapped to the DTO element type in place of the model's rows.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Repositories.Models.Common;
using System.Collections.Generic;

namespace TalnoFen.Mappers
{
    public class PaggingMapper : IPaggingMapper
    {
        public PageableModel Map(PagingDto dto)
        {
            // A missing paging request becomes the PagingDto defaults: start zero, limit ten, no
            // search or sort.
            if (dto == null)
                dto = new PagingDto();

            // Asc is true only when the order equals SortEnum.Asc; any other value gives false, so
            // Asc is never left null here.
            return new PageableModel
            {
                Search = dto.q,
                Start = dto._start,
                Limit = dto._limit,
                Sort = dto._sort,
                Asc = (SortEnum.Asc == dto._order)
            };
        }

        public PagedDto<T> Map<T>(PageModel<T> model)
        {
            return new PagedDto<T>
            {
                draw = model.Draw,
                recordsFiltered = model.RecordsFiltered,
                recordsTotal = model.RecordsTotal,
                totalPages = model.TotalPages,
                data = model.Data
            };
        }

        public PagedDto<TV> Map<T, TV>(PageModel<T> model, IList<TV> data)
        {
            return new PagedDto<TV>
            {
                draw = model.Draw,
                recordsFiltered = model.RecordsFiltered,
                recordsTotal = model.RecordsTotal,
                totalPages = model.TotalPages,
                data = data
            };
        }
    }
}
