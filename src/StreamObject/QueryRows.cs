/*
 * Reads every row of a statement at Open, then walks them with a position: read this[index] only
 * while EOF is false, call MoveNext to advance, and call Close to drop the rows.
 */
using System.Collections.Generic;

namespace Dot.StreamObject
{
    /// <summary>
    /// The rows of a statement, at most Top of them (0 = all), read through a cursor.
    /// </summary>
    public class QueryRows
    {
        private readonly StreamContext _Trans;
        private List<object[]> _Rows = new List<object[]>();
        private int _Position;

        public Statement CommandText { get; set; }
        public int Top { get; set; }

        public QueryRows(StreamContext trans)
        {
            _Trans = trans;
        }

        public void Open()
        {
            // Read stops fetching after Top rows; a Top of 0 or less reads all of them.
            _Rows = _Trans.Read(CommandText, Top, null);
            _Position = 0;
        }

        public bool EOF
        {
            get { return _Position >= _Rows.Count; }
        }

        public void MoveNext()
        {
            _Position++;
        }

        public object this[int index]
        {
            get { return _Rows[_Position][index]; }
        }

        public void Close()
        {
            _Rows = new List<object[]>();
        }
    }
}
