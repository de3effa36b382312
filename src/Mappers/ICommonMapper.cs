/*
 * Declares conversions between the web and repository layers: option models become option DTOs,
 * while properties info and field value DTOs become repository models.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Template;
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.Template;

namespace TalnoFen.Mappers
{
    public interface ICommonMapper
    {
        ItemOptionDto Map(ItemOptionModel model);

        PropertiesInfoModel Map(PropertiesInfoDto dto);

        FieldValueModel Map(FieldValueDto dto);
    }
}
