/*
 * Exposes one shared SQLLite object whose keys point at a database file in the application's
 * startup folder, and creates and opens it on request.
 */
using System.Windows.Forms;
using System.IO;
using Databases.SQL;

public sealed class SQLLite_GameDirectoryCreator
{
    private static readonly SQLLite_GameDirectoryCreator instance = new SQLLite_GameDirectoryCreator();
    SQLLite_GameDirectoryCreator() 
    {
        // mSQLLite is initialized before this body runs, even though it is declared further down.
        mSQLLite.Keys.Add(new Key(KeyOptionTypes.Path, Application.StartupPath));
        mSQLLite.Keys.Add(new Key(KeyOptionTypes.Name, "GameDirectoryCreator.db"));
    }

    public static SQLLite_GameDirectoryCreator Instance
    {
        get { return instance; }
    }

    private readonly SQLLite mSQLLite = new SQLLite();
    public SQLLite SQLLite()
    {
        // The database is created only when Exists reports false, and opened only when not already
        // open; every caller receives the same instance.
        if (mSQLLite.Exists() == false) mSQLLite.Create();
        if (mSQLLite.IsOpen == false) mSQLLite.Open();
        return mSQLLite;
    }
}
