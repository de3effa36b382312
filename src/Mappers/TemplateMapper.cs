/*
 * Converts search templates, templates, fields, values and display columns between API DTOs, with
 * lowercase members, and repository models, in both directions. The work is spread over Map
 * overloads, and each Select(Map) picks its converter by the element type through overload
 * resolution. Outgoing value and operation lists go through the injected common mapper. Null
 * handling differs by overload: some return null for null input, others dereference at once.
 * Several overloads use the inherited IsEmpty check to replace empty value lists with null.
 */
using System;
using System.Linq;
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Template;
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.Template;

namespace TalnoFen.Mappers
{
    public class TemplateMapper : AbstractMapper, ITemplateMapper
    {
        /// <summary>
        /// Used only for outgoing item and operation lists, so those conversions are defined
        /// outside this class.
        /// </summary>
        private readonly ICommonMapper _commonMapper;

        public TemplateMapper(ICommonMapper commonMapper)
        {
            _commonMapper = commonMapper;
        }

        /// <summary>
        /// A null dto yields null, but properties, main and displayColumns must each be non-null,
        /// because Enumerable.Select throws on a null source.
        /// </summary>
        public SearchTemplateModel Map(SearchTemplateDto dto)
        {
            if (dto == null)
                return null;

            // Rows whose values IsEmpty reports as empty get null rather than an empty list, so
            // readers of Values must check for null.
            var propertyRows = dto.properties.Select(prop => new TemplatePropertyRowModel
            {
                Id = prop.id,
                Name = prop.name,
                IsSystemField = prop.isSystemField,
                Operation = prop.operation,
                Values = IsEmpty(prop.values)
                    ? null
                    : prop.values.Select(Map).ToList()
            }).ToList();

            var mainRows = dto.main.Select(prop => new TemplateMainFieldBaseModel
            {
                Id = prop.id,
                Name = prop.name,
                Values = IsEmpty(prop.values)
                    ? null
                    : prop.values.Select(Map).ToList()
            }).ToList();

            return new SearchTemplateModel
            {
                Id = dto.id,
                Name = dto.name,
                Properties = propertyRows,
                Main = mainRows,
                DisplayColumns = dto.displayColumns.Select(Map).ToList()
            };
        }

        /// <summary>
        /// A null model yields null. Each collection on a non-null model must be present, or Select
        /// throws.
        /// </summary>
        public GetTemplateDto Map(TemplateDataModel model)
        {
            if (model == null)
                return null;

            return new GetTemplateDto
            {
                id = model.Id,
                name = model.Name,
                displayColumns = model.DisplayColumns.Select(Map).ToList(),
                data = model.Properties.Select(Map).ToList(),
                main = model.Main.Select(Map).ToList()
            };
        }

        /// <summary>
        /// Unlike the main-field overload, Values is not checked with IsEmpty here, so an empty
        /// list stays empty and a null one throws.
        /// </summary>
        public TemplatePropertyFieldDto Map(TemplatePropertyFieldModel model)
        {
            return new TemplatePropertyFieldDto
            {
                id = model.Id,
                name = model.Name,
                isSystemField = model.IsSystemField,
                field = model.Field,
                required = model.Required,
                operations = model.Operations.Select(_commonMapper.Map).ToList(),
                type = model.Type,
                values = model.Values.Select(_commonMapper.Map).ToList()
            };
        }

        public TemplateInfoDto Map(TemplateInfoModel model)
        {
            return new TemplateInfoDto
            {
                id = model.Id,
                name = model.Name
            };
        }

        public TemplateDto Map(TemplateModel model)
        {
            return new TemplateDto
            {
                id = model.Id,
                name = model.Name
            };
        }

        /// <summary>
        /// Values follows the IsEmpty-to-null rule, and dependentChildId is copied through
        /// unchanged.
        /// </summary>
        public TemplateMainFieldDto Map(TemplateMainFieldModel model)
        {
            return new TemplateMainFieldDto
            {
                id = model.Id,
                name = model.Name,
                field = model.Field,
                required = model.Required,
                values = IsEmpty(model.Values)
                    ? null
                    : model.Values.Select(_commonMapper.Map).ToList(),
                dependentChildId = model.DependentChildId
            };
        }

        /// <summary>
        /// Paired with the overload below, so a value round-trips with Id, Value and Selected
        /// preserved.
        /// </summary>
        public TemplateFieldValueModel Map(TemplateFieldValueDto dto)
        {
            return new TemplateFieldValueModel
            {
                Id = dto.id,
                Value = dto.value,
                Selected = dto.selected
            };
         }

        public TemplateFieldValueDto Map(TemplateFieldValueModel model)
        {
            return new TemplateFieldValueDto
            {
                id = model.Id,
                value = model.Value,
                selected = model.Selected
            };
        }

