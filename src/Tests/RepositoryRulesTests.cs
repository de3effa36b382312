/*
 * Calls the repositories directly to check paging, the document search and column rules, and the
 * dependent-value fallback, taking branches the HTTP tests do not reach. Inheriting
 * MockedPageableRepository gives the tests its paging helper.
 */
using System.Collections.Generic;
using System.Linq;
using TalnoFen.Repositories;
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.Template;
using Xunit;

namespace TalnoFen.Tests
{
    /// <summary>
    /// The rules that the jobs rest on, where the API tests take other branches.
    /// </summary>
    public class RepositoryRulesTests : MockedPageableRepository
    {
        [Fact]
        public void Paging_CountsEveryRecordAndCutsTheLastPage()
        {
            // For 45 numbers, page 3 of size 20 keeps the total at 45 and rounds up to 3 pages.
            // The last page holds the 5 records 40 to 44.
            var page = GetRecordsMock<int, int>(Enumerable.Range(0, 45).AsQueryable(), 3, 20);

            Assert.Equal(45, page.RecordsTotal);
            Assert.Equal(3, page.TotalPages);
            Assert.Equal(5, page.RecordsFiltered);
            Assert.Equal(40, page.Data.First());
        }

        [Fact]
        public void Documents_TreatNullTextAsNoSearchAndSkipColumnsTheRowsLack()
        {
            var repository = new DocumentRepository();
            var template = new SearchTemplateModel
            {
                DisplayColumns = new List<TemplateDisplayColumnModel>
                {
                    new TemplateDisplayColumnModel { Id = "Vendor" },
                    new TemplateDisplayColumnModel { Id = "Unknown" }
                }
            };

            // A search of NULL wrapped in spaces is expected to match all 50 rows. Each row keeps
            // Vendor and id, and the Unknown column is dropped.
            var all = repository.GetDocuments<dynamic>(new PageableModel { Search = " NULL ", Start = 1, Limit = 5, Asc = true }, template);
            var unsorted = repository.GetDocuments<dynamic>(new PageableModel { Search = "VENDOR 4", Start = 1, Limit = 20 }, template);

            Assert.Equal(50, all.RecordsTotal);
            Assert.Equal(new[] { "Vendor", "id" }, ((IDictionary<string, object>)all.Data[0]).Keys);
            Assert.Equal(11, unsorted.RecordsTotal);
            // The upper-case VENDOR 4 search matches 11 rows, and in this unsorted call the first
            // row keeps all 8 of its members.
            Assert.Equal(8, ((IDictionary<string, object>)unsorted.Data[0]).Count);
        }

        [Fact]
        public void DependentValues_FallBackToTheFirstOptionWithoutIds()
        {
            // With no ids, the values come from the first option, and none of them is selected.
            var values = new TemplateRepository().GetMainFieldDependentValues(1, 2, new int[0]);

            Assert.Equal(new[] { "Receipts", "Expense Report" }, values.Select(value => value.Value));
            Assert.All(values, value => Assert.False(value.Selected));
        }
    }
}
