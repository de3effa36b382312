/*
 * Provides field property options one page at a time, and the full list of operators. Each
 * repository item is turned into an item option transfer object through the common mapper.
 */
using System.Collections.Generic;
using System.Linq;
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Mappers;
using TalnoFen.Repositories;

namespace TalnoFen.Services
{
    public class PropertiesService : IPropertiesService
    {
        private readonly IPaggingMapper _paggingMapper;
        private readonly IPropertiesRepository _repository;
        private readonly ICommonMapper _commonMapper;

        public PropertiesService(IPropertiesRepository repository, IPaggingMapper paggingMapper, ICommonMapper commonMapper)
        {
            _repository = repository;
            _paggingMapper = paggingMapper;
            _commonMapper = commonMapper;
        }

        public PagedDto<ItemOptionDto> GetAllFieldProperties(PagingDto pagging)
        {
            var model = _paggingMapper.Map(pagging);
            var fieldPropertiesModels = _repository.GetAllFieldProperties(model);
            var fieldPropertiesList = fieldPropertiesModels.Data.Select(itemModel => _commonMapper.Map(itemModel)).ToList();

            return _paggingMapper.Map(fieldPropertiesModels, fieldPropertiesList);
        }

        /// <summary>
        /// Operators are not paged, so the whole repository collection is mapped into a new list.
        /// An empty collection gives an empty list.
        /// </summary>
        public IList<ItemOptionDto> GetAllOperators()
        {
            var operatorModels = _repository.GetAllOperators();
            return operatorModels.Select(model => _commonMapper.Map(model)).ToList();
        }
    }
}
