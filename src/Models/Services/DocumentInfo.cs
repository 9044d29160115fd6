/*
 * Body for creating a document: its name and the issue's id.
 */
namespace PELSALIA.Framework.Models.Services
{
    public class DocumentInfo
    {
        public string Name { get; set; }
        public int IssueId { get; set; }
    }
}
