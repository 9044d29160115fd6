/*
 * Holds the shared text constants and enumerations that the add-on's modules use to report
 * outcomes and to classify items. MessageContants is a flat set of const strings; those containing
 * {0}, {1} and so on are composite format strings for string.Format, where the caller supplies
 * site, content, field or file names in the order the placeholders are numbered.
 * InDesignMediaItemType gives each kind of item in the folder, library, template, script, profile,
 * print and document trees a fixed number, and MessageType tags a message as error, success or
 * warning. Nothing here holds state or calls other code.
 */
using System.Collections.Generic;

namespace PELSALIA.Framework.Common
{
    /// <summary>
    /// Global constants of all module
    /// </summary>
    public class MessageContants
    {
        /// <summary>
        /// Module labels, kept apart from the message texts below. Because these are const, their
        /// values are copied into every assembly that uses them when that assembly is compiled, so
        /// changing any text in this class takes effect only after those callers are rebuilt.
        /// </summary>
        public const string CMS_MODULE = "CMS Module";
        public const string CM_MODULE = "eCommerce Module";
        public const string IV_MODULE = "ImageVault Module";

        /// <summary>
        /// Texts without placeholders, like this one and the next, can be shown as they stand; they
        /// contain no braces, so passing them through string.Format with no arguments leaves them
        /// unchanged.
        /// </summary>
        public const string NOT_CONFIGURED_MAIN_SITE_MSG = "Main site has not configured yet!";
        public const string NOT_CONFIGURED_SITES_MSG = "Site info has not been configurated yet!";
        /// <summary>
        /// Takes one argument, the site: string.Format(ACCESS_DENIED_ON_SITE_MSG, "news") yields
        /// "Access denied on site news".
        /// </summary>
        public const string ACCESS_DENIED_ON_SITE_MSG = "Access denied on site {0}";
        /// <summary>
        /// Takes two arguments, the site first and the error detail second. Calling string.Format
        /// with only one argument throws FormatException, because nothing fills {1}.
        /// </summary>
        public const string AUTH_ERROR_ON_SITE_MSG = "Authentication error on site {0}: {1}";
        public const string INTERNAL_ERR_ON_SITE_MSG = "There is internal server error when requesting to site {0}";

