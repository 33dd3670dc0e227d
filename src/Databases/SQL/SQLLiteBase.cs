/*
 * Holds the file location and the single SQLiteConnection behind SQLLite, and runs raw statements
 * on that connection. The location is either given to the constructor or built from Path and Name
 * entries added to Keys, and every addition re-parses all keys. Each file and open operation
 * throws until both parts are known. Open replaces the held connection, the execute methods open
 * one lazily when none exists, and Dispose or the finalizer closes it.
 */
using System;
using System.IO;

namespace Databases.SQL
{
    public abstract class SQLLiteBase : System.IDisposable
    {

        string mPath;
        string mName;
        /// <summary>
        /// Defaults to 3 and changes only through a Version key.
        /// </summary>
        byte mVersion;
        System.Data.SQLite.SQLiteConnection mConnection;
        /// <summary>
        /// Path and Name joined with a backslash. It stays null until both are non-empty, which is
        /// what the initialisation checks test.
        /// </summary>
        string mFullName;
        KeysCollection mKeys;

        private bool mDisposed;

        public SQLLiteBase()
        {
            mVersion = 3;
            mConnection = null;
            mDisposed = false;
        }

        public SQLLiteBase(string path, string name)
        {
            mVersion = 3;
            mConnection = null;
            mPath = path;
            mName = name;
            mFullName = Combine(mPath, mName);
        }

        /// <summary>
        /// True whenever a connection object exists, even if it is not in the Open state; Dispose
        /// sets it back to false.
        /// </summary>
        protected bool getIsOpen
        {
            get
            {
                return mConnection != null;
            }
        }

        protected void callDelete()
        {
            if (string.IsNullOrEmpty(mFullName))
                throw new Exception("Path or Name has not been initialised");
            System.IO.File.Delete(mFullName);
        }

        protected bool callExists()
        {
            if (string.IsNullOrEmpty(mFullName))
                throw new Exception("Path or Name has not been initialised");
            return System.IO.File.Exists(mFullName);
        }

        protected void callCreate()
        {
            if (string.IsNullOrEmpty(mFullName))
                throw new Exception("Path or Name has not been initialised");
            System.Data.SQLite.SQLiteConnection.CreateFile(mFullName);
        }

        protected void callOpen()
        {
            if (string.IsNullOrEmpty(mFullName))
                throw new Exception("Path or Name has not been initialised");
            // The connection string puts the joined location after URI=file:, so a folder Data and
            // a name games.db give URI=file:Data\games.db.
            mConnection = new System.Data.SQLite.SQLiteConnection(string.Format("URI=file:{0}", mFullName));
            if (mConnection != null)
                mConnection.Open();
            else
                throw new Exception("Cannot open database " + mName);
        }

        public System.Data.SQLite.SQLiteConnection Connection()
        {
            return mConnection;
        }

        /// <summary>
        /// The return value only says whether the first cell was non-null: 1 for a value and 0 for
        /// no row. A failing query throws its exception to the caller.
        /// </summary>
        protected int callExecuteScalar(string query)
        {
            int retVal = 0;
            // Opens lazily only when no connection object exists; an existing connection is used
            // in whatever state it is in.
            if (mConnection == null)
                callOpen();
            if (mConnection != null)
            {
                System.Data.SQLite.SQLiteCommand cmd = null;
                try
                {
                    cmd = new System.Data.SQLite.SQLiteCommand(query, mConnection);
                    retVal = cmd.ExecuteScalar() == null ? 0 : 1;
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Dispose();
                        cmd = null;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// The close flag is not used, so the connection stays open after the call.
        /// </summary>
        protected int callExecuteScalar(string query, bool close)
        {
            int retVal = callExecuteScalar(query);
            return retVal;
        }

        /// <summary>
        /// Returns the rows affected. A failing statement throws its exception to the caller.
        /// </summary>
        protected int callExecuteNonQuery(string query)
        {
            int retVal = 0;
            if (mConnection == null)
                callOpen();
            if (mConnection != null)
            {
                System.Data.SQLite.SQLiteCommand cmd = null;
                try
                {
                    cmd = new System.Data.SQLite.SQLiteCommand(query, mConnection);
                    retVal = cmd.ExecuteNonQuery();
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Dispose();
                        cmd = null;
                    }
                }
            }
            return retVal;
        }

        protected int callExecuteNonQuery(string query, bool close)
        {
            int retVal = callExecuteNonQuery(query);
            return retVal;
        }

        protected byte getVersion
        {
            get
            {
                return mVersion;
            }
        }

        protected string getPath
        {
            get
            {
                return mPath;
            }
        }

        protected string getName
        {
            get
            {
                return mName;
            }
        }

        /// <summary>
        /// Returns null when either part is empty, so a half-set location still fails the
        /// initialisation checks.
        /// </summary>
        private string Combine(string path, string name)
        {
            if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(name))
                return mPath + @"\" + mName;
            return null;
        }

        protected KeysCollection getKeys
        {
            get
            {
                if (mKeys == null)
                {
                    mKeys = new KeysCollection();
                    // Subscribed once, when the collection is first created, so every later
                    // addition re-runs ParseKeys.
                    mKeys.Added += Keys_Added;
                }
                return mKeys;
            }
        }

        void Keys_Added(object sender, EventArgs e)
        {
            ParseKeys();
        }

        private void ParseKeys()
        {
            if (mKeys != null && mKeys.Count > 0)
            {
                // Walks all keys in order every time, so a later key of the same kind overrides an
                // earlier one. A Version value must convert to a byte, so a value above 255
                // throws.
                for (int i = mKeys.Count, j = 0; j < i; j++)
                {
                    Key key = mKeys[j];
                    switch (key.KeyOptionType)
                    {
                        case KeyOptionTypes.Path:
                            mPath = key.Value.ToString();
                            break;
                        case KeyOptionTypes.Name:
                            mName = key.Value.ToString();
                            break;
                        case KeyOptionTypes.Version:
                            mVersion = System.Convert.ToByte(key.Value);
                            break;
                    }
                }
                // Recomputed after every parse, so adding a Name after a Path completes the
                // location.
                mFullName = Combine(mPath, mName);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // The flag makes a second Dispose, or the finalizer after Dispose, do nothing.
            if (!mDisposed)
            {
                if (mConnection != null)
                {
                    mConnection.Close();
                    mConnection.Dispose();
                    mConnection = null;
                }
                mDisposed = true;
            }
        }

        /// <summary>
        /// Closes the connection when the object is collected without Dispose having been called.
        /// </summary>
        ~SQLLiteBase()
        {
            Dispose(false);
        }
    }
}
