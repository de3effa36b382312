/*
 * Declares template storage operations, mostly in new and edit pairs where the edit variant also
 * takes an integer id. Property lookups take the main field selections and a properties set; the
 * paged option lookups treat that set as properties to exclude. Display columns, main fields and
 * full form data are read separately, and dependent main field values come from a parent id, a
 * child id and an array of selected values.
 */
using System.Collections.Generic;
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.Template;

namespace TalnoFen.Repositories
{
    public interface ITemplateRepository
    {
        PageModel<ItemOptionModel> GetPropertiesForNewTemplate(TemplateMainInfoModel main, PropertiesInfoModel propertiesToExclude, PageableModel pageable);

        PageModel<ItemOptionModel> GetPropertiesForEditTemplate(TemplateMainInfoModel main, PropertiesInfoModel propertiesToExclude, int id, PageableModel pageable);

        PageModel<TemplateDisplayColumnModel> GetDisplayProperties(PageableModel pageable);

        PageModel<TemplateDisplayColumnModel> GetDisplayForEditProperties(int id, PageableModel pageable);

        IList<TemplatePropertyFieldModel> GetPropertiesDetailsForNewTemplate(TemplateMainInfoModel main, PropertiesInfoModel properties);

        IList<TemplatePropertyFieldModel> GetPropertiesDetailsForEditTemplate(TemplateMainInfoModel main, PropertiesInfoModel properties, int id);

        IList<TemplateMainFieldModel> GetMainFieldsForNewTemplate();

        IList<TemplateMainFieldModel> GetMainFieldsForEditTemplate(int id);

        IList<TemplatePropertyFieldModel> GetPropertiesFieldsForEditTemplate(int id);

        TemplateDataModel GetTemplateFormData(int id);

        IList<TemplateInfoModel> GetAllTemplates();

        IList<ItemOptionModel> GetMainFieldDependentValues(int parentId, int childId, int[] values);

        TemplateModel Create(TemplateModel model);

        TemplateModel Edit(TemplateModel model);

        /// <summary>
        /// Returns a menu id as a string for the given integer id, the same form the menu
        /// repository's GetMenu looks menus up by.
        /// </summary>
        string GetMenuId(int id);
    }
}
