namespace Databases.SQL
{
    /// <summary>
    /// One value to write into the column of the same name.
    /// </summary>
    public class Field
    {
        string mColumnName;
        object mData;
        DataTypes mDataType;

        public Field(string columnName, object data, DataTypes dataType)
        {
            mColumnName = columnName;
            mData = data;
            mDataType = dataType;
        }

        public string ColumnName
        {
            get
            {
                return mColumnName;
            }
        }

        public object Data
        {
            get
            {
                return mData;
            }
        }
    }
}
