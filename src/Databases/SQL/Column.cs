namespace Databases.SQL
{
    /// <summary>
    /// One column of a table layout. Attributes adds up 1 for primary key, 2 for not null and 4
    /// for collate nocase.
    /// </summary>
    public class Column
    {
        string mName;
        DataTypes mDataType;
        int mSize;
        int mAttributes;

        public Column(string name, DataTypes dataType, int size, int attributes)
        {
            mName = name;
            mDataType = dataType;
            mSize = size;
            mAttributes = attributes;
        }

        public Column(string name, DataTypes dataType) : this(name, dataType, -1, 0)
        {
        }

        public string Name
        {
            get
            {
                return mName;
            }
        }

        public DataTypes DataType
        {
            get
            {
                return mDataType;
            }
        }

        public int Attributes
        {
            get
            {
                return mAttributes;
            }
        }
    }
}
