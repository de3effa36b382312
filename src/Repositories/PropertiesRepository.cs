/*
 * Supplies fixed option lists for field properties and filter operators, built in the constructor
 * as ItemOptionModel items with string ids. Field properties go through a search on Value and an
 * optional sort by Value, and are copied into new items with Selected false before the inherited
 * GetRecords pages them. Operators are returned whole, with no search, sort or paging.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Repositories.Models.Common;

#endregion

namespace TalnoFen.Repositories
{
    public class PropertiesRepository : AbstractRepository, IPropertiesRepository
    {
        /// <summary>
        /// Four properties with ids "1" to "4", assigned only in the constructor.
        /// </summary>
        private readonly ItemOptionModel[] _properties;
        private readonly IList<ItemOptionModel> _operators;

        public PageModel<ItemOptionModel> GetAllFieldProperties(PageableModel pageable)
        {
            var list = GetAllFieldPropertiesMock(pageable);

            return GetRecords(list.AsQueryable(), pageable.Start, pageable.Limit);
        }

        /// <summary>
        /// This returns the same list instance on every call, so a caller that edits it changes
        /// what later callers receive.
        /// </summary>
        public IList<ItemOptionModel> GetAllOperators()
        {
            return GetAllOperatorsMock();
        }

        public PropertiesRepository()
        {
            _properties = new[]
            {
                CreatePropertyModel("1", "Editable"),
                CreatePropertyModel("2", "Hidden"),
                CreatePropertyModel("3", "Read Only"),
                CreatePropertyModel("4", "Required")
            };

            _operators = new List<ItemOptionModel>
            {
                CreatePropertyModel("1", "Equals"),
                CreatePropertyModel("2", "Starts with"),
                CreatePropertyModel("3", "Contains"),
                CreatePropertyModel("4", "Is empty"),
                CreatePropertyModel("5", "Greater than"),
                CreatePropertyModel("6", "Less than"),
                CreatePropertyModel("7", "Within"),
                CreatePropertyModel("8", "Includes")
            };
        }

        private IList<ItemOptionModel> GetAllOperatorsMock()
        {
            return _operators;
        }

        private IEnumerable<ItemOptionModel> GetAllFieldPropertiesMock(PageableModel pageable)
        {
            // Search matches a lowercase substring of Value: "re" keeps "Read Only" and "Required"
            // and drops the other two.
            var list = !RepositoryUtils.IsNullOrEmpty(pageable.Search)
                ? _properties.ToList().FindAll(x => x.Value.ToLower().Contains(pageable.Search.ToLower()))
                : _properties.ToList();

            IEnumerable<ItemOptionModel> records;

            switch (pageable.Sort)
            {
                case SortEnum.Desc:
                    records = list.OrderByDescending(p => p.Value);
                    break;
                case SortEnum.Asc:
                    records = list.OrderBy(p => p.Value);
                    break;
                default:
                    records = list.AsEnumerable();
                    break;
            }

            // The projection makes new objects, so callers get items with Selected forced to false
            // and cannot alter the stored _properties entries.
            return records.ToList().Select(option => new ItemOptionModel(option.Value)
            {
                Id = option.Id,
                Selected = false
            });
        }

        /// <summary>
        /// selected defaults to false, and the constructor never passes it.
        /// </summary>
        private static ItemOptionModel CreatePropertyModel(string id, string value, bool selected = false)
        {
            return new ItemOptionModel(value)
            {
                Id = id,
                Selected = selected
            };
        }
    }
}
