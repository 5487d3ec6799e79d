/*
 * Exercise each record job of the port screen through full requests: opening, browsing, adding,
 * editing, deleting, cancelling and user events. These run under screen rights and per-row data
 * authority. Assertions read the shown code, fields, error list and view status, and check the
 * database with raw SQL. Some tests call the model, setting, default and permission classes
 * directly inside Host.Run. These pin the rules the jobs rest on: trimming, required fields,
 * setting fallback, and the conditions that filter rows.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02116A.Tests
{
    /// <summary>The record jobs of the screen, each through the handler, and the rules they rest on.</summary>
    public class RecordTests : PageTest
    {
        public RecordTests(Site site) : base(site)
        {
        }

        /// <summary>
        /// Reads the port code field and fails the test if the field is not on the page.
        /// </summary>
        private string Code(string page)
        {
            return Field(page, "Txt_PORTBLM_PORT_CODE");
        }

        [Fact]
        public void Opens_the_screen_on_the_first_port()
        {
            // With no fields the screen opens in ascending order on JPNGO, the first port.
            string page = Page();
            Assert.Equal("JPNGO", Code(page));
            Assert.Equal("Nagoya", Field(page, "Txt_PORTBLM_PORT_NAME01"));
            Assert.Empty(Errors(page));
        }

        [Fact]
        public void Browses_first_previous_next_last_and_stops_at_either_end()
        {
            // From JPOSA, NEXT and PREV move one port either way, while LAST and FIRST ignore the
            // typed code.
            Assert.Equal("JPTYO", Code(Page("ZZEventArgs=RETRIEVE:NEXT", "Txt_PORTBLM_PORT_CODE=JPOSA")));
            Assert.Equal("JPNGO", Code(Page("ZZEventArgs=RETRIEVE:PREV", "Txt_PORTBLM_PORT_CODE=JPOSA")));
            Assert.Equal("USLAX", Code(Page("ZZEventArgs=RETRIEVE:LAST", "Txt_PORTBLM_PORT_CODE=JPOSA")));
            Assert.Equal("JPNGO", Code(Page("ZZEventArgs=RETRIEVE:FIRST", "Txt_PORTBLM_PORT_CODE=JPOSA")));
            // At either end the move keeps the current port and reports DataEOF or DataBOF instead
            // of wrapping.
            string end = Page("ZZEventArgs=RETRIEVE:NEXT", "Txt_PORTBLM_PORT_CODE=USLAX");
            Assert.Equal("USLAX", Code(end));
            Assert.Contains("PORT_CODE DataEOF DataEOF", Errors(end));
            string start = Page("ZZEventArgs=RETRIEVE:PREV", "Txt_PORTBLM_PORT_CODE=JPNGO");
            Assert.Equal("JPNGO", Code(start));
            Assert.Contains("PORT_CODE DataBOF DataBOF", Errors(start));
        }

        [Fact]
        public void Descending_order_setting_reverses_browsing_and_an_empty_table_is_blank()
        {
            // With ZZOrderByAsc at NO, FIRST gives USLAX, NEXT from JPTYO goes down to JPOSA, and
            // PREV goes up to JPYOK.
            Host.Sql("UPDATE ZXSETTB SET SET_VALUE = @p0 WHERE SET_CODE = @p1", "NO", "ZZOrderByAsc");
            Assert.Equal("USLAX", Code(Page("ZZEventArgs=RETRIEVE:FIRST")));
            Assert.Equal("JPOSA", Code(Page("ZZEventArgs=RETRIEVE:NEXT", "Txt_PORTBLM_PORT_CODE=JPTYO")));
            Assert.Equal("JPYOK", Code(Page("ZZEventArgs=RETRIEVE:PREV", "Txt_PORTBLM_PORT_CODE=JPTYO")));
            // An empty table reports DataBlank for both ends rather than EOF or BOF.
            Host.Sql("DELETE FROM PORTBLM");
            Assert.Contains("PORT_CODE DataBlank DataBlank", Errors(Page("ZZEventArgs=RETRIEVE:FIRST")));
            Assert.Contains("PORT_CODE DataBlank DataBlank", Errors(Page("ZZEventArgs=RETRIEVE:LAST")));
        }

        [Fact]
        public void Opens_a_port_by_key_and_by_link_on_the_first_load_only()
        {
            Assert.Equal("Bangkok", Field(Page("Txt_PORTBLM_PORT_CODE=THBKK"), "Txt_PORTBLM_PORT_NAME01"));
            // A lnk_ field opens that port on a first load. With IsPostBack=1 it is ignored and
            // the typed code wins.
            Assert.Equal("THBKK", Code(Page("lnk_PORTBLM_PORT_CODE=THBKK")));
            Assert.Equal("JPOSA", Code(Page("lnk_PORTBLM_PORT_CODE=THBKK", "IsPostBack=1", "Txt_PORTBLM_PORT_CODE=JPOSA")));
        }

        [Fact]
        public void New_fills_the_defaults_and_save_stores_the_port_with_the_users_authority()
        {
            // DEFAULT with ADDNEW status fills the screen defaults, here JP as the country, and
            // leaves the code editable.
            string form = Page("ZZEventArgs=DEFAULT", "ZZEventStatus=ADDNEW", "Txt_PORTBLM_PORT_CODE=");
            Assert.Equal("ADDNEW", Field(form, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("JP", Field(form, "Txt_PORTBLM_CTRY_CODE"));
            Assert.DoesNotContain("readonly", Input(form, "Txt_PORTBLM_PORT_CODE"));

            // The padded " KRPUS " is saved trimmed, as the lookups by KRPUS below show.
            string saved = Page("ZZEventArgs=ADDNEW", "ZZEventStatus=VIEW", "ZZVIEW_STATUS_CODE=ADDNEW", "Txt_PORTBLM_PORT_CODE= KRPUS ",
                "Txt_PORTBLM_PORT_NAME01=Busan", "Txt_PORTBLM_CTRY_CODE=JP", "Txt_PORTBLM_FORW_CODE=DHL");
            Assert.Empty(Errors(saved));
            Assert.Equal("VIEW", Field(saved, "ZZVIEW_STATUS_CODE"));
            // The row carries the adding user and that user's security code and right, here ADMIN,
            // HQ and 90 for the DEMO live block.
            Assert.Equal("ADMIN|HQ|90|Busan", Host.Sql("SELECT ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT || '|' || PORT_NAME01 FROM PORTBLM WHERE PORT_CODE = @p0", "KRPUS"));
            Assert.NotEqual("", Host.Sql("SELECT ZADD_DATE FROM PORTBLM WHERE PORT_CODE = @p0", "KRPUS"));
        }

        /// <summary>
        /// Each row breaks one rule: an empty code, an empty name, an unknown country, an unknown
        /// forwarder, or an existing code.
        /// </summary>
        [Theory]
        [InlineData("", "Busan", "JP", "", "PORT_CODE DataMiss")]
        [InlineData("KRPUS", "", "JP", "", "PORT_NAME01 DataMiss")]
        [InlineData("KRPUS", "Busan", "KR", "", "CTRY_CODE DataNotFd KR")]
        [InlineData("KRPUS", "Busan", "", "XYZ", "FORW_CODE DataNotFd XYZ")]
        [InlineData("JPOSA", "Busan", "JP", "", "PORT_CODE DataExist JPOSA")]
        public void Save_of_a_new_port_refuses_what_the_rules_forbid_and_keeps_the_typed_values(string code, string name, string country, string forwarder, string error)
        {
            string page = Page("ZZEventArgs=ADDNEW", "ZZEventStatus=VIEW", "ZZVIEW_STATUS_CODE=ADDNEW", "Txt_PORTBLM_PORT_CODE=" + code,
                "Txt_PORTBLM_PORT_NAME01=" + name, "Txt_PORTBLM_CTRY_CODE=" + country, "Txt_PORTBLM_FORW_CODE=" + forwarder);
            // The refusal keeps the status at ADDNEW and the typed name, and changes no row: the
            // count is still 8 and JPOSA is still Osaka.
            Assert.Contains(error, Errors(page));
            Assert.Equal("ADDNEW", Field(page, "ZZVIEW_STATUS_CODE"));
            Assert.Equal(name, Field(page, "Txt_PORTBLM_PORT_NAME01"));
            Assert.Equal("8", Host.Sql("SELECT COUNT(*) FROM PORTBLM"));
            Assert.Equal("Osaka", Host.Sql("SELECT PORT_NAME01 FROM PORTBLM WHERE PORT_CODE = @p0", "JPOSA"));
        }

        [Fact]
        public void Edit_opens_the_port_for_change_and_save_stores_it()
        {
            // RETRIEVE with UPDATE status opens the port for change, with its key read-only.
            string form = Page("ZZEventArgs=RETRIEVE", "ZZEventStatus=UPDATE", "Txt_PORTBLM_PORT_CODE=JPOSA");
            Assert.Equal("UPDATE", Field(form, "ZZVIEW_STATUS_CODE"));
            Assert.Contains("readonly", Input(form, "Txt_PORTBLM_PORT_CODE"));
            Assert.DoesNotContain("readonly", Input(form, "Txt_PORTBLM_PORT_NAME01"));

            string saved = Page("ZZEventArgs=UPDATE", "ZZEventStatus=VIEW", "ZZVIEW_STATUS_CODE=UPDATE", "Txt_PORTBLM_PORT_CODE=JPOSA",
                "Txt_PORTBLM_PORT_NAME01=Osaka Nanko", "Txt_PORTBLM_CTRY_CODE=JP");
            Assert.Empty(Errors(saved));
            Assert.Equal("VIEW", Field(saved, "ZZVIEW_STATUS_CODE"));
            // The save records the changing user in ZCHG_USER.
            Assert.Equal("Osaka Nanko|ADMIN", Host.Sql("SELECT PORT_NAME01 || '|' || ZCHG_USER FROM PORTBLM WHERE PORT_CODE = @p0", "JPOSA"));

            // Updating a code that does not exist reports DataNotFd.
            string missing = Page("ZZEventArgs=UPDATE", "ZZEventStatus=VIEW", "ZZVIEW_STATUS_CODE=UPDATE", "Txt_PORTBLM_PORT_CODE=XXXXX", "Txt_PORTBLM_PORT_NAME01=X");
            Assert.Contains("PORT_CODE DataNotFd", Errors(missing));
        }

        [Fact]
        public void Delete_removes_the_port_and_shows_the_next_one()
        {
            // After the delete the screen moves on to the following port, JPTYO.
            string page = Page("ZZEventArgs=DELETE", "ZZEventStatus=VIEW", "Txt_PORTBLM_PORT_CODE=JPOSA");
            Assert.Equal("JPTYO", Code(page));
            Assert.Equal("0", Host.Sql("SELECT COUNT(*) FROM PORTBLM WHERE PORT_CODE = @p0", "JPOSA"));
        }

        [Fact]
        public void Cancel_goes_back_to_view_with_the_first_port()
        {
            // Cancel drops the typed NEW01 and returns to VIEW on the first port.
            string page = Page("ZZEventArgs=RETRIEVE:CANCEL", "ZZEventStatus=VIEW", "ZZVIEW_STATUS_CODE=ADDNEW", "Txt_PORTBLM_PORT_CODE=NEW01");
            Assert.Equal("JPNGO", Code(page));
            Assert.Equal("VIEW", Field(page, "ZZVIEW_STATUS_CODE"));
        }

        [Fact]
        public void A_user_defined_event_keeps_the_typed_values_and_status_and_stores_nothing()
        {
            // An XREF event only refreshes the page: the typed values and ADDNEW status come back,
            // and the row count stays 8.
            string page = Page("ZZEventArgs=XREF:CTRY_CODE", "ZZEventStatus=ADDNEW", "ZZVIEW_STATUS_CODE=ADDNEW", "Txt_PORTBLM_PORT_CODE=KRPUS",
                "Txt_PORTBLM_PORT_NAME01=Busan", "Txt_PORTBLM_CTRY_CODE=JP");
            Assert.Equal("KRPUS", Code(page));
            Assert.Equal("Busan", Field(page, "Txt_PORTBLM_PORT_NAME01"));
            Assert.Equal("ADDNEW", Field(page, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("8", Host.Sql("SELECT COUNT(*) FROM PORTBLM"));
        }

        [Fact]
        public void Rights_of_the_screen_bound_every_job()
        {
            // GUEST becomes a known live block, but without document rights it is refused just as
            // the unknown NOBODY is.
            Host.Sql("INSERT INTO ZXLIVETB VALUES (@p0, @p1, '')", "GUEST", "GUEST");
            string unknown = Page("ZZLiveBlock=NOBODY");
            Assert.Contains("UID02116A NotAccessRight", Errors(unknown));
            // A refused screen shows an empty code, not the first port.
            Assert.Equal("", Code(unknown));
            Assert.Contains("UID02116A NotAccessRight", Errors(Page("ZZLiveBlock=GUEST")));

            // ACCESS alone lets GUEST browse, but ADDNEW, UPDATE and DELETE are each refused by
            // their own right.
            Host.Sql("INSERT INTO ZXDOCTB VALUES (@p0, @p1, @p2)", "UID02116A", "GUEST", "ACCESS");
            Assert.Equal("JPNGO", Code(Page("ZZLiveBlock=GUEST")));
            Assert.Contains("UID02116A NotAddnewRight", Errors(Page("ZZLiveBlock=GUEST", "ZZEventArgs=ADDNEW", "Txt_PORTBLM_PORT_CODE=KRPUS", "Txt_PORTBLM_PORT_NAME01=Busan")));
            Assert.Contains("UID02116A NotUpdateRight", Errors(Page("ZZLiveBlock=GUEST", "ZZEventArgs=UPDATE", "Txt_PORTBLM_PORT_CODE=JPOSA", "Txt_PORTBLM_PORT_NAME01=X")));
            Assert.Contains("UID02116A NotDeleteRight", Errors(Page("ZZLiveBlock=GUEST", "ZZEventArgs=DELETE", "Txt_PORTBLM_PORT_CODE=JPOSA")));
            // None of the refused jobs changed the data.
            Assert.Equal("8|Osaka", Host.Sql("SELECT COUNT(*) || '|' || (SELECT PORT_NAME01 FROM PORTBLM WHERE PORT_CODE = @p0) FROM PORTBLM", "JPOSA"));
        }

        [Fact]
        public void Data_authority_hides_other_security_codes_and_guards_higher_rights()
        {
            // JPOSA, moved to security code BR, is hidden from ADMIN: NEXT skips it, and opening
            // it shows a blank name.
            Host.Sql("UPDATE PORTBLM SET ZSECURITY_CODE1 = @p0 WHERE PORT_CODE = @p1", "BR", "JPOSA");
            // JPTYO at right 95 stays readable, but update and delete report DataNotFd, while
            // JPYOK can still be updated.
            Host.Sql("UPDATE PORTBLM SET ZSECURITY_RIGHT = @p0 WHERE PORT_CODE = @p1", 95, "JPTYO");
            Assert.Equal("JPTYO", Code(Page("ZZEventArgs=RETRIEVE:NEXT", "Txt_PORTBLM_PORT_CODE=JPNGO")));
            Assert.Equal("", Field(Page("Txt_PORTBLM_PORT_CODE=JPOSA"), "Txt_PORTBLM_PORT_NAME01"));
            Assert.Contains("PORT_CODE DataNotFd", Errors(Page("ZZEventArgs=UPDATE", "Txt_PORTBLM_PORT_CODE=JPTYO", "Txt_PORTBLM_PORT_NAME01=X")));
            Assert.Contains("PORT_CODE DataNotFd", Errors(Page("ZZEventArgs=DELETE", "Txt_PORTBLM_PORT_CODE=JPTYO")));
            Assert.Equal("Tokyo", Host.Sql("SELECT PORT_NAME01 FROM PORTBLM WHERE PORT_CODE = @p0", "JPTYO"));
            Assert.Empty(Errors(Page("ZZEventArgs=UPDATE", "Txt_PORTBLM_PORT_CODE=JPYOK", "Txt_PORTBLM_PORT_NAME01=Yokohama")));
        }

        [Fact]
        public void An_unexpected_error_is_caught_and_uncommitted_work_is_rolled_back()
        {
            // A malformed pick key is caught, and the typed JPOSA is shown.
            string page = Page("ZZEventArgs=RETRIEVE:PICKUP", "ZZEventOpts=not base64!", "Txt_PORTBLM_PORT_CODE=JPOSA");
            Assert.Equal("JPOSA", Code(page));
            // A writable context closed without a commit leaves no KRPUS row behind.
            Assert.Equal("0", Host.Run(() =>
            {
                StreamContext trans = new StreamContext("PORTDB");
                trans.Writeable = true;
                trans.SaveChanges(new PORTBLMEntity { PORT_CODE = "KRPUS" });
                trans.Close();
                return new StreamContext("PORTDB").RetrieveEntitys(new CriteriaRetrieve(typeof(PORTBLMEntity))).FindAll(e => ((PORTBLMEntity)e).PORT_CODE == "KRPUS").Count.ToString();
            }));
            // The trigger makes every insert fail. The save is reported as SystemError with the
            // database message, and the form stays in ADDNEW.
            Host.Sql("CREATE TRIGGER FULL BEFORE INSERT ON PORTBLM BEGIN SELECT RAISE(ABORT, 'database or disk is full'); END");
            string failed = Page("ZZEventArgs=ADDNEW", "ZZEventStatus=VIEW", "ZZVIEW_STATUS_CODE=ADDNEW", "Txt_PORTBLM_PORT_CODE=KRPUS", "Txt_PORTBLM_PORT_NAME01=Busan");
            Assert.Contains(Errors(failed), e => e.StartsWith("UID02116AC SystemError") && e.Contains("database or disk is full"));
            Assert.Equal("ADDNEW", Field(failed, "ZZVIEW_STATUS_CODE"));
        }

        [Fact]
        public void Verify_trims_the_code_and_checks_required_fields_and_references()
        {
            // Verify trims the code and collects one exception per broken rule instead of stopping
            // at the first.
            Assert.Equal("KRPUS|PORT_NAME01 DataMiss |CTRY_CODE DataNotFd KR|FORW_CODE DataNotFd XYZ|", Host.Run(() =>
            {
                UID02116AM model = Model("ADMIN");
                UID02116AE entity = model.Verify(new UID02116AE { PORT_CODE = " KRPUS ", CTRY_CODE = "KR", FORW_CODE = "XYZ" });
                return entity.PORT_CODE + "|" + string.Join("|", entity.Exceptions.ConvertAll(e => e.Message)) + "|";
            }));
            // A complete, valid entity yields no exceptions.
            Assert.Equal(0, Host.Run(() => Model("ADMIN").Verify(new UID02116AE { PORT_CODE = "A", PORT_NAME01 = "B", CTRY_CODE = "TH", FORW_CODE = "DHL" }).Exceptions.Count));
        }

        [Fact]
        public void Setting_falls_back_from_the_user_to_everyone_to_the_default_and_defaults_to_the_value_given()
        {
            // ADMIN's own NO overrides the general value. GUEST has no value of its own, so it
            // gets the general True even with NO as the default. An unset key returns the default
            // given.
            Host.Sql("INSERT INTO ZXSETTB VALUES (@p0, @p1, @p2)", "ADMIN", "ZZOrderByAsc", "NO");
            Assert.Equal("False|True|True|False|JP|Busan", Host.Run(() =>
            {
                Ixlelin.Framework.ZZSetting setting = new Ixlelin.Framework.ZZSetting { Trans = new StreamContext("PORTDB"), ZZLOGON_ID = "ADMIN" };
                Ixlelin.Framework.ZZSetting everyone = new Ixlelin.Framework.ZZSetting { Trans = setting.Trans, ZZLOGON_ID = "GUEST" };
                // The screen default JP for CTRY_CODE beats the passed TH. PORT_NAME01 has no
                // default, so Busan comes back.
                Ixlelin.Framework.ZZDefault defaults = new Ixlelin.Framework.ZZDefault { Trans = setting.Trans, UID_CODE = "UID02116A" };
                return setting.getBoolean("ZZOrderByAsc", "YES") + "|" + everyone.getBoolean("ZZOrderByAsc", "NO") + "|"
                    + everyone.getBoolean("UNSET", "YES") + "|" + everyone.getBoolean("UNSET", "NO") + "|"
                    + defaults.getDefault("CTRY_CODE", "TH") + "|" + defaults.getDefault("PORT_NAME01", "Busan");
            }));
        }

        [Fact]
        public void Permission_conditions_filter_by_codes_and_by_right()
        {
            // Of the 8 ports, BR removes JPOSA from access, leaving 7. Rights of 90 and 91 on
            // JPTYO and JPYOK leave 6 for update and 6 for delete.
            Host.Sql("UPDATE PORTBLM SET ZSECURITY_CODE1 = @p0 WHERE PORT_CODE = @p1", "BR", "JPOSA");
            Host.Sql("UPDATE PORTBLM SET ZSECURITY_RIGHT = @p0 WHERE PORT_CODE = @p1", 90, "JPTYO");
            Host.Sql("UPDATE PORTBLM SET ZSECURITY_RIGHT = @p0 WHERE PORT_CODE = @p1", 91, "JPYOK");
            Assert.Equal("7|6|6", Host.Run(() =>
            {
                Ixlelin.Framework.ZZDataPermission permission = new Ixlelin.Framework.ZZDataPermission { Trans = new StreamContext("PORTDB"), ZZLOGON_ID = "ADMIN", TABLE_NAME = "PORTBLM" };
                permission.DataAccessRight();
                // Counts the PORTBLM rows left after one condition is applied to fresh criteria.
                Func<Action<Condition>, int> count = apply =>
                {
                    CriteriaRetrieve criteria = new CriteriaRetrieve(typeof(PORTBLMEntity));
                    apply(criteria.NewCondition());
                    return permission.Trans.RetrieveEntitys(criteria).Count;
                };
                return count(permission.AccessCondition) + "|" + count(permission.UpdateCondition) + "|" + count(permission.DeleteCondition);
            }));
        }
    }
}
