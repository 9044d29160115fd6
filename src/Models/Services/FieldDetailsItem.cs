/*
 * A content item's field value in one language, as request and answer.
 */
namespace PELSALIA.Framework.Models.Services
{
    public class FieldDetailsItem
    {
        public string ContentId { get; set; }
        public string FieldName { get; set; }
        public string Lang { get; set; }
        public string Value { get; set; }
    }
}
