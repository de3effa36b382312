using System;
using TalnoFen.Controllers.Models.Common;
using TalnoFen.Controllers.Models.Menu;
using TalnoFen.Controllers.Models.Template;
using TalnoFen.Services;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Swashbuckle.AspNetCore.Annotations;

namespace TalnoFen.Controllers
{
  /// <summary>
  /// Routes with an {id} segment serve the edit form, and the same routes without it serve the new
  /// form.
  /// </summary>
  [Route("api/templates")]
  public class TemplateController : AbstractBaseController
  {
    /// <summary>
    /// The template service is injected and does all lookups and persistence.
    /// </summary>
    readonly ITemplateService _service;

    public TemplateController(ITemplateService service)
    {
      _service = service;
    }


    /// <summary>
    /// Gets all the Templates
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Template found</response>
    [HttpGet]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(GetAllTemplatesDto))]
    [SwaggerOperation(
      OperationId = "GetAllTemplates",
      Summary = "Gets all the Templates",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetAllTemplates()
    {
      // Templates are returned in one unpaged list wrapped in a data field.
      GetAllTemplatesDto dto = _service.GetAllTemplates();

      return Ok(dto);
    }
    
    /// <summary>
    /// Gets the Form data for the Search Template form
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Properties found</response>
    [HttpGet("{id}")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(GetTemplateDto))]
    [SwaggerOperation(
      OperationId = "GetTemplateFormData",
      Summary = "Gets the Form data for the Search Template form",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetTemplateFormData(int id)
    {
      // The result is returned without a null check, so an unknown id still answers 200.
      GetTemplateDto dto = _service.GetTemplateFormData(id);

      return Ok(dto);
    }

    /// <summary>
    /// Gets all the Properties for the Add Property UX
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Properties found</response>
    [HttpGet]
    [Route("properties/add")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(PagedDto<ItemOptionDto>))]
    [SwaggerOperation(
      OperationId = "GetPropertiesForNewTemplate",
      Summary = "Gets all the Properties for the Add Property UX",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetPropertiesForNewTemplate([FromQuery] PagingDto pagging, [FromQuery] string main, [FromQuery] string properties)
    {
      // Both filters stay null unless the client sends them, and the service receives null for an
      // absent filter.
      TemplateMainInfoDto mainDto = null;
      PropertiesInfoDto propertiesDto = null;

      // main arrives as a JSON string in the query, not as bound fields, so it is parsed here by
      // hand.
      if (main != null)
      {
        // Malformed JSON makes JsonConvert throw, and the request then fails before the service
        // runs.
        mainDto = JsonConvert.DeserializeObject<TemplateMainInfoDto>(main);
      }

      if (properties != null)
      {
        // The properties filter is parsed the same way; JSON that is not valid throws here.
        propertiesDto = JsonConvert.DeserializeObject<PropertiesInfoDto>(properties);
      }

      // The parsed main and property selections let the service decide which properties can still
      // be added.
      var dtoList = _service.GetPropertiesForNewTemplate(mainDto, propertiesDto, pagging);

      return Ok(dtoList);
    }

    /// <summary>
    /// Gets all the Properties for the Add Property UX, to present in the Template Edit form, for the template with the specified ID
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Properties found</response>
    [HttpGet("{id}/properties/add")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(PagedDto<ItemOptionDto>))]
    [SwaggerOperation(
      OperationId = "GetPropertiesForEditTemplate",
      Summary = "Gets all the Properties for the Add Property UX, to present in the Template Edit form, for the template with the specified ID",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetPropertiesForEditTemplate(int id, [FromQuery] PagingDto pagging, [FromQuery] string main, [FromQuery] string properties)
    {
      // These parse the same JSON query filters as the new-template variant, plus the template id.
      TemplateMainInfoDto mainDto = null;
      PropertiesInfoDto propertiesDto = null;

      if (main != null)
      {
        // Invalid JSON in main throws from JsonConvert.
        mainDto = JsonConvert.DeserializeObject<TemplateMainInfoDto>(main);
      }

      if (properties != null)
      {
        // Invalid JSON in properties throws from JsonConvert.
        propertiesDto = JsonConvert.DeserializeObject<PropertiesInfoDto>(properties);
      }

      // The template id is passed so the service can take the template's existing properties into
      // account.
      var dtoList = _service.GetPropertiesForEditTemplate(mainDto, propertiesDto, id, pagging);

      return Ok(dtoList);
    }

    /// <summary>
    /// Gets all the Properties for the Display Results UX
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Properties found</response>
    [HttpGet]
    [Route("display")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(PagedDto<TemplateDisplayColumnDto>))]
    [SwaggerOperation(
      OperationId = "GetDisplay",
      Summary = "Gets all the Properties for the Display Results UX",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetDisplayProperties([FromQuery] PagingDto pagging)
    {
      // The display columns offered for a new template, paged by the query values.
      var dtoList = _service.GetDisplayProperties(pagging);

      return Ok(dtoList);
    }

    /// <summary>
    /// Gets all the Properties for the Display Results UX, to the template with the specific ID
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Properties found</response>
    [HttpGet("{id}/display")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(PagedDto<TemplateDisplayColumnDto>))]
    [SwaggerOperation(
      OperationId = "GetDisplayPropertiesForEdit",
      Summary = "Gets all the Properties for the Display Results UX, to the template with the specific ID",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetDisplayPropertiesForEdit(int id, [FromQuery] PagingDto pagging)
    {
      // The same columns for an existing template; the id lets the service mark that template's
      // choices.
      var dtoList = _service.GetDisplayForEditProperties(id, pagging);

      return Ok(dtoList);
    }

    /// <summary>
    /// Gets the Main fields to present in the Template New form
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Properties found</response>
    [HttpGet]
    [Route("main")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(GetMainFieldsForNewTemplateDto))]
    [SwaggerOperation(
      OperationId = "GetMainFieldsForNewTemplate",
      Summary = "Gets the Main fields to present in the Template New form",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetMainFieldsForNewTemplate()
    {
      // The main fields for a new template come unpaged, wrapped in data.
      GetMainFieldsForNewTemplateDto dto = _service.GetMainFieldsForNewTemplate();

      return Ok(dto);
    }
    
    /// <summary>
    /// Gets the Main fields to present in the Template Edit form, for the template with the specified ID
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Properties found</response>
    [HttpGet("{id}/main")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(GetMainFieldsForEditTemplateDto))]
    [SwaggerOperation(
      OperationId = "GetMainFieldsForEditTemplate",
      Summary = "Gets the Main fields to present in the Template Edit form, for the template with the specified ID",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetMainFieldsForEditTemplate(int id)
    {
      // No null check, so the service's result for an unknown id is returned with 200.
      GetMainFieldsForEditTemplateDto dto = _service.GetMainFieldsForEditTemplate(id);

      return Ok(dto);
    }

    /// <summary>
    /// Gets the Main fields of a Dependent Main Property
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    [HttpGet]
    [Route("main/dependent/{parentId}/{childId}")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(GetMainFieldDependentValuesDto))]
    [SwaggerOperation(
      OperationId = "GetMainFieldDependentValues",
      Summary = "Gets the Main fields of a Dependent Main Property",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetMainFieldDependentValues(int parentId, int childId, [FromQuery] int[] ids)
    {
      // ids repeats in the query (ids=1&ids=2); if none are sent, the binder supplies an empty
      // array.
      GetMainFieldDependentValuesDto dto = _service.GetMainFieldDependentValues(parentId, childId, ids);

      return Ok(dto);
    }
    
    /// <summary>
    /// Gets the Properties fields to present in the Template Edit form, for the template with the specified ID
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Properties found</response>
    [HttpGet("{id}/properties")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(GetPropertiesFieldsForEditTemplateDto))]
    [SwaggerOperation(
      OperationId = "GetPropertiesFieldsForEditTemplate",
      Summary = "Gets the Properties fields to present in the Template Edit form, for the template with the specified ID",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetPropertiesFieldsForEditTemplate(int id)
    {
      // The property fields already on this template, for the edit form.
      GetPropertiesFieldsForEditTemplateDto dto = _service.GetPropertiesFieldsForEditTemplate(id);

      return Ok(dto);
    }

    /// <summary>
    /// Gets the Menu for the Template with the specified ID
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Menu found</response>
    [HttpGet("{id}/menu")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(MenuDto))]
    [SwaggerOperation(
      OperationId = "GetMenu",
      Summary = "Gets the Menu for the Template with the specified ID",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetMenu(int id)
    {
      // The menu linked to a template; a null result becomes 404.
      var dto = _service.GetMenu(id);

      if (dto == null) return NotFound();

      return Ok(dto);
    }

    /// <summary>
    /// Gets the Properties details for a List of ids
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Properties found</response>
    [HttpGet("properties/details")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(GetPropertiesDetailsDto))]
    [SwaggerOperation(
      OperationId = "GetPropertiesDetailsForNewTemplate",
      Summary = "Gets the Properties details for a List of ids",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetPropertiesDetailsForNewTemplate([FromQuery] string main, [FromQuery] string properties)
    {
      // An absent filter stays null; the JSON filters are parsed as on the add-property routes.
      TemplateMainInfoDto mainDto = null;
      PropertiesInfoDto propertiesDto = null;

      if (main != null)
      {
        // Malformed JSON throws here, before the service is called.
        mainDto = JsonConvert.DeserializeObject<TemplateMainInfoDto>(main);
      }

      if (properties != null)
      {
        // Malformed JSON throws here too.
        propertiesDto = JsonConvert.DeserializeObject<PropertiesInfoDto>(properties);
      }

      // Returns full field details for the selected main and property ids.
      GetPropertiesDetailsDto dto = _service.GetPropertiesDetailsForNewTemplate(mainDto, propertiesDto);

      return Ok(dto);
    }

    /// <summary>
    /// Gets the Properties details for a List of ids, for the template with the specified ID
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Properties found</response>
    [HttpGet("{id}/properties/details")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(GetPropertiesDetailsDto))]
    [SwaggerOperation(
      OperationId = "GetPropertiesDetailsForEditTemplate",
      Summary = "Gets the Properties details for a List of ids, for the template with the specified ID",
      Description = "Requires admin privileges",
      Tags = new[] { "Templates" }
    )]
    public IActionResult GetPropertiesDetailsForEditTemplate(int id, [FromQuery] string main, [FromQuery] string properties)
    {
      // The same JSON query parsing as the new-template details route.
      TemplateMainInfoDto mainDto = null;
      PropertiesInfoDto propertiesDto = null;

      if (main != null)
      {
        // JsonConvert throws on malformed main.
        mainDto = JsonConvert.DeserializeObject<TemplateMainInfoDto>(main);
      }

      if (properties != null)
      {
        // JsonConvert throws on malformed properties.
        propertiesDto = JsonConvert.DeserializeObject<PropertiesInfoDto>(properties);
      }

      // The template id lets the service resolve the details against the existing template.
      GetPropertiesDetailsDto dto = _service.GetPropertiesDetailsForEditTemplate(mainDto, propertiesDto, id);

      return Ok(dto);
    }

    /// <summary>
    /// Creates a New Template
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Template created</response> 
    [HttpPut]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(TemplateDto))]
    [SwaggerOperation(
        OperationId = "CreateTemplate",
        Summary = "Creates a New Template",
        Description = "Requires admin privileges",
        Tags = new[] { "Templates" }
    )]
    public IActionResult CreateTemplate([FromBody] NewTemplateDto template)
    {
      // Always 200 with the service result; no null check.
      return Ok(_service.Create(template));
    }

    /// <summary>
    /// Edits a Template with a specific ID
    /// </summary>
    /// <remarks>Requires admin privileges</remarks>
    /// <response code="200">Template edited</response> 
    [HttpPost("{id}")]
    [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(TemplateDto))]
    [SwaggerOperation(
        OperationId = "EditTemplate",
        Summary = "Edits a Template with a specific ID",
        Description = "Requires admin privileges",
        Tags = new[] { "Templates" }
    )]
    public IActionResult EditTemplate(int id, [FromBody] EditTemplateDto template)
    {
      // The route id names the template to edit, whatever id the body carries.
      template.id = id;
      TemplateDto temp = _service.Edit(template);

      // A null from Edit is reported as 404.
      if (temp == null) return NotFound();

      return Ok(temp);
    }
  }
}
