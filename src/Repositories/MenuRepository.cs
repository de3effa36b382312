/*
 * Serves a fixed in-memory set of menus and menu commands that the constructor builds once. Three
 * commands are keyed by the ints 1 to 3, and both menus reference those same command objects, so a
 * command instance is shared between the command table and every menu that lists it. The listing
 * methods filter by a case-insensitive name search and optionally sort by name, then hand the
 * sequence to the inherited GetRecords with Start and Limit. Create and Edit return their argument
 * unchanged.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.Menu;

#endregion

namespace TalnoFen.Repositories
{
    public class MenuRepository : AbstractRepository, IMenuRepository
    {
        /// <summary>
        /// Keyed by each menu's own Id ("ExportMenu", "DefaultMenu"); GetMenu looks up by that
        /// exact, case-sensitive string.
        /// </summary>
        private readonly IDictionary<string, MenuModel> _menus;
        /// <summary>
        /// GetMenus indexes these keys 1, 2 and 3 directly, so renumbering them makes the
        /// constructor throw KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<int, MenuCommandModel> _commands;

        public PageModel<MenuModel> GetAllMenus(PageableModel pageable)
        {
            var list = GetAllMenusMock(pageable);

            return GetRecords(list.AsQueryable(), pageable.Start, pageable.Limit);
        }

        public MenuModel GetMenu(string id)
        {
            // The ContainsKey guard turns an unknown id into a null result instead of a
            // KeyNotFoundException.
            if (!_menus.ContainsKey(id))
            {
                return null;
            }

            return _menus[id];
        }

        /// <summary>
        /// Nothing is stored, so a menu passed here is not returned by GetMenu or GetAllMenus
        /// afterwards.
        /// </summary>
        public MenuModel Create(MenuModel model)
        {
            return model;
        }

        /// <summary>
        /// As with Create, _menus is left untouched and the caller gets its own object back.
        /// </summary>
        public MenuModel Edit(MenuModel model)
        {
            return model;
        }

        public PageModel<MenuCommandModel> GetAllMenuCommands(PageableModel pageable)
        {
            var list = GetAllMenuCommandsMock(pageable);

            return GetRecords(list.ToList().AsQueryable(), pageable.Start, pageable.Limit);
        }


        #region Constructor

        public MenuRepository()
        {
            // This call must come first because GetMenus reads _commands[1] to _commands[3].
            _commands = GetCommands();
            _menus = GetMenus();
        }

        #endregion

        #region Private Methods

        private static IDictionary<int, MenuCommandModel> GetCommands()
        {
            var excel = new MenuCommandModel
            {
                Id = "ExportToExcel",
                Name = "Export Data to Excel",
                Icon = "ExcelDocument"
            };

            var pdf = new MenuCommandModel
            {
                Id = "ExportToPdf",
                Name = "Export Data to Pdf",
                Icon = "pdf"
            };

            var edit = new MenuCommandModel
            {
                Id = "EditDocument",
                Name = "Edit Document",
                Icon = "Edit"
            };

            return new Dictionary<int, MenuCommandModel>
            {
                {1, excel},
                {2, pdf},
                {3, edit}
            };
        }

        /// <summary>
        /// Not static because it reads the _commands field filled just before it.
        /// </summary>
        private IDictionary<string, MenuModel> GetMenus()
        {
            var exportMenu = new MenuModel
            {
                Id = "ExportMenu",
                Name = "Export Menu",
                Description = "This Menu contains a set of Export Commands",
                Items = new List<MenuCommandModel>
                {
                    _commands[1],
                    _commands[2]
                },
                TextMode = false
            };

            // Holds all three commands in key order, while the export menu holds only keys 1 and
            // 2.
            var defaultMenu = new MenuModel
            {
                Id = "DefaultMenu",
                Name = "Default Menu",
                Description = "Default Menu with All Commands",
                Items = new List<MenuCommandModel>
                {
                    _commands[1],
                    _commands[2],
                    _commands[3]
                },
                TextMode = false
            };


            return new Dictionary<string, MenuModel>
            {
                {exportMenu.Id, exportMenu},
                {defaultMenu.Id, defaultMenu}
            };
        }

        private IEnumerable<MenuModel> GetAllMenusMock(PageableModel pageable)
        {
            var list = _menus.Values.ToList();

            // The match is a lowercase substring of Name: "export" keeps only "Export Menu", and
            // an empty or "null" search keeps both menus.
            list = !RepositoryUtils.IsNullOrEmpty(pageable.Search)
                ? list.FindAll(m => { return m.Name.ToLower().Contains(pageable.Search.ToLower()); })
                : list;

            // Any Sort value other than Asc or Desc leaves the menus in the order Values produced
            // them.
            switch (pageable.Sort)
            {
                case SortEnum.Desc:
                    return list.OrderByDescending(p => p.Name);
                case SortEnum.Asc:
                    return list.OrderBy(p => p.Name);
                default:
                    return list;
            }
        }

        private IEnumerable<MenuCommandModel> GetAllMenuCommandsMock(PageableModel pageable)
        {
            var list = _commands.Values.ToList();

            // This is the same search rule as for menus: "pdf" keeps only "Export Data to Pdf",
            // while "data" keeps both export commands.
            list = !RepositoryUtils.IsNullOrEmpty(pageable.Search)
                ? list.FindAll(m => { return m.Name.ToLower().Contains(pageable.Search.ToLower()); })
                : list;

            switch (pageable.Sort)
            {
                case SortEnum.Desc:
                    return list.OrderByDescending(p => p.Name);
                case SortEnum.Asc:
                    return list.OrderBy(p => p.Name);
                default:
                    return list;
            }
        }

        #endregion
    }
}
