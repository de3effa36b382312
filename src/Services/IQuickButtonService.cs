/*
 * Declares quick button listing, lookup by long id, creation and editing with DTOs, parallel to
 * the quick button repository's operations.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.QuickButton;

namespace TalnoFen.Services
{
    public interface IQuickButtonService
    {
        PagedDto<QuickButtonInfoDto> GetAllQuickButtonsInfo(PagingDto pagging);

        QuickButtonDto GetById(long id);

        QuickButtonDto Create(QuickButtonDto dto);

        QuickButtonDto Edit(QuickButtonDto dto);
    }
}
