/*
 * Declares paged listing of menus, lookup by string id, and create and edit operations that each
 * return a menu model.
 */
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.Menu;

namespace TalnoFen.Repositories
{
    public interface IMenuRepository
    {
        PageModel<MenuModel> GetAllMenus(PageableModel pageable);

        MenuModel GetMenu(string id);

        MenuModel Create(MenuModel model);

        MenuModel Edit(MenuModel model);
    }
}
