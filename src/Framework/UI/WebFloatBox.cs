/*
 * An AComponent drawn as a number input with step any, so the browser accepts decimals.
 */
namespace Ixlelin.Framework.UI
{
    public class WebFloatBox : AComponent
    {
        protected override string InputType
        {
            get { return "number"; }
        }

        protected override string Attributes(bool editable)
        {
            return " step=\"any\"";
        }
    }
}
