/*
 * An AComponent whose input type is date.
 */
namespace Ixlelin.Framework.UI
{
    public class WebDateBox : AComponent
    {
        protected override string InputType
        {
            get { return "date"; }
        }
    }
}
