/*
 * An AComponent whose input type is hidden, so the value is posted but not shown.
 */
namespace Ixlelin.Framework.UI
{
    public class WebHideBox : AComponent
    {
        protected override string InputType
        {
            get { return "hidden"; }
        }
    }
}
