using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    /// <summary>
    /// The field dependencies of a screen (ZXDEPTB): Depends maps a control's name to the name it depends on.
    /// </summary>
    public class XDepend : BLogic
    {
        public string UID_CODE { get; set; } = "";
        public VContexts Depends { get; set; } = new VContexts();

        public void Process()
        {
            foreach (VContexts row in Trans.Rows("SELECT CONTROL_NAME, DEPEND_NAME FROM ZXDEPTB WHERE UID_CODE = @p0", UID_CODE))
            {
                Depends[row["CONTROL_NAME"]] = row["DEPEND_NAME"];
            }
        }
    }
}
