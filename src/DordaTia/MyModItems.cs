/*
 * Lazily creates one persistent MyModItems object; the name-to-Item table is static, so all
 * instances share it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DordaTia
{
    public class MyModItems : MonoBehaviour
    {
        private static Dictionary<string, Item> items = new Dictionary<string, Item>();

        private static MyModItems instance
        {
            get;
            set;
        }

        public static MyModItems GetInstance()
        {
            if (instance == null)
            {
                instance = new GameObject("MyModItems").AddComponent<MyModItems>();
                DontDestroyOnLoad(instance);
            }
            return instance;
        }

        public void AddItem(Item item)
        {
            // Dictionary.Add throws on a duplicate or null name, so each item can be registered
            // once.
            items.Add(item.name, item);
        }

        public Item GetItem(string name)
        {
            Item result = new Item { name = null, Kind = Item.kind.Other };
            // A miss keeps the Item made above, so unknown names return that fallback.
            if (items.TryGetValue(name, out Item found)) result = found;
            return result;
        }
    }
}
