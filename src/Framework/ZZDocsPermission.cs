using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// Rights on screens: a row of ZXDOCTB grants a user a right (ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE).
    /// </summary>
    public class ZZDocsPermission : BLogic
    {
        public bool AccessRight(string uidCode, string logonId, string rightCode)
        {
            return Trans.Rows("SELECT 1 FROM ZXDOCTB WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
                uidCode, logonId, rightCode).Count > 0;
        }
    }
}
