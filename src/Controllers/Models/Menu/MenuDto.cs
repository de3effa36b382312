/*
 * Describes a menu by string id, name and description, with its list of commands and a boolean
 * textMode flag.
 */
using System.Collections.Generic;

namespace TalnoFen.Controllers.Models.Menu
{
    public class MenuDto
    {
        public string id { get; set; }

        public string name { get; set; }

        public string description { get; set; }

        public IList<MenuCommandDto> items { get; set; }

        public bool textMode { get; set; }
    }
}
