// Stand-in for Microsoft.WindowsAPICodePack.Taskbar (Windows 7 taskbar jump lists). Linux has no jump
// list: items are collected and Refresh does nothing. Only the members the program calls are here.
using System.Collections.Generic;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum JumpListKnownCategoryType
    {
        Neither,
        Recent,
        Frequent
    }

    public class JumpListLink
    {
        public JumpListLink(string pathValue, string titleValue)
        {
            Path = pathValue;
            Title = titleValue;
        }

        public string Path { get; set; }
        public string Title { get; set; }
    }

    public class JumpListCustomCategory
    {
        readonly List<JumpListLink> m_items = new List<JumpListLink>();

        public JumpListCustomCategory(string categoryName) => Name = categoryName;

        public string Name { get; set; }

        public void AddJumpListItems(params JumpListLink[] items) => m_items.AddRange(items);
    }

    public class JumpList
    {
        readonly List<JumpListCustomCategory> m_categories = new List<JumpListCustomCategory>();

        public static JumpList CreateJumpList() => new JumpList();

        public JumpListKnownCategoryType KnownCategoryToDisplay { get; set; }

        public void AddCustomCategories(params JumpListCustomCategory[] customCategories) => m_categories.AddRange(customCategories);

        /// <summary>Does nothing: there is no taskbar to show the list.</summary>
        public void Refresh()
        {
        }
    }
}