        /// <summary>
        /// Id is not assigned, so callers creating a template get a model without one. The
        /// displayProperties of the DTO become DisplayColumns on the model.
        /// </summary>
        public TemplateModel Map(NewTemplateDto dto)
        {
            var template = new TemplateModel
            {
                Name = dto.name,
                Main = dto.main.Select(Map).ToList(),
                Properties = dto.properties.Select(Map).ToList(),
                DisplayColumns = dto.displayProperties.Select(Map).ToList(),
                MenuId = dto.menuId,
            };
            return template;
        }

        public TemplateModel Map(EditTemplateDto dto)
        {
            // The cast selects the NewTemplateDto overload; without it the call would bind to this
            // overload again and recurse forever. Id is added afterwards.
            var template = Map((NewTemplateDto)dto);
            template.Id = dto.id;
            return template;
        }

        public TemplateMainInfoModel Map(TemplateMainInfoDto dto)
        {
            if (dto == null)
                return null;

            // A null dto yields null, but a non-null one needs a non-null main list.
            return new TemplateMainInfoModel { Main = dto.main.Select(Map).ToList() };
        }         

        /// <summary>
        /// Inbound counterpart of the property-field overload above. Operations and values go
        /// through this class's overloads instead of the common mapper.
        /// </summary>
        public TemplatePropertyFieldModel Map(TemplatePropertyFieldDto dto)
        {
            return new TemplatePropertyFieldModel
            {
                Id = dto.id,
                Name = dto.name,
                IsSystemField = dto.isSystemField,
                Field = dto.field,
                Required = dto.required,
                Operations = dto.operations.Select(Map).ToList(),
                Type = dto.type,
                Values = dto.values.Select(Map).ToList()
            };
        }

        public TemplateMainFieldBaseDto Map(TemplateMainFieldBaseModel model)
        {
            return new TemplateMainFieldBaseDto
            {
                id = model.Id,
                name = model.Name,
                values = IsEmpty(model.Values)
                    ? null
                    : model.Values.Select(_commonMapper.Map).ToList()
            };
        }

        public ItemOptionModel Map(ItemOptionDto dto)
        {
            // The text is both the constructor argument and Value, while key becomes Id.
            return new ItemOptionModel(dto.text)
            {
                Id = dto.key,
                Value = dto.text,
                Selected = dto.selected
            };
        }

        /// <summary>
        /// Display columns swap naming between layers: key maps to Id and text maps to Name, in
        /// both directions. Null input gives null.
        /// </summary>
        public TemplateDisplayColumnDto Map(TemplateDisplayColumnModel model)
        {
            if (model == null)
                return null;

            return new TemplateDisplayColumnDto
            {
                key = model.Id,
                text = model.Name,
                isSystemField = model.IsSystemField
            };
        }

        public TemplateDisplayColumnModel Map(TemplateDisplayColumnDto dto)
        {
            if (dto == null)
                return null;

            return new TemplateDisplayColumnModel
            {
                Id = dto.key,
                Name = dto.text,
                IsSystemField = dto.isSystemField
            };
        }

        /// <summary>
        /// A null row maps to null, but a non-null row must carry a values list.
        /// </summary>
        private TemplateMainInfoRowModel Map(TemplateMainInfoRowDto dto)
        {
            if (dto == null)
                return null;

            return new TemplateMainInfoRowModel
            {
                Id = dto.id,
                Name = dto.name,
                Values = dto.values.Select(Map).ToList()
            };
        }

        /// <summary>
        /// Static because it calls only the static MapToItemOption, which turns each value into an
        /// ItemOptionModel.
        /// </summary>
        private static TemplateMainFieldBaseModel Map(TemplateBaseRowDto dto)
        {
            return new TemplateMainFieldBaseModel
            {
                Id = dto.id,
                Name = dto.name,
                Values = dto.values.Select(MapToItemOption).ToList()
            };
        }

        /// <summary>
        /// Values become ItemOptionModel entries through MapToItemOption, while operations and
        /// propertyType go through the overloads matching their types.
        /// </summary>
        private TemplatePropertyRowOptionsModel Map(TemplatePropertyRowDto dto)
        {
            return new TemplatePropertyRowOptionsModel
            {
                Id = dto.id,
                Name = dto.name,
                IsSystemField = dto.isSystemField,
                Operations = dto.operations.Select(Map).ToList(),
                PropertyType = Map(dto.propertyType),
                Values = dto.values.Select(MapToItemOption).ToList()
            };
        }

        /// <summary>
        /// Id and value are stored in string form, so an id of 5 becomes "5". A null value makes
        /// ToString throw here.
        /// </summary>
        private static ItemOptionModel MapToItemOption(TemplateFieldValueDto dto)
        {
            return new ItemOptionModel(dto.value.ToString())
            {
                Id = dto.id.ToString(),
                Selected = dto.selected
            };
        }
    }
}
