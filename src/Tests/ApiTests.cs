/*
 * Drives the whole web program in memory through WebApplicationFactory and checks each HTTP
 * endpoint by its status and JSON reply. One factory serves every test in the class, and each test
 * takes its own client from it in the constructor. Helpers turn objects into escaped JSON query
 * values or JSON bodies, check for 200 before parsing, and read one member from each item of a
 * page's data array. The tests that send PUT or POST run against the same host as the read-only
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TalnoFen.Tests
{
    /// <summary>
    /// One test a job, through the whole program as Program.cs joins it.
    /// </summary>
    public class ApiTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly HttpClient _client;
        private readonly string _webRoot;

        /// <summary>
        /// xUnit builds a new instance for each test but hands every instance the same class
        /// fixture, so each test gets a fresh client against one shared in-memory server.
        /// </summary>
        public ApiTests(WebApplicationFactory<Program> factory)
        {
            _client = factory.CreateClient();
            // The web root comes from the running host, so the download test reads the same files
            // the server is expected to return.
            _webRoot = factory.Services.GetRequiredService<IWebHostEnvironment>().WebRootPath;
        }

        /// <summary>
        /// Serializes a value to JSON and escapes it for a query string, so an object such as
        /// Properties can travel as the properties parameter.
        /// </summary>
        private static string Query(object value) => Uri.EscapeDataString(JsonConvert.SerializeObject(value));

        /// <summary>
        /// Asserts 200 first, so a failed request is reported by its status code rather than as a
        /// parse error on an error body.
        /// </summary>
        private static async Task<JToken> Json(HttpResponseMessage response)
        {
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JToken.Parse(await response.Content.ReadAsStringAsync());
        }

        private async Task<JToken> Get(string url) => await Json(await _client.GetAsync(url));

        /// <summary>
        /// Sends the body as UTF-8 JSON with the application/json content type, which is how the
        /// create and edit tests call the API.
        /// </summary>
        private Task<HttpResponseMessage> Send(HttpMethod method, string url, object body) =>
            _client.SendAsync(new HttpRequestMessage(method, url)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            });

        /// <summary>
        /// Takes the request task unawaited, so callers pass the call itself, and checks only that
        /// the status is 404.
        /// </summary>
        private async Task AssertNotFound(Task<HttpResponseMessage> response) =>
            Assert.Equal(HttpStatusCode.NotFound, (await response).StatusCode);

        /// <summary>
        /// Reads one member, text unless another is named, from every item of the data array; a
        /// reply without data throws here.
        /// </summary>
        private static string[] Texts(JToken page, string member = "text") =>
            page["data"].Select(item => (string)item[member]).ToArray();

        /// <summary>
        /// One chosen property, id 1 with the value Company, sent as the properties query by the
        /// add and details tests.
        /// </summary>
        private static readonly object Properties = new { details = new[] { new { id = 1, value = "Company" } } };

        /// <summary>
        /// A full template with id 4, one main field, one Company lookup property and one display
        /// column; the create and edit tests send it unchanged.
        /// </summary>
        private static readonly object Template = new
        {
            id = 4,
            name = "Receipts",
            menuId = "ExportMenu",
            main = new[] { new { id = 1, name = "Search In", values = new[] { new { id = 1, value = "BrarovelExpense", selected = true } } } },
            properties = new[]
            {
                new
                {
                    id = 2, name = "Company", isSystemField = false,
                    propertyType = new { id = 1, value = "lookup", selected = true },
                    operations = new[] { new { id = 1, value = "Equals", selected = true } },
                    values = new[] { new { id = 1, value = "Fabrikam, Inc", selected = true } }
                }
            },
            displayProperties = new[] { new { key = "Company", text = "Company" } }
        };

        [Fact]
        public async Task Documents_AreSearchedSortedPagedAndTrimmedToTheDisplayColumns()
        {
            // With empty main and property lists only the text query filters, and the single
            // display column decides which members each row keeps.
            var template = new { main = new object[0], properties = new object[0], displayColumns = new[] { new { key = "Company" } } };
            // Company%201 is the escaped text Company 1; rows are sorted by id descending and
            // served three per page, starting at 1.
            var page = await Get($"api/documents?q=Company%201&_sort=id&_order=desc&_start=1&_limit=3&properties={Query(template)}");

            // Eleven matches at three per page give 4 pages, because 11/3 rounds up, with 2 rows
            // on the last page.
            Assert.Equal(11, (int)page["recordsTotal"]);
            Assert.Equal(4, (int)page["totalPages"]);
            Assert.Equal(new[] { 19, 18, 17 }, page["data"].Select(row => (int)row["id"]));
            // Each row keeps only the requested Company column plus id, in that order, even though
            // id was not requested.
            Assert.Equal(new[] { "Company", "id" }, ((JObject)page["data"][0]).Properties().Select(p => p.Name));

            var idColumn = new { main = new object[0], properties = new object[0], displayColumns = new[] { new { key = "id" } } };
            var idPage = await Get($"api/documents?_limit=2&properties={Query(idColumn)}");
            // When id is itself the display column, the row holds it only once.
            Assert.Equal(new[] { "id" }, ((JObject)idPage["data"][0]).Properties().Select(p => p.Name));
        }

        [Fact]
        public async Task DocumentDefaultProperties_AreFoundByIdAndUnknownIdsAreNotFound()
        {
            var properties = await Get("api/documents/3/default");

            Assert.Equal("File_3.png", (string)properties["data"][0]["value"]);
            await AssertNotFound(_client.GetAsync("api/documents/999/default"));
        }

        [Fact]
        public async Task ExportCommands_CarryTheTemplateId()
        {
            var commands = await Get("api/export/7");

            // Each command key is the format joined to the template id by a dot, so template 7
            // gives xls.7 and pdf.7.
            Assert.Equal(new[] { "xls.7", "pdf.7" }, commands["items"].Select(item => (string)item["key"]));
        }

        [Theory]
        [InlineData("xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")]
        [InlineData("pdf", "application/pdf")]
        public async Task ExportFiles_AreDownloaded(string type, string contentType)
        {
            var response = await _client.GetAsync($"api/export/1/{type}?ids=1");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal(contentType, response.Content.Headers.ContentType.MediaType);
            // The download must match the file on disk byte for byte; the route's type names both
            // the file extension and the expected content type.
            Assert.Equal(File.ReadAllBytes(Path.Combine(_webRoot, "files", "file." + type)), await response.Content.ReadAsByteArrayAsync());
        }

        [Fact]
        public async Task Menus_AreSearchedAndFoundById()
        {
            // The upper-case EXPORT still finds ExportMenu, so the menu search ignores case.
            var page = await Get("api/menus?q=EXPORT");
            var menu = await Get("api/menus/DefaultMenu");

            Assert.Equal(new[] { "ExportMenu" }, Texts(page, "id"));
            Assert.Equal(3, menu["items"].Count());
            await AssertNotFound(_client.GetAsync("api/menus/Unknown"));
        }

        [Fact]
        public async Task Menus_AreCreatedAndEdited()
        {
            var menu = new { id = "NewMenu", name = "New Menu", description = "d", items = new[] { new { id = "EditDocument", name = "Edit Document", icon = "Edit" } }, textMode = true };

            var created = await Json(await Send(HttpMethod.Put, "api/menus", menu));
            // The same body goes to PUT, which creates, and then to POST, which edits; both
            // replies echo the menu.
            var edited = await Json(await Send(HttpMethod.Post, "api/menus", menu));

            Assert.Equal("New Menu", (string)created["name"]);
            Assert.Equal("EditDocument", (string)edited["items"][0]["id"]);
        }

        [Fact]
        public async Task FieldProperties_AreSearchedAndSorted()
        {
            // RE matches Required and Read Only. Descending order puts Required first because q
            // sorts after a at the fourth letter.
            var page = await Get("api/properties?q=RE&_sort=desc");

            Assert.Equal(new[] { "Required", "Read Only" }, Texts(page));
        }

        [Fact]
        public async Task Operators_AreListedWhole()
        {
            var operators = await Get("api/properties/operators");

            // Operators come back as a bare array of 8, not as a page with data.
            Assert.Equal(8, operators.Count());
            Assert.Equal("Equals", (string)operators[0]["text"]);
        }

        [Fact]
        public async Task QuickButtons_AreListedAndFoundById()
        {
            var page = await Get("api/quickbuttons");
            var button = await Get("api/quickbuttons/1");

            Assert.Equal(new[] { "Invoices", "Documents" }, Texts(page, "name"));
            Assert.Equal("Search", (string)button["icon"]);
            await AssertNotFound(_client.GetAsync("api/quickbuttons/99"));
        }

        [Fact]
        public async Task QuickButtons_AreCreatedAndEdited()
        {
            var created = await Json(await Send(HttpMethod.Put, "api/quickbuttons", new { id = 5, name = "Receipts", template = 1, icon = "Add" }));
            // The test expects the edit reply to carry the name Documents rather than the Changed
            // it sent, and an edit of the missing id 99 to give 404.
            var edited = await Json(await Send(HttpMethod.Post, "api/quickbuttons/2", new { name = "Changed", template = 1, icon = "Add" }));

            Assert.Equal("Receipts", (string)created["name"]);
            Assert.Equal("Documents", (string)edited["name"]);
            await AssertNotFound(Send(HttpMethod.Post, "api/quickbuttons/99", new { id = 1, name = "None" }));
        }

        [Fact]
        public async Task Templates_AreListed()
        {
            var templates = await Get("api/templates");

            Assert.Equal("Invoices Search", (string)templates["data"][0]["name"]);
        }

        [Fact]
        public async Task TemplateFormData_ListsPropertiesInDisplayOrder()
        {
            var form = await Get("api/templates/3");

            Assert.Equal("Invoices Search 3", (string)form["name"]);
            // Property names come back in alphabetical order, and this template has 4 display
            // columns.
            Assert.Equal(new[] { "Barcode", "Company", "Creation Date", "Invoice Number", "Purchase Amount" }, Texts(form, "name"));
            Assert.Equal(4, form["displayColumns"].Count());
        }

        [Fact]
        public async Task MainFields_AreSelectedOnlyWhenEditing()
        {
            var newFields = await Get("api/templates/main");
            var editFields = await Get("api/templates/2/main");

            // The second main field's first value is unselected for a new template and selected
            // when template 2 is loaded; the reply also carries that id.
            Assert.False((bool)newFields["data"][1]["values"][0]["selected"]);
            Assert.True((bool)editFields["data"][1]["values"][0]["selected"]);
            Assert.Equal(2, (int)editFields["id"]);
        }

        [Fact]
        public async Task DependentValues_FollowTheFirstId()
        {
            var values = await Get("api/templates/main/dependent/1/2?ids=2&ids=1");

            // The ids arrive as 2 then 1, and the values are expected to follow the first of them.
            Assert.Equal(new[] { "Invoices", "Invoices Brarovel" }, Texts(values));
        }

        [Fact]
        public async Task PropertiesToAdd_LeaveOutTheChosenOnes()
        {
            var newPage = await Get($"api/templates/properties/add?properties={Query(Properties)}");
            var editPage = await Get($"api/templates/1/properties/add?properties={Query(Properties)}");

            // Without a template, the chosen Company is left out and Barcode is offered; for
            // template 1 the test expects the opposite.
            Assert.DoesNotContain("Company", Texts(newPage));
            Assert.Contains("Barcode", Texts(newPage));
            Assert.Contains("Company", Texts(editPage));
            Assert.DoesNotContain("Barcode", Texts(editPage));
        }

        [Fact]
        public async Task DisplayProperties_AreSearchedWhateverTheCase()
        {
            var newPage = await Get("api/templates/display?q=Inv");
            var editPage = await Get("api/templates/1/display?_limit=3");

            Assert.Equal(new[] { "Invoice Number", "Invoice Date" }, Texts(newPage));
            Assert.Equal(8, (int)editPage["recordsTotal"]);
            // Keys use underscores where texts use spaces, as Creation_Date shows, and the first
            // three of 8 records come back.
            Assert.Equal(new[] { "Barcode", "Company", "Creation_Date" }, Texts(editPage, "key"));
        }

        [Fact]
        public async Task PropertyDetails_AreFoundByNameWhenNewAndByIdWhenEditing()
        {
            var newDetails = await Get($"api/templates/properties/details?properties={Query(Properties)}");
            var editDetails = await Get($"api/templates/1/properties/details?properties={Query(Properties)}");

            Assert.Equal("Company", (string)newDetails["data"][0]["name"]);
            // A new template finds details by name, so Company comes back with id 0; template 1
            // instead starts with Barcode.
            Assert.Equal(0, (int)newDetails["data"][0]["id"]);
            Assert.Equal("Barcode", (string)editDetails["data"][0]["name"]);
        }

        [Fact]
        public async Task TemplateProperties_AreListedInDisplayOrder()
        {
            var fields = await Get("api/templates/5/properties");

            Assert.Equal(5, (int)fields["id"]);
            Assert.Equal(new[] { "Barcode", "Company", "Creation Date", "Invoice Number", "Purchase Amount" }, Texts(fields, "name"));
        }

        [Fact]
        public async Task TemplateMenu_IsTheExportMenu()
        {
            var menu = await Get("api/templates/1/menu");

            Assert.Equal("ExportMenu", (string)menu["id"]);
        }

        [Fact]
        public async Task Templates_AreCreatedAndEdited()
        {
            var created = await Json(await Send(HttpMethod.Put, "api/templates", Template));
            var edited = await Json(await Send(HttpMethod.Post, "api/templates/4", Template));

            // Creating is expected to answer with id 1 although the body carries 4, while editing
            // keeps the route's 4 and the sent name.
            Assert.Equal(1, (int)created["id"]);
            Assert.Equal(4, (int)edited["id"]);
            Assert.Equal("Receipts", (string)edited["name"]);
        }

        [Fact]
        public async Task Swagger_DescribesTheApi()
        {
            var document = await Get("swagger/v1/swagger.json");
            var ui = await _client.GetAsync("swagger/index.html");

            // The generated document must list the template menu route, and the UI page must load
            // with 200.
            Assert.NotNull(document["paths"]["/api/templates/{id}/menu"]);
            Assert.Equal(HttpStatusCode.OK, ui.StatusCode);
        }
    }
}
