using System.Configuration;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
    public static class ZZGeneral
    {
        /// <summary>The database's name: the app setting DbName, which names its connection string.</summary>
        public static string DbName()
        {
            return ConfigurationManager.AppSettings["DbName"] ?? "";
        }

        /// <summary>A value of the current request (query string or form), or "".</summary>
        public static string XRequest(string name)
        {
            return HttpContext.Current.Request[name] ?? "";
        }

        public static string Base64Encoder(string text)
        {
            return System.Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
