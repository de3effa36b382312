/*
 * Declares the one-way conversion of a document's default properties model into its DTO.
 */
using TalnoFen.Controllers.Models.Document;
using TalnoFen.Repositories.Models.Document;

namespace TalnoFen.Mappers
{
    public interface IDocumentMapper
    {
        DocumentDefaultPropertiesDto Map(DocumentDefaultPropertiesModel model);
    }
}
