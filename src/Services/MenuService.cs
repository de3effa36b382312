/*
 * Lists, fetches, creates and edits menus, and each call follows the same order. It maps the
 * incoming transfer object to a repository model, calls the menu repository, and maps what the
 * repository returns back to a transfer object.
 */
using System.Linq;
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Menu;
using TalnoFen.Mappers;
using TalnoFen.Repositories;

namespace TalnoFen.Services
{
    public class MenuService : IMenuService
    {
        private readonly IMenuMapper _mapper;
        private readonly IPaggingMapper _paggingMapper;
        private readonly IMenuRepository _repository;

        public MenuService(IMenuRepository repository, IMenuMapper mapper, IPaggingMapper paggingMapper)
        {
            _repository = repository;
            _mapper = mapper;
            _paggingMapper = paggingMapper;
        }

        public PagedDto<MenuDto> GetAllMenus(PagingDto pagging)
        {
            var model = _paggingMapper.Map(pagging);
            var menuModels = _repository.GetAllMenus(model);
            // Each menu on the page is mapped on its own. The mapped list is then handed, with the
            // original page result, to the paging mapper, which builds the returned page around
            // it.
            var menusList = menuModels.Data.Select(menuModel => _mapper.Map(menuModel)).ToList();

            return _paggingMapper.Map(menuModels, menusList);
        }

        public MenuDto GetMenu(string id)
        {
            var model = _repository.GetMenu(id);
            return _mapper.Map(model);
        }

        public MenuDto Create(MenuDto dto)
        {
            var menuModel = _mapper.Map(dto);
            // The result is mapped from what Create returns, not from the input, so it reflects
            // the repository's returned model.
            var created = _repository.Create(menuModel);
            
            return _mapper.Map(created);
        }

        /// <summary>
        /// Maps the incoming menu to a repository model, passes it to the repository's Edit call,
        /// and returns the stored result mapped back to a menu transfer object.
        /// </summary>
        public MenuDto Edit(MenuDto dto)
        {
            var menuModel = _mapper.Map(dto);
            var edited = _repository.Edit(menuModel);

            return _mapper.Map(edited);
        }
    }
}
