/*
 * Collects table-of-contents entries, each with a key, a caption, a nesting level and a page
 * number. AddEntry appends in call order and accepts duplicates. Bookmarks returns the same list
 * the class holds, not a copy.
 */
using System.Collections.Generic;

namespace SelbeZo.Output.Documents
{
    public class TOCEntry
    {
        public string Key;
        public string Caption;
        public int Level;
        public int Page;
    }

    public class TOC
    {
        protected List<TOCEntry> bookmarkPages = new List<TOCEntry>();
        public List<TOCEntry> Bookmarks { get { return bookmarkPages; } }

        public void AddEntry(string key, int level, string caption, int page)
        {
            bookmarkPages.Add(new TOCEntry() { Key = key, Caption = caption, Level = level, Page = page });
        }
    }
}
