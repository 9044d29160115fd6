/*
 * Reads and writes content item fields per language. Reads go through ReadContent, which checks
 * the Read right, the id and the enabled language in that order. Writes check the Edit right, then
 * the item, language and field, before changing values and saving through the site. Each save
 * raises the item's version. Answers use the shared item shape, extended with fields, children or
 * image resources.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Xml.Linq;
using PELSALIA.Framework.Cms;
using PELSALIA.Framework.Common;
using PELSALIA.Framework.Models.Services;
using PELSALIA.Framework.ServiceInterfaces;

namespace PELSALIA.Framework.Services
{
    public class InDesignContentsController : InDesignApiController, IInDesignContentsService
    {
        [HttpPost]
        public HttpResponseMessage GetUpdatedFieldStates(FieldDetailsItem[] fieldsIn)
        {
            Check(fieldsIn != null, HttpStatusCode.BadRequest, MessageContants.FIELD_LIST_NULL_MSG);
            // Each entry is checked and read on its own; the first failing entry ends the call
            // with its error, so no partial list is returned.
            var fields = fieldsIn.Select(field => CurrentField(field, MessageContants.LANG_ON_SITE_DISABLE_MSG)).ToList();
            return Request.CreateResponse(HttpStatusCode.OK, fields);
        }

        [HttpPost]
        public HttpResponseMessage GetChangedFields(FieldDetailsItem[] needCheckedFields)
        {
            Check(needCheckedFields != null, HttpStatusCode.BadRequest, MessageContants.CHECKED_FIELD_LIST_NULL_MSG);
            var fields = needCheckedFields.Select(field => CurrentField(field, MessageContants.CANNOT_COMPARE_DATA_CHANGE_CAUSE_LANG_DISABLE_MSG)).ToList();
            // The list keeps the input order, so index i pairs each stored field with the one
            // sent. Only fields whose stored value differs are returned, carrying the stored
            // value. Example: sent "A" and stored "B" gives one entry with "B".
            return Request.CreateResponse(HttpStatusCode.OK, fields.Where((field, i) => field.Value != needCheckedFields[i].Value));
        }

        public HttpResponseMessage UpdateFields(FieldDetailsItem[] needUpdatedFields)
        {
            Check(User.IsInRole("Edit"), HttpStatusCode.Forbidden, MessageContants.NOT_HAVE_PERMISSION_UPDATE_FIELD_MSG, Site.Id);
            Check(needUpdatedFields != null, HttpStatusCode.BadRequest, MessageContants.FIELD_LIST_NULL_MSG);
            // ToList runs every check (id, language, field) for all entries before any value is
            // written, so one bad entry rejects the whole list with nothing changed.
            var items = needUpdatedFields.Select(field => WithField(InLanguage(Content(field.ContentId), field.Lang, MessageContants.CANNOT_UPDATE_DATA_CHANGE_CAUSE_LANG_DISABLE_MSG), field.FieldName)).ToList();
            for (var i = 0; i < items.Count; i++)
            {
                // Sets the value for that language inside the field, adding the language entry
                // when the field had none.
                items[i].Fields[needUpdatedFields[i].FieldName][needUpdatedFields[i].Lang] = needUpdatedFields[i].Value;
            }
            // Several entries on one item yield the same object, so Distinct saves it once.
            // Example: two fields on item 5 and one on item 7 give two saves, each raising that
            // item's version by one.
            var saved = items.Distinct().ToList();
            saved.ForEach(Site.Save);
            return Request.CreateResponse(HttpStatusCode.OK, saved.Select(Shape));
        }

        public HttpResponseMessage GetFieldDetails(string contentId, string lang)
        {
            // Returns every field of the item in that language; a field without a value in it
            // comes back with a null Value.
            return Request.CreateResponse(HttpStatusCode.OK, Fields(ReadContent(contentId, lang), lang));
        }

        public HttpResponseMessage GetContentDataAndResources(string contentId, string lang)
        {
            var item = ReadContent(contentId, lang);
            // Resources are the item's direct children of image type only; deeper descendants are
            // left out.
            var resources = Site.GetChildren(item.Id).Where(child => child.Type == InDesignMediaItemType.Image).Select(Shape);
            return Request.CreateResponse(HttpStatusCode.OK, new { Fields = Fields(item, lang), Resources = resources });
        }

        public HttpResponseMessage GetContentTree(string rootContentId, string lang)
        {
            // The language is checked for the root alone; the tree itself carries no field values.
            return Request.CreateResponse(HttpStatusCode.OK, Tree(ReadContent(rootContentId, lang)));
        }

        public HttpResponseMessage UpdateContentData(string contentId)
        {
            Check(User.IsInRole("Edit"), HttpStatusCode.Forbidden, MessageContants.NOT_HAVE_PERMISSION_UPDATE_CONTENT_DATA_MSG, Site.Id);
            // The body is XML: the root's lang attribute picks the language, and each child
            // element names a field by its local name and holds its new text.
            var xml = Request.Content.ReadAsStringAsync().Result;
            Check(!string.IsNullOrWhiteSpace(xml), HttpStatusCode.BadRequest, MessageContants.XML_UPDATE_CONTENT_NULL_MSG, contentId, Site.Id);
            var data = XElement.Parse(xml);
            var lang = (string)data.Attribute("lang");
            var item = InLanguage(Content(contentId), lang, MessageContants.CANNOT_UPDATE_DATA_CHANGE_CAUSE_LANG_DISABLE_MSG);
            var values = data.Elements().ToList();
            // All field names are checked before any is assigned, so an unknown name rejects the
            // request with the item left unchanged.
            values.ForEach(value => WithField(item, value.Name.LocalName));
            // Example: a root with lang "en" and a child Title holding X sets the Title field's en
            // value to X. When an element name repeats, the last one's text wins.
            values.ForEach(value => item.Fields[value.Name.LocalName][lang] = value.Value);
            Site.Save(item);
            return Request.CreateResponse(HttpStatusCode.OK, string.Format(MessageContants.UPDATING_CONTENT_SUCCESSFULLY_MSG, contentId, Site.Id));
        }

        public HttpResponseMessage GetAvailableLanguages()
        {
            // Needs only valid credentials, no right; lists the codes of enabled languages in the
            // site's order.
            return Request.CreateResponse(HttpStatusCode.OK, Site.Languages.Where(language => language.Enabled).Select(language => language.Code));
        }

        public HttpResponseMessage GetContentItem(string contentId, string lang, bool isGetFieldDetails = true)
        {
            // With isGetFieldDetails false the answer is the bare item shape, without a Fields
            // entry.
            return ItemWithFields(ReadContent(contentId, lang), lang, isGetFieldDetails);
        }

        public HttpResponseMessage GetContentItemByName(string siteId, string contentName, string lang)
        {
            // The site id is checked before the Read right, so a wrong site gives 400 even to a
            // user lacking that right.
            Check(siteId == Site.Id, HttpStatusCode.BadRequest, MessageContants.SITE_ID_NOT_MATCH_CURRENT_SITE_MSG);
            Check(User.IsInRole("Read"), HttpStatusCode.Forbidden, MessageContants.NOT_HAVE_PERMISSION_READ_CONTENT_MSG, contentName, Site.Id);
            // Names need not be unique; the first matching item in the site's content order is
            // taken.
            var item = Site.Find(content => content.Name == contentName);
            Check(item != null, HttpStatusCode.NotFound, MessageContants.SITE_HASNOT_CONTENT_MSG, Site.Id, contentName);
            return ItemWithFields(InLanguage(item, lang, MessageContants.LANG_ON_SITE_DISABLE_MSG), lang, true);
        }

        private ContentItem ReadContent(string contentId, string lang, string languageMessage = MessageContants.LANG_ON_SITE_DISABLE_MSG)
        {
            // The Read right is checked first (403), then the id format (400), the item's presence
            // (404) and the enabled language (400).
            Check(User.IsInRole("Read"), HttpStatusCode.Forbidden, MessageContants.NOT_HAVE_PERMISSION_READ_CONTENT_MSG, contentId, Site.Id);
            return InLanguage(Content(contentId), lang, languageMessage);
        }

        /// <summary>
        /// The item, when the language is enabled on the site; LANG_ON_SITE_DISABLE_MSG takes the language and the site,
        /// the other language messages the content, the site and the language.
        /// </summary>
        private ContentItem InLanguage(ContentItem item, string lang, string languageMessage)
        {
            var args = languageMessage == MessageContants.LANG_ON_SITE_DISABLE_MSG ? new object[] { lang, Site.Id } : new object[] { item.Id, Site.Id, lang };
            // Only a language listed on the site and enabled passes; a code absent from the list
            // fails the same way as a disabled one.
            Check(Site.Languages.Any(language => language.Enabled && language.Code == lang), HttpStatusCode.BadRequest, languageMessage, args);
            return item;
        }

        private ContentItem WithField(ContentItem item, string fieldName)
        {
            // The null test comes first because Dictionary.ContainsKey throws on a null key.
            Check(fieldName != null && item.Fields.ContainsKey(fieldName), HttpStatusCode.BadRequest, MessageContants.CONTENT_HAS_NOT_FIELD_MSG, item.Id, Site.Id, fieldName);
            return item;
        }

        /// <summary>
        /// The field as it stands in the CMS, once the read right, the item, the language and the field are checked.
        /// </summary>
        private FieldDetailsItem CurrentField(FieldDetailsItem field, string languageMessage)
        {
            return Field(WithField(ReadContent(field.ContentId, field.Lang, languageMessage), field.FieldName), field.FieldName, field.Lang);
        }

        private static FieldDetailsItem Field(ContentItem item, string fieldName, string lang)
        {
            string value;
            // TryGetValue leaves value null when the field lacks this language, instead of
            // throwing.
            item.Fields[fieldName].TryGetValue(lang, out value);
            return new FieldDetailsItem { ContentId = item.Id.ToString(), FieldName = fieldName, Lang = lang, Value = value };
        }

        private static List<FieldDetailsItem> Fields(ContentItem item, string lang)
        {
            return item.Fields.Keys.Select(fieldName => Field(item, fieldName, lang)).ToList();
        }

        private HttpResponseMessage ItemWithFields(ContentItem item, string lang, bool isGetFieldDetails)
        {
            var shape = Shape(item);
            if (isGetFieldDetails)
            {
                shape["Fields"] = Fields(item, lang);
            }
            return Request.CreateResponse(HttpStatusCode.OK, shape);
        }

        private Dictionary<string, object> Tree(ContentItem item)
        {
            var shape = Shape(item);
            // Recurses through every descendant by parent id, with no depth limit; each node is
            // the item shape plus a Children list, which is empty for leaves.
            shape["Children"] = Site.GetChildren(item.Id).Select(Tree).ToList();
            return shape;
        }
    }
}
