/*
 * A menu with its commands; MenuMapper copies TextMode as it is to and from MenuDto.
 */
using System.Collections.Generic;

namespace TalnoFen.Repositories.Models.Menu
{
    public class MenuModel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public IList<MenuCommandModel> Items { get; set; }

        public bool TextMode { get; set; }
    }
}
