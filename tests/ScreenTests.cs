/*
 * Check the rendered page of the port screen: field order, captions and required marks, and input
 * state per status. Also checked are toolbar buttons, custom fields from ZXCDFTB, security
 * captions, and the panel state that the ACTIVETAB event restores. Each test posts fields and
 * edits the reset database, then matches HTML fragments.
 */
using System.Linq;
using Xunit;

namespace UID02116A.Tests
{
    /// <summary>The page: form, toolbar, custom fields, security captions and panel state.</summary>
    public class ScreenTests : PageTest
    {
        public ScreenTests(Site site) : base(site)
        {
        }

        [Fact]
        public void Form_shows_fields_in_order_with_captions_marks_and_the_status_that_allows_input()
        {
            string view = Page();
            // Port code and Port name carry the required mark, and the form lists code, name,
            // Address 1 and Country in that order.
            int name = view.IndexOf("Port name<b class=\"req\">*</b>"), address = view.IndexOf(">Address 1<"), country = view.IndexOf(">Country<");
            Assert.True(view.IndexOf("Port code<b class=\"req\">*</b>") < name && name < address && address < country);
            // In VIEW the name is read-only and the country has no refresh hook. In ADDNEW the
            // country gains an XREF onblur, and there are datalists for country and forwarder.
            Assert.Contains("readonly", Input(view, "Txt_PORTBLM_PORT_NAME01"));
            Assert.Contains("type=\"hidden\"", Input(view, "Txt_DATA_VFS_UXDIR_CODE"));
            Assert.DoesNotContain("onblur", Input(view, "Txt_PORTBLM_CTRY_CODE"));

            string edit = Page("ZZEventArgs=DEFAULT", "ZZEventStatus=ADDNEW");
            // The onblur arguments are HTML-encoded, hence the &#39; quotes.
            Assert.Contains("onblur=\"RefreshData(&#39;CTRY_CODE&#39;,&#39;XREF&#39;,&#39;Txt_PORTBLM_CTRY_CODE&#39;);\"", Input(edit, "Txt_PORTBLM_CTRY_CODE"));
            Assert.Contains("<datalist id=\"Txt_PORTBLM_CTRY_CODE_list\"><option value=\"JP\">Japan</option>", edit);
            Assert.Contains("<datalist id=\"Txt_PORTBLM_FORW_CODE_list\"><option value=\"DHL\">DHL Global Forwarding</option>", edit);
        }

        [Fact]
        public void Toolbar_offers_the_buttons_of_the_view_status_and_of_a_shown_record()
        {
            // With a record shown, VIEW offers browsing, NEW, EDIT, DELETE and LOOKUP. Each edit
            // status keeps only its save button, CANCEL and LOOKUP.
            Assert.Equal(new[] { "FIRST", "PREV", "NEXT", "LAST", "NEW", "EDIT", "DELETE", "LOOKUP" }, Buttons(Page()));
            Assert.Equal(new[] { "SAVE_ADDNEW", "CANCEL", "LOOKUP" }, Buttons(Page("ZZEventArgs=DEFAULT", "ZZEventStatus=ADDNEW")));
            Assert.Equal(new[] { "SAVE_UPDATE", "CANCEL", "LOOKUP" }, Buttons(Page("ZZEventArgs=RETRIEVE", "ZZEventStatus=UPDATE", "Txt_PORTBLM_PORT_CODE=JPOSA")));
            // An empty table drops EDIT and DELETE.
            Host.Sql("DELETE FROM PORTBLM");
            Assert.Equal(new[] { "FIRST", "PREV", "NEXT", "LAST", "NEW", "LOOKUP" }, Buttons(Page()));
            // Two ZXBTNTB rows add PROFILE and PRINT, drawn after NEW and before LOOKUP.
            Host.Sql("INSERT INTO ZXBTNTB VALUES (@p0, 'FUNS', 'PROFILE', 'PROFILE', 'PROFILE', 'VIEW', 'VIEW', '', 11),"
                + " ('ADVANCE', 'PRINT', 'PRINT', 'PRINT', 'PRINT', 'VIEW', 'VIEW', '', 12)", "UID02116A_FUNS");
            Assert.Equal(new[] { "FIRST", "PREV", "NEXT", "LAST", "NEW", "PROFILE", "PRINT", "LOOKUP" }, Buttons(Page()));
        }

