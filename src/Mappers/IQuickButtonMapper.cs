/*
 * Declares full quick button conversion in both directions between DTO and model, and conversion
 * of the id-and-name info model to its DTO.
 */
using TalnoFen.Controllers.Models.QuickButton;
using TalnoFen.Repositories.Models.QuickButton;

namespace TalnoFen.Mappers
{
    public interface IQuickButtonMapper
    {
        QuickButtonDto Map(QuickButtonModel model);
        QuickButtonModel Map(QuickButtonDto dto);
        QuickButtonInfoDto Map(QuickButtonInfoModel model);
    }
}
