/*
 * Wraps a list of named document properties under a data property.
 */
using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Document
{
    public class DocumentDefaultPropertiesDto
    {
        public IList<DocumentPropertyDto> data { get; set; }
    }
}
