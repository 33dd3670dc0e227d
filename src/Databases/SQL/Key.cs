namespace Databases.SQL
{
    /// <summary>
    /// The parts of the database file location that a key can set.
    /// </summary>
    public enum KeyOptionTypes
    {
        Path,
        Name,
        Version
    }

    /// <summary>
    /// One option of the database file location, read by SQLLiteBase.
    /// </summary>
    public class Key
    {
        KeyOptionTypes mKeyOptionType;
        object mValue;

        public Key(KeyOptionTypes keyOptionType, object value)
        {
            mKeyOptionType = keyOptionType;
            mValue = value;
        }

        public KeyOptionTypes KeyOptionType
        {
            get
            {
                return mKeyOptionType;
            }
        }

        public object Value
        {
            get
            {
                return mValue;
            }
        }
    }
}
