/*
 * Serves an in-memory set of fifty generated documents and their default properties through the
 * repository interface, in place of a data store. The constructor builds the document list first
 * and then the properties dictionary, which reads each document by index, so the two must run in
 * that order. A page request filters the list by a search token. When a sort direction is given,
 * it also orders the list and may trim each row to the template's display columns, then hands the
 * rows to GetRecords with the start and limit. Both collections are built once per instance and
 * are only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Models = TalnoFen.Repositories.Models;
using ModelsCommon = TalnoFen.Repositories.Models.Common;
using ModelsTemplate = TalnoFen.Repositories.Models.Template;
using ModelsDocument = TalnoFen.Repositories.Models.Document;

namespace TalnoFen.Repositories
{
    public class DocumentRepository : AbstractRepository, IDocumentRepository
    {
        /// <summary>
        /// Default properties are keyed by the document's index, which equals its id field, so a
        /// row's id looks up its properties.
        /// </summary>
        private readonly IDictionary<int, ModelsDocument.DocumentDefaultPropertiesModel> _mockedDefaultProperties;
        /// <summary>
        /// Each element is an ExpandoObject, so its fields can be read by name through dynamic or
        /// by key through IDictionary&lt;string, object&gt;.
        /// </summary>
        private readonly IList<Object> _mockedDocuments;

        /// <summary>
        /// Also bounds the Barcode and Invoice_Number ranges: Random.Next(10000 * i, 1000000)
        /// throws once i passes 100, so this count must stay at or below 101.
        /// </summary>
        private const int NumberOfElements = 50;
        private const String Null = "null";

        public ModelsCommon.PageModel<T> GetDocuments<T>(ModelsCommon.PageableModel pageable, ModelsTemplate.SearchTemplateModel template)
        {
            return GetDocumentsMock<T>(pageable, template);
        }

        public ModelsDocument.DocumentDefaultPropertiesModel GetDefaultProperties(int id)
        {
            return GetDocumentDefaultPropertiesModelMock(id);
        }

        #region Mock private methods
        public DocumentRepository()
        {
            // Order matters: GetDefaultProperties indexes _mockedDocuments, which is null until
            // this line has run.
            _mockedDocuments = GetValues();
            _mockedDefaultProperties = GetDefaultProperties();
        }

        private IList<Object> GetValues()
        {
            // In the constructor the field is still null, so the list is always built there; later
            // calls would get the existing list back.
            if (_mockedDocuments != null)
            {
                return _mockedDocuments;
            }

            IList<Object> list = new List<Object>(NumberOfElements);

            for (int i = 0; i < NumberOfElements; i++)
            {
                dynamic obj = new System.Dynamic.ExpandoObject();

                obj.id = i;
                // For i = 3 the barcode lies in 30000 to 999999, since the upper bound is
                // exclusive.
                obj.Barcode = new Random().Next(10000 * i, 1000000);
                obj.Company = "Company " + i;
                // Both date fields hold the date of construction, not a per-document value.
                obj.Creation_Date = DateTime.Now.ToString("yyyy-MM-dd");
                obj.Invoice_Number = new Random().Next(10000 * i, 1000000);
                obj.Invoice_Date = DateTime.Now.ToString("yyyy-MM-dd");
                // A random integer from 10000 to 999999 divided by 100 gives 100.00 to 9999.99, so
                // 123456 becomes "$1234.56".
                obj.Purchase_Amount = String.Format("${0:#.00}", Convert.ToDecimal(new Random().Next(10000, 1000000)) / 100);
                obj.Vendor = "Vendor " + i;

                list.Add(obj);
            }

            return list;
        }

        private IDictionary<int, ModelsDocument.DocumentDefaultPropertiesModel> GetDefaultProperties()
        {
            if (_mockedDefaultProperties != null)
            {
                return _mockedDefaultProperties;
            }

            IDictionary<int, ModelsDocument.DocumentDefaultPropertiesModel> dictionary = new Dictionary<int, ModelsDocument.DocumentDefaultPropertiesModel>();

            for (int i = 0; i < NumberOfElements; i++)
            {
                // Reads the document at the same index, so Date Created and Purchase Amount match
                // the row that GetDocuments returns.
                dynamic x = _mockedDocuments[i];

                ModelsDocument.DocumentDefaultPropertiesModel model = new ModelsDocument.DocumentDefaultPropertiesModel();

                IList<ModelsDocument.DocumentProperty> properties = new List<ModelsDocument.DocumentProperty>();

                properties.Add(new ModelsDocument.DocumentProperty
                {
                    Name = "File Name",
                    Value = "File_" + i + ".png"
                }
                );

                properties.Add(new ModelsDocument.DocumentProperty
                {
                    Name = "Date Created",
                    Value = x.Invoice_Date
                }
                );

                properties.Add(new ModelsDocument.DocumentProperty
                {
                    Name = "Date Modified",
                    Value = DateTime.Now.ToString("yyyy-MM-dd")
                }
                );

                properties.Add(new ModelsDocument.DocumentProperty
                {
                    Name = "Purchase Amount",
                    Value = x.Purchase_Amount
                }
                );

                model.Properties = properties;

                // Key i equals the id field set in GetValues.
                dictionary.Add(i, model);
            }

            return dictionary;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// True for null, for empty, or for text that reads "null" in any case with surrounding
        /// spaces, such as " NULL ". A whitespace-only value such as "  " is not treated as empty.
        /// </summary>
        protected static bool IsNullOrEmpty(string value)
        {
            return String.IsNullOrEmpty(value)
                || value.ToLower().Trim().Equals(Null);
        }

        /// <summary>
        /// Mocked default properties of a document
        /// </summary>
        /// <returns>Document</returns>
        private ModelsDocument.DocumentDefaultPropertiesModel GetDocumentDefaultPropertiesModelMock(int id)
        {
            // Valid ids are 0 to NumberOfElements - 1. Any other id gives null.
            return _mockedDefaultProperties.ContainsKey(id) ? _mockedDefaultProperties[id] : null;
        }

        /// <summary>
        /// Mocked page of documents
        /// </summary>
        /// <returns>Document</returns>
        private ModelsCommon.PageModel<T> GetDocumentsMock<T>(ModelsCommon.PageableModel pageable, ModelsTemplate.SearchTemplateModel template)
        {
            //By default, code will use the fixed sub-list
            IList<Object> list = _mockedDocuments;

            //Search the mocked documents
            if (!IsNullOrEmpty(pageable.Search))
            {
                // Only the token is lowercased. Barcode is compared without ToLower because it
                // holds digits.
                string searchToken = pageable.Search.ToLower();

                // FindAll returns a new list, so _mockedDocuments stays unchanged. A token of "5"
                // matches any barcode or invoice number containing 5, and also "Company 5",
                // "Company 15" and so on.
                list = _mockedDocuments.ToList().FindAll((dynamic x) =>
                    (Convert.ToString(x.Barcode).Contains(searchToken)) ||
                    Convert.ToString(x.Company).ToLower().Contains(searchToken) ||
                    Convert.ToString(x.Invoice_Number).ToLower().Contains(searchToken) ||
                    Convert.ToString(x.Vendor).ToLower().Contains(searchToken)
                );
            }

            //Fetch data from a sorted list
            if (pageable.Asc.HasValue)
            {
                // Display columns are applied only in this branch. Without a sort direction the
                // rows come back whole and in generation order.
                IEnumerable<Object> sortedList = GetSortedResult(pageable, list);

                // With no template, or an empty column list, the sorted rows are returned with
                // every field.
                if (template == null || template.DisplayColumns.Count == 0)
                {
                    return GetRecords<Object, T>(sortedList.AsEnumerable().AsQueryable(), pageable.Start, pageable.Limit);
                }

                //Fetch data from a sorted list, keeping only the display columns
                IList<T> dynamicList = new List<T>();

                foreach (dynamic row in sortedList)
                {
                    // ExpandoObject implements IDictionary<string, object>, which lets columns be
                    // copied by name.
                    IDictionary<string, Object> dictionaryRow = (IDictionary<string, Object>) row;
                    
                    dynamic trimmedObject = new System.Dynamic.ExpandoObject();
                    
                    IDictionary<string, object> dictionaryTrimmedObject = trimmedObject as IDictionary<string, object>;

                    //Keep only the display columns
                    foreach (var templateDisplayColumn in template.DisplayColumns)
                    {
                        // Column ids are matched case-sensitively against the field names, and
                        // unknown ids are skipped.
                        if (dictionaryRow.ContainsKey(templateDisplayColumn.Id))
                        {
                            //Set the property if it exists
                            dictionaryTrimmedObject.Add(templateDisplayColumn.Id, dictionaryRow[templateDisplayColumn.Id]);
                        }
                    }

                    //We must send 'id', it will be used for Default Properties call. The indexer
                    //keeps one 'id' when the display columns list it too.
                    dictionaryTrimmedObject["id"] = dictionaryRow["id"];

                    // The dynamic argument is bound at run time, so T must accept an
                    // ExpandoObject, as object does.
                    dynamicList.Add(trimmedObject);
                }
                // The cast to IQueryable<Object> relies on covariance, which holds only when T is
                // a reference type.
                return GetRecords<Object, T>((IQueryable<Object>) dynamicList.AsEnumerable().AsQueryable(), pageable.Start, pageable.Limit);
            }

            // Without a sort direction, the searched or full list is paged as it stands.
            return GetRecords<Object, T>(list.AsEnumerable().AsQueryable(), pageable.Start, pageable.Limit);
        }

        private static IEnumerable<Object> GetSortedResult(ModelsCommon.PageableModel pageable, IList<dynamic> searchedList)
        {
            // An empty or whitespace Sort keeps the searched order.
            if (string.IsNullOrWhiteSpace(pageable.Sort))
            {
                return searchedList;
            }

            IEnumerable<Object> list = searchedList;

            // Sort names must match exactly and case-sensitively; any other name leaves the order
            // unchanged.
            if (pageable.Sort.Equals("Barcode"))
            {
                // An Asc of false sorts descending. Barcode and Invoice_Number are ints, so they
                // order numerically.
                list = pageable.Asc.HasValue && pageable.Asc.Value
                    ? searchedList.OrderBy(p => p.Barcode)
                    : searchedList.OrderByDescending(p => p.Barcode);
            }
            else if (pageable.Sort.Equals("Company"))
            {
                // Company and Vendor are strings, so "Company 10" sorts before "Company 2".
                list = pageable.Asc.HasValue && pageable.Asc.Value
                    ? searchedList.OrderBy(p => p.Company)
                    : searchedList.OrderByDescending(p => p.Company);
            }
            else if (pageable.Sort.Equals("Vendor"))
            {
                list = pageable.Asc.HasValue && pageable.Asc.Value
                    ? searchedList.OrderBy(p => p.Vendor)
                    : searchedList.OrderByDescending(p => p.Vendor);
            }
            else if (pageable.Sort.Equals("Invoice_Number"))
            {
                list = pageable.Asc.HasValue && pageable.Asc.Value
                    ? searchedList.OrderBy(p => p.Invoice_Number)
                    : searchedList.OrderByDescending(p => p.Invoice_Number);
            }
            else if (pageable.Sort.Equals("id") )
            {
                list = pageable.Asc.HasValue && pageable.Asc.Value
                    ? searchedList.OrderBy(p => p.id)
                    : searchedList.OrderByDescending(p => p.id);
            }

            // OrderBy is deferred, so the ordering runs only when the caller enumerates the
            // result.
            return list;
        }
        #endregion
    }
}
