/*
 * Holds two quick buttons in memory, each stored twice under the same long id: as a summary
 * QuickButtonInfoModel and as a full QuickButtonModel. The constructor fills both dictionaries
 * once. Listing pages the summaries through the inherited GetRecords, while GetById and Edit read
 * the full models. Create returns its argument without storing it.
 */
#region

using System.Collections.Generic;
using System.Linq;
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.QuickButton;

#endregion

namespace TalnoFen.Repositories
{
    public class QuickButtonRepository : AbstractRepository, IQuickButtonRepository
    {
        public PageModel<QuickButtonInfoModel> GetAllQuickButtons(PageableModel pageable)
        {
            var list = GetAllQuickButtonsMock(pageable);

            // Only Start and Limit take effect here, because GetAllQuickButtonsMock ignores Search
            // and Sort.
            return GetRecords(list.AsQueryable(), pageable.Start, pageable.Limit);
        }

        /// <summary>
        /// Returns null for an unknown id.
        /// </summary>
        public QuickButtonModel GetById(long id)
        {
            return GetByIdMock(id);
        }

        public QuickButtonModel Create(QuickButtonModel model)
        {
            // Nothing is added to the dictionaries, so GetById will not find a button passed here.
            return model;
        }

        /// <summary>
        /// Returns the stored button for model.Id and ignores the submitted values; an unknown Id
        /// gives null.
        /// </summary>
        public QuickButtonModel Edit(QuickButtonModel model)
        {
            return GetByIdMock(model.Id);
        }

        #region Mock Data

        /// <summary>
        /// Field initializers run before the constructor body, so both dictionaries exist when
        /// SetMockedButtons adds to them.
        /// </summary>
        private readonly IDictionary<long, QuickButtonInfoModel> _mockedButtonsInfo =
            new Dictionary<long, QuickButtonInfoModel>();

        private readonly IDictionary<long, QuickButtonModel> _mockedButtons = new Dictionary<long, QuickButtonModel>();

        #endregion Mock Data

        #region Constructor

        public QuickButtonRepository()
        {
            SetMockedButtons();
        }

        #endregion

        #region Private Methods

        private QuickButtonModel GetByIdMock(long id)
        {
            // An unknown id gives null rather than a KeyNotFoundException.
            return _mockedButtons.ContainsKey(id) ? _mockedButtons[id] : null;
        }

        private IEnumerable<QuickButtonInfoModel> GetAllQuickButtonsMock(PageableModel pageable)
        {
            // The pageable argument is unused, and every summary comes back in the order Values
            // yields them.
            return _mockedButtonsInfo.Values.AsEnumerable();
        }

        private void SetMockedButtons()
        {
            // Invoices
            var btnInfoInvoices = new QuickButtonInfoModel
            {
                Id = 1,
                Name = "Invoices"
            };

            // Documents
            var btnInfoDocs = new QuickButtonInfoModel
            {
                Id = 2,
                Name = "Documents"
            };

            // Dictionary.Add throws on a duplicate key, so the ids 1 and 2 must stay distinct.
            _mockedButtonsInfo.Add(btnInfoInvoices.Id, btnInfoInvoices);
            _mockedButtonsInfo.Add(btnInfoDocs.Id, btnInfoDocs);

            // Id and Name are copied from the summary so both dictionaries agree per id; the two
            // full models share Template 1 and differ only in Icon.
            var invoices = new QuickButtonModel
            {
                Id = btnInfoInvoices.Id,
                Name = btnInfoInvoices.Name,
                Template = 1,
                Icon = "Search"
            };

            var documents = new QuickButtonModel
            {
                Id = btnInfoDocs.Id,
                Name = btnInfoDocs.Name,
                Template = 1,
                Icon = "Add"
            };

            _mockedButtons.Add(invoices.Id, invoices);
            _mockedButtons.Add(documents.Id, documents);
        }

        #endregion
    }
}
