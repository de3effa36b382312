/*
 * Declares the web-facing document operations: a page of dynamically typed documents for paging
 * input and a search template, and default properties by id.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Document;
using TalnoFen.Controllers.Models.Template;

namespace TalnoFen.Services
{
    public interface IDocumentService
    {
        PagedDto<dynamic> GetDocuments(PagingDto pagging, SearchTemplateDto template);

        DocumentDefaultPropertiesDto GetDocumentDefaultProperties(int id);
    }
}