        public const string LICENSING_INVALID_MSG = "Licensing is invalid";

        
        public const string CHECKED_FIELD_LIST_NULL_MSG = "Checked field list is null";
        /// <summary>
        /// Pairs with the next constant. The detailed form takes the site and a failure detail, and
        /// the general form takes only the site, so a caller with no detail text can still report
        /// which site failed.
        /// </summary>
        public const string SENDING_REQUEST_FAILED_DETAILS_MSG = "Sending request to site {0} failed : {1}";
        public const string SENDING_REQUEST_FAILED_GENERAL_MSG = "Sending request to site {0} failed";
        public const string FIELD_LIST_NULL_MSG = "Field list is null";
        public const string NOT_CONFIGURED_SITE_INFO_MSG = "Site info of {0} has not been configurated yet!";
        /// <summary>
        /// The id is wrapped in escaped quotes, so an id of abc renders as Format of field id "abc"
        /// is incorrect. An empty id then shows as a visible pair of quotes.
        /// </summary>
        public const string FORMAT_FIELD_ID_INVALID_MSG = "Format of field id \"{0}\" is incorrect";
        public const string FORMAT_CONTENT_ID_INVALID_MSG = "Format of content id \"{0}\" is incorrect";
        public const string FORMAT_INPUT_ID_INVALID_MSG = "Format of input id \"{0}\" is incorrect";
        public const string USERNAME_PASSWORD_EMPTY_MSG = "Username/Password is empty";
        public const string USERNAME_PASSWORD_INVALID_MSG = "Username/Password is invalid";
        /// <summary>
        /// Contains square brackets but no braces, so it passes through string.Format unchanged
        /// even though it takes no arguments.
        /// </summary>
        public const string FORMAT_SITEID = "Format of SiteId is invalid. It must contain [a-z A-Z 0-9] and start without a number";
        public const string NOT_HAVE_PERMISSION_UPDATE_FIELD_MSG = "You don't have permission to update fields on site {0}";
        public const string NOT_HAVE_PERMISSION_UPDATE_CONTENT_DATA_MSG = "You don't have permission to update content data on site {0}";
        /// <summary>
        /// Takes the content first and the site second, which reverses the single-site pattern of
        /// the messages above.
        /// </summary>
        public const string UPDATING_CONTENT_SUCCESSFULLY_MSG = "Updating content {0} at site {1} succeed";
        public const string XML_UPDATE_CONTENT_NULL_MSG = "XML data to update content \"{0}\" at site \"{1}\" is null";
        public const string NOT_HAVE_PERMISSION_SAVE_PRINT_FILE_MSG = "You don't have permission to save print file on site {0}";
        public const string CREATE_PRINT_FILE_FAILED_MSG = "Create profile file on site \"{0}\" failed";
        public const string UPDATE_PRINT_FILE_FAILED_MSG = "Update profile file on site \"{0}\" failed";
        public const string PRINT_FILE_ID_INVALID_MSG = "Print file Id \"{0}\" is invalid";
        /// <summary>
        /// Takes three arguments in order: file name, folder, site. The page template, document
        /// template, script, document and profile create-permission constants below carry the same
        /// text, so the rendered message alone does not show which kind of file was refused.
        /// </summary>
        public const string NOT_HAVE_PERMISSION_CREATE_PRINT_MSG = "You don't have permission to create file \"{0}\" in folder \"{1}\" on site \"{2}\"";
        public const string NOT_HAVE_PERMISSION_UPDATE_PRINT_FILE_MSG = "You don't have permission to update print file \"{0}\" on site \"{1}\"";
        public const string PRINT_FILE_NULL_MSG = "Print file is null";
        public const string PRINT_FILE_NAME_EMPTY_MSG = "Print file name is empty";
        public const string ISSUE_NO_EMPTY_MSG = "Issue number is empty";
        public const string WRITING_PRINT_FILE_FAILED_MSG = "Writing print file on site \"{0}\" failed";
        public const string PAGE_TEMPLATE_FILE_NULL_MSG = "Page template file is null";
        public const string TEMPLATE_NAME_EMPTY_MSG = "File name is empty";
        public const string WRITING_PAGE_TEMPLATE_FAILED_MSG = "Writing page template file on site \"{0}\" failed";
        public const string NOT_HAVE_PERMISSION_CREATE_PAGE_TEMPLATE_MSG = "You don't have permission to create file \"{0}\" in folder \"{1}\" on site \"{2}\"";
        public const string DOCUMENT_NAME_EMPTY_MSG = "File name is empty";
        public const string CREATE_DOCUMENT_TEMPLATE_FAILED_MSG = "Create document template file on site \"{0}\" failed";
        public const string DOC_TEMPLATE_FILE_NULL_MSG = "Document template file is null";
        public const string WRITING_DOC_TEMPALTE_FAILED_MSG = "Writing document template file on site \"{0}\" failed";
        public const string NOT_HAVE_PERMISSION_CREATE_DOCUMENT_TEMPLATE_MSG = "You don't have permission to create file \"{0}\" in folder \"{1}\" on site \"{2}\"";
        public const string SCRIPT_NAME_EMPTY_MSG = "File name is empty";
        public const string SCRIPT_FILE_NULL_MSG = "Script file is null";
        public const string WRITING_SCRIPT_FAILED_MSG = "Writing script file on site \"{0}\" failed";
        public const string NOT_HAVE_PERMISSION_CREATE_SCRIPT_MSG = "You don't have permission to create file \"{0}\" in folder \"{1}\" on site \"{2}\"";
        public const string DOC_FILE_NULL_MSG = "Document file is null";
        public const string DOC_ID_INVALID_MSG = "Document Id \"{0}\" is invalid";
        public const string DOC_NAME_EMPTY_MSG = "Document name is empty";
        public const string NOT_HAVE_PERMISSION_UPDATE_DOC_MSG = "You don't have permission to update document file \"{0}\" on site \"{1}\"";
        public const string NOT_HAVE_PERMISSION_CREATE_DOC_UNDER_PARENT_MSG = "You don't have permission to create file \"{0}\" in folder \"{1}\" on site \"{2}\"";
        public const string WRITNG_DOC_FILE_FAILED_MSG = "Writing document file on site \"{0}\" failed";
        public const string CREATE_DOC_FILE_FAILED_MSG = "Create document file on site \"{0}\" failed";
        public const string UPDATE_DOC_FILE_FAILED_MSG = "Update document file on site \"{0}\" failed";
        public const string ISSUE_NAME_EMPTY_MSG = "Issue name is empty";
        public const string NOT_HAVE_PERMISSION_CREATE_ISSUE_MSG = "You don't have permission to create new issue on site {0}";
        public const string CREATE_NEW_ISSUE_PAGE_FAILED_MSG = "Creating new issue page on site \"{0}\" failed";
        public const string NOT_HAVE_PERMISSION_CREATE_DOC_MSG = "You don't have permission to create document on site {0}";
        public const string DOC_INFO_NULL_MSG = "Document information is null";
        public const string CREATE_DOC_PAGE_FAILED_MSG = "Creating new document page on site \"{0}\" failed";
        public const string CONTENT_ID_EMPTY_MSG = "Content id is empty";
        /// <summary>
        /// Takes the content id and then the current site id it was compared with; the next
        /// constant reports the same mismatch without any arguments.
        /// </summary>
        public const string SITE_ID_CONTENT_NOT_MATCH_CURRENT_SITE_ID_MSG = "The site id of content \"{0}\" doesn't match with current site id \"{1}\"";
        public const string SITE_ID_NOT_MATCH_CURRENT_SITE_MSG = "The site id doesn't match with current site";
        public const string CONTENT_ID_INVALID_MSG = "Content id \"{0}\" is invalid";
        public const string CONTENT_REF_INVALID_MSG = "Content reference \"{0}\" on site \"{1}\" is invalid";
        public const string CONTENT_REF_NULL_MSG = "Content reference \"{0}\" at site \"{1}\" is null";
        public const string SITE_HASNOT_CONTENT_MSG = "The site \"{0}\" hasn't content \"{1}\"";
        public const string NOT_CONFIGURED_ISSUE_PAGE_LIST_MSG = "Issue List Page isn't configured on site \"{0}\"";
        public const string NOT_FOUND_ISSUE_PAGE_LIST_MSG = "Issue List Page isn't found on site \"{0}\"";
        /// <summary>
        /// Takes three arguments in order: content, site, language. The update counterpart on the
        /// next line uses the same order.
        /// </summary>
        public const string CANNOT_COMPARE_DATA_CHANGE_CAUSE_LANG_DISABLE_MSG = "Cannot compare data change at content \"{0}\" on site \"{1}\" because the language \"{2}\" is disable";
        public const string CANNOT_UPDATE_DATA_CHANGE_CAUSE_LANG_DISABLE_MSG = "Cannot update changes to content data \"{0}\" on site \"{1}\" because the language \"{2}\" is disable";
        public const string CONTENT_HAS_NOT_FIELD_MSG = "Content \"{0}\" on site \"{1}\" hasn't field \"{2}\"";
        /// <summary>
        /// Takes four arguments, the most in this group, in order: field, content, language, site.
        /// Each one must be supplied or string.Format throws.
        /// </summary>
        public const string FIELD_CONTENT_IN_LANG_CANNOT_EDITABLE_MSG = "The field \"{0}\" of content \"{1}\" in language \"{2}\" on site \"{3}\" is not editable";
        public const string LANG_ON_SITE_DISABLE_MSG = "Language \"{0}\" on site \"{1}\" is disable";
        public const string WRITING_DOC_FILE_FAILED_MSG = "Writing document file on site \"{0}\" failed";
        public const string TYPE_DOC_CONTENT_INVALID_MSG = "The type of document content \"{0}\" at site \"{1}\" is invalid";
        public const string TYPE_CONTENT_NOT_MEDIA_MSG = "Type of content \"{0}\" at site \"{1}\" isn't media file";
        public const string BINARY_DATA_CONTENT_NULL = "Binary data of content \"{0}\" at site \"{1}\" is null";
        public const string MISSING_CREDENTIALS_SITE_MSG = "Missing credentials on site {0}";
        public const string INVALID_CREDENTIALS_SITE_MSG = "Invalid credentials on site {0}";
        public const string INVALID_USERNAME_PASSWORD_SITE_MSG = "Invalid username or password on site {0}";
        public const string NOT_HAVE_PERMISSION_READ_CONTENT_MSG = "You don't have permission to read content data \"{0}\" on site \"{1}\"";
        public const string NOT_HAVE_PERMISSION_UPDATE_CONTENT_MSG = "You don't have permission to update content data \"{0}\" on site \"{1}\"";
        public const string NOT_HAVE_PERMISSION_CREATE_DOC_TEMPLATE_MSG = "You don't have permission to create document template file on site \"{0}\"";
        public const string NOT_HAVE_PERMISSION_UPDATE_DOC_TEMPLATE_MSG = "You don't have permission to update document template file \"{0}\" on site \"{1}\"";
        public const string NOT_HAVE_PERMISSION_READ_ISSUES_MSG = "You don't have permission to read issues on site \"{0}\"";
        public const string NOT_HAVE_PERMISSION_CREATE_DOC_FILE_MSG = "You don't have permission to create document file on site \"{0}\"";
        public const string NOT_HAVE_PERMISSION_UPDATE_DOC_FILE_MSG = "You don't have permission to update document file \"{0}\" on site \"{1}\"";
        public const string NOT_HAVE_PERMISSION_UPDATE_DOC_PAGE_MSG = "You don't have permission to update document page \"{0}\" on site \"{1}\"";
        public const string NOT_HAVE_PERMISSION_CREATE_PAGE_TEMPLATE_FILE_MSG = "You don't have permission to create page template file on site \"{0}\"";
        public const string NOT_HAVE_PERMISSION_UPDATE_PAGE_TEMPLATE_FILE_MSG = "You don't have permission to update page template file \"{0}\" on site \"{1}\"";
        public const string NOT_HAVE_PERMISSION_CREATE_PRINT_PDF_FILE_MSG = "You don't have permission to create print pdf file on site \"{0}\"";
        public const string NOT_HAVE_PERMISSION_UPDATE_PRINT_PDF_FILE_MSG = "You don't have permission to update print pdf file for content \"{0}\" on site \"{1}\"";
        /// <summary>
        /// Takes the media file first and the site second.
        /// </summary>
        public const string ACCESS_DENIED_MEDIA_FILE_MSG = "Access denied to media file \"{0}\" on site \"{1}\"";
        public const string NO_RESPONSE_SERVER_MSG = "There is no reponses from server";
        /// <summary>
        /// Takes one argument, the response error text, which is placed after the colon.
        /// </summary>
        public const string ERROR_RESPONSE_MSG = "Response error: {0}";
        public const string ERROR_CLIENT_ACCESS_DENIED = "Client access denied. Please contact your administrator.";
        public const string ERROR_LICENSE_EXPIRE = "License is expired. Please renew license.";
        public const string ERROR_LIMITED_ACCESS = "Limited access. Please try again later.";
        public const string USER_ALREADY_LOGIN = "User is not already login from other machine.";
        /// <summary>
        /// Takes five arguments in fixed order: expiry date, user limit, site limit, version, MAC.
        /// The invalid variant on the next line takes the same five in the same order, so both can
        /// be filled from one argument list.
        /// </summary>
        public const string LICENSE_INFOMATION_VALID = "Expire Date: {0}, Limited User: {1}, Limited Site: {2}, Version: {3}, MAC: {4}";
        public const string LICENSE_INFOMATION_INVALID = "License is invalid. Expire Date: {0}, Limited User: {1}, Limited Site: {2}, Version: {3}, MAC: {4}";
        /// <summary>
        /// Takes the license name and then the license key. The key is written into the message
        /// text, so wherever this message is shown or logged receives the key as well.
        /// </summary>
        public const string LICENSE_LOADING_FAIL = "Loading {0} license is not successful. License key: {1}. missing license config or invalid license key.";
        /// <summary>
        /// Describes an update that succeeded while the content is still unpublished; takes the
        /// content first and the site second.
        /// </summary>
        public const string NOT_YET_PUBLISH_CONTENT_MSG = "The content {0} is updated successfully on site {1} but it hasn't been published yet";
        public const string FIELD_CONTENT_NOT_PRINTING_CHANNEL_MSG = "The field \"{0}\" of content \"{1}\" on site \"{2}\" is not come from printing channel";
        public const string GET_AUTH_TOKEN_IMAGE_VAULT_FAILED_MSG = "Get auth token from image vault failed. Invalid username/password or server connection";
        public const string GET_MEDIA_FILE_FROM_IMAGE_VAULT_FAILED_MSG = "Get media file from image vault failed";
        /// <summary>
        /// Takes one argument, the MAC value, which appears after the literal prefix MAC- in the
        /// text.
        /// </summary>
        public const string LICENSE_MAC_INVALID = "MAC-{0} is not existed on server.";
        public const string ERROR_CONNECT_LICENSE_SERVICE = "Can't connecting to licensing service.";
        /// <summary>
        /// Unlike most constants here, the next few report the outcome of image vault saves and
        /// deletes, success included, and none takes arguments.
        /// </summary>
        public const string IV_VAULT_ACCESS_SAVE_SUCCESS = "Saved successfully";
        public const string IV_VAULT_ACCESS_SAVE_PARAMETER_INVALID = "Input parameter is invalid";
        public const string IV_GLOBAL_ROLE_IDENTITIES_SAVE_SUCCESS = "Save successfully";
        public const string IV_GLOBAL_ROLE_IDENTITIES_SAVE_FAIL = "Save failed";
        public const string IV_GLOBAL_ROLE_IDENTITIES_DELETE_SUCCESS = "Delete successfully";
        /// <summary>
        /// Takes the media first and the site second; the next constant takes the field first and
        /// the site second.
        /// </summary>
        public const string IV_MEDIA_CONVERT_URL_ERROR_MSG = "Cannot convert image vault media {0} to url on the site {1}";
        public const string IV_UPDATE_MEDIA_REFERENCE_ERROR_MSG = "Cannot update data for field {0} on the site {1} because media reference is invalid";
        public const string TYPE_CONTENT_NOT_IMAGE_MEDIA_MSG = "Type of content \"{0}\" at site \"{1}\" isn't image media file";
        public const string FIELD_TYPE_NOT_SUPPORTED = "The type of field \"{0}\" is not supported";
        /// <summary>
        /// Has no placeholder and covers an empty version. The next constant covers a version that
        /// is present but does not match, with the requesting version first and the current version
        /// second.
        /// </summary>
        public const string REQUESTING_ADDON_VERSION_EMPTY = "Invalid Version: requesting add-on version is empty";
        public const string REQUESTING_ADDON_VERSION_INVALID = "Invalid Version: requesting add-on version '{0}' and current add-on version '{1}'. Please update the current add-on.";
        /// <summary>
        /// Takes the requesting add-on version first and the central service version second. The
        /// following constant reverses that order, central service first and add-on second, so
        /// arguments must follow each text's own order.
        /// </summary>
        public const string CENTRAL_SERVICE_VERSION_INVALID = "Invalid Version: the requesting Add-on '{0}' and central service '{1}'. Central service is old. Please update the central service.";
        public const string CENTRAL_SERVICE_ADDON_VERSION_INVALID = "Invalid Version: central service '{0}' and add-on '{1}'. Please update versions for central service and add-on.";
        public const string PARENT_ID_EMPTY_MSG = "ParentId is empty";
        /// <summary>
        /// The id is appended after the equals sign without quotes, for example ParentId is invalid
        /// parentId = 42; the folder and profile id constants below follow the same pattern.
        /// </summary>
        public const string PARENT_ID_INVALID_MSG = "ParentId is invalid parentId = {0}";
        public const string FOLDER_ID_EMPTY_MSG = "Folder Id is empty";
        public const string FOLDER_ID_INVALID_MSG = "Folder Id is invalid folderId = {0}";
        public const string FOLDER_NAME_EMPTY_MSG = "Folder name is empty";
        public const string CREATE_FOLDER_FAILED_MSG = "Create folder on site \"{0}\" failed";
        public const string DELETE_FOLDER_FAILED_MSG = "Delete folder on site \"{0}\" failed";
        public const string SAVE_FOLDER_FAIL_MSG = "Saving folder to database fail";
        public const string EXISTED_FOLDER_MSG = "Folder \"{0}\" existed";
        /// <summary>
        /// Takes three arguments in order: new folder name, parent folder, site.
        /// </summary>
        public const string NOT_HAVE_PERMISSION_CREATE_FOLDER_MSG = "You don't have permission to create folder \"{0}\" in folder \"{1}\" on site \"{2}\"";
        public const string PARENT_FOLDER_DELETED_MSG = "Parent folder was deleted";
        public const string PROFILE_FILE_NULL_MSG = "Profile file is null";
        public const string PROFILE_ID_INVALID_MSG = "ProfileId is invalid profileId = {0}";
        public const string PROFILE_ID_EMPTY_MSG = "Profile Id is empty";
        public const string PROFILE_NAME_EMPTY_MSG = "Profile name is empty";
        public const string CREATE_PROFILE_FILE_FAILED_MSG = "Create profile file on site \"{0}\" failed";
        public const string NOT_HAVE_PERMISSION_UPDATE_PROFILE_MSG = "You don't have permission to update profile file \"{0}\" on site \"{1}\"";
        public const string NOT_HAVE_PERMISSION_CREATE_PROFILE_MSG = "You don't have permission to create file \"{0}\" in folder \"{1}\" on site \"{2}\"";
        public const string SAVE_FILE_FAIL = "Saving file to database fail";
        public const string READ_INPUTSTREAM_FILE_FAIL = "Cannot read file stream or file stream is invalid";
        /// <summary>
        /// Takes one argument, the name of the file that could not be found.
        /// </summary>
        public const string NOT_EXIST_IMAGEVAULT_DLL = "Cannot find {0}";
    }

