using System;
using System.Xml;

namespace Databases.SQL
{
    public class Tables
    {
        /// <summary>
        /// The SQLLite whose connection every query in this class runs on.
        /// </summary>
        SQLLite mSQLLite;

        public Tables(SQLLite sqllite)
        {
            mSQLLite = sqllite;
        }

        public bool Exists(string TableName)
        {
            bool retVal = false;

            // Opens on demand so that Check can run against a freshly created SQLLite.
            if (!mSQLLite.IsOpen)
                mSQLLite.Open();
            if (mSQLLite.IsOpen)
            {
                if (mSQLLite != null && mSQLLite.IsOpen)
                {
                    // The = test uses SQLite's default binary comparison, so the name must match
                    // the stored case exactly. Single quotes in the name are doubled.
                    string query = "SELECT DISTINCT tbl_name from sqlite_master WHERE tbl_name = '" + (TableName ?? "").Replace("'", "''") + "'";
                    // ExecuteScaler yields 1 when a matching row comes back, so i > 0 means the
                    // table exists.
                    int i = mSQLLite.ExecuteScaler(query);
                    if (i > 0)
                        retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads the &lt;tables&gt;&lt;table
        /// name="..."&gt;&lt;fields&gt;&lt;Col&gt;type&lt;/Col&gt;... layout, creates missing
        /// tables and adds missing columns to existing ones. A table element with no fields is
        /// skipped. Any error stops the rest of the schema and is thrown to the caller.
        /// </summary>
        public void Check(System.Xml.XmlDocument xmlfile)
        {
            try
            {
                if (xmlfile != null && !string.IsNullOrEmpty(xmlfile.OuterXml))
                {
                    System.Xml.XmlNodeList tables = xmlfile.SelectNodes("tables/table");
                    if (tables != null && tables.Count > 0)
                    {
                        foreach (System.Xml.XmlNode table in tables)
                        {
                            string TableName = null;
                            if (table.Attributes != null && table.Attributes.Count > 0)
                            {
                                XmlAttribute xmlattr_TableName = table.Attributes["name"];
                                if (xmlattr_TableName != null)
                                    TableName = xmlattr_TableName.Value;
                            }
                            if (!string.IsNullOrEmpty(TableName))
                            {
                                System.Collections.Generic.List<Column> Columns = new System.Collections.Generic.List<Column>();

                                if (table.HasChildNodes)
                                {
                                    System.Xml.XmlNode fields = table.SelectSingleNode("fields");
                                    if (fields != null && fields.HasChildNodes)
                                    {
                                        for (int i = 0; i < fields.ChildNodes.Count; i++)
                                        {
                                            string ColumnName = fields.ChildNodes[i].Name;
                                            string ColumnType = fields.ChildNodes[i].InnerText;
                                            // Any type text other than the five known names,
                                            // compared without regard to case, falls back to
                                            // INTEGER.
                                            DataTypes ColumnDataType = DataTypes.INTEGER;
                                            int ColumnSize = -1;
                                            // Constraint flags are bits: primarykey 1, notnull 2,
                                            // collatenocase 4. Only the attribute names count, not
                                            // their values. For example, an LAID element with
                                            // primarykey and notnull attributes sums to 3, which
                                            // Create writes as PRIMARY KEY NOT NULL.
                                            int ColumnAttributes = 0;
                                            if (ColumnType.ToLower() == "integer")
                                                ColumnDataType = DataTypes.INTEGER;
                                            else if (ColumnType.ToLower() == "real")
                                                ColumnDataType = DataTypes.REAL;
                                            else if (ColumnType.ToLower() == "text")
                                                ColumnDataType = DataTypes.TEXT;
                                            else if (ColumnType.ToLower() == "blob")
                                                ColumnDataType = DataTypes.BLOB;
                                            else if (ColumnType.ToLower() == "numeric")
                                                ColumnDataType = DataTypes.NUMERIC;

                                            System.Xml.XmlAttributeCollection xmlattrs = fields.ChildNodes[i].Attributes;
                                            if (xmlattrs != null && xmlattrs.Count > 0)
                                            {
                                                for (int j = 0; j < xmlattrs.Count; j++)
                                                {
                                                    System.Xml.XmlAttribute xmlattr = xmlattrs[j];
                                                    string ColumnAttribute = xmlattr.Name;

                                                    if (ColumnAttribute.ToLower() == "primarykey")
                                                        ColumnAttributes += 1;
                                                    else if (ColumnAttribute.ToLower() == "notnull")
                                                        ColumnAttributes += 2;
                                                    else if (ColumnAttribute.ToLower() == "collatenocase")
                                                        ColumnAttributes += 4;
                                                    else if (ColumnAttribute.ToLower() == "size")
                                                        ColumnSize = int.Parse(xmlattr.Value);
                                                }
                                            }
                                            Columns.Add(new Column(ColumnName, ColumnDataType, ColumnSize, ColumnAttributes));

                                        }
                                    }
                                }

                                // A table element without usable fields reaches this point with an
                                // empty list and is skipped.
                                if (Columns != null && Columns.Count > 0)
                                {
                                    bool tableExists = Exists(TableName);
                                    if (tableExists)
                                    {
                                        Update(TableName, Columns);
                                    }
                                    else
                                    {
                                        Create(TableName, Columns);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds CREATE TABLE from the list in order, writing each column as its name followed by
        /// its data type's text, with commas between columns. Attributes 1 to 4 each map to a
        /// constraint. Any other sum, such as 5 for primary key with nocase, matches no case and
        /// adds nothing.
        /// </summary>
        public void Create(string TableName, System.Collections.Generic.List<Column> Columns)
        {
            string query = "CREATE TABLE " + TableName + " (";
            for (int j = 0; j < Columns.Count; j++)
            {
                Column column = Columns[j];
                query += column.Name + " " + column.DataType.ToString();
                if (column.Attributes != 0)
                {
                    switch (column.Attributes)
                    {
                        case 1:
                            query += " PRIMARY KEY";
                            break;
                        case 2:
                            query += " NOT NULL";
                            break;
                        case 3:
                            query += " PRIMARY KEY NOT NULL";
                            break;
                        case 4:
                            query += " COLLATE NOCASE";
                            break;
                    }
                }
                // IndexOf finds the first equal entry, so this comma test assumes each Column
                // object appears once in the list.
                if (Columns.IndexOf(column) < Columns.Count - 1)
                    query += ",";
            }
            query += ")";
            mSQLLite.ExecuteNonQuery(query);
        }

        /// <summary>
        /// Only adds columns. Each described column whose name, ignoring case, is not among the
        /// table's current columns gets an ALTER TABLE ADD COLUMN with the same constraint mapping
        /// as Create. Existing columns are never changed or dropped, and nothing happens when the
        /// current columns cannot be read.
        /// </summary>
        private void Update(string tablename, System.Collections.Generic.List<Column> columns)
        {
            System.Collections.Generic.List<Column> exists = Columns(tablename);

            // Find new columns and add them to the table:
            if (exists != null && exists.Count > 0)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    int index = -1;
                    for (int j = 0; j < exists.Count; j++)
                    {
                        Column column = exists[j];
                        if (string.Compare(column.Name, columns[i].Name, true) == 0)
                        {
                            index = exists.IndexOf(column);
                            break;
                        }
                    }
                    if (index == -1) // Column doesn't exist so create a new one to add
                    {
                        Column column = columns[i];
                        if (column != null)
                        {
                            string query = "ALTER TABLE " + tablename + " ADD COLUMN ";
                            query += column.Name + " " + column.DataType.ToString();
                            if (column.Attributes != 0)
                            {
                                switch (column.Attributes)
                                {
                                    case 1:
                                        query += " PRIMARY KEY";
                                        break;
                                    case 2:
                                        query += " NOT NULL";
                                        break;
                                    case 3:
                                        query += " PRIMARY KEY NOT NULL";
                                        break;
                                    case 4:
                                        query += " COLLATE NOCASE";
                                        break;
                                }
                            }

                            mSQLLite.ExecuteNonQuery(query);

                        }
                    }
                }
            }
        }

        public System.Collections.Generic.List<Column> Columns(string tablename)
        {
            System.Collections.Generic.List<Column> retVal = new System.Collections.Generic.List<Column>();

            string sql = "PRAGMA table_info(" + tablename + ")";
            // Uses the connection as it stands, without opening it first.
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(sql, this.mSQLLite.Connection());
            if (cmd != null)
            {
                System.Data.DataTable dt = null;
                System.Data.SQLite.SQLiteDataAdapter da = null;
                try
                {
                    dt = new System.Data.DataTable();
                    da = new System.Data.SQLite.SQLiteDataAdapter(cmd);
                    da.Fill(dt);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string NAME = dt.Rows[i]["name"].ToString();
                        string TYPE = dt.Rows[i]["type"].ToString();
                        DataTypes DATATYPE = DataTypes.INTEGER;
                        if (TYPE.ToUpper() == "INTEGER")
                            DATATYPE = DataTypes.INTEGER;
                        else if (TYPE.ToUpper() == "REAL")
                            DATATYPE = DataTypes.REAL;
                        else if (TYPE.ToUpper() == "TEXT")
                            DATATYPE = DataTypes.TEXT;
                        else if (TYPE.ToUpper() == "BLOB")
                            DATATYPE = DataTypes.BLOB;
                        else if (TYPE.ToUpper() == "NUMERIC")
                            DATATYPE = DataTypes.NUMERIC;
                        retVal.Add(new Column(NAME, DATATYPE));
                    }
                }
                catch (Exception e)
                {
                }
                finally
                {
                    if (da != null)
                    {
                        da.Dispose();
                        da = null;
                    }
                    if (dt != null)
                    {
                        dt.Clear();
                        dt = null;
                    }
                    if (cmd != null)
                    {
                        cmd.Dispose();
                        cmd = null;
                    }
                }
            }
            if (retVal != null && retVal.Count > 0)
                return retVal;
            return null;
        }
    }
}
