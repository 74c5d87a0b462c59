/*
 * Finds a ListView row by the Id of its TaskListItem, scanning items from the first, and returns
 * either the item or its position.
 */
namespace System.Windows.Controls
{
    using System;
    using System.Linq;

    public class TaskListItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public double Progress { get; set; }
        public Visibility visible { get; set; }
        public string Status { get; set; }
    }
    public static class ListViewExtension
    {
        public static object GetObjectFromIndex(this ListView lv, int id)
        {
            ItemCollection items = lv.Items;

            int i = 0;
            // Each item is cast to TaskListItem, so any other item type throws; when Ids repeat,
            // the first match wins.
            for (; i < items.Count && id != ((TaskListItem)items[i]).Id; i++);

            // i equal to Count means nothing matched, which includes an empty list; the caller
            // then gets null.
            if (i >= items.Count)
            {
                return null;
            }
            else
            {
                return items[i];
            }
        }

        public static int GetListIndexFromIndex(this ListView lv, int id)
        {
            ItemCollection items = lv.Items;

            int i = 0;
            for (; i < items.Count && id != ((TaskListItem)items[i]).Id; i++) ;

            if (i >= items.Count)
            {
                //listItem is not found so return -1
                return -1;
            }
            else
            {
                return i;
            }
        }
    }
}
