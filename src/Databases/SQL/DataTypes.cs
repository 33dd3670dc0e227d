namespace Databases.SQL
{
    /// <summary>
    /// The SQLite column types. Tables.Create writes these names as the column types.
    /// </summary>
    public enum DataTypes
    {
        INTEGER,
        REAL,
        TEXT,
        BLOB,
        NUMERIC
    }
}
