/*
 * Drive the port screen's grid, quick lookup and row pick through full page requests and read the
 * port codes from the rendered HTML. The model's Search is also called directly in the hosted
 * domain. Each test starts on the eight seeded ports, and AddPorts adds rows to fill a second grid
 * page.
 */
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02116A.Tests
{
    /// <summary>The grid, the quick lookup, pick and the model's Search.</summary>
    public class GridTests : PageTest
    {
        public GridTests(Site site) : base(site)
        {
        }

        [Fact]
        public void Grid_lists_the_ports_fifteen_a_page_and_marks_the_shown_one()
        {
            // Ten added ports make 18 rows: 15 on page 1 starting at JPNGO, and 3 on page 2 (ZZ007
            // to ZZ009).
            AddPorts(10);
            string page = Page("Txt_PORTBLM_PORT_CODE=JPOSA");
            Assert.Contains("<th>Port code</th><th>Port name</th><th>Address 1</th>", page);
            Assert.Equal(15, GridCodes(page).Count);
            Assert.Equal("JPNGO", GridCodes(page)[0]);
            Assert.Contains("<tr class=\"mark\" onclick=\"ZZPost('RETRIEVE:PICKUP','','UE9SVF9DT0RFPUpQT1NB')\"><td>JPOSA</td>", page);
            Assert.Contains("<b>1</b> <a href=\"#\" onclick=\"document.forms[0].Wxf_PAGE.value=2;", page);
            string second = Page("Txt_PORTBLM_PORT_CODE=JPOSA", "Wxf_PAGE=2");
            Assert.Equal(new[] { "ZZ007", "ZZ008", "ZZ009" }, GridCodes(second));
            // A page past the end may show no code beyond those of the last page.
            Assert.Empty(GridCodes(Page("Txt_PORTBLM_PORT_CODE=JPOSA", "Wxf_PAGE=9")).Except(GridCodes(second)));
            // In ADDNEW status no grid rows are drawn.
            Assert.Empty(GridCodes(Page("ZZEventArgs=DEFAULT", "ZZEventStatus=ADDNEW")));
        }

        [Fact]
        public void Picking_a_row_shows_its_port()
        {
            string grid = Page();
            // The pick key is taken from the THBKK row as rendered, so the request uses exactly
            // what the grid emits.
            string key = System.Text.RegularExpressions.Regex.Match(grid, "PICKUP','','([^']*)'\\)\"><td>THBKK<").Groups[1].Value;
            // The picked key wins over the typed JPNGO code.
            Assert.Equal("Bangkok", Field(Page("ZZEventArgs=RETRIEVE:PICKUP", "ZZEventOpts=" + key, "Txt_PORTBLM_PORT_CODE=JPNGO"), "Txt_PORTBLM_PORT_NAME01"));
        }

        [Fact]
        public void Lookup_finds_the_first_match_and_filters_the_grid_on_one_or_any_column()
        {
            // An apostrophe in the stored address checks that the lookup text reaches the search
            // intact and matches regardless of case.
            Host.Sql("UPDATE PORTBLM SET PORT_ADR02 = @p0 WHERE PORT_CODE = @p1", "Pier 4 O'Hara", "USLAX");
            string any = Page("ZZEventArgs=RETRIEVE:LOOKUP", "Txt_Quick_Lookup=o'hara", "Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN");
            Assert.Equal("USLAX", Field(any, "Txt_PORTBLM_PORT_CODE"));
            Assert.Equal(new[] { "USLAX" }, GridCodes(any));
            Assert.Equal(new[] { "JPNGO", "JPOSA", "JPTYO", "JPYOK" }, GridCodes(Page("ZZEventArgs=RETRIEVE:LOOKUP", "Txt_Quick_Lookup=JP", "Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN")));

            // No port name contains JP, so the grid is empty and the typed JPOSA stays shown.
            string one = Page("ZZEventArgs=RETRIEVE:LOOKUP", "Txt_Quick_Lookup=JP", "Txt_Quick_Field=PORTBLM.PORT_NAME01", "Txt_PORTBLM_PORT_CODE=JPOSA");
            Assert.Equal("JPOSA", Field(one, "Txt_PORTBLM_PORT_CODE"));
            Assert.Empty(GridCodes(one));
            Assert.Equal(new[] { "THBKK" }, GridCodes(Page("ZZEventArgs=RETRIEVE:LOOKUP", "Txt_Quick_Lookup=bangk", "Txt_Quick_Field=PORTBLM.PORT_NAME01")));
            // An empty column choice still finds THLCH for THL.
            Assert.Equal("THLCH", Field(Page("ZZEventArgs=RETRIEVE:LOOKUP", "Txt_Quick_Lookup=THL", "Txt_Quick_Field="), "Txt_PORTBLM_PORT_CODE"));
            Assert.Contains("<option value=\"JPNGO\">Nagoya</option>", one);
        }

        [Fact]
        public void Lookup_column_select_shows_when_any_column_search_is_off()
        {
            // With the any-column setting off, the any-column choice is replaced by a select of
            // columns, and the posted column is selected.
            Host.Sql("UPDATE ZXSETTB SET SET_VALUE = @p0 WHERE SET_CODE = @p1", "NO", "ZZLOOKUP_ANY_COLUMN");
            string page = Page("Txt_Quick_Field=PORTBLM.CTRY_CODE");
            Assert.Contains("<select name=\"Txt_Quick_Field\" id=\"Txt_Quick_Field\"><option value=\"PORTBLM.PORT_CODE\">Port code</option>", page);
            Assert.Contains("<option value=\"PORTBLM.CTRY_CODE\" selected>Country</option>", page);
            Assert.DoesNotContain("ZZLOOKUP_ANY_COLUMN", page);
        }

        [Fact]
        public void Search_returns_the_matching_rows_with_their_keys()
        {
            // Top 5 with CTRY_CODE JP and a name containing "a" leaves Nagoya, Osaka and Yokohama.
            // The blank T3 pair is skipped.
            Assert.Equal("JPNGO=UE9SVF9DT0RFPUpQTkdP;JPOSA=UE9SVF9DT0RFPUpQT1NB;JPYOK=UE9SVF9DT0RFPUpQWU9L", Host.Run(() =>
            {
                XEventArgs args = new XEventArgs();
                args.Top = 5;
                args.Data["T1"] = "PORTBLM.CTRY_CODE";
                args.Data["V1"] = "JP";
                args.Data["T2"] = "PORT_NAME01";
                args.Data["V2"] = "a";
                args.Data["T3"] = "";
                args.Data["V3"] = "ignored";
                return string.Join(";", Search(args).Rows.Select(r => r["PORT_CODE"] + "=" + r["PK_DATA"]));
            }));
            // The unknown column is dropped, so all 8 rows come back. Search gives one row more
            // than Top, so Top 3 gives 4.
            Assert.Equal("8|4", Host.Run(() =>
            {
                XEventArgs unknown = new XEventArgs();
                unknown.Top = 20;
                unknown.Data["T1"] = "NO_SUCH_COLUMN";
                unknown.Data["V1"] = "x";
                XEventArgs limited = new XEventArgs();
                limited.Top = 3;
                return Search(unknown).Rows.Count + "|" + Search(limited).Rows.Count;
            }));
            AddPorts(10);
            // Top 15 over 18 rows gives 16, again one more than Top.
            Assert.Equal(16, Host.Run(() => Search(new XEventArgs { Top = 15 }).Rows.Count));
        }

        /// <summary>
        /// Runs the model's Search as ADMIN and returns its grid. Call it only inside Host.Run.
        /// </summary>
        private static Wxf Search(XEventArgs args)
        {
            return Model("ADMIN").Search(args, new UID02116AE()).Wxf;
        }
    }
}
