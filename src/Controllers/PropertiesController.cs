/*
 * Serves read-only lists of field properties and operators under api/properties. Each request is
 * forwarded to the injected properties service, and its result is returned with Ok. Neither action
 * checks for a null or empty result, and the controller keeps no state beyond the service.
 */
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Services;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace TalnoFen.Controllers
{
  [Route("api/properties")]
  public class PropertiesController : AbstractBaseController
  {
    /// <summary>
    /// Set only by the constructor and shared by both actions.
    /// </summary>
    readonly IPropertiesService _service;

    public PropertiesController(IPropertiesService service)
    {
      _service = service;
    }


    /// <summary>
    /// Gets all the Field Properties
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Properties found</response>
    [HttpGet]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(PagedDto<ItemOptionDto>))]
    [SwaggerOperation(
          OperationId = "GetAllFieldProperties",
          Summary = "Gets all the Field Properties",
          Description = "Requires admin privileges",
          Tags = new[] { "Properties" }
      )]
    public IActionResult GetAllFieldProperties([FromQuery] PagingDto pagging)
    {
      // Query-string paging values go to the service unchanged, so this list is paged, unlike the
      // operators list.
      var properties = _service.GetAllFieldProperties(pagging);

      return Ok(properties);
    }

    /// <summary>
    /// Gets all the Operators
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Operators found</response>
    [HttpGet]
    [Route("operators")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(System.Collections.Generic.IList<ItemOptionDto>))]
    [SwaggerOperation(
          OperationId = "GetAllOperators",
          Summary = "Gets all the Operators",
          Description = "Requires admin privileges",
          Tags = new[] { "Properties" }
      )]
    public IActionResult GetAllOperators()
    {
      // Operators take no paging or filter input, so one call returns the whole list.
      var operators = _service.GetAllOperators();

      return Ok(operators);
    }


  }
}
