using System.Collections.Generic;
using Databases.SQL;

namespace Databases
{
    /// <summary>
    /// A row that can hand its values over as fields, for SQLLite.Insert and Update.
    /// </summary>
    public interface IFields
    {
        List<Field> ToFields();
    }
}
