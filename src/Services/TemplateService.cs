/*
 * Sits between controller DTOs and the template repository. Each method converts incoming DTOs to
 * repository models through the injected mappers, makes one repository call, and converts the
 * results back to DTOs. The paged methods convert the paging DTO first, map the page's items one
 * by one, and give both the repository page and the mapped items to the paging mapper to build the
 * returned PagedDto. Property lists are sorted by DisplayOrder before mapping. Menu lookups are
 * handed to the menu service once the repository resolves the template's menu id.
 */
using System.Linq;
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Menu;
using TalnoFen.Controllers.Models.Template;
using TalnoFen.Mappers;
using TalnoFen.Repositories;
using TalnoFen.Repositories.Models.Common;

namespace TalnoFen.Services
{
    public class TemplateService : ITemplateService
    {
        private readonly ITemplateMapper _mapper;
        private readonly IMenuService _menuService;
        private readonly IPaggingMapper _paggingMapper;
        private readonly ITemplateRepository _repository;
        private readonly ICommonMapper _commonMapper;

        public TemplateService(ITemplateRepository repository, ITemplateMapper mapper, IPaggingMapper paggingMapper, IMenuService menuService, ICommonMapper commonMapper)
        {
            _repository = repository;
            _mapper = mapper;
            _paggingMapper = paggingMapper;
            _menuService = menuService;
            _commonMapper = commonMapper;
        }

        public TemplateDto Create(NewTemplateDto dto)
        {
            var model = _mapper.Map(dto);
            return _mapper.Map(_repository.Create(model));
        }

        public TemplateDto Edit(EditTemplateDto dto)
        {
            var model = _mapper.Map(dto);
            return _mapper.Map(_repository.Edit(model));
        }

        public MenuDto GetMenu(int id)
        {
            // The template id is not a menu id. The repository translates it first, and only the
            // resulting menu id reaches the menu service.
            var menuId = _repository.GetMenuId(id);
            return _menuService.GetMenu(menuId);
        }

        public GetAllTemplatesDto GetAllTemplates()
        {
            var templates = _repository.GetAllTemplates();

            return new GetAllTemplatesDto
            {
                data = templates.Select(model => _mapper.Map(model)).ToList()
            };
        }

        public GetTemplateDto GetTemplateFormData(int id)
        {
            var model = _repository.GetTemplateFormData(id);

            // With no properties the model is mapped as it is. Otherwise the list is sorted
            // ascending by DisplayOrder and written back onto the model, so the mapper sees the
            // ordered list. The sort is stable, so entries with equal DisplayOrder keep their
            // repository order.
            if (model.Properties == null)
            {
                return _mapper.Map(model);
            }

            var properties
                = from m in model.Properties
                  orderby m.DisplayOrder
                  select m;

            model.Properties = properties.ToList();

            return _mapper.Map(model);
        }

        public PagedDto<ItemOptionDto> GetPropertiesForNewTemplate(
            TemplateMainInfoDto main,
            PropertiesInfoDto properties,
            PagingDto pagging)
        {
            // All three inputs are converted before the single repository call. The page's models
            // are then mapped to ItemOptionDto, and the paging mapper combines them with the
            // repository page's paging data.
            var pageable = _paggingMapper.Map(pagging);
            var propertiesInfo = _commonMapper.Map(properties);
            var mainInfo = _mapper.Map(main);

            var response = _repository.GetPropertiesForNewTemplate(mainInfo, propertiesInfo, pageable);

            var data = response.Data.Select(model => _commonMapper.Map(model)).ToList();

            return _paggingMapper.Map(response, data);
        }

        public PagedDto<ItemOptionDto> GetPropertiesForEditTemplate(
            TemplateMainInfoDto main,
            PropertiesInfoDto properties, int id,
            PagingDto pagging)
        {
            var pageable = _paggingMapper.Map(pagging);
            var mainInfo = _mapper.Map(main);
            var propertiesInfo = _commonMapper.Map(properties);

            // This follows the same flow as the new-template variant. The only difference is that
            // the existing template's id is passed through to the repository.
            var response = _repository.GetPropertiesForEditTemplate(mainInfo, propertiesInfo, id, pageable);

            var data = response.Data.Select(model => _commonMapper.Map(model)).ToList();

            return _paggingMapper.Map(response, data);
        }

