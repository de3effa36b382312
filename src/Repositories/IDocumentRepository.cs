/*
 * Declares document reads: a generic page of documents selected by paging input and a search
 * template, and a document's default properties by integer id.
 */
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.Document;
using TalnoFen.Repositories.Models.Template;

namespace TalnoFen.Repositories
{
    public interface IDocumentRepository
    {
        PageModel<T> GetDocuments<T>(PageableModel pageable, SearchTemplateModel template);

        DocumentDefaultPropertiesModel GetDefaultProperties(int id);
    }
}
