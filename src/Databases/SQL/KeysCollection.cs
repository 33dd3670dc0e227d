using System;
using System.Collections.Generic;

namespace Databases.SQL
{
    /// <summary>
    /// The keys of a database, in the order they were added. Added is raised after each Add.
    /// </summary>
    public class KeysCollection
    {
        List<Key> mKeys = new List<Key>();

        public event EventHandler Added;

        public void Add(Key key)
        {
            mKeys.Add(key);
            if (Added != null)
                Added(this, EventArgs.Empty);
        }

        public int Count
        {
            get
            {
                return mKeys.Count;
            }
        }

        public Key this[int index]
        {
            get
            {
                return mKeys[index];
            }
        }
    }
}
