using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// A record of the country table CTRYTBM.
    /// </summary>
    public class CTRYTBMEntity : EntityObject
    {
        [AttributeMapping(TableName = "CTRYTBM", ColumnName = "CTRY_CODE", PrimaryKey = true)]
        public String CTRY_CODE
        {
            get { return _CTRY_CODE; }
            set { _CTRY_CODE = value; }
        }
        private String _CTRY_CODE = "";
    }
}
