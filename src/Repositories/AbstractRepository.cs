/*
 * Gives repositories shared paging over an IQueryable source. The overloads chain down to the one
 * that takes a mapping delegate. That overload counts the whole source, fetches one 1-based page
 * with Skip and Take, and passes the page's items to the delegate to build the returned data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalnoFen.Repositories.Models.Common;

namespace TalnoFen.Repositories
{
    public abstract class AbstractRepository
    {
        /// <summary>
        /// Pages a source whose items are returned as they are.
        /// </summary>
        protected static PageModel<T> GetRecords<T>(IQueryable<T> source, int pageNumber, int pageSize)
        {
            return GetRecords<T, T>(source, pageNumber, pageSize);
        }

        protected static PageModel<TV> GetRecords<T, TV>(IQueryable<T> source, int pageNumber, int pageSize)
        {
            return GetRecords<T, TV>(source, pageNumber, pageSize, MapAsSame<T, TV>);
        }

        protected static PageModel<TV> GetRecords<T, TV>(IQueryable<T> source, int pageNumber, int pageSize,
            Func<IList<T>, IList<TV>> mapFunction)
        {
            var totalRecords = source.Count();

            // The division is done in double so the ceiling counts a partial last page. For
            // example, 23 records with pageSize 10 give 2.3, which rounds up to 3 pages.
            var totalPages = (int)Math.Ceiling(totalRecords / (double)pageSize);

            // pageNumber is 1-based. With pageSize 10, page 3 skips 20 records and takes the
            // remaining 3, so RecordsFiltered is 3 while RecordsTotal stays 23.
            var filteredRecords = source.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();

            return new PageModel<TV>
            {
                Draw = pageNumber,
                RecordsTotal = totalRecords,
                RecordsFiltered = filteredRecords.Count,
                TotalPages = totalPages,
                Data = mapFunction(filteredRecords)
            };
        }

        private static List<TV> MapAsSame<T, TV>(IList<T> list)
        {
            // The page comes from ToList, so it is a List<T>. This cast succeeds only when TV is
            // T; for any other TV it throws InvalidCastException at run time.
            return (List<TV>)(object)list;
        }
    }
}
