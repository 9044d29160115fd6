/*
 * Stand-in for the CMS that hosts the back end, which can't be had here: one site held in memory,
 * with its languages, its users and their rights, and its content items, loaded at start from a
 * JSON data file (cms-data.json beside this file). Nothing is written back to that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using PELSALIA.Framework.Common;

namespace PELSALIA.Framework.Cms
{
    public class SiteLanguage
    {
        public string Code { get; set; }
        public bool Enabled { get; set; }
    }

    public class SiteUser
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public string[] Rights { get; set; }
    }

    public class ContentItem
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
        public InDesignMediaItemType Type { get; set; }
        public int Version { get; set; }
        public byte[] Data { get; set; }

        /// <summary>
        /// Field name to language code to value.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Fields { get; set; } = new Dictionary<string, Dictionary<string, string>>();
    }

    public class CmsSite
    {
        public string Id { get; set; }
        public List<SiteLanguage> Languages { get; set; }
        public int? IssueListPageId { get; set; }
        public List<SiteUser> Users { get; set; }
        public List<ContentItem> Contents { get; set; }

        public static CmsSite Load(string path)
        {
            return JsonConvert.DeserializeObject<CmsSite>(File.ReadAllText(path));
        }

        public ContentItem Get(int id)
        {
            return Find(item => item.Id == id);
        }

        public ContentItem Find(Func<ContentItem, bool> match)
        {
            lock (Contents)
            {
                return Contents.FirstOrDefault(match);
            }
        }

        public List<ContentItem> GetChildren(int id)
        {
            lock (Contents)
            {
                return Contents.Where(item => item.ParentId == id).ToList();
            }
        }

        /// <summary>
        /// A new item (id 0) gets the next free id; every save raises the version by one.
        /// </summary>
        public void Save(ContentItem item)
        {
            lock (Contents)
            {
                if (item.Id == 0)
                {
                    item.Id = Contents.Max(content => content.Id) + 1;
                    Contents.Add(item);
                }
                item.Version++;
            }
        }
    }
}