    /// <summary>
    /// Every member has an explicit number, so members can be reordered without changing their
    /// values. A new member needs an unused number, and 15 to 99 are free below Default.
    /// </summary>
    public enum InDesignMediaItemType
    {
        /// <summary>
        /// Zero is what an uninitialised field or default(InDesignMediaItemType) holds, so such a
        /// value reads as Folder, not Default.
        /// </summary>
        Folder = 0,
        Image = 1,
        Library = 2,
        Project = 3,
        Document = 4,
        DocumentTemplate = 5,
        /// <summary>
        /// Folder kinds do not follow their item kinds in any fixed pattern: Library is 2 while
        /// LibraryFolder is 6, and Script is 9 while ScriptFolder is 8. The folder kind therefore
        /// cannot be computed from the item kind by arithmetic.
        /// </summary>
        LibraryFolder = 6,
        DocumentTemplateFolder = 7,
        ScriptFolder = 8,
        Script = 9,
        Profile = 10,
        ProfileFolder = 11,
        Print = 12,
        PrintFolder = 13,
        DocumentFolder = 14,
        /// <summary>
        /// Set apart at 100, above all item and folder kinds. An unset value is still 0 (Folder),
        /// so Default has to be assigned explicitly.
        /// </summary>
        Default = 100
    }

    /// <summary>
    /// Members get the implicit values Error = 0, Success = 1 and Warning = 2. Inserting a member
    /// anywhere but at the end shifts the numbers of every member after it.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Being 0, Error is the value an unset MessageType holds.
        /// </summary>
        Error,
        Success,
        Warning
    }
}
