/*
 * Wraps the protected static paging helpers of AbstractRepository in protected static methods, so
 * test classes can page an in-memory IQueryable the same way the repositories do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalnoFen.Repositories;
using TalnoFen.Repositories.Models.Common;

namespace TalnoFen.Tests
{
    public class MockedPageableRepository : AbstractRepository
    {
        protected static PageModel<TV> GetRecordsMock<T, TV>(IQueryable<T> source, int pageNumber, int pageSize)
        {
            return GetRecords<T, TV>(source, pageNumber, pageSize);
        }

        protected static PageModel<TV> GetRecordsMock<T, TV>(IQueryable<T> source, int pageNumber, int pageSize, Func<IList<T>, IList<TV>> mapFunction)
        {
            return GetRecords(source, pageNumber, pageSize, mapFunction);
        }
    }
}
