/*
 * Serves document lists and default document properties by turning incoming transfer objects into
 * repository models, calling the document repository, and mapping the results back. For a list,
 * both the paging input and the search template are mapped before the repository is called, so the
 * repository only sees its own model types.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Document;
using TalnoFen.Controllers.Models.Template;
using TalnoFen.Mappers;
using TalnoFen.Repositories;
using TalnoFen.Repositories.Models.Document;

namespace TalnoFen.Services
{
    public class DocumentService : IDocumentService
    {
        private readonly IDocumentMapper _documentMapper;
        private readonly IPaggingMapper _paggingMapper;
        private readonly IDocumentRepository _repository;
        private readonly ITemplateMapper _templateMapper;

        public DocumentService(IDocumentRepository repository, IPaggingMapper paggingMapper, ITemplateMapper templateMapper, IDocumentMapper documentMapper)
        {
            _repository = repository;
            _paggingMapper = paggingMapper;
            _templateMapper = templateMapper;
            _documentMapper = documentMapper;
        }

        public PagedDto<dynamic> GetDocuments(PagingDto pagging, SearchTemplateDto template)
        {
            var model = _paggingMapper.Map(pagging);
            var templateModel = _templateMapper.Map(template);
            // Rows come back as dynamic, so the whole page goes through the paging mapper's
            // single-argument Map and no row is mapped on its own, unlike the other services.
            var pageResult = _repository.GetDocuments<dynamic>(model, templateModel);

            return _paggingMapper.Map(pageResult);
        }

        public DocumentDefaultPropertiesDto GetDocumentDefaultProperties(int id)
        {
            DocumentDefaultPropertiesModel result = _repository.GetDefaultProperties(id);
            return _documentMapper.Map(result);
        }
    }
}
