/*
 * Keeps one shared list of recent message strings, created on first access to Instance and capped
 * at the newest 100.
 */
using System.Collections.Generic;

using SelbeZo.Data;
using MessageHistory = A.XX;

namespace A
{
    public sealed partial class XX
    {
        private static MessageHistory instance;

        private List<string> m_items;
        
        private XX()
        {
            this.m_items = new List<string>();
        }

        public static MessageHistory Instance
        {
            get
            {
                if (instance == null)
                    instance = new MessageHistory();
                return instance;
            }
        }

        static XX()
        {
        }

        public List<string> Items
        {
            get
            {
                // Returns the live list itself, not a copy.
                return m_items;
            }
            private set
            {
                m_items = value;
            }
        }

        public void Add(string Message)
        {
            this.Items.Add(Message);
            // Removes from the front, so the oldest go first: with 100 stored, adding one gives
            // 101 and the item at index 0 is dropped.
            while (this.Items.Count > 100)
                this.Items.RemoveAt(0);
        }
    }
}
