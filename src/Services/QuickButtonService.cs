/*
 * Lists, fetches, creates and edits quick buttons by mapping between transfer objects and
 * repository models around each call to the quick button repository. The list path maps each info
 * row separately and then has the paging mapper wrap those rows, keeping the page details from the
 * repository result.
 */
using System.Linq;
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.QuickButton;
using TalnoFen.Mappers;
using TalnoFen.Repositories;

namespace TalnoFen.Services
{
    public class QuickButtonService : IQuickButtonService
    {
        private readonly IQuickButtonMapper _mapper;
        private readonly IPaggingMapper _paggingMapper;
        private readonly IQuickButtonRepository _repository;

        public QuickButtonService(
            IQuickButtonRepository repository,
            IPaggingMapper paggingMapper,
            IQuickButtonMapper quickButtonMapper)
        {
            _repository = repository;
            _paggingMapper = paggingMapper;
            _mapper = quickButtonMapper;
        }

        public PagedDto<QuickButtonInfoDto> GetAllQuickButtonsInfo(PagingDto pagging)
        {
            var model = _paggingMapper.Map(pagging);
            var pageResult = _repository.GetAllQuickButtons(model);
            var quickButtons = pageResult.Data.Select(infoModel => _mapper.Map(infoModel)).ToList();

            return _paggingMapper.Map(pageResult, quickButtons);
        }

        /// <summary>
        /// The id here is a long, unlike the string id used for menus. Whatever the repository
        /// returns for it goes straight to the mapper.
        /// </summary>
        public QuickButtonDto GetById(long id)
        {
            var result = _repository.GetById(id);
            return _mapper.Map(result);
        }

        public QuickButtonDto Create(QuickButtonDto dto)
        {
            var quickButtonModel = _mapper.Map(dto);
            // The returned object is mapped from the repository's return value rather than from
            // the input, so it reflects what Create gave back.
            var newQuickButtonModel = _repository.Create(quickButtonModel);
            return _mapper.Map(newQuickButtonModel);
        }

        /// <summary>
        /// Like menus, quick buttons are edited through the repository's Edit call, and the
        /// returned object is mapped from the edited result.
        /// </summary>
        public QuickButtonDto Edit(QuickButtonDto dto)
        {
            var quickButtonModel = _mapper.Map(dto);
            var edited = _repository.Edit(quickButtonModel);
            return _mapper.Map(edited);
        }
    }
}
