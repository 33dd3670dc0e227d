/*
 * Public face of the SQLite wrapper: it passes file and connection work on to SQLLiteBase and adds
 * reflection-based reads and string-built writes. Item and Items open the connection on demand,
 * fill a DataSet from the query, and copy each result column into the same-named public property
 * of a new object of the requested type, converting values through ToObject. Insert and Update
 * first read the table's current columns through the lazily created Tables helper, which shares
 * this connection, and use each column's type to decide how a value is written. All statements run
 * on the one connection held by the base class.
 */
using System;
using System.IO;

namespace Databases.SQL
{
    /// <summary>
    /// Has only a parameterless constructor, so the file location must come from Path and Name
    /// entries added to Keys before the first Open or query.
    /// </summary>
    public class SQLLite : SQLLiteBase
    {

        /// <summary>
        /// Created on the first read of Tables and kept for the life of this object.
        /// </summary>
        private Tables mTables;

        public SQLLite()
        {

        }

        /// <summary>
        /// Creates a new connection to the file and opens it on every call. Throws if Path and Name
        /// have not been set through Keys.
        /// </summary>
        public void Open()
        {
            callOpen();
        }

        /// <summary>
        /// Reports whether a connection object exists, not whether its State is Open.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return getIsOpen;
            }
        }

        public void Delete()
        {
            callDelete();
        }

        public bool Exists()
        {
            return callExists();
        }

        public void Create()
        {
            callCreate();
        }

        public string Name
        {
            get
            {
                return getName;
            }
        }

        public string Path
        {
            get
            {
                return getPath;
            }
        }

        public byte Version
        {
            get
            {
                return getVersion;
            }
        }

        /// <summary>
        /// Adding a key re-reads every key, so Path, Name or Version entries take effect at once,
        /// and a later entry of the same kind wins.
        /// </summary>
        public KeysCollection Keys
        {
            get
            {
                return getKeys;
            }
        }

        public Tables Tables
        {
            get
            {
                if (mTables == null)
                    mTables = new Tables(this);
                return mTables;
            }
        }

        /// <summary>
        /// Tables.Exists treats the 1 or 0 result as found or not found.
        /// </summary>
        public int ExecuteScaler(string query)
        {
            return callExecuteScalar(query);
        }

        /// <summary>
        /// The close flag goes to the base, which does not use it; the connection stays open until
        /// Dispose.
        /// </summary>
        public int ExecuteScaler(string query, bool close)
        {
            return callExecuteScalar(query, close);
        }

        public int ExecuteNonQuery(string query)
        {
            return callExecuteNonQuery(query);
        }

        public int ExecuteNonQuery(string query, bool close)
        {
            return callExecuteNonQuery(query, close);
        }

        /// <summary>
        /// Maps the first row of the query result onto a new instance of T by matching column names
        /// to public property names. Returns null when the connection cannot be opened or no row
        /// comes back; a failing query or mapping throws its exception to the caller.
        /// </summary>
        public object Item(string query, Type T)
        {
            // Stays null unless a row is mapped, which gives the null result both for an unopened
            // connection and for an empty result.
            object retVal = null;

            // Opens when no connection exists yet or the current one is closed. Only a connection
            // that is then Open gets queried; any other state falls through to the null result.
            if (Connection() == null || Connection().State == System.Data.ConnectionState.Closed)
                Open();
            if (Connection() != null && Connection().State == System.Data.ConnectionState.Open)
            {
                System.Data.SQLite.SQLiteCommand cmd = null;
                System.Reflection.PropertyInfo pi = null;
                System.Data.SQLite.SQLiteDataAdapter da = null;
                System.Data.DataSet ds = null;
                System.Data.DataTable dt = null;
                System.Data.DataRow dr = null;
                System.Data.DataColumn dc = null;

                try
                {
                    cmd = new System.Data.SQLite.SQLiteCommand(query, this.Connection());
                    da = new System.Data.SQLite.SQLiteDataAdapter(cmd);
                    ds = new System.Data.DataSet("Blank");
                    // Created before the fill, so T needs a public parameterless constructor even
                    // when no row comes back; otherwise Activator throws.
                    object obj = Activator.CreateInstance(T);
                    da.Fill(ds, "Blank");
                    if (ds.Tables != null && ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];
                        if (dt.Rows != null && dt.Rows.Count > 0)
                        {
                            // Only the first row is mapped; any further rows are ignored.
                            dr = dt.Rows[0];
                            for (int j = 0, c = dt.Columns.Count; j < c; j++)
                            {
                                dc = dt.Columns[j];
                                // GetProperty matches the column name against public properties
                                // exactly, including case; columns with no match are skipped.
                                pi = T.GetProperty(dc.ColumnName);
                                if (pi != null)
                                {
                                    // A NULL in a string property becomes the empty string. A NULL
                                    // in any other type leaves the property at its default, for
                                    // example 0 for an int.
                                    if (pi.PropertyType == typeof(string))
                                        pi.SetValue(obj, dr[dc.ColumnName] == DBNull.Value ? "" : dr[dc.ColumnName], null);
                                    else
                                    {
                                        if (dr[dc.ColumnName] != DBNull.Value)
                                            pi.SetValue(obj, ToObject(pi.PropertyType, dr[dc.ColumnName]), null);
                                    }
                                }
                            }
                            retVal = obj;

                        }
                    }
                }
                finally
                {
                    // Releases the ADO.NET objects in reverse order of creation; dc holds the last
                    // column visited.
                    if (dc != null)
                    {
                        dc.Dispose();
                        dc = null;
                    }
                    if (dr != null)
                        dr = null;
                    if (dt != null)
                    {
                        dt.Dispose();
                        dt = null;
                    }
                    if (ds != null)
                    {
                        ds.Dispose();
                        ds = null;
                    }
                    if (da != null)
                    {
                        da.Dispose();
                        da = null;
                    }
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
        /// Works like Item but maps every row of every result table, in order, into the list.
        /// Returns an empty list when the query yields no rows. Returns null when the connection
        /// cannot be opened or when any exception occurs, because the catch below drops the
        /// exception and leaves retVal unset.
        /// </summary>
        public System.Collections.Generic.List<object> Items(string query, Type T)
        {
            System.Collections.Generic.List<object> retVal = null;

            if (Connection() == null || Connection().State == System.Data.ConnectionState.Closed)
                Open();
            if (Connection() != null && Connection().State == System.Data.ConnectionState.Open)
            {
                System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();
                System.Reflection.PropertyInfo pi = null;
                System.Data.SQLite.SQLiteDataAdapter da = null;
                System.Data.DataSet ds = null;
                System.Data.DataTable dt = null;
                System.Data.DataRow dr = null;
                System.Data.DataColumn dc = null;
                try
                {
                    // The adapter is built from the query text and the connection directly, so
                    // there is no separate command object to dispose here.
                    da = new System.Data.SQLite.SQLiteDataAdapter(query, Connection());
                    ds = new System.Data.DataSet("Blank");
                    da.Fill(ds, "Blank");
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        // A batch of several SELECT statements fills one table per result set, and
                        // their rows are appended one after another.
                        for (int i = ds.Tables.Count, j = 0; j < i; j++)
                        {
                            dt = ds.Tables[j];
                            if (dt.Rows != null && dt.Rows.Count > 0)
                            {
                                for (int k = dt.Rows.Count, l = 0; l < k; l++)
                                {
                                    dr = dt.Rows[l];
                                    // A new object is made for each row, so no property values
                                    // carry over between rows.
                                    object obj = Activator.CreateInstance(T);

                                    if (dt.Columns != null && dt.Columns.Count > 0)
                                    {
                                        for (int m = dt.Columns.Count, n = 0; n < m; n++)
                                        {
                                            dc = dt.Columns[n];
                                            pi = T.GetProperty(dc.ColumnName);
                                            if (pi != null)
                                            {
                                                if (pi.PropertyType == typeof(string))
                                                    pi.SetValue(obj, dr[dc.ColumnName] == DBNull.Value ? "" : dr[dc.ColumnName], null);
                                                else
                                                {
                                                    if (dr[dc.ColumnName] != DBNull.Value)
                                                        pi.SetValue(obj, ToObject(pi.PropertyType, dr[dc.ColumnName]), null);
                                                }
                                            }
                                        }
                                    }
                                    list.Add(obj);
                                }
                            }
                        }
                    }
                    // Set only after every row is mapped, so a failure partway through returns
                    // null rather than a partial list.
                    retVal = list;
                }
                catch (Exception e)
                {

                }
                finally
                {
                    if (dc != null)
                    {
                        dc.Dispose();
                        dc = null;
                    }
                    if (dr != null)
                        dr = null;
                    if (dt != null)
                    {
                        dt.Dispose();
                        dt = null;
                    }
                    if (ds != null)
                    {
                        ds.Dispose();
                        ds = null;
                    }
                    if (da != null)
                    {
                        da.Dispose();
                        da = null;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Converts obj to the given type, or to the underlying type of a nullable one, by its full
        /// name, for example "System.Int32". Int64 and DateTime fall to default and are returned
        /// unconverted.
        /// </summary>
        private object ToObject(Type type, object obj)
        {
            object retVal;
            // Nullable types are reduced to their underlying type first, so an int? property is
            // converted like int. For example, a 64-bit integer cell read into an Int32 property
            // such as Year goes through Convert.ToInt32, which throws OverflowException when the
            // value is outside the Int32 range.
            switch ((Nullable.GetUnderlyingType(type) ?? type).ToString())
            {
                case "System.Byte":
                    retVal = System.Convert.ToByte(obj);
                    break;
                case "System.SByte":
                    retVal = System.Convert.ToSByte(obj);
                    break;
                case "System.Int16":
                    retVal = System.Convert.ToInt16(obj);
                    break;
                case "System.Int32":
                    retVal = System.Convert.ToInt32(obj);
                    break;
                case "System.UInt16":
                    retVal = System.Convert.ToUInt16(obj);
                    break;
                case "System.UInt32":
                    retVal = System.Convert.ToUInt32(obj);
                    break;
                case "System.UInt64":
                    retVal = System.Convert.ToUInt64(obj);
                    break;
                case "System.Single":
                    retVal = System.Convert.ToSingle(obj);
                    break;
                case "System.Double":
                    retVal = System.Convert.ToDouble(obj);
                    break;
                case "System.Decimal":
                    retVal = System.Convert.ToDecimal(obj);
                    break;
                case "System.Boolean":
                    retVal = System.Convert.ToBoolean(obj);
                    break;
                default:
                    retVal = obj;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Builds an INSERT from the given fields, using the live column types of the table to
        /// decide quoting. Returns the number of rows affected, or 0 when there are no fields or the
        /// table has no columns; a failing statement throws.
        /// </summary>
        public int Insert(string tablename, System.Collections.Generic.List<Field> fields)
        {
            // Stays 0 when fields is null or empty or the table's columns cannot be read, and the
            // database is not touched.
            int retVal = 0;
            if (fields != null && fields.Count > 0)
            {
                // Read fresh from the live table on every call, so the column's declared type, not
                // the type carried by the Field, decides quoting.
                System.Collections.Generic.List<Column> columns = this.Tables.Columns(tablename);
                if (columns != null && columns.Count > 0)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append("INSERT INTO " + tablename + "(");
                    for (int i = 0; i < fields.Count; i++)
                    {
                        Field field = fields[i];
                        if (i != 0)
                            sb.Append(",");
                        sb.Append("'" + field.ColumnName + "'");
                    }
                    sb.Append(") VALUES (");
                    for (int i = 0; i < fields.Count; i++)
                    {
                        Field field = fields[i];
                        if (i != 0)
                            sb.Append(",");
                        for (int j = 0; j < columns.Count; j++)
                        {
                            // A field whose name matches no table column still writes its comma
                            // but no value. The VALUES list then comes up short and the statement
                            // fails.
                            if (field.ColumnName.ToLower() == columns[j].Name.ToLower())
                            {
                                // For example, a Title of Rick's Game is written as 'Rick''s
                                // Game'. An empty or null text value is written as NULL rather
                                // than ''. A double 1.5 in a REAL column is written as 1.5 even
                                // under a culture that uses a comma for the decimal separator.
                                if (columns[j].DataType == DataTypes.TEXT)
                                {
                                    if (field.Data == null || field.Data.ToString().Length == 0)
                                        sb.Append("NULL");
                                    else
                                    {
                                        string s = field.Data.ToString().Replace("'", "''");
                                        // Each run of three spaces becomes two newlines, read left
                                        // to right, so six spaces become four newlines and the
                                        // stored text differs from what the caller passed.
                                        s = s.Replace("   ", "\n\n");
                                        sb.Append("'" + s + "'");
                                    }
                                }
                                else if (columns[j].DataType != DataTypes.TEXT)
                                {
                                    // An empty value in a non-TEXT column is written as 0. Other
                                    // values go in unquoted, formatted in the invariant culture.
                                    if (field.Data == null || field.Data.ToString().Length == 0)
                                        sb.Append(0);
                                    else
                                        sb.Append(System.Convert.ToString(field.Data, System.Globalization.CultureInfo.InvariantCulture));
                                }
                            }
                        }
                    }
                    sb.Append(")");

                    // Runs on this object's connection, opening it if needed, and the
                    // rows-affected count becomes the result.
                    retVal = this.ExecuteNonQuery(sb.ToString());
                }
            }
            return retVal;
        }

        /// <summary>
        /// Builds UPDATE tablename SET col=value,... with the same quoting rules as Insert, then
        /// appends the WHERE and AND text exactly as given. For example, WHERE LAID=5 and AND
        /// GameID=2 produce ... WHERE LAID=5 AND GameID=2. Returns the rows affected, or 0 without
        /// touching the database when fields is empty or the table's columns cannot be read.
        /// </summary>
        public int Update(string tablename, System.Collections.Generic.List<Field> fields, string WHERE, string AND)
        {
            int retVal = 0;
            if (fields != null && fields.Count > 0)
            {
                System.Collections.Generic.List<Column> columns = this.Tables.Columns(tablename);
                if (columns != null && columns.Count > 0)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append("UPDATE " + tablename + " SET ");
                    for (int i = 0; i < fields.Count; i++)
                    {
                        Field field = fields[i];
                        if (i != 0)
                            sb.Append(",");
                        // Column names are written bare here, unlike the quoted names in Insert. A
                        // field that matches no table column leaves col= with no value after it.
                        sb.Append(field.ColumnName + "=");
                        for (int j = 0; j < columns.Count; j++)
                        {
                            // The match ignores case, so a field named laid updates the LAID
                            // column.
                            if (string.Compare(field.ColumnName, columns[j].Name, true) == 0)
                            {
                                if (columns[j].DataType == DataTypes.TEXT)
                                {
                                    if (field.Data == null || field.Data.ToString().Length == 0)
                                        sb.Append("NULL");
                                    else
                                    {
                                        string s = field.Data.ToString().Replace("'", "''");
                                        s = s.Replace("   ", "\n\n");
                                        sb.Append("'" + s + "'");
                                    }

                                }
                                else if (field.Data == null || field.Data.ToString().Length == 0)
                                    sb.Append(0);
                                else
                                    sb.Append(System.Convert.ToString(field.Data, System.Globalization.CultureInfo.InvariantCulture));
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(WHERE))
                        sb.Append(" WHERE " + WHERE);
                    if (!string.IsNullOrEmpty(AND))
                        sb.Append(" AND " + AND);
                    if (sb != null && sb.Length > 0)
                        retVal = this.ExecuteNonQuery(sb.ToString());
                }
            }

            return retVal;
        }

        /// <summary>
        /// Both conditions are optional. With WHERE and AND both empty, the statement has no filter
        /// and removes every row of the table.
        /// </summary>
        public int Delete(string tablename, string WHERE, string AND)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("DELETE FROM " + tablename);
            if (!string.IsNullOrEmpty(WHERE))
                sb.Append(" WHERE " + WHERE);
            if (!string.IsNullOrEmpty(AND))
                sb.Append(" AND " + AND);
            return ExecuteNonQuery(sb.ToString());
        }
    }
}
