/*
 * Declares menu listing, lookup, creation and editing in DTO terms, with signatures parallel to
 * the menu repository's.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Menu;

namespace TalnoFen.Services
{
    public interface IMenuService
    {
        PagedDto<MenuDto> GetAllMenus(PagingDto pagging);

        MenuDto GetMenu(string id);

        MenuDto Create(MenuDto dto);

        MenuDto Edit(MenuDto dto);
    }
}
