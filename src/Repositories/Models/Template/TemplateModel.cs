/*
 * Shapes for templates and their fields: the template with its display columns, main fields and
 * property rows, a search variant, and the value and option types those rows hold. Main fields
 * form a chain from TemplateMainFieldBaseModel through TemplateMainFieldModel to
 * TemplatePropertyFieldModel, and TemplateFieldValueModel extends FieldValueModel with a selection
 * flag. Many lists are public fields rather than properties, so reflection over properties alone
 * will not see them.
 */
using TalnoFen.Repositories.Models.Common;
using System.Collections.Generic;

namespace TalnoFen.Repositories.Models.Template
{
    /// <summary>
    /// Extends TemplateInfoModel, so Id is a long here, while SearchTemplateModel and
    /// TemplateDataModel use an int Id.
    /// </summary>
    public class TemplateModel : TemplateInfoModel
    {
        public  IList<TemplateDisplayColumnModel> DisplayColumns;
        public  IList<TemplateMainFieldBaseModel> Main;
        public IList<TemplatePropertyRowOptionsModel> Properties { get; set; }
        public string MenuId { get; set; }
    }

    public class TemplateInfoModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }

    public class TemplatePropertyRowOptionsModel
    {
        /// <summary>
        /// Operations and PropertyType use TemplateFieldValueModel, whose Selected is a plain bool,
        /// while Values use ItemOptionModel with a nullable Selected.
        /// </summary>
        public List<TemplateFieldValueModel> Operations { get; set; }
        public TemplateFieldValueModel PropertyType { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsSystemField { get; set; }
        public IList<ItemOptionModel> Values { get; set; }
    }

    public class TemplatePropertyRowModel
    {
        /// <summary>
        /// A single int operation here, where the options row holds a list of operation values.
        /// </summary>
        public int Operation { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsSystemField { get; set; }
        public IList<ItemOptionModel> Values { get; set; }
    }

    public class FieldValueModel
    {
        /// <summary>
        /// CommonMapper fills both straight from FieldValueDto with no conversion.
        /// </summary>
        public long? Id { get; set; }
        public object Value { get; set; }
    }

    public class TemplateFieldValueModel : FieldValueModel
    {
        public bool Selected { get; set; }
    }

    public class TemplateFieldModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class SearchTemplateModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public IList<TemplatePropertyRowModel> Properties { get; set; }
        public IList<TemplateDisplayColumnModel> DisplayColumns;
        public IList<TemplateMainFieldBaseModel> Main;
    }

    public class TemplatePropertyFieldModel : TemplateMainFieldModel
    {
        public int DisplayOrder { get; set; }
        public bool IsSystemField { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// A public field holding ItemOptionModel entries, unlike the options row's list of
        /// TemplateFieldValueModel.
        /// </summary>
        public IList<ItemOptionModel> Operations;
    }

    public class TemplateMainFieldBaseModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public IList<ItemOptionModel> Values;
        public int? DependentChildId { get; set; }
    }

    public class TemplateMainFieldModel : TemplateMainFieldBaseModel
    {
        public string Field { get; set; }
        public bool Required { get; set; }
    }

    public class TemplateDataModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public IList<TemplateDisplayColumnModel> DisplayColumns;
        public IList<TemplateMainFieldBaseModel> Main;
        public IList<TemplatePropertyFieldModel> Properties;
    }

    public class TemplateMainInfoModel
    {
        public IList<TemplateMainInfoRowModel> Main;
    }

    public class TemplateMainInfoRowModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public IList<TemplateFieldValueModel> Values;
    }

    public class PropertiesInfoModel
    {
        /// <summary>
        /// Built by CommonMapper from PropertiesInfoDto, one entry per detail.
        /// </summary>
        public IList<FieldValueModel> Properties;
    }

    public class TemplateDisplayColumnModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsSystemField { get; set; }
    }
}
