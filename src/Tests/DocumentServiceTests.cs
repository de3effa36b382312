/*
 * Tests DocumentService.GetDocuments against a mocked document repository that serves fifty
 * generated records, paged through the helper inherited from MockedPageableRepository. Real
 * paging, template, document and common mappers are built directly, so each test runs the
 * service's conversion of a PagingDto into a repository call and of the returned page into the
 * response. Each test builds its own service from the shared fields, and the mock keeps no state
 * between calls because GetValues rebuilds the records on every call.
 */
using System.Collections.Generic;
using System.Linq;
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Mappers;
using TalnoFen.Repositories;
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.Template;
using TalnoFen.Services;
using Moq;
using Xunit;

namespace TalnoFen.Tests
{
    /// <summary>
    /// Deriving from MockedPageableRepository gives these tests access to its protected static
    /// GetRecordsMock.
    /// </summary>
    public class DocumentServiceTests : MockedPageableRepository
    {
        private readonly IPaggingMapper _paggingMapper = new PaggingMapper();
        private readonly IDocumentMapper _documentMapper = new DocumentMapper();
        private readonly ITemplateMapper _templateMapper = new TemplateMapper(new CommonMapper());
        /// <summary>
        /// The static factory runs in a field initializer, so every instance of this test class
        /// gets its own mock.
        /// </summary>
        private readonly IDocumentRepository _repository = GetDocumentRepositoryMocked();

        private const int NumberOfElements = 50;

        /// <summary>
        /// With loose behavior, any repository member not set up below returns its default value.
        /// </summary>
        private static IDocumentRepository GetDocumentRepositoryMocked()
        {
            var mockRepo = new Mock<IDocumentRepository>(MockBehavior.Loose);

            // Matches any paging and search argument, and pages the documents by the call's own
            // Start and Limit.
            mockRepo.Setup(foo => foo.GetDocuments<dynamic>(It.IsAny<PageableModel>(), It.IsAny<SearchTemplateModel>()))
                .Returns((PageableModel pageable, SearchTemplateModel template) => GetValues(pageable));

            return mockRepo.Object;
        }

        private static PageModel<dynamic> GetValues(PageableModel pageable)
        {
            // Builds ids 0 to 49, so the id of a returned record shows its position in the full
            // list.
            var documents = new List<dynamic>(NumberOfElements); 

            for (int i = 0; i < NumberOfElements; i++)
            {
                dynamic document = new System.Dynamic.ExpandoObject();
                document.id = i;
                document.first_name = $"First Name {i}";
                document.last_name = $"Last Name {i}";
                document.email = $"email_{i}@email.com";
                document.gender = "Male";
                document.ip_address = $"192.168.1.{i}";

                documents.Add(document);
            }

            // Both type arguments are dynamic, so the records are paged without a map function.
            return GetRecordsMock<dynamic, dynamic>(documents.AsQueryable(), pageable.Start, pageable.Limit);
        }

        [Fact]
        public void GetAllDocuments_OnEmptyPaggingAndEmptySearchTemplate_ShouldGetDefaultResponse()
        {
            // A default PagingDto should give a page of 10 out of 50 records, which makes 5 pages,
            // starting at id 0.
            var pagingDto = new PagingDto();
            var service = new DocumentService(_repository, _paggingMapper, _templateMapper, _documentMapper);
            var documents = service.GetDocuments(pagingDto, null);

            Xunit.Assert.Equal(0, documents.draw); //On the page 1
            Xunit.Assert.Equal(10, documents.recordsFiltered); //10 elements per page
            Xunit.Assert.Equal(NumberOfElements, documents.recordsTotal); //50 elements at all
            Xunit.Assert.Equal(5, documents.totalPages); //There is 5 pages
            Xunit.Assert.Equal(10, documents.data.Count); //Return 10 elements
            Xunit.Assert.Equal(0, documents.data.First().id); //The first element must have Id = 0
        }

        [Fact]
        public void GetAllDocuments_OnPagging3AndEmptySearchTemplate_ShouldGetFromPage3Response()
        {
            // With _start set to 3, the test expects the page to begin at id 20 and draw to echo
            // the 3.
            var pagingDto = new PagingDto { _start = 3 };
            var service = new DocumentService(_repository, _paggingMapper, _templateMapper, _documentMapper);
            var documents = service.GetDocuments(pagingDto, null);

            Xunit.Assert.Equal(pagingDto._start, documents.draw); //On the page 3
            Xunit.Assert.Equal(10, documents.recordsFiltered); //10 elements per page
            Xunit.Assert.Equal(NumberOfElements, documents.recordsTotal); //50 elements at all
            Xunit.Assert.Equal(5, documents.totalPages); //There is 5 pages
            Xunit.Assert.Equal(10, documents.data.Count); //Return 10 elements
            Xunit.Assert.Equal(20, documents.data.First().id); //The first element must have Id = 20
        }
    }
}
