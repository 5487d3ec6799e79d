using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// A record of the forwarder table FORWTBM.
    /// </summary>
    public class FORWTBMEntity : EntityObject
    {
        [AttributeMapping(TableName = "FORWTBM", ColumnName = "FORW_CODE", PrimaryKey = true)]
        public String FORW_CODE
        {
            get { return _FORW_CODE; }
            set { _FORW_CODE = value; }
        }
        private String _FORW_CODE = "";
    }
}
