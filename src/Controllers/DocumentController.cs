/*
 * Read-only document endpoints under api/documents that pass requests to the injected document
 * service. The list endpoint reads paging from the query string and an optional JSON-encoded
 * search template from the properties parameter. It deserializes that template with
 * Newtonsoft.Json and hands both to the service. The default-properties endpoint turns a null
 * service result into a 404.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Document;
using TalnoFen.Controllers.Models.Template;
using TalnoFen.Services;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Swashbuckle.AspNetCore.Annotations;

namespace TalnoFen.Controllers
{
    [Route("api/documents")]
    public class DocumentController : AbstractBaseController
    {
        private readonly IDocumentService _service;

        public DocumentController(IDocumentService service)
        {
            _service = service;
        }

        [HttpGet]
        [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(PagedDto<object>))]
        [SwaggerOperation(
            Summary = "Gets all the Documents",
            Description = "Requires admin privileges",
            OperationId = "GetAllDocuments",
            Tags = new[] { "Documents" })]
        public IActionResult GetAllDocuments([FromQuery] PagingDto pagging,
            [FromQuery] string properties)
        {
            // Stays null when the properties query parameter is absent, so the service is called
            // with no search template. Malformed JSON makes DeserializeObject throw before the
            // service is reached.
            SearchTemplateDto deserialized = null;
            
            if (properties != null)
            {
                deserialized = JsonConvert.DeserializeObject<SearchTemplateDto>(properties);
            }
            
            var data = _service.GetDocuments(pagging, deserialized);
            return Ok(data);
        }
    
        [HttpGet("{id}/default")]
        [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(DocumentDefaultPropertiesDto))]
        [SwaggerOperation(
            Summary = "Gets the Default Properties for the document with the specified ID",
            Description = "Requires admin privileges",
            OperationId = "GetDefaultProperties",
            Tags = new[] { "Documents" })]
        public IActionResult GetDefaultProperties(int id)
        {
            // A null result means the service found no document for this id, and the check below
            // turns that into NotFound instead of an empty 200.
            var data = _service.GetDocumentDefaultProperties(id);

            if (data == null)
                return NotFound();

            return Ok(data);
        }
    }    
}
