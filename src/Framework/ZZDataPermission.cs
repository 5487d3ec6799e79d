using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// A user's data authority on a table (ZXDAUTB): the security codes a record must carry, and
    /// the highest security right of a record the user may change or delete.
    /// </summary>
    public class ZZDataPermission : BLogic
    {
        public string TABLE_NAME { get; set; } = "";
        public VContexts ACCESS_AUTH { get; set; } = new VContexts();

        public void DataAccessRight()
        {
            ACCESS_AUTH = Trans.Rows("SELECT * FROM ZXDAUTB WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME)
                .FirstOrDefault() ?? new VContexts();
        }

        public void AccessCondition(Condition condition)
        {
            for (int i = 1; i <= 6; i++)
            {
                string code = ACCESS_AUTH.getValue("SECURITY_CODE" + i);
                if (code != "")
                {
                    condition.Equals("ZSECURITY_CODE" + i, code);
                }
            }
        }

        public void UpdateCondition(Condition condition)
        {
            AccessCondition(condition);
            condition.LessThan("ZSECURITY_RIGHT", ACCESS_AUTH.getInteger("SECURITY_RIGHT") + 1);
        }

        public void DeleteCondition(Condition condition)
        {
            UpdateCondition(condition);
        }
    }
}
