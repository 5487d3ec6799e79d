/*
 * Host the web root in an ASP.NET application domain and reach it through a remoting proxy. Site
 * copies web.config and the test binaries into a temporary root, builds a pristine SQLite database
 * once with sqlite3, and creates the host. PageTest copies that database over the live one before
 * each test. It also turns "name=value" fields into requests, and page text back into codes,
 * fields, errors and buttons.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace UID02116A.Tests
{
    /// <summary>Runs in the hosted web root's domain: requests through the real handler, SQL on its database.</summary>
    public class Host : MarshalByRefObject
    {
        /// <summary>
        /// A null lease keeps the remoting proxy alive for the whole run instead of letting it
        /// expire between tests.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public string Page(string query)
        {
            StringWriter output = new StringWriter();
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest("UID02116A.aspx", query, output));
            return output.ToString();
        }

        /// <summary>Runs a statement with values @p0, @p1, ... and returns its first value as text.</summary>
        public string Sql(string sql, params object[] values)
        {
            // The Mono.Data.Sqlite provider must be registered for the factory lookup. Each call
            // opens and closes its own connection.
            using (DbConnection connection = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection())
            {
                connection.ConnectionString = "Data Source=" + Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "ports.db");
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    // Values bind by position: the first is @p0, the second @p1.
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                // A statement with no result, such as UPDATE, gives null, which converts to "".
                return Convert.ToString(command.ExecuteScalar());
            }
        }

        /// <summary>Runs code of the web root in its own domain (a lambda that captures nothing).</summary>
        public T Run<T>(Func<T> work)
        {
            // The delegate runs in the hosted domain, so it can use the web root's types.
            return work();
        }
    }

    /// <summary>A copy of the web root (web.config, bin/, App_Data) hosted in-process, its database made anew for each test.</summary>
    public class Site
    {
        public readonly Host Host;
        private readonly string _Root = Path.Combine(Path.GetTempPath(), "uid02116a-" + Guid.NewGuid().ToString("N"));
        private readonly string _Pristine;

        public Site()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test output folder until it finds a folder holding db/schema.sql.
            while (!File.Exists(Path.Combine(repo, "db", "schema.sql")))
            {
                repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            }
            Directory.CreateDirectory(Path.Combine(_Root, "bin"));
            Directory.CreateDirectory(Path.Combine(_Root, "App_Data"));
            File.Copy(Path.Combine(repo, "web", "web.config"), Path.Combine(_Root, "web.config"));
            // The host's assemblies must sit in bin for ApplicationHost to load the Host type
            // there.
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                File.Copy(dll, Path.Combine(_Root, "bin", Path.GetFileName(dll)));
            }
            _Pristine = Path.Combine(_Root, "pristine.db");
            // Schema and then data are piped into sqlite3 to build pristine.db once, so later
            // resets are plain file copies.
            Process sqlite = Process.Start(new ProcessStartInfo("sqlite3", "\"" + _Pristine + "\"") { RedirectStandardInput = true, UseShellExecute = false });
            sqlite.StandardInput.Write(File.ReadAllText(Path.Combine(repo, "db", "schema.sql")) + File.ReadAllText(Path.Combine(repo, "db", "data.sql")));
            sqlite.StandardInput.Close();
            sqlite.WaitForExit();
            Host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", _Root);
        }

        public void Reset()
        {
            // Overwrites the live database, discarding every change made by the previous test.
            File.Copy(_Pristine, Path.Combine(_Root, "App_Data", "ports.db"), true);
        }
    }

    /// <summary>
    /// One Site serves every test class in the collection, and xUnit runs them one at a time.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }

    /// <summary>Base of the tests: a fresh database, the page by its fields, and readers of the page.</summary>
    [Collection("site")]
    public abstract class PageTest
    {
        protected readonly Host Host;

        protected PageTest(Site site)
        {
            // xUnit builds a new instance for each test, so this reset gives every test the seeded
            // data.
            site.Reset();
            Host = site.Host;
        }

        /// <summary>The page for "name=value" fields; the live block is DEMO unless one is given.</summary>
        protected string Page(params string[] fields)
        {
            // Without a ZZLiveBlock field the request runs as DEMO. Each value is escaped after
            // its first =, so " KRPUS " is sent as %20KRPUS%20.
            IEnumerable<string> all = fields.Any(f => f.StartsWith("ZZLiveBlock=")) ? fields : fields.Concat(new[] { "ZZLiveBlock=DEMO" });
            return Host.Page(string.Join("&", all.Select(f => f.Substring(0, f.IndexOf('=') + 1) + Uri.EscapeDataString(f.Substring(f.IndexOf('=') + 1)))));
        }

        /// <summary>The screen's model for a user, as the controller readies it (runs in the host domain).</summary>
        protected static Ixlelin.UserPanel.UID02116AM Model(string logonId)
        {
            Ixlelin.UserPanel.UID02116AM model = new Ixlelin.UserPanel.UID02116AM();
            model.Trans = new Dot.StreamObject.StreamContext("PORTDB");
            model.ZZLOGON_ID = logonId;
            model.Initialize();
            return model;
        }

        protected void AddPorts(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Codes run ZZ000, ZZ001 and onward, sorting after the seeded ports, with security
                // code HQ.
                Host.Sql("INSERT INTO PORTBLM (PORT_CODE, PORT_NAME01, ZSECURITY_CODE1, ZSECURITY_RIGHT) VALUES (@p0, @p1, 'HQ', 50)", "ZZ" + i.ToString("D3"), "Port " + i);
            }
        }

        protected static string Field(string page, string name)
        {
            // The name must come before the value in the tag, and a missing field fails the test
            // instead of returning "".
            Match match = Regex.Match(page, "<input [^>]*name=\"" + name + "\"[^>]* value=\"([^\"]*)\"");
            Assert.True(match.Success, name + " is not on the page");
            return HttpUtility.HtmlDecode(match.Groups[1].Value);
        }

        protected static string Input(string page, string name)
        {
            return Regex.Match(page, "<input [^>]*name=\"" + name + "\"[^>]*>").Value;
        }

        protected static List<string> Errors(string page)
        {
            // Every list item on the page counts as an error, decoded and trimmed.
            return Regex.Matches(page, "<li>([^<]*)</li>").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value).Trim()).ToList();
        }

        protected static List<string> Buttons(string page)
        {
            return Regex.Matches(page, "id=\"btn_([A-Z_]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        protected static List<string> GridCodes(string page)
        {
            // Takes the first cell, the port code, of each row whose onclick posts a pick.
            return Regex.Matches(page, "<tr[^>]*onclick=\"ZZPost\\('RETRIEVE:PICKUP'[^>]*><td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }
    }
}