        public PagedDto<TemplateDisplayColumnDto> GetDisplayProperties(PagingDto pagging)
        {
            var pageable = _paggingMapper.Map(pagging);
            var response = _repository.GetDisplayProperties(pageable);

            // Display columns are mapped by the template mapper, not the common mapper used for
            // item options.
            var data = response.Data.Select(model => _mapper.Map(model)).ToList();

            return _paggingMapper.Map(response, data);
        }

        public PagedDto<TemplateDisplayColumnDto> GetDisplayForEditProperties(int id, PagingDto pagging)
        {
            var pageable = _paggingMapper.Map(pagging);
            var response = _repository.GetDisplayForEditProperties(id, pageable);

            var data = response.Data.Select(model => _mapper.Map(model)).ToList();

            return _paggingMapper.Map(response, data);
        }

        public GetPropertiesDetailsDto GetPropertiesDetailsForNewTemplate(
            TemplateMainInfoDto main,
            PropertiesInfoDto propertiesInfo)
        {
            var mainInfoModel = _mapper.Map(main);

            var propertiesInfoModel = _commonMapper.Map(propertiesInfo);

            // The result is a plain list, not a page, so every returned property detail is mapped
            // into data.
            var response = _repository.GetPropertiesDetailsForNewTemplate(mainInfoModel, propertiesInfoModel);

            return new GetPropertiesDetailsDto
            {
                data = response.Select(property => _mapper.Map(property)).ToList()
            };
        }

        public GetPropertiesDetailsDto GetPropertiesDetailsForEditTemplate(
            TemplateMainInfoDto main,
            PropertiesInfoDto propertiesInfo, int id)
        {
            var mainInfoModel = _mapper.Map(main);

            var propertiesInfoModel = _commonMapper.Map(propertiesInfo);

            var response = _repository.GetPropertiesDetailsForEditTemplate(mainInfoModel, propertiesInfoModel, id);

            return new GetPropertiesDetailsDto
            {
                data = response.Select(property => _mapper.Map(property)).ToList()
            };
        }

        public GetMainFieldsForNewTemplateDto GetMainFieldsForNewTemplate()
        {
            var fields = _repository.GetMainFieldsForNewTemplate();

            return new GetMainFieldsForNewTemplateDto
            {
                data = fields.Select(model => _mapper.Map(model)).ToList()
            };
        }

        public GetMainFieldsForEditTemplateDto GetMainFieldsForEditTemplate(int id)
        {
            var fields = _repository.GetMainFieldsForEditTemplate(id);

            // The id is echoed back from the argument. The name is a fixed literal that is the
            // same for every template id.
            return new GetMainFieldsForEditTemplateDto
            {
                id = id,
                name = "Invoices Search",
                data = fields.Select(model => _mapper.Map(model)).ToList()
            };
        }

        public GetPropertiesFieldsForEditTemplateDto GetPropertiesFieldsForEditTemplate(int id)
        {
            var fields = _repository.GetPropertiesFieldsForEditTemplate(id);

            // A null from the repository gives a null result rather than an empty DTO, so callers
            // must check for it. An empty list still produces a DTO with empty data.
            if (fields == null)
            {
                return null;
            }

            // The fields are sorted ascending by DisplayOrder, so the returned data follows
            // display order, not repository order.
            var properties
                = from m in fields
                  orderby m.DisplayOrder
                  select m;

            return new GetPropertiesFieldsForEditTemplateDto
            {
                id = id,
                data = properties.Select(model => _mapper.Map(model)).ToList()
            };
        }

        public GetMainFieldDependentValuesDto GetMainFieldDependentValues(int parentId, int childId, int[] ids)
        {
            // The parent id, child id and ids array are passed on unchanged. Each returned value
            // is mapped by the common mapper.
            var result = _repository.GetMainFieldDependentValues(parentId, childId, ids);

            return new GetMainFieldDependentValuesDto
            {
                data = result.Select(model => _commonMapper.Map(model)).ToList()
            };
        }
    }
}
