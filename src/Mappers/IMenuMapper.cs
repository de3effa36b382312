/*
 * Declares conversions in both directions between menu and menu command DTOs and their repository
 * models, with the overload chosen by argument type.
 */
using TalnoFen.Controllers.Models.Menu;
using TalnoFen.Repositories.Models.Menu;

namespace TalnoFen.Mappers
{
    public interface IMenuMapper
    {
        MenuDto Map(MenuModel model);
        MenuCommandDto Map(MenuCommandModel model);
        MenuCommandModel Map(MenuCommandDto dto);
        MenuModel Map(MenuDto dto);
    }
}
