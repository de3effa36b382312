/*
 * Declares the template operations in DTO terms, parallel to the template repository, with new and
 * edit lookups paired and the edit variants also passing an integer id. Unlike the repository,
 * most list and detail results come back wrapped in dedicated response DTOs. Create and Edit take
 * separate new and edit DTOs, but both return a TemplateDto.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Menu;
using TalnoFen.Controllers.Models.Template;

namespace TalnoFen.Services
{
    public interface ITemplateService
    {
        PagedDto<ItemOptionDto> GetPropertiesForNewTemplate(TemplateMainInfoDto main, PropertiesInfoDto properties, PagingDto pagging);

        PagedDto<ItemOptionDto> GetPropertiesForEditTemplate(TemplateMainInfoDto main, PropertiesInfoDto properties, int id, PagingDto pagging);

        PagedDto<TemplateDisplayColumnDto> GetDisplayProperties(PagingDto pagging);

        PagedDto<TemplateDisplayColumnDto> GetDisplayForEditProperties(int id, PagingDto pagging);

        GetPropertiesDetailsDto GetPropertiesDetailsForNewTemplate(TemplateMainInfoDto main, PropertiesInfoDto properties);

        GetPropertiesDetailsDto GetPropertiesDetailsForEditTemplate(TemplateMainInfoDto main, PropertiesInfoDto properties, int id);

        GetMainFieldsForNewTemplateDto GetMainFieldsForNewTemplate();

        GetMainFieldsForEditTemplateDto GetMainFieldsForEditTemplate(int id);

        GetPropertiesFieldsForEditTemplateDto GetPropertiesFieldsForEditTemplate(int id);

        GetTemplateDto GetTemplateFormData(int id);

        GetAllTemplatesDto GetAllTemplates();

        GetMainFieldDependentValuesDto GetMainFieldDependentValues(int parentId, int childId, int[] ids);

        TemplateDto Create(NewTemplateDto dto);

        TemplateDto Edit(EditTemplateDto dto);

        /// <summary>
        /// Returns a whole MenuDto for an integer id, whereas the repository's GetMenuId yields
        /// only the menu's string id.
        /// </summary>
        MenuDto GetMenu(int id);
    }
}
