/*
 * Converts between repository models and controller DTOs for option items, property lists and
 * field values. The property-list mapping reuses the field-value mapping for each detail entry.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Template;
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.Template;
using System.Linq;

namespace TalnoFen.Mappers
{
    public class CommonMapper : ICommonMapper
    {
        public ItemOptionDto Map(ItemOptionModel model)
        {
            return new ItemOptionDto(model.Value) {key = model.Id, text = model.Value, selected = model.Selected};
        }

        public PropertiesInfoModel Map(PropertiesInfoDto dto)
        {
            // Each detail entry goes through Map(FieldValueDto), so null entries stay null in the
            // resulting list.
            return dto == null ? null : new PropertiesInfoModel {Properties = dto.details.Select(Map).ToList()};
        }

        public FieldValueModel Map(FieldValueDto dto)
        {
            return dto == null ? null : new FieldValueModel {Id = dto.id, Value = dto.value};
        }
    }
}
