using System.Collections.Generic;

namespace alroVan
{
    /// <summary>
    /// The autos of one template, in the order the Writer runs them.
    /// </summary>
    public class piAutoCollection : List<piAuto>
    {
        public piAuto fromName(string name)
        {
            return Find(a => a.name == name);
        }

        /// <summary>
        /// Inserts a new auto for the item of that name, starting from the item's default text.
        /// </summary>
        public void insert(int index, string itemName)
        {
            piItem item = (piItem)piItem.list.fromName(itemName);
            piAuto auto = new piAuto { name = itemName };
            if (item != null)
            {
                auto.itemID = item.id;
                auto.startValue = item.defaultText;
            }
            Insert(index, auto);
        }

        public bool hasPostActionInc
        {
            get { return Exists(a => a.postAction == piAuto.AUTO_POST_ACTION.INCREMENT); }
        }
    }
}
