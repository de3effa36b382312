/*
 * Turns a document's default properties into a DTO holding one name/value entry per property, in
 * the same order; a null model maps to null.
 */
using System.Linq;
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Document;
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.Document;

namespace TalnoFen.Mappers
{
    public class DocumentMapper : IDocumentMapper
    {
        public DocumentDefaultPropertiesDto Map(DocumentDefaultPropertiesModel model)
        {
            if (model == null)
                return null;
            var dto = new DocumentDefaultPropertiesDto();
            // Each value is assigned as it is, with no conversion.
            var data = model.Properties.Select(propModel => new DocumentPropertyDto() {
                name = propModel.Name,
                value = propModel.Value
            }).ToList();
            dto.data = data;
            return dto;
        }
    }
}
