/*
 * Declares paged listing of quick button id-and-name info, lookup of a full quick button by long
 * id, and create and edit operations that each return the model.
 */
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.QuickButton;

namespace TalnoFen.Repositories
{
    public interface IQuickButtonRepository
    {
        PageModel<QuickButtonInfoModel> GetAllQuickButtons(PageableModel pageable);

        QuickButtonModel GetById(long id);

        QuickButtonModel Create(QuickButtonModel model);

        QuickButtonModel Edit(QuickButtonModel model);
    }
}
