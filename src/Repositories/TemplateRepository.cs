/*
 * Serves template-editor data from in-memory collections that the constructor builds once and
 * keeps for the repository's lifetime: main fields, property fields, display columns and saved
 * templates. Public methods call private helpers that filter these collections by excluded names
 * or Ids, by a case-insensitive search text and by a sort key. The listing methods then pass the
 * result, with the pageable Start and Limit, to the inherited GetRecords. Several getters return
 * the stored instances themselves, so a caller's changes persist across calls. Property listings,
 * dependent values and new-template details are built as fresh objects on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Repositories.Models.Common;
using TalnoFen.Repositories.Models.Template;
using Newtonsoft.Json;

namespace TalnoFen.Repositories
{
    /// <summary>
    /// Every collection below is built once in the constructor, and the private helpers that read
    /// them assume it has run first.
    /// </summary>
    public class TemplateRepository : AbstractRepository, ITemplateRepository
    {
        /// <summary>
        /// Main fields for a new template: Template Name, Search In with nothing preselected, and
        /// Search For with an empty value list.
        /// </summary>
        private readonly IList<TemplateMainFieldModel> _newModeMainFieldsMockedValues;
        /// <summary>
        /// Property fields keyed by their Id from 1 to 8. In new mode no lookup option is selected,
        /// and Invoice Number, Invoice Date and Purchase Amount have no values.
        /// </summary>
        private readonly IDictionary<int, TemplatePropertyFieldModel> _newModePropertiesFieldsMockedValues;
        /// <summary>
        /// Main fields for an existing template. Its Search For value list is the same instance as
        /// _mainDependentProperties[1].
        /// </summary>
        private readonly IList<TemplateMainFieldModel> _editModeMainFieldsMockedValues;
        /// <summary>
        /// Main field list placed in the Main property of every TemplateDataModel from
        /// GetTemplateFormDataMock. Each call returns the same instance.
        /// </summary>
        private readonly IList<TemplateMainFieldBaseModel> _mainBaseMockedValues;
        /// <summary>
        /// Same eight property fields as the new-mode dictionary, but built as separate instances
        /// with edit-mode selections and values filled in.
        /// </summary>
        private readonly IDictionary<int, TemplatePropertyFieldModel> _editModePropertiesFieldsMockedValues;
        /// <summary>
        /// Search For option lists keyed 1 and 2, matching the Ids "1" and "2" of the two Search In
        /// options. GetMainFieldDependentValuesMock picks one list by key.
        /// </summary>
        private readonly IDictionary<int, IList<ItemOptionModel>> _mainDependentProperties;
        /// <summary>
        /// Eight base properties whose string Ids, such as "Invoice_Number", become display column
        /// Ids. CreatePropertiesFieldsMockedValues reads names from this array by index 0 to 7, so
        /// its order must stay in step with that method.
        /// </summary>
        private readonly ItemOptionModel[] _properties;

        /// <summary>
        /// Changes and returns the instance it was given, so every created template gets Id 1, the
        /// same Id that GetAllTemplatesDataMock lists.
        /// </summary>
        public TemplateModel Create(TemplateModel model)
        {
            // fake save
            model.Id = 1;
            return model;
        }

        /// <summary>
        /// Returns the caller's instance unchanged, with nothing stored.
        /// </summary>
        public TemplateModel Edit(TemplateModel model)
        {
            return model;
        }

        /// <summary>
        /// Gives the same menu Id for every template.
        /// </summary>
        public string GetMenuId(int id)
        {
            return "ExportMenu";
        }

        /// <summary>
        /// Excludes properties by display name, taken from each excluded item's Value. It then
        /// searches and sorts, and passes the remaining options with the pageable window to
        /// GetRecords.
        /// </summary>
        public PageModel<ItemOptionModel> GetPropertiesForNewTemplate(TemplateMainInfoModel main, PropertiesInfoModel propertiesToExclude, PageableModel pageable)
        {
            IEnumerable<ItemOptionModel> options = GetNewModePropertiesFromMock(propertiesToExclude, pageable.Search, pageable.Sort);
            return GetRecords<ItemOptionModel, ItemOptionModel>(options.AsQueryable(), pageable.Start, pageable.Limit);
        }

        /// <summary>
        /// Unlike the new-template variant, excludes properties by numeric Id, so each excluded
        /// item's Id must parse as a whole number.
        /// </summary>
        public PageModel<ItemOptionModel> GetPropertiesForEditTemplate(TemplateMainInfoModel main, PropertiesInfoModel propertiesToExclude, int id, PageableModel pageable)
        {
            IEnumerable<ItemOptionModel> options = GetEditModePropertiesFromMock(propertiesToExclude, pageable.Search, pageable.Sort);
            return GetRecords<ItemOptionModel, ItemOptionModel>(options.AsQueryable(), pageable.Start, pageable.Limit);
        }

        /// <summary>
        /// Uses the mapping overload of GetRecords so the options come back as display columns
        /// through MapItemsToDisplayColumns.
        /// </summary>
        public PageModel<TemplateDisplayColumnModel> GetDisplayProperties(PageableModel pageable)
        {
            var items = GetDisplayPropertiesFromMock(pageable.Search, pageable.Sort);
            return GetRecords(items.AsQueryable(), pageable.Start, pageable.Limit, MapItemsToDisplayColumns);
        }

        /// <summary>
        /// Passing an id only switches GetDisplayPropertiesFromMock to return the stored
        /// _properties instances instead of unselected copies.
        /// </summary>
        public PageModel<TemplateDisplayColumnModel> GetDisplayForEditProperties(int id, PageableModel pageable)
        {
            var items = GetDisplayPropertiesFromMock(pageable.Search, pageable.Sort, id);
            return GetRecords(items.AsQueryable(), pageable.Start, pageable.Limit, MapItemsToDisplayColumns);
        }

        /// <summary>
        /// Returns copies with Id 0, so the stored new-mode fields are never changed through the
        /// result.
        /// </summary>
        public IList<TemplatePropertyFieldModel> GetPropertiesDetailsForNewTemplate(TemplateMainInfoModel main, PropertiesInfoModel properties)
        {
            return GetPropertiesDetailsForNewTemplateMock(properties);
        }

        public IList<TemplatePropertyFieldModel> GetPropertiesDetailsForEditTemplate(TemplateMainInfoModel main, PropertiesInfoModel properties, int id)
        {
            return GetPropertiesDetailsForEditTemplateMock(properties);
        }

        public IList<TemplateMainFieldModel> GetMainFieldsForNewTemplate()
        {
            return GetNewModeMainFieldsDataMock();
        }

        /// <summary>
        /// Returns the same stored list on every call, so changes to it stay visible to later
        /// callers.
        /// </summary>
        public IList<TemplateMainFieldModel> GetMainFieldsForEditTemplate(int id)
        {
            return GetEditModeMainFieldsDataMock();
        }

        /// <summary>
        /// Returns five edit-mode fields in a fixed order. They are the same instances that also
        /// appear in GetTemplateFormData results.
        /// </summary>
        public IList<TemplatePropertyFieldModel> GetPropertiesFieldsForEditTemplate(int id)
        {
            return GetPropertiesFieldsDataMock();
        }

        public TemplateDataModel GetTemplateFormData(int id)
        {
            return GetTemplateFormDataMock(id);
        }

        public IList<TemplateInfoModel> GetAllTemplates()
        {
            return GetAllTemplatesDataMock();
        }

        /// <summary>
        /// Chooses the dependent list from the first entry of values alone, and returns unselected
        /// copies.
        /// </summary>
        public IList<ItemOptionModel> GetMainFieldDependentValues(int parentId, int childId, int[] values)
        {
            return GetMainFieldDependentValuesMock(parentId, childId, values);
        }

        /// <summary>
        /// Copies Id and Value into a column and sets IsSystemField to false for all. The Selected
        /// flag of the options is not carried over.
        /// </summary>
        private static IList<TemplateDisplayColumnModel> MapItemsToDisplayColumns(IEnumerable<ItemOptionModel> itemOptionModels)
        {
            return itemOptionModels.Select(itemOptionModel => new TemplateDisplayColumnModel
            {
                Id = itemOptionModel.Id,
                Name = itemOptionModel.Value,
                IsSystemField = false
            }).ToList();
        }
        
        /*****************
         * MOCKED VALUES *
         *****************/
        public TemplateRepository()
        {
            // Fields are set in dependency order. _properties comes first because
            // CreatePropertiesFieldsMockedValues reads names from it by index.
            // _mainDependentProperties must exist before the edit-mode main fields, which take its
            // key 1 list.
            this._properties = new[]
            {
                CreatePropertyModel("Barcode", "Barcode", true),
                CreatePropertyModel("Company", "Company", true),
                CreatePropertyModel("Creation_Date", "Creation Date"),
                CreatePropertyModel("Invoice_Number", "Invoice Number", true),
                CreatePropertyModel("Invoice_Date", "Invoice Date"),
                CreatePropertyModel("Purchase_Amount", "Purchase Amount"),
                CreatePropertyModel("Vendor", "Vendor", true),
                CreatePropertyModel("Document_Type", "Document Type", true)
            };

            this._mainDependentProperties = CreateDependentMainOptions();
            // Each call builds new lists, so the new-mode and edit-mode structures share no option
            // objects except the dependent list passed in for edit mode.
            this._newModeMainFieldsMockedValues = CreateMainFieldsMockedValues(true);
            this._newModePropertiesFieldsMockedValues = CreatePropertiesFieldsMockedValues(true);
            // In edit mode Search For is given option 1's list (Receipts, Expense Report, both
            // selected). This matches BrarovelExpense (Id "1") being the selected Search In value
            // in edit mode. The list instance is shared with _mainDependentProperties.
            this._editModeMainFieldsMockedValues = CreateMainFieldsMockedValues(false, this._mainDependentProperties[1]);
            this._editModePropertiesFieldsMockedValues = CreatePropertiesFieldsMockedValues(false);
            this._mainBaseMockedValues = CreateMainFieldsBaseMockedValues();
        }

        /// <summary>
        /// Null or empty values fall back to key 1. For example, values {2} gives Invoices (Id "5")
        /// and Invoices Brarovel (Id "6"), each rebuilt with Selected false, while the stored
        /// options keep Selected true. A first value other than 1 or 2 makes the dictionary indexer
        /// throw KeyNotFoundException.
        /// </summary>
        private IList<ItemOptionModel> GetMainFieldDependentValuesMock(int parentId, int childId, IReadOnlyList<int> values)
        {
            // Only values[0] matters, so with several selected Search In options every option
            // after the first is ignored.
            var option = values != null && values.Count > 0 ? values[0] : 1;
            var items = this._mainDependentProperties[option];

            return items.Select(field => new ItemOptionModel(field.Value) {Id = field.Id, Selected = false}).ToList();
        }

        /// <summary>
        /// Both stored lists have every option selected. Callers of GetMainFieldDependentValuesMock
        /// get unselected copies, while edit mode shows list 1 with its selections as stored.
        /// </summary>
        private static IDictionary<int, IList<ItemOptionModel>> CreateDependentMainOptions()
        {
            var dict = new Dictionary<int, IList<ItemOptionModel>>();
            var firstOption = new List<ItemOptionModel>
            {
                CreatePropertyModel("3", "Receipts", true),
                CreatePropertyModel("4", "Expense Report", true)
            };

            var secondOption = new List<ItemOptionModel>
            {
                CreatePropertyModel("5", "Invoices", true),
                CreatePropertyModel("6", "Invoices Brarovel", true)
            };

            dict.Add(1, firstOption);
            dict.Add(2, secondOption);

            return dict;
        }
        
        /// <summary>
        /// Produces three fields with Ids 0, 1 and 2. Search In is given DependentChildId 2, which
        /// is the Id of Search For, so picking a Search In value affects the Search For list.
        /// </summary>
        private static IList<TemplateMainFieldModel> CreateMainFieldsMockedValues(bool newMode, IList<ItemOptionModel> selectedDependentOptions = null)
        {
            var mainList = new List<TemplateMainFieldModel>();
            var editMode = !newMode;

            var searchInValues = new List<ItemOptionModel>();
            // BrarovelExpense is preselected only in edit mode. BrarovelPayables never is.
            var brarovelExpense = CreatePropertyModel("1", "BrarovelExpense", editMode);
            var brarovelPayables = CreatePropertyModel("2", "BrarovelPayables");
            searchInValues.Add(brarovelExpense);
            searchInValues.Add(brarovelPayables);
            // Template Name takes free text, so its Values stay null.
            var templateName = CreateMainFieldModel(0, "Template Name", DynamicFieldType.Input, true, null);
            mainList.Add(templateName);

            var searchIn = CreateMainFieldModel(1, "Search In", DynamicFieldType.Pickup, true, searchInValues, 2);
            mainList.Add(searchIn);

            // In edit mode this is the caller's list instance and not a copy. If edit mode is
            // asked for with no list, Values is null.
            var searchForValues = newMode ? new List<ItemOptionModel>() : selectedDependentOptions;
            var searchFor = CreateMainFieldModel(2, "Search For", DynamicFieldType.Movable, true, searchForValues);
            mainList.Add(searchFor);

            return mainList;
        }

        /// <summary>
        /// Unlike the editable main fields, both Search In options and Receipts and Expense Report
        /// are selected here. Invoices, from the other dependent list, is also listed but left
        /// unselected.
        /// </summary>
        private static IList<TemplateMainFieldBaseModel> CreateMainFieldsBaseMockedValues()
        {
            var mainList = new List<TemplateMainFieldBaseModel>();
            var searchInValues = new List<ItemOptionModel>();
            var brarovelExpense = CreatePropertyModel("1", "BrarovelExpense", true);
            var brarovelPayables = CreatePropertyModel("2", "BrarovelPayables", true);
            searchInValues.Add(brarovelExpense);
            searchInValues.Add(brarovelPayables);
            var templateName = CreateMainFieldBaseModel(0, "Template Name", null);
            mainList.Add(templateName);

            var searchIn = CreateMainFieldBaseModel(1, "Search In", searchInValues);
            mainList.Add(searchIn);

            var searchForValues = new List<ItemOptionModel>();
            var receipts = CreatePropertyModel("3", "Receipts", true);
            var expense = CreatePropertyModel("4", "Expense Report", true);
            var invoices = CreatePropertyModel("5", "Invoices");
            searchForValues.Add(receipts);
            searchForValues.Add(expense);
            searchForValues.Add(invoices);
            var searchFor = CreateMainFieldBaseModel(2, "Search For", searchForValues);
            mainList.Add(searchFor);

            return mainList;
        }

        /// <summary>
        /// Called once per mode, so each dictionary gets its own field objects. Within one
        /// dictionary, though, every field that takes operationTextValues shares that single list
        /// instance. Setting Selected on one field's operation therefore changes it for all of
        /// them. Keys equal each field's Id and its _properties index plus one.
        /// </summary>
        private IDictionary<int, TemplatePropertyFieldModel> CreatePropertiesFieldsMockedValues(bool newMode)
        {
            var templateField = new Dictionary<int, TemplatePropertyFieldModel>();

            var editMode = !newMode;

            // Text fields default to Equals. The regex in CreateOperationModel turns multi-word
            // names into spaced labels such as "Greater Than".
            var operationTextValues = new List<ItemOptionModel>
            {
                CreateOperationModel(OperationsType.Equals, true),
                CreateOperationModel(OperationsType.Contains),
                CreateOperationModel(OperationsType.Includes)
            };

            // Used only by Creation Date, with GreaterThan preselected.
            var operationNumericalValues = new List<ItemOptionModel>
            {
                CreateOperationModel(OperationsType.Equals),
                CreateOperationModel(OperationsType.GreaterThan, true),
                CreateOperationModel(OperationsType.LessThan)
            };

            // Built inline instead of through CreateTemplatePropertyFieldModel because that helper
            // has no IsSystemField parameter. Barcode is the only property field marked as a
            // system field.
            var barcode = new TemplatePropertyFieldModel
            {
                Id = 1,
                Name = _properties[0].Value,
                IsSystemField = true,
                Field = DynamicFieldType.Input,
                Required = true,
                Values = new List<ItemOptionModel>() { new ItemOptionModel("3948394839483") },
                Operations = operationTextValues,
                Type = 1,
                DisplayOrder = 1
            };

            var companyValues = new List<ItemOptionModel>();
            // Company and Vendor options, and later Document Type options, are preselected only in
            // edit mode, following the editMode flag.
            var fabrikam = CreatePropertyModel("1", "Fabrikam, Inc", editMode);
            var brarovelTag = CreatePropertyModel("2", "BrarovelTag", editMode);
            var otherOption = CreatePropertyModel("3", "Other Option");
            companyValues.Add(fabrikam);
            companyValues.Add(brarovelTag);
            companyValues.Add(otherOption);
            var company = CreateTemplatePropertyFieldModel(2, _properties[1].Value, DynamicFieldType.Lookup, true, 1, operationTextValues, companyValues, 2);

            // Creation Date is the only field of Type 2 and the only one with the numerical
            // operations. Its value is the Unix time in seconds at construction, so the value
            // stays the same for the repository's lifetime instead of updating on each call.
            var createDate = CreateTemplatePropertyFieldModel(3, _properties[2].Value, DynamicFieldType.Datepicker, true, 2, operationNumericalValues,
                new List<ItemOptionModel>() { new ItemOptionModel(DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString()) }, 3);

            // These three fields get a sample value only in edit mode. In new mode they start with
            // an empty list, not null.
            var invoiceNumber = CreateTemplatePropertyFieldModel(4, _properties[3].Value, DynamicFieldType.Input, true, 1, operationTextValues,
                (!newMode ? new List<ItemOptionModel> { new ItemOptionModel("1234567") } : new List<ItemOptionModel>()), 4);

            var invoiceDate = CreateTemplatePropertyFieldModel(5, _properties[4].Value, DynamicFieldType.Datepicker, true, 1, operationTextValues,
                (!newMode ? new List<ItemOptionModel> { new ItemOptionModel(DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString()) } : new List<ItemOptionModel>()), 5);

            var purchaseAmount = CreateTemplatePropertyFieldModel(6, _properties[5].Value, DynamicFieldType.Input, true, 1, operationTextValues,
                (!newMode ? new List<ItemOptionModel> { new ItemOptionModel("1200000") } : new List<ItemOptionModel>()), 6);

            var vendorValues = new List<ItemOptionModel>();
            var vendorValue1 = CreatePropertyModel("1", "ABC0001", editMode);
            var vendorValue2 = CreatePropertyModel("2", "Advanced Office Systems", editMode);
            vendorValues.Add(vendorValue1);
            vendorValues.Add(vendorValue2);
            var vendor = CreateTemplatePropertyFieldModel(7, _properties[6].Value, DynamicFieldType.Lookup, true, 1, operationTextValues, vendorValues, 7);

            var docTypeValues = new List<ItemOptionModel>();
            var docTypeValue1 = CreatePropertyModel("91", "Invoice", editMode);
            var docTypeValue2 = CreatePropertyModel("92", "Document", editMode);
            docTypeValues.Add(docTypeValue1);
            docTypeValues.Add(docTypeValue2);

            var documentType = CreateTemplatePropertyFieldModel(8, _properties[7].Value, DynamicFieldType.Pickup, true, 1, operationTextValues, docTypeValues, 8);

            // Keys are added in Id order. Search results with an unrecognized sort come back in
            // whatever order the dictionary enumerates.
            templateField.Add(1, barcode);
            templateField.Add(2, company);
            templateField.Add(3, createDate);
            templateField.Add(4, invoiceNumber);
            templateField.Add(5, invoiceDate);
            templateField.Add(6, purchaseAmount);
            templateField.Add(7, vendor);
            templateField.Add(8, documentType);

            return templateField;
        }

        /// <summary>
        /// Leaves IsSystemField at its default, so callers that need it set build the model
        /// directly.
        /// </summary>
        private static TemplatePropertyFieldModel CreateTemplatePropertyFieldModel(int id, string name, string field, bool required,
            int type, IList<ItemOptionModel> operations, IList<ItemOptionModel> values, int displayOrder)
        {
            return new TemplatePropertyFieldModel
            {
                Id = id,
                Name = name,
                Field = field,
                DisplayOrder = displayOrder,
                Required = required,
                Type = type,
                Operations = operations,
                Values = values
            };
        }

        /// <summary>
        /// dependentChildId is the Id of the main field whose values depend on this one. It is null
        /// when nothing depends on it.
        /// </summary>
        private static TemplateMainFieldModel CreateMainFieldModel(int id, string name, string field, bool required, IList<ItemOptionModel> values, int? dependentChildId = null)
        {
            return new TemplateMainFieldModel
            {
                Id = id,
                Name = name,
                Field = field,
                Required = required,
                Values = values,
                DependentChildId = dependentChildId
            };
        }

        private static TemplateMainFieldBaseModel CreateMainFieldBaseModel(int id, string name, IList<ItemOptionModel> values)
        {
            return new TemplateMainFieldBaseModel
            {
                Id = id,
                Name = name,
                Values = values
            };
        }

        /// <summary>
        /// Returns the stored list itself, not a copy.
        /// </summary>
        private IList<TemplateMainFieldModel> GetNewModeMainFieldsDataMock()
        {
            return this._newModeMainFieldsMockedValues;
        }

        private IList<TemplateMainFieldModel> GetEditModeMainFieldsDataMock()
        {
            return this._editModeMainFieldsMockedValues;
        }

        /// <summary>
        /// Names are collected as boxed objects to fit the IReadOnlyCollection&lt;object&gt;
        /// parameter of GetPropertiesFromMockNew. Passing true makes every returned option
        /// unselected.
        /// </summary>
        private IEnumerable<ItemOptionModel> GetNewModePropertiesFromMock(PropertiesInfoModel propertiesToExclude, string search, string order)
        {
            var names = propertiesToExclude.Properties.Select(p => p.Value).ToList<object>();
            return GetPropertiesFromMockNew(this._newModePropertiesFieldsMockedValues, true, names, search, order);
        }

        private IEnumerable<ItemOptionModel> GetEditModePropertiesFromMock(PropertiesInfoModel propertiesToExclude, string search, string order)
        {
            // Convert.ToInt64 turns a null Id into 0, which excludes nothing, but throws
            // FormatException on a non-numeric Id such as "Barcode".
            var ids = propertiesToExclude.Properties.Select(p => Convert.ToInt64(p.Id)).ToList();
            return GetPropertiesFromMockEdit(this._editModePropertiesFieldsMockedValues, true, ids, search, order);
        }

        /// <summary>
        /// Null or empty input returns an empty list. Otherwise the result holds the stored field
        /// objects whose key is among the requested Ids, in dictionary order, not request order.
        /// The objects are not copied, so a caller's edits change the stored data.
        /// </summary>
        private List<TemplatePropertyFieldModel> GetPropertiesDetailsForEditTemplateMock(PropertiesInfoModel properties)
        {
            var selectedProperties = new List<TemplatePropertyFieldModel>();

            if (properties.Properties == null || properties.Properties.Count == 0)
            {
                return selectedProperties;
            }

            var ids = properties.Properties.Select(p => Convert.ToInt64(p.Id)).ToList();

            selectedProperties.AddRange((from entry in this._newModePropertiesFieldsMockedValues
                                         where ids.Contains(entry.Key)
                                         select entry.Value).ToList());

            return selectedProperties;
        }

        /// <summary>
        /// Matches by display name. For example, a requested Value of "Vendor" selects the field
        /// with key 7, and the result is a copy of it with Id 0. Results follow dictionary order,
        /// and names that match no field are skipped without error.
        /// </summary>
        private List<TemplatePropertyFieldModel> GetPropertiesDetailsForNewTemplateMock(PropertiesInfoModel properties)
        {
            var selectedProperties = new List<TemplatePropertyFieldModel>();

            if (properties.Properties == null || properties.Properties.Count == 0)
            {
                return selectedProperties;
            }

            var names = properties.Properties.Select(p => p.Value).ToList<object>();

            selectedProperties.AddRange((from entry in this._newModePropertiesFieldsMockedValues
                                         where names.Contains(entry.Value.Name)
                                         select entry.Value).ToList());


            // The JSON round trip gives a deep copy of what Newtonsoft serializes. Setting Id to 0
            // therefore does not touch the stored field, and each copy gets its own Operations and
            // Values lists instead of the shared ones.
            var selectedPropertiesNew = new List<TemplatePropertyFieldModel>();
            foreach (TemplatePropertyFieldModel t in selectedProperties)
            {
                string json = JsonConvert.SerializeObject(t);
                TemplatePropertyFieldModel newTemplateProperty = JsonConvert.DeserializeObject<TemplatePropertyFieldModel>(json);
                newTemplateProperty.Id = 0;
                selectedPropertiesNew.Add(newTemplateProperty);
            }

            return selectedPropertiesNew;
        }

        /// <summary>
        /// Builds one fresh option per remaining field, with the field Id as a string and Selected
        /// set to !isNew. A null or empty exclusion list keeps all eight fields.
        /// </summary>
        private static IEnumerable<ItemOptionModel> GetPropertiesFromMockNew(IDictionary<int, TemplatePropertyFieldModel> databaseMock, bool isNew, IReadOnlyCollection<object> namesToExclude, string search, string order)
        {
            var fieldOptions = databaseMock.Where(entry =>
            {
                if (namesToExclude != null && namesToExclude.Count > 0)
                {
                    // namesToExclude holds strings boxed as object, and Contains uses Equals, so the
                    // comparison is ordinary string equality against Name.
                    return !namesToExclude.Contains(entry.Value.Name);
                }
                return true;
            }).Select(entry => entry.Value).Select(field => CreatePropertyModel(field.Id.ToString(), field.Name, !isNew)).ToList();

            // Both the field value and the search text are lowercased, so "Inv" and "inv" both
            // match "Invoice Number".
            var allFields = !RepositoryUtils.IsNullOrEmpty(search) ? fieldOptions.ToList().FindAll(x => x.Value.ToLower().Contains(search.ToLower())) : fieldOptions;

            // An order value other than the two SortEnum cases keeps the filtered order as it is.
            switch (order)
            {
                case SortEnum.Desc:
                    return allFields.OrderByDescending(p => p.Value);
                case SortEnum.Asc:
                    return allFields.OrderBy(p => p.Value);
                default:
                    return allFields.AsEnumerable();
            }
        }

        /// <summary>
        /// Same pipeline as GetPropertiesFromMockNew, but excludes by dictionary key. The int keys
        /// are widened to long for the Contains comparison.
        /// </summary>
        private static IEnumerable<ItemOptionModel> GetPropertiesFromMockEdit(IDictionary<int, TemplatePropertyFieldModel> databaseMock, bool isNew, IReadOnlyCollection<long> idsToExclude, string search, string order)
        {
            var fieldOptions = databaseMock.Where(entry =>
            {
                if (idsToExclude != null && idsToExclude.Count > 0)
                {
                    return !idsToExclude.Contains(entry.Key);
                }
                return true;
            }).Select(entry => entry.Value).Select(field => CreatePropertyModel(field.Id.ToString(), field.Name, !isNew)).ToList();

            // Same case-insensitive search as the new mode.
            var allFields = !RepositoryUtils.IsNullOrEmpty(search) ? fieldOptions.ToList().FindAll(x => x.Value.ToLower().Contains(search.ToLower())) : fieldOptions;

            switch (order)
            {
                case SortEnum.Desc:
                    return allFields.OrderByDescending(p => p.Value);
                case SortEnum.Asc:
                    return allFields.OrderBy(p => p.Value);
                default:
                    return allFields.AsEnumerable();
            }
        }

        /// <summary>
        /// Searches _properties by Value case-insensitively; for example, "date" matches Creation
        /// Date and Invoice Date. The sort rules match the property listings.
        /// </summary>
        private IEnumerable<ItemOptionModel> GetDisplayPropertiesFromMock(string search, string order, int? id = null)
        {
            var allFields = !RepositoryUtils.IsNullOrEmpty(search) ? this._properties.ToList().FindAll(x => x.Value.ToLower().Contains(search.ToLower()))
                : this._properties.ToList();

            IEnumerable<ItemOptionModel> fieldsSearched;
            switch (order)
            {
                case SortEnum.Desc:
                    fieldsSearched = allFields.OrderByDescending(p => p.Value);
                    break;
                case SortEnum.Asc:
                    fieldsSearched = allFields.OrderBy(p => p.Value);
                    break;
                default:
                    fieldsSearched = allFields.AsEnumerable();
                    break;
            }

            // Without an id, the caller gets new unselected copies. With one, the stored
            // _properties objects come back as they are, keeping the Selected flags set in the
            // constructor for Barcode, Company, Invoice Number, Vendor and Document Type.
            if (!id.HasValue)
            {
                var newFields = fieldsSearched.ToList().Select(option => new ItemOptionModel(option.Value) { Id = option.Id, Selected = false }).ToList();
                return newFields;
            }

            return fieldsSearched;
        }

        /// <summary>
        /// Every option builder in this class goes through here, so Selected defaults to false
        /// unless asked for.
        /// </summary>
        private static ItemOptionModel CreatePropertyModel(string id, string value, bool selected = false)
        {

            return new ItemOptionModel(value)
            {
                Id = id,
                Selected = selected
            };
        }

        /// <summary>
        /// Builds a new template record on each call. For example, id 7 gives the name "Invoices
        /// Search 7". The column Ids match _properties Ids, and only Vendor is a system column.
        /// Properties and Main are shared stored instances, not copies.
        /// </summary>
        private TemplateDataModel GetTemplateFormDataMock(int id)
        {
            var columns = new List<TemplateDisplayColumnModel>();
            var barcodeColumn = new TemplateDisplayColumnModel
            {
                Id = "Barcode",
                Name = "Barcode"
            };

            var companyColumn = new TemplateDisplayColumnModel
            {
                Id = "Company",
                Name = "Company"
            };

            var invoiceNumberColumn = new TemplateDisplayColumnModel
            {
                Id = "Invoice_Number",
                Name = "Invoice Number"
            };

            var vendorColumn = new TemplateDisplayColumnModel
            {
                Id = "Vendor",
                Name = "Vendor",
                IsSystemField = true
            };
            
            columns.Add(barcodeColumn);
            columns.Add(companyColumn);
            columns.Add(invoiceNumberColumn);
            columns.Add(vendorColumn);

            var templateModel = new TemplateDataModel
            {
                Id = id,
                Name = "Invoices Search " + id,
                Properties = this.GetPropertiesFieldsDataMock(),
                DisplayColumns = columns,
                Main = this._mainBaseMockedValues
            };

            return templateModel;
        }

        /// <summary>
        /// Returns a new list each call, but it holds the stored edit-mode field objects.
        /// </summary>
        private IList<TemplatePropertyFieldModel> GetPropertiesFieldsDataMock()
        {
            var templateList = new List<TemplatePropertyFieldModel>();
            var templateEditMocks = this._editModePropertiesFieldsMockedValues;
            // Entries are taken by dictionary key. The list comes out as keys 2, 1, 3, 6, 4, which
            // is Company, Barcode, Creation Date, Purchase Amount, Invoice Number.
            var creationDate = templateEditMocks[3];
            var purchaseAmount = templateEditMocks[6];
            var invoiceNumber = templateEditMocks[4];
            var company = templateEditMocks[2];
            var barcode = templateEditMocks[1];

            templateList.Add(company);
            templateList.Add(barcode);
            templateList.Add(creationDate);
            templateList.Add(purchaseAmount);
            templateList.Add(invoiceNumber);
            return templateList;
        }

        /// <summary>
        /// The regex inserts a space wherever a lowercase letter is followed by an uppercase one,
        /// so GreaterThan becomes "Greater Than" while Equals stays unchanged. The Id is the enum's
        /// numeric value as a string.
        /// </summary>
        private static ItemOptionModel CreateOperationModel(OperationsType type, bool isSelected = false)
        {
            return new ItemOptionModel(Regex.Replace(type.ToString(), "([a-z])([A-Z])", "$1 $2"))
            {
                Id = ((int)type).ToString(),
                Selected = isSelected
            };
        }

        /// <summary>
        /// A new list on each call, always holding one entry whose Id 1 matches what Create
        /// assigns.
        /// </summary>
        private static IList<TemplateInfoModel> GetAllTemplatesDataMock()
        {
            var templateInfoModel = new TemplateInfoModel
            {
                Id = 1,
                Name = "Invoices Search"
            };

            return new List<TemplateInfoModel>
            {
                templateInfoModel
            };
        }
    }
}
