/*
 * Common base so that every controller deriving from it gets the ApiController attribute's
 * conventions.
 */
using Microsoft.AspNetCore.Mvc;

namespace TalnoFen.Controllers
{
    [ApiController]
    public abstract class AbstractBaseController : ControllerBase { }
}
