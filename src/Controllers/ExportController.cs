/*
 * Export endpoints, hidden from the API explorer, that stream files from fixed paths under the web
 * root. ExportToXlsx and ExportToPdf both call GetFile with a constant path and MIME type. GetFile
 * opens a PhysicalFileProvider rooted at WebRootPath and wraps the file's read stream in a
 * FileStreamResult. GetExportCommands returns two command bar entries, Excel and PDF, built by
 * GetMockedItems, whose contentType values reuse the same MIME constants the export routes declare
 * in Produces.
 */
using System.Collections.Generic;
using System.IO;
using TalnoFen.Controllers.Models.Common;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.FileProviders;

namespace TalnoFen.Controllers
{
    [ApiExplorerSettings(IgnoreApi = true)]
    [Route("api/export")]
    public class ExportController : ControllerBase
    {
        /// <summary>
        /// Shared between the Produces attribute and the command item contentType, so the
        /// advertised and served types stay identical.
        /// </summary>
        private const string MimeXls = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
        private const string MimePdf = "application/pdf";

        /// <summary>
        /// Relative to the web root and built with the platform separator, so the xlsx path is
        /// "files/file.xlsx" on Linux and "files\file.xlsx" on Windows.
        /// </summary>
        private static readonly string FilePath = "files" + Path.DirectorySeparatorChar;
        private static readonly string FilePathXls = FilePath + "file.xlsx";
        private static readonly string FilePathPdf = FilePath + "file.pdf";
        private readonly IHostingEnvironment _hostingEnvironment;

        public ExportController(IHostingEnvironment hostingEnvironment)
        {
            _hostingEnvironment = hostingEnvironment;
        }

        [HttpGet("{id}/xlsx")]
        [Produces(MimeXls)]
        public IActionResult ExportToXlsx([FromQuery] string[] ids)
        {
            return GetFile(FilePathXls, MimeXls);

        }

        [HttpGet("{id}/pdf")]
        [Produces(MimePdf)]
        public IActionResult ExportToPdf([FromQuery] string[] ids)
        {
            return GetFile(FilePathPdf, MimePdf);

        }

        [HttpGet("{id}")]
        [Produces(MediaTypeNames.APPLICATION_JSON, Type = typeof(ExpenseReportCommandBarItemsDto))]
        public IActionResult GetExportCommands(int id)
        {
            return Ok(GetMockedItems(id));
        }

        private static ExpenseReportCommandBarItemsDto GetMockedItems(int templateId)
        {
            var commandBarItemsDto = new ExpenseReportCommandBarItemsDto();

            var items = new List<CommandBarItemDto>();
            // Keys embed the template id, so id 7 yields "xls.7" and "pdf.7". Both entries point
            // at the same "export" url command and differ only in type.
            var xlsCommand = new CommandBarItemDto()
            {
                key = $"xls.{templateId}",
                label = "Export to Excel",
                icon = "ExcelDocument",
                urlCommand = "export",
                contentType = MimeXls,
                fileType = "xlsx"
            };
            var pdfCommand = new CommandBarItemDto()
            {
                key = $"pdf.{templateId}",
                label = "Export to Pdf",
                icon = "PDF",
                urlCommand = "export",
                contentType = MimePdf,
                fileType = "pdf"
            };
            items.Add(xlsCommand);
            items.Add(pdfCommand);
            commandBarItemsDto.items = items;
            return commandBarItemsDto;
        }

        /// <summary>
        /// The path is resolved against WebRootPath by the provider. If no file exists there, the
        /// provider returns a not-found file info whose CreateReadStream throws, so the request
        /// fails instead of returning an empty body.
        /// </summary>
        private IActionResult GetFile(string path, string type)
        {
            using var provider = new PhysicalFileProvider(_hostingEnvironment.WebRootPath);
            var fileInfo = provider.GetFileInfo(path);
            var stream = fileInfo.CreateReadStream();

            // FileStreamResult disposes the stream after writing the response, so it is not
            // disposed here.
            return File(stream, type);
        }
    }
}
