/*
 * Declares the template conversions, overloaded so the argument type picks the direction. Field
 * values and display columns convert both ways, request DTOs become models, and stored data
 * becomes response DTOs.
 */
using TalnoFen.Controllers.Models.Template;
using TalnoFen.Repositories.Models.Template;

namespace TalnoFen.Mappers
{
    public interface ITemplateMapper
    {
        SearchTemplateModel Map(SearchTemplateDto dto);

        GetTemplateDto Map(TemplateDataModel model);

        TemplateMainFieldDto Map(TemplateMainFieldModel model);

        TemplatePropertyFieldDto Map(TemplatePropertyFieldModel model);

        TemplateInfoDto Map(TemplateInfoModel model);

        TemplateDto Map(TemplateModel model);

        /// <summary>
        /// New and edit requests both map onto the same TemplateModel, which the repository's
        /// Create and Edit both accept.
        /// </summary>
        TemplateModel Map(NewTemplateDto dto);

        TemplateModel Map(EditTemplateDto dto);

        TemplateFieldValueModel Map(TemplateFieldValueDto dto);

        TemplateFieldValueDto Map(TemplateFieldValueModel model);

        TemplateMainInfoModel Map(TemplateMainInfoDto dto);

        TemplateDisplayColumnDto Map(TemplateDisplayColumnModel model);

        TemplateDisplayColumnModel Map(TemplateDisplayColumnDto dto);
    }
}
