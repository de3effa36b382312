using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.QuickButton;
using TalnoFen.Services;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace TalnoFen.Controllers
{
    /// <summary>
    /// Quick buttons use numeric ids, bound from the route as long for reads.
    /// </summary>
    [Route("api/quickbuttons")]
    public class QuickButtonController : AbstractBaseController
    {
        /// <summary>
        /// The service is injected by the container and is the only data access here.
        /// </summary>
        readonly IQuickButtonService _service;

        public QuickButtonController(IQuickButtonService service)
        {
            _service = service;
        }

        /// <summary>
        /// Gets all the QuickButtons
        /// </summary>
        /// <remarks>Requires admin privileges</remarks>
        /// <response code="200">QuickButtons found</response> 
        [HttpGet]
        [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(PagedDto<QuickButtonInfoDto>))]
        [SwaggerOperation(
            OperationId = "GetAllQuickButtons",
            Summary = "Gets all the QuickButtons",
            Description = "Requires admin privileges",
            Tags = new[] { "QuickButtons" }
        )]
        public IActionResult GetAllQuickButtons([FromQuery] PagingDto pagging)
        {
            // This returns the lighter info rows, not full QuickButtonDto objects, paged by the
            // query values.
            var qb = _service.GetAllQuickButtonsInfo(pagging);

            return Ok(qb);
        }

        /// <summary>
        /// Gets the Quick Button with the specific ID
        /// </summary>
        /// <remarks>Requires admin privileges</remarks>
        /// <response code="200">QuickButton found</response> 
        [HttpGet("{id}")]
        [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(QuickButtonDto))]
        [SwaggerOperation(
            OperationId = "GetQuickButtonById",
            Summary = "Gets the Quick Button with the specific ID",
            Description = "Requires admin privileges",
            Tags = new[] { "QuickButtons" }
        )]
        public IActionResult GetQuickButtonById(long id)
        {
            // A route id that is not numeric fails binding and leaves id at 0 before the service
            // is called.
            var qb = _service.GetById(id);

            // A null from the service becomes 404.
            if (qb == null) return NotFound();

            return Ok(qb);
        }

        /// <summary>
        /// Creates a New QuickButton
        /// </summary>
        /// <remarks>Requires admin privileges</remarks>
        /// <response code="200">QuickButton created</response> 
        [HttpPut]
        [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(QuickButtonDto))]
        [SwaggerOperation(
            OperationId = "CreateQuickButton",
            Summary = "Creates a New QuickButton",
            Description = "Requires admin privileges",
            Tags = new[] { "QuickButtons" }
        )]
        public IActionResult CreateQuickButton([FromBody] QuickButtonDto dto)
        {
            // Create always answers 200 with whatever the service returns.
            return Ok(_service.Create(dto));
        }

        /// <summary>
        /// Edits a QuickButton with a specific ID
        /// </summary>
        /// <remarks>Requires admin privileges</remarks>
        /// <response code="200">QuickButton edited</response> 
        [HttpPost("{id}")]
        [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(QuickButtonDto))]
        [SwaggerOperation(
            OperationId = "QuickButtonQuickButton",
            Summary = "Edits a QuickButton with a specific ID",
            Description = "Requires admin privileges",
            Tags = new[] { "QuickButtons" }
        )]
        public IActionResult EditQuickButton(int id, [FromBody] QuickButtonDto dto)
        {
            // The route id names the quick button to edit, whatever id the body carries.
            dto.id = id;
            QuickButtonDto qb = _service.Edit(dto);

            // A null from Edit is reported as 404.
            if (qb == null) return NotFound();

            return Ok(qb);
        }
    }
}
