/*
 * Describes one item by name, ID, control type and visibility, together with the action to take
 * after it runs. For AUTO items the constructor copies that action from the auto with the same
 * name in piTemplateBase.current.autos; for all other items the reset flag chooses RESET or
 * NOTHING. A static list holds the items; loadItems only clears it, and fromID searches it.
 */
using System;
using System.Collections.Generic;

namespace alroVan
{
    public class pwItems
    {
        public String name;
        public piTemplateItemBase.CONTROL_TYPE controlType;
        public int itemID;
        public bool Visible
        {
            get
            {
                return _show;
            }
            set
            {
                _show = value;
            }
        }
        private bool _show = true;
        private bool _reset;
        private piAuto.AUTO_POST_ACTION _postAction;
        public piAuto.AUTO_POST_ACTION postAction
        {
            get
            {
                return _postAction;
            }
            set
            {
                _postAction = value;
            }
        }

        public pwItems(String _name, int _itemID, piTemplateItemBase.CONTROL_TYPE _controlType, bool _show, bool reset)
        {
            name = _name;
            itemID = _itemID;
            controlType = _controlType;
            Visible = _show;
            // Items that are Auto
            if (controlType == piTemplateItemBase.CONTROL_TYPE.AUTO)
            {
                // If no auto has this name, postAction keeps the enum's default value; the reset
                // argument has no effect on AUTO items.
                piAuto auto = piTemplateBase.current.autos.fromName(name);
                if (auto != null)
                {
                    postAction = auto.postAction;
                }
            }
            // Items that not Auto
            else
            {
                postAction = piAuto.AUTO_POST_ACTION.NOTHING;
                if (reset)
                {
                    postAction = piAuto.AUTO_POST_ACTION.RESET;
                }
            }
        }

        public static void loadItems()
        {
            list.Clear();
        }

        /// <summary>
        /// Linear search that returns the first item with this ID, or null; duplicate IDs shadow
        /// later entries.
        /// </summary>
        public static pwItems fromID(int itemID)
        {
            foreach (pwItems item in list)
            {
                if(item.itemID == itemID)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Shared by all callers and filled from outside this class; loadItems empties it.
        /// </summary>
        public static List<pwItems> list = new List<pwItems>();
    }
}
