/*
 * Default properties of a document as an ordered list of name and untyped value pairs.
 */
using System.Collections.Generic;

namespace TalnoFen.Repositories.Models.Document
{
    public class DocumentProperty
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class DocumentDefaultPropertiesModel
    {
        public IList<DocumentProperty> Properties { get; set; }
    }
}