        [Fact]
        public void Custom_fields_take_their_control_caption_and_place_from_the_table()
        {
            // Each custom row's type picks its control: D gives a date, L a checkbox, N a number,
            // and an empty type a text box.
            Host.Sql("INSERT INTO ZXCDFTB VALUES (@p0, 'ETA', 'Arrival', 'D', 10, 0, 'ADDNEW,UPDATE', 'NO', '', 104000),"
                + " (@p0, 'BONDED', 'Bonded', 'L', 1, 0, 'ADDNEW,UPDATE', 'YES', 'lbl_PORT_CODE', 105000),"
                + " (@p0, 'DEPTH', 'Depth', 'N', 6, 2, 'ADDNEW,UPDATE', 'YES', '', 106000),"
                + " (@p0, 'NOTE', 'Note', '', 20, 0, 'ADDNEW,UPDATE', 'YES', '', 999000)", "UID02116A");
            // A posted YES checks the checkbox, and the posted 12.5 stays in the number box.
            string page = Page("ZZEventArgs=DEFAULT", "ZZEventStatus=ADDNEW", "Txt_CDF_BONDED=YES", "Txt_CDF_DEPTH=12.5");
            Assert.Contains("type=\"date\"", Input(page, "Txt_CDF_ETA"));
            Assert.Contains("type=\"checkbox\"", Input(page, "Txt_CDF_BONDED"));
            Assert.Contains("checked", Input(page, "Txt_CDF_BONDED"));
            Assert.Contains("type=\"number\"", Input(page, "Txt_CDF_DEPTH"));
            Assert.Equal("12.5", Field(page, "Txt_CDF_DEPTH"));
            Assert.Contains("type=\"text\"", Input(page, "Txt_CDF_NOTE"));
            Assert.Contains("<th>Arrival<b class=\"req\">*</b></th>", page);
            // BONDED, which names lbl_PORT_CODE, is drawn in the Port code row.
            Assert.Contains("<th>Port code</th><td><input type=\"checkbox\"", page);
            // ETA and DEPTH land between the name and Address 1, and NOTE comes after the
            // forwarder.
            int name = page.IndexOf("Txt_PORTBLM_PORT_NAME01"), eta = page.IndexOf("Txt_CDF_ETA"), depth = page.IndexOf("Txt_CDF_DEPTH");
            int address = page.IndexOf("Txt_PORTBLM_PORT_ADR01"), forwarder = page.IndexOf("Txt_PORTBLM_FORW_CODE"), note = page.IndexOf("Txt_CDF_NOTE");
            Assert.True(name < eta && eta < depth && depth < address && forwarder < note);
        }

        [Fact]
        public void Security_and_audit_captions_show_only_with_the_security_right()
        {
            string admin = Page();
            Assert.Contains("<span id=\"Txt_PORTBLM_USECURITY_CODE1\">HQ</span>", admin);
            Assert.Contains("<span id=\"Txt_PORTBLM_UZADD_USER\">ADMIN</span>", admin);
            // Without the SECURITY_CODE right the record still shows, but the security and audit
            // captions are left out.
            Host.Sql("DELETE FROM ZXDOCTB WHERE RIGHT_CODE = @p0", "SECURITY_CODE");
            string other = Page();
            Assert.Equal("JPNGO", Field(other, "Txt_PORTBLM_PORT_CODE"));
            Assert.DoesNotContain("Txt_PORTBLM_USECURITY_CODE1", other);
            Assert.DoesNotContain("Txt_PORTBLM_UZADD_USER", other);
        }

        [Fact]
        public void Active_tab_restores_the_lookup_and_the_saved_port_from_the_panels()
        {
            // The lookup state and Wxf_PAGE go into the ZZPanels field, which is posted back
            // unchanged.
            string looked = Page("ZZEventArgs=RETRIEVE:LOOKUP", "Txt_Quick_Lookup=Chon", "Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN", "Wxf_PAGE=1");
            Assert.Equal("THLCH", Field(looked, "Txt_PORTBLM_PORT_CODE"));
            string panels = Field(looked, "ZZPanels");
            // ACTIVETAB restores the saved port, the lookup text and the filtered grid over the
            // typed JPNGO.
            string page = Page("ZZEventArgs=RETRIEVE:ACTIVETAB", "ZZPanels=" + panels, "Txt_PORTBLM_PORT_CODE=JPNGO");
            Assert.Equal("THLCH", Field(page, "Txt_PORTBLM_PORT_CODE"));
            Assert.Equal("Chon", Field(page, "Txt_Quick_Lookup"));
            Assert.Equal(new[] { "THLCH" }, GridCodes(page));
            string noColumn = Page("ZZEventArgs=RETRIEVE:LOOKUP", "Txt_Quick_Lookup=THL", "Txt_Quick_Field=");
            // A lookup without a column is restored the same way.
            Assert.Equal(new[] { "THLCH" }, GridCodes(Page("ZZEventArgs=RETRIEVE:ACTIVETAB", "ZZPanels=" + Field(noColumn, "ZZPanels"))));

            AddPorts(10);
            // The saved grid page comes back too: page 2 of 18 rows.
            string second = Page("Txt_PORTBLM_PORT_CODE=JPOSA", "Wxf_PAGE=2");
            Assert.Equal(new[] { "ZZ007", "ZZ008", "ZZ009" }, GridCodes(Page("ZZEventArgs=RETRIEVE:ACTIVETAB", "ZZPanels=" + Field(second, "ZZPanels"))));
        }
    }
}
