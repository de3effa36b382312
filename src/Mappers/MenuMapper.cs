/*
 * Maps menus and their commands in both directions between repository models and controller DTOs.
 * The menu mappings pass each item to the command mapping of the matching direction through the
 * Map method group, so nested commands get the same handling; a null input at either level maps to
 * null.
 */
using System.Linq;
using TalnoFen.Controllers.Models.Menu;
using TalnoFen.Repositories.Models.Menu;

namespace TalnoFen.Mappers
{
    public class MenuMapper : IMenuMapper
    {
        public MenuDto Map(MenuModel model)
        {
            if (model == null)
                return null;
            // Select on a null Items list throws here; null entries inside it become null DTOs.
            return new MenuDto
            {
                id = model.Id,
                name = model.Name,
                description = model.Description,
                items = model.Items.Select(Map).ToList(),
                textMode = model.TextMode
            };
        }

        public MenuCommandDto Map(MenuCommandModel model)
        {
            if (model == null)
                return null;
            return new MenuCommandDto
            {
                id = model.Id,
                name = model.Name,
                icon = model.Icon
            };
        }

        public MenuCommandModel Map(MenuCommandDto dto)
        {
            if (dto == null)
                return null;
            return new MenuCommandModel
            {
                Id = dto.id,
                Name = dto.name,
                Icon = dto.icon
            };
        }

        public MenuModel Map(MenuDto dto)
        {
            if (dto == null)
                return null;
            // Mirrors Map(MenuModel), copying back the same five fields.
            return new MenuModel
            {
                Id = dto.id,
                Name = dto.name,
                Description = dto.description,
                Items = dto.items.Select(Map).ToList(),
                TextMode = dto.textMode
            };
        }
    }
}
