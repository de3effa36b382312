/*
 * Holds the listing endpoint's templates in a public data field.
 */
using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Template
{
  public class GetAllTemplatesDto
  {
    public IList<TemplateInfoDto> data;

    public GetAllTemplatesDto()
    {

    }
  }
}
