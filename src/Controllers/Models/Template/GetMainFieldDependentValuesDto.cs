/*
 * Holds the option list returned for a dependent main field.
 */
using System.Collections.Generic;
using TalnoFen.Controllers.Models.Common;

namespace TalnoFen.Controllers.Models.Template
{
  public class GetMainFieldDependentValuesDto
  {
    public IList<ItemOptionDto> data;
  }
}
