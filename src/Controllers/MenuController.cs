/*
 * Handles menu listing, lookup, creation and editing under api/menus by passing each request to
 * the injected menu service and returning its result. The service is the only state the controller
 * holds. Lookup and edit turn a null service result into a 404. Listing and creation return the
 * service result with Ok and no null check.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Menu;
using TalnoFen.Services;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace TalnoFen.Controllers
{
    [Route("api/menus")]
    public class MenuController : AbstractBaseController
    {
        /// <summary>
        /// Set once by the constructor and used by every action; the controller does no data work
        /// of its own.
        /// </summary>
        readonly IMenuService _service;

        /// <summary>
        /// The service comes in through constructor injection, so an IMenuService must be
        /// registered for this controller to be built.
        /// </summary>
        public MenuController(IMenuService service)
        {
            _service = service;
        }

        /// <summary>
        /// Gets all the Menus
        /// </summary>
        /// <remarks>Requires admin privileges</remarks>
        /// <response code="200">Menus found</response> 
        [HttpGet]
        [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(PagedDto<MenuDto>))]
        [SwaggerOperation(
            OperationId = "GetAllMenus",
            Summary = "Gets all the Menus",
            Description = "Requires admin privileges",
            Tags = new[] { "Menus" }
        )]
        public IActionResult GetAllMenus([FromQuery] PagingDto pagging)
        {
            // Paging values are bound from the query string and passed on unchanged; any paging is
            // applied by the service, not here.
            var menus = _service.GetAllMenus(pagging);

            return Ok(menus);
        }

        /// <summary>
        /// Gets the Menu with the specified ID
        /// </summary>
        /// <remarks>Requires admin privileges</remarks>
        /// <response code="200">Menu found</response> 
        [HttpGet("{id}")]
        [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(MenuDto))]
        [SwaggerOperation(
            OperationId = "GetMenu",
            Summary = "Gets the Menu with the specified ID",
            Description = "Requires admin privileges",
            Tags = new[] { "Menus" }
        )]
        public IActionResult GetMenu(string id)
        {
            // The route id stays a string, with no parsing or format check before the service
            // receives it.
            var menu = _service.GetMenu(id);

            // A null from the service becomes a 404 with no body.
            if (menu == null) return NotFound();

            return Ok(menu);
        }

        /// <summary>
        /// Creates a New menu
        /// </summary>
        /// <remarks>Requires admin privileges</remarks>
        /// <response code="200">Menu created</response> 
        [HttpPut]
        [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(MenuDto))]
        [SwaggerOperation(
            OperationId = "CreateMenu",
            Summary = "Creates a New menu",
            Description = "Requires admin privileges",
            Tags = new[] { "Menus" }
        )]
        public IActionResult CreateMenu([FromBody] MenuDto dto)
        {
            // Creation has no not-found path; the service result goes straight to Ok.
            return Ok(_service.Create(dto));
        }

        /// <summary>
        /// Edits a Menu with a specific ID
        /// </summary>
        /// <remarks>Requires admin privileges</remarks>
        /// <response code="200">Menu edited</response> 
        [HttpPost]
        [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(MenuDto))]
        [SwaggerOperation(
            OperationId = "EditMenu",
            Summary = "Edits a Menu with a specific ID",
            Description = "Requires admin privileges",
            Tags = new[] { "Menus" }
        )]
        public IActionResult EditMenu([FromBody] MenuDto dto)
        {
            // There is no route id on this action, so the menu to edit is identified only by the
            // request body.
            MenuDto menu = _service.Edit(dto);

            if (menu == null) return NotFound();

            return Ok(menu);
        }
    }
}
