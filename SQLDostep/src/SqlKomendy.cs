using System;
using System.Data;
using System.Data.SqlClient;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// The database commands of the parts, one static member each, on the connection they are given.
    /// Split by the parts that call them into partial files (SqlKomendy.*.cs).
    /// </summary>
    public static partial class SqlKomendy
    {
    }
}
