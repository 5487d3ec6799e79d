/*
 * Shows the rows of a stored query as a paged HTML table. Call order: OnInit reads the posted
 * page, AddXWhereClause collects filters, Process runs the query into a Wxf with one key string
 * per row, then Render writes the current page of it and the page links. The page number goes
 * round trip through VIEW_STATUS["PAGE"] and the hidden field Name_PAGE. With WxfLook_Up set,
 * clicking a row posts RETRIEVE:PICKUP with that row's PK_DATA.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The grid of a stored query (USQL_CODE) with the where clauses added, PageSize rows a page, the
    /// page (posted as Name_PAGE) kept in VIEW_STATUS. With WxfLook_Up a row posts RETRIEVE:PICKUP with
    /// its PK_DATA; the row whose PK_DATA is Pointer_Value is marked. Shown in its STATUS_CODE.
    /// </summary>
    public class WebCellsPanel
    {
        /// <summary>
        /// Filters wait here until Process applies them, so each AddXWhereClause call must come
        /// before Process.
        /// </summary>
        private readonly List<string[]> _Clauses = new List<string[]>();
        private Wxf _Wxf;
        private ZZCaptions _Captions;

        public string ZZMUKI_EDITION { get; set; } = "";
        public string Name { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string USQL_CODE { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public bool IsRender { get; set; }
        public string DbName { get; set; } = "";
        public int PageSize { get; set; }
        public bool WxfLook_Up { get; set; }
        public VContexts VIEW_STATUS { get; set; } = new VContexts();
        public StreamContext Trans { get; set; }
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        public string Pointer_Value { get; set; } = "";

        /// <summary>
        /// A posted page replaces the stored one only when it is non-empty, so a request without
        /// the field keeps the earlier page.
        /// </summary>
        public void OnInit(HttpContext context)
        {
            string page = context.Request[Name + "_PAGE"];
            if (!string.IsNullOrEmpty(page))
            {
                VIEW_STATUS["PAGE"] = page;
            }
        }

        public void AddXWhereClause(string mode, string fields, string value)
        {
            _Clauses.Add(new string[] { mode, fields, value });
        }

        /// <summary>Reads the rows, each with the Base64 key pairs of the query's key columns.</summary>
        public void Process()
        {
            // An empty view status counts as VIEW; when the grid is not rendered or the status is
            // not in STATUS_CODE, _Wxf stays null and Render writes nothing.
            if (!IsRender || !AComponent.InStatus(STATUS_CODE, VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE))
            {
                return;
            }
            ZZSQLStatement query = new ZZSQLStatement();
            query.Trans = Trans;
            query.UID_CODE = UID_CODE;
            query.Process(USQL_CODE);
            foreach (string[] clause in _Clauses)
            {
                query.oZZQLite.AddXWhereClause(clause[0], clause[1], clause[2]);
            }
            query.oZZQLite.Make();
            List<AttributeMapping> columns = query.oZZQLite.AttributeMappings;
            ZZCOLUMN column = new ZZCOLUMN();
            column.Trans = Trans;
            // One ZZCOLUMN is reused: each getDefault call loads that column, and PK_COLUMN_BIT is
            // read right after it, giving one key flag per column in column order.
            List<bool> keys = columns.Select(m => { column.getDefault(m.TableName, m.ColumnName); return column.PK_COLUMN_BIT; }).ToList();
            QueryRows rows = new QueryRows(Trans);
            rows.CommandText = query.oZZQLite.SQLStatement;
            rows.Open();
            _Wxf = new Wxf();
            columns.ForEach(_Wxf.XDeclare);
            for (; !rows.EOF; rows.MoveNext())
            {
                _Wxf.AddNew();
                List<string> pk = new List<string>();
                for (int i = 0; i < columns.Count; i++)
                {
                    _Wxf[columns[i].Name] = rows[i];
                    if (keys[i])
                    {
                        // Each key column adds Base64 of "COLUMN=value"; with two key columns
                        // PK_DATA becomes "enc1|enc2".
                        pk.Add(ZZGeneral.Base64Encoder(columns[i].ColumnName + "=" + rows[i]));
                    }
                }
                // PK_DATA is set before Update so it is stored with the row; Render compares it to
                // Pointer_Value and posts it on pickup.
                _Wxf.PK_DATA = string.Join("|", pk);
                _Wxf.Update();
            }
            rows.Close();
            // Captions are loaded only after the rows have been read; Render reads the column
            // headers from them.
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;
            _Captions.LoadCaption();
        }

        internal void Render(HtmlTextWriter writer)
        {
            if (_Wxf == null)
            {
                return;
            }
            // Ceiling division: 25 rows at PageSize 10 give (25 + 9) / 10 = 3 pages; no rows still
            // gives one page.
            int pages = Math.Max(1, (_Wxf.Rows.Count + PageSize - 1) / PageSize);
            // The stored page is kept between 1 and pages: 5 with 3 pages becomes 3, and 0 becomes
            // 1.
            int page = Math.Min(Math.Max(1, VIEW_STATUS.getInteger("PAGE")), pages);
            // The clamped page is written back so later reads of VIEW_STATUS see the page actually
            // shown.
            VIEW_STATUS["PAGE"] = page.ToString();
            writer.Write("<table class=\"grid\" id=\"" + AComponent.Encode(Name) + "\"><tr>");
            foreach (AttributeMapping column in _Wxf.Columns)
            {
                writer.Write("<th>" + AComponent.Encode(_Captions.Caption(UID_CODE, "lbl_" + column.ColumnName)) + "</th>");
            }
            writer.Write("</tr>");
            // Page 3 at size 10 skips 20 rows and shows rows 21 to 25.
            foreach (VContexts row in _Wxf.Rows.Skip((page - 1) * PageSize).Take(PageSize))
            {
                writer.Write("<tr" + (row["PK_DATA"] == Pointer_Value ? " class=\"mark\"" : "")
                    + (WxfLook_Up ? " onclick=\"ZZPost('RETRIEVE:PICKUP','','" + AComponent.Encode(row["PK_DATA"]) + "')\"" : "") + ">");
                foreach (AttributeMapping column in _Wxf.Columns)
                {
                    writer.Write("<td>" + AComponent.Encode(row[column.Name]) + "</td>");
                }
                writer.Write("</tr>");
            }
            // This hidden field carries the page back to OnInit on the next post.
            writer.Write("</table><div class=\"pages\"><input type=\"hidden\" name=\"" + AComponent.Encode(Name) + "_PAGE\" value=\"" + page + "\">");
            for (int i = 1; i <= pages; i++)
            {
                // The current page is shown as plain bold text; every other number is a link that
                // sets the hidden page field and posts with empty event args.
                writer.Write(i == page ? " <b>" + i + "</b>" : " <a href=\"#\" onclick=\"document.forms[0]." + AComponent.Encode(Name)
                    + "_PAGE.value=" + i + ";ZZPost('','');return false\">" + i + "</a>");
            }
            writer.Write("</div>");
        }
    }
}
