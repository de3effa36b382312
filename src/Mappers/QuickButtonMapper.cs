/*
 * Maps quick buttons between repository models and controller DTOs in both directions, plus a
 * one-way mapping of the id-and-name summary to its DTO. Each mapping returns null for null input
 * and otherwise copies fields one to one.
 */
using TalnoFen.Controllers.Models.QuickButton;
using TalnoFen.Repositories.Models.QuickButton;

namespace TalnoFen.Mappers
{
    public class QuickButtonMapper : IQuickButtonMapper
    {
        public QuickButtonDto Map(QuickButtonModel model)
        {

            if (model == null)
            {
                return null;
            }

            // Id and Name come from the QuickButtonInfoModel base class; Template and Icon come
            // from QuickButtonModel itself.
            var dto = new QuickButtonDto
            {
                id = model.Id,
                name = model.Name,
                template = model.Template,
                icon = model.Icon
            };
            return dto;
        }

        public QuickButtonModel Map(QuickButtonDto dto)
        {
            if (dto == null)
            {
                return null;
            }
            var model = new QuickButtonModel
            {
                Id = dto.id,
                Name = dto.name,
                Template = dto.template,
                Icon = dto.icon,
            };

            return model;
        }

        public QuickButtonInfoDto Map(QuickButtonInfoModel model)
        {
            if (model == null)
            {
                return null;
            }

            // Only the summary fields exist on the info model, so only they are copied.
            var dto = new QuickButtonInfoDto
            {
                id = model.Id,
                name = model.Name
            };

            return dto;
        }

    }
}
