/*
 * Builds and renders a web screen for port records, with eight editable fields, custom fields
 * loaded from data, optional security and audit captions, and a searchable grid. OnInit reads the
 * request status, creates a shared StreamContext and hands it to every helper, then lays out the
 * form, lookup, option list and grid on one Window. setValue copies posted text into the entity
 * and getValue copies the entity back into the controls. Render assembles the toolbar, turns the
 * chosen search option and lookup text into a grid filter, writes the view state back into the
 * status data, and renders the window.
 */
namespace Ixlelin.UserPanel
{
	using System;
	using System.IO;
	using System.Web;
	using System.Web.UI;
	using System.Collections.Generic;
	using Dot.StreamObject;
	using Ixlelin.Framework;
	using Ixlelin.Framework.UI;
	using Ixlelin.Framework.Util;
	using Ixlelin.Framework.Business;

	/// <summary>
	/// IXLELIN_EDITION : MIN.
	/// Screen for port records: code, name, four address lines, country and forwarder. It has a
	/// searchable grid, custom fields and optional security and audit captions. OnInit must run
	/// before setValue, getValue or Render.
	/// </summary>
	public class UID02116AV
	{
		/// <summary>
		/// Tag passed to ZZTrace so that trace lines from this screen can be told apart.
		/// </summary>
		private const string ZFILE_NAME = "UID02116AV";
		/// <summary>
		/// Passed to the grid panel as its ZZMUKI_EDITION in OnInit.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";


		/// <summary>
		/// Created in OnInit. Every input and caption control is added to it before the window
		/// receives it through AddWebForm.
		/// </summary>
		private XForm oXForm = null;
		/// <summary>
		/// Created in OnInit from DbName and then shared with the converter, permissions, lookup,
		/// options, grid, toolbars and window, so nothing that reads it may run before OnInit.
		/// </summary>
		private StreamContext Trans;
		/// <summary>
		/// This first instance is replaced in OnInit by the panels that dbTab builds, so values
		/// written before OnInit do not reach the window.
		/// </summary>
		private WebPanels objWebPanels = new WebPanels();  //เก็บค่าและสถานะช่องต่างๆ ในหน้าจอ
		private XEventArgs objXEventArgs = new XEventArgs();
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		private XStatus _STATUS_DATA = new XStatus();  //ข้อมูลสถานะหน้าจอ
		private WebLookup _WebLookup = new WebLookup();  //ข้อมูลที่จะเอา Lookup Like
		private WebOption _WebOption = new WebOption();  //ข้อมูลใน Option ของ Lookup
		private Window oWindow = new Window();
		/// <summary>
		/// Replaced in Render by the toolbar's button set, to which profile and print buttons are
		/// then appended.
		/// </summary>
		private WebBTNS objWebBTNS = new WebBTNS();
		private WebCellsPanel _WebCellsPanel = new WebCellsPanel();

		/// <summary>
		/// Handed to the window in Render just before it is drawn.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();
		private string _ATVT_CODE = "";
		/// <summary>
		/// OnInit assigns the same value again, and that value keys captions, permissions, custom
		/// fields, buttons and the window.
		/// </summary>
		private string UID_CODE = "UID02116A";
		private string _DbName = "";
		/// <summary>
		/// Backs the DATA_STATUS_CODE property. The toolbars in Render read the entity's
		/// DATA_STATUS_CODE instead of this field.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE";  //Context DATA_STATUS_CODE
		private string _LOGON_LANG = "";  //รหัสภาษาที่ใช้ล๊อกอิน
		private string _ZZLiveBlock = "";  //LiveBlock ที่ใช้ติดต่อกับ Z?Live?Management
		private string _ZZEventOpts = "";
		private string _ZZVIEW_STATUS_CODE = "";  //VIEW_STATUS_CODE ของหน้าจอปัจจุบัน (สำหรับ _Close เท่านั้น หน้าอื่นต้อง return ให้ถูก)
		private string _ZZVIEW_STAGEU_CODE = "";  //VIEW_STAGEU_CODE ของหน้าจอปัจจุบัน (สำหรับ _Close เท่านั้น หน้าอื่นต้อง return ให้ถูก)
		private string _ZZEventStatus = "";
		private string _ZZEventStage = "";
		private string _ZZEventArgs = "";
		private string _ZZLOGON_ID = "";
		/// <summary>
		/// Holds every control built from the custom field rows, in the order the rows are
		/// returned, besides their place on the form.
		/// </summary>
		private List<AComponent> _ZZCDFElect = new List<AComponent>();
		private XConvert _Convert = new XConvert();
		private ZZCaptions _Captions = new ZZCaptions();

		//**DATA
		private UID02116AE _UID02116AEntity = new UID02116AE();
		//**INPUT
		private WebTextBox objPORTBLM_PORT_CODE = new WebTextBox();
		private WebTextBox objPORTBLM_PORT_NAME01 = new WebTextBox();
		private WebTextBox objPORTBLM_PORT_ADR01 = new WebTextBox();
		private WebTextBox objPORTBLM_PORT_ADR02 = new WebTextBox();
		private WebTextBox objPORTBLM_PORT_ADR03 = new WebTextBox();
		private WebTextBox objPORTBLM_PORT_ADR04 = new WebTextBox();
		private WebTextBox objPORTBLM_CTRY_CODE = new WebTextBox();
		private WebBrowser objPORTBLM_CTRY_CODEBrw = new WebBrowser();
		private WebTextBox objPORTBLM_FORW_CODE = new WebTextBox();
		private WebBrowser objPORTBLM_FORW_CODEBrw = new WebBrowser();
		private WebCaption objPORTBLM_USECURITY_CODE1 = new WebCaption();
		private WebCaption objPORTBLM_USECURITY_CODE2 = new WebCaption();
		private WebCaption objPORTBLM_USECURITY_CODE3 = new WebCaption();
		private WebCaption objPORTBLM_USECURITY_CODE4 = new WebCaption();
		private WebCaption objPORTBLM_USECURITY_CODE5 = new WebCaption();
		private WebCaption objPORTBLM_USECURITY_CODE6 = new WebCaption();
		private WebCaption objPORTBLM_UZADD_DATE = new WebCaption();
		private WebCaption objPORTBLM_UZADD_USER = new WebCaption();
		private WebCaption objPORTBLM_UZCHG_DATE = new WebCaption();
		private WebCaption objPORTBLM_UZCHG_USER = new WebCaption();
		private WebCaption objPORTBLM_USECURITY_RIGHT = new WebCaption();
		private WebCaption objPORTBLM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// Hidden input added to the form with status HIDDEN, outside the access-right check.
		/// </summary>
		private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		/// <summary>
		/// Added to the form for every user and given the fixed text UID02116A in OnInit.
		/// </summary>
		private WebCaption objPORTBLM_XUID_CODE = new WebCaption();

		/// <summary>
		/// Set data to field.
		/// </summary>
		public void setValue()
		{
			//Input String Data
			_UID02116AEntity.PORT_CODE = _Convert.ToString(objPORTBLM_PORT_CODE.Text);
			// An empty IsPostBack status marks the first request. Only then can the
			// lnk_PORTBLM_PORT_CODE request value replace the text box value, and only when it is
			// not empty; for example, a first request carrying that value as BKK sets PORT_CODE to
			// BKK whatever the box holds.
			if (_STATUS_DATA["IsPostBack"] == "")
			{
				if (ZZGeneral.XRequest("lnk_PORTBLM_PORT_CODE") != "")
				{
					_UID02116AEntity.PORT_CODE = ZZGeneral.XRequest("lnk_PORTBLM_PORT_CODE");
				}
			}
			// Only the eight editable fields are read back; the security, audit and stage captions
			// never flow from the page into the entity.
			_UID02116AEntity.PORT_NAME01 = _Convert.ToString(objPORTBLM_PORT_NAME01.Text);
			_UID02116AEntity.PORT_ADR01 = _Convert.ToString(objPORTBLM_PORT_ADR01.Text);
			_UID02116AEntity.PORT_ADR02 = _Convert.ToString(objPORTBLM_PORT_ADR02.Text);
			_UID02116AEntity.PORT_ADR03 = _Convert.ToString(objPORTBLM_PORT_ADR03.Text);
			_UID02116AEntity.PORT_ADR04 = _Convert.ToString(objPORTBLM_PORT_ADR04.Text);
			_UID02116AEntity.CTRY_CODE = _Convert.ToString(objPORTBLM_CTRY_CODE.Text);
			_UID02116AEntity.FORW_CODE = _Convert.ToString(objPORTBLM_FORW_CODE.Text);

		}//setValue

		/// <summary>
		/// Display value to webform.
		/// </summary>
		public void getValue()
		{
			// Writes the code into panel UID02116A under the key XPORT_CODE as well, before the
			// text boxes are filled.
			objWebPanels["UID02116A", "XPORT_CODE"] = _Convert.ToString(_UID02116AEntity.PORT_CODE);//ใช้กับ PAY MODE
			objPORTBLM_PORT_CODE.Text = _Convert.ToString(_UID02116AEntity.PORT_CODE);
			objPORTBLM_PORT_NAME01.Text = _Convert.ToString(_UID02116AEntity.PORT_NAME01);
			objPORTBLM_PORT_ADR01.Text = _Convert.ToString(_UID02116AEntity.PORT_ADR01);
			objPORTBLM_PORT_ADR02.Text = _Convert.ToString(_UID02116AEntity.PORT_ADR02);
			objPORTBLM_PORT_ADR03.Text = _Convert.ToString(_UID02116AEntity.PORT_ADR03);
			objPORTBLM_PORT_ADR04.Text = _Convert.ToString(_UID02116AEntity.PORT_ADR04);
			objPORTBLM_CTRY_CODE.Text = _Convert.ToString(_UID02116AEntity.CTRY_CODE);
			objPORTBLM_FORW_CODE.Text = _Convert.ToString(_UID02116AEntity.FORW_CODE);
			// Security codes, right and audit values are copied without _Convert, so they reach
			// the captions exactly as the entity holds them.
			objPORTBLM_USECURITY_CODE1.Text = _UID02116AEntity.USECURITY_CODE1;
			objPORTBLM_USECURITY_CODE2.Text = _UID02116AEntity.USECURITY_CODE2;
			objPORTBLM_USECURITY_CODE3.Text = _UID02116AEntity.USECURITY_CODE3;
			objPORTBLM_USECURITY_CODE4.Text = _UID02116AEntity.USECURITY_CODE4;
			objPORTBLM_USECURITY_CODE5.Text = _UID02116AEntity.USECURITY_CODE5;
			objPORTBLM_USECURITY_CODE6.Text = _UID02116AEntity.USECURITY_CODE6;
			objPORTBLM_USECURITY_RIGHT.Text = _UID02116AEntity.USECURITY_RIGHT.ToString();
			objPORTBLM_UZADD_DATE.Text = _UID02116AEntity.UZADD_DATE;
			objPORTBLM_UZADD_USER.Text = _UID02116AEntity.UZADD_USER;
			objPORTBLM_UZCHG_DATE.Text = _UID02116AEntity.UZCHG_DATE;
			objPORTBLM_UZCHG_USER.Text = _UID02116AEntity.UZCHG_USER;



		}//getValue

		/// <summary>
		/// Handles the Web Page Load event.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			// Everything below depends on UID_CODE, so it is set before any lookup by screen code.
			UID_CODE = "UID02116A";
			// DbName must be known before the StreamContext is created from it.
			DbName = ZZGeneral.DbName();
			// The status data has to be bound to the request before any of the reads below.
			_STATUS_DATA.OnInit(objHttpContext);
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02116A";
			// These values come from the status that Render stored on the previous request, which
			// is how view status and stage carry over between requests.
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			Trans = new StreamContext(DbName);
			
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
			

			XLiveManagement objXLiveManagement = XLiveManagement.getInstance();
			objXLiveManagement.DbName = DbName; // The DbName property must be set before use.
			
			// The logon id found through the live block is later used by the SECURITY_CODE access
			// check.
			ZZLOGON_ID = objXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");  //รหัสผู้ใช้งาน
			// Falls back to the live block's language only when the request status holds none.
			if (LOGON_LANG == "")
			{ LOGON_LANG = objXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG"); } //รหัสภาษา

			// The converter needs the live block and transaction before setValue and getValue use
			// it.
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;

			// The caption store is recreated here with the database name; LoadCaption must run
			// before the first Caption call.
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			_DocsPermission.Trans = Trans;

			/*** Control Web Panel - ส่วนนี้ลงไว้เพื่อให้ dbTab.cs เป็น Template */
			dbTab objdbTab = new dbTab();
			// dbTab builds the panels for this screen code, and the window receives them before
			// any lookup or form is added.
			objdbTab.UID_CODE = UID_CODE;
			objdbTab.Trans = Trans;
			objdbTab.Create();
			objWebPanels = objdbTab.Panels;
			oWindow.AddPanels(objWebPanels);
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;

			XDepend objXDepend;
			ZZCDF objZZCDF;

			/*** Order of LookUp.getValue: UI / DEFAULT / OPTION / VALUE - Create LookUp filter - Lookup ต้องมาก่อน OPTION เพราะ Options ใช้ค่า คอนโทรลของ Lookup */
			ZZSetting objZZSetting = new ZZSetting();
			objZZSetting.Trans = Trans;
			// Every Caption call in OnInit comes after this load.
			_Captions.LoadCaption(); //Load All Captions

			// Option list for the quick search; its Text, set through ZZWebOption, later picks
			// which grid columns the lookup text filters.
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			//ค้นหาจากทุก Column ใน Table ของ USQL_CODE
			bool AnyField = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
			if (AnyField)
			{
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE = "HIDDEN";
				_WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			}
			// Option keys are table.column names; Render passes a chosen key straight into the
			// grid filter, so they have to match the columns of the grid query.
			_WebOption.Add("PORTBLM.PORT_CODE", _Captions.Caption(UID_CODE, "lbl_PORT_CODE"));
			_WebOption.Add("PORTBLM.PORT_NAME01", _Captions.Caption(UID_CODE, "lbl_PORT_NAME01"));
			_WebOption.Add("PORTBLM.PORT_ADR01", _Captions.Caption(UID_CODE, "lbl_PORT_ADR01"));
			_WebOption.Add("PORTBLM.PORT_ADR02", _Captions.Caption(UID_CODE, "lbl_PORT_ADR02"));
			_WebOption.Add("PORTBLM.PORT_ADR03", _Captions.Caption(UID_CODE, "lbl_PORT_ADR03"));
			_WebOption.Add("PORTBLM.PORT_ADR04", _Captions.Caption(UID_CODE, "lbl_PORT_ADR04"));
			_WebOption.Add("PORTBLM.CTRY_CODE", _Captions.Caption(UID_CODE, "lbl_CTRY_CODE"));
			_WebOption.Add("PORTBLM.FORW_CODE", _Captions.Caption(UID_CODE, "lbl_FORW_CODE"));

			// The lookup reads its settings from the QDD02116A code and takes the option list as
			// its filter choices.
			_WebLookup.UGET_CODE = "QDD02116A";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;  //Using in Hook.UI (ZZHookPoint_SetValue in XHP01000F_Hook.cs)
			_WebLookup.XWebOption = _WebOption;
			oWindow.AddLookUp(_WebLookup);

			// objXOption is set up here, but no later line in this method reads it.
			XOption objXOption = new XOption();
			objXOption.UID_CODE = UID_CODE;
			objXOption.Trans = Trans;
			// The dependency object is filled by Process only after every control has been added.
			objXDepend = new XDepend();
			objXDepend.UID_CODE = UID_CODE;
			objXDepend.Trans = Trans;

			//Get Customize data fields
			objZZCDF = new ZZCDF();
			objZZCDF.UID_CODE = UID_CODE;
			objZZCDF.Trans = Trans;
			//************ADD YOUR CONTROLL**************************/

			oXForm = new XForm();
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;

			//INPUT : PORTBLM.PORT_CODE
			objPORTBLM_PORT_CODE.Name = "Txt_PORTBLM_PORT_CODE";
			objPORTBLM_PORT_CODE.OnBlurEvents = "";
			// Length 8 here against 40 for the name and address lines.
			objPORTBLM_PORT_CODE.Length = 8;
			objPORTBLM_PORT_CODE.Height = 0;
			objPORTBLM_PORT_CODE.Decimal_Point = 0;
			// PORT_CODE lists only ADDNEW while the other inputs list ADDNEW,UPDATE.
			objPORTBLM_PORT_CODE.STATUS_CODE = "ADDNEW";
			objPORTBLM_PORT_CODE.Compulsory = true;
			objPORTBLM_PORT_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PORT_CODE");
			objPORTBLM_PORT_CODE.COLSPAN = 1;
			objPORTBLM_PORT_CODE.ROWSPAN = 1;
			// Index values grow in field order from 102000 to 112000, and the hidden directory
			// box's 102002 falls between PORT_CODE and PORT_NAME01.
			objPORTBLM_PORT_CODE.Index = 102000;
			objPORTBLM_PORT_CODE.NEW_LINE = true;
			objPORTBLM_PORT_CODE.NEW_CELL = true;
			objPORTBLM_PORT_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objPORTBLM_PORT_CODE);

			//INPUT : PORTBLM.PORT_NAME01
			objPORTBLM_PORT_NAME01.Name = "Txt_PORTBLM_PORT_NAME01";
			objPORTBLM_PORT_NAME01.OnBlurEvents = "";
			objPORTBLM_PORT_NAME01.Length = 40;
			objPORTBLM_PORT_NAME01.Height = 0;
			objPORTBLM_PORT_NAME01.Decimal_Point = 0;
			objPORTBLM_PORT_NAME01.STATUS_CODE = "ADDNEW,UPDATE";
			// Of the eight fixed inputs, only PORT_CODE and PORT_NAME01 are marked compulsory.
			objPORTBLM_PORT_NAME01.Compulsory = true;
			objPORTBLM_PORT_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_PORT_NAME01");
			objPORTBLM_PORT_NAME01.COLSPAN = 1;
			objPORTBLM_PORT_NAME01.ROWSPAN = 1;
			objPORTBLM_PORT_NAME01.Index = 103000;
			objPORTBLM_PORT_NAME01.NEW_LINE = true;
			objPORTBLM_PORT_NAME01.NEW_CELL = true;
			objPORTBLM_PORT_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objPORTBLM_PORT_NAME01);

			//INPUT : PORTBLM.PORT_ADR01
			objPORTBLM_PORT_ADR01.Name = "Txt_PORTBLM_PORT_ADR01";
			objPORTBLM_PORT_ADR01.OnBlurEvents = "";
			objPORTBLM_PORT_ADR01.Length = 40;
			objPORTBLM_PORT_ADR01.Height = 0;
			objPORTBLM_PORT_ADR01.Decimal_Point = 0;
			objPORTBLM_PORT_ADR01.STATUS_CODE = "ADDNEW,UPDATE";
			objPORTBLM_PORT_ADR01.Compulsory = false;
			objPORTBLM_PORT_ADR01.Caption = _Captions.Caption(UID_CODE, "lbl_PORT_ADR01");
			objPORTBLM_PORT_ADR01.COLSPAN = 1;
			objPORTBLM_PORT_ADR01.ROWSPAN = 1;
			objPORTBLM_PORT_ADR01.Index = 107000;
			objPORTBLM_PORT_ADR01.NEW_LINE = true;
			objPORTBLM_PORT_ADR01.NEW_CELL = true;
			objPORTBLM_PORT_ADR01.LINE_REVEAL = false;
			oXForm.AddObject(objPORTBLM_PORT_ADR01);

			//INPUT : PORTBLM.PORT_ADR02
			objPORTBLM_PORT_ADR02.Name = "Txt_PORTBLM_PORT_ADR02";
			objPORTBLM_PORT_ADR02.OnBlurEvents = "";
			objPORTBLM_PORT_ADR02.Length = 40;
			objPORTBLM_PORT_ADR02.Height = 0;
			objPORTBLM_PORT_ADR02.Decimal_Point = 0;
			objPORTBLM_PORT_ADR02.STATUS_CODE = "ADDNEW,UPDATE";
			objPORTBLM_PORT_ADR02.Compulsory = false;
			objPORTBLM_PORT_ADR02.Caption = _Captions.Caption(UID_CODE, "lbl_PORT_ADR02");
			objPORTBLM_PORT_ADR02.COLSPAN = 1;
			objPORTBLM_PORT_ADR02.ROWSPAN = 1;
			objPORTBLM_PORT_ADR02.Index = 108000;
			objPORTBLM_PORT_ADR02.NEW_LINE = true;
			objPORTBLM_PORT_ADR02.NEW_CELL = true;
			objPORTBLM_PORT_ADR02.LINE_REVEAL = false;
			oXForm.AddObject(objPORTBLM_PORT_ADR02);

			//INPUT : PORTBLM.PORT_ADR03
			objPORTBLM_PORT_ADR03.Name = "Txt_PORTBLM_PORT_ADR03";
			objPORTBLM_PORT_ADR03.OnBlurEvents = "";
			objPORTBLM_PORT_ADR03.Length = 40;
			objPORTBLM_PORT_ADR03.Height = 0;
			objPORTBLM_PORT_ADR03.Decimal_Point = 0;
			objPORTBLM_PORT_ADR03.STATUS_CODE = "ADDNEW,UPDATE";
			objPORTBLM_PORT_ADR03.Compulsory = false;
			objPORTBLM_PORT_ADR03.Caption = _Captions.Caption(UID_CODE, "lbl_PORT_ADR03");
			objPORTBLM_PORT_ADR03.COLSPAN = 1;
			objPORTBLM_PORT_ADR03.ROWSPAN = 1;
			objPORTBLM_PORT_ADR03.Index = 109000;
			objPORTBLM_PORT_ADR03.NEW_LINE = true;
			objPORTBLM_PORT_ADR03.NEW_CELL = true;
			objPORTBLM_PORT_ADR03.LINE_REVEAL = false;
			oXForm.AddObject(objPORTBLM_PORT_ADR03);

			//INPUT : PORTBLM.PORT_ADR04
			objPORTBLM_PORT_ADR04.Name = "Txt_PORTBLM_PORT_ADR04";
			objPORTBLM_PORT_ADR04.OnBlurEvents = "";
			objPORTBLM_PORT_ADR04.Length = 40;
			objPORTBLM_PORT_ADR04.Height = 0;
			objPORTBLM_PORT_ADR04.Decimal_Point = 0;
			objPORTBLM_PORT_ADR04.STATUS_CODE = "ADDNEW,UPDATE";
			objPORTBLM_PORT_ADR04.Compulsory = false;
			objPORTBLM_PORT_ADR04.Caption = _Captions.Caption(UID_CODE, "lbl_PORT_ADR04");
			objPORTBLM_PORT_ADR04.COLSPAN = 1;
			objPORTBLM_PORT_ADR04.ROWSPAN = 1;
			objPORTBLM_PORT_ADR04.Index = 110000;
			objPORTBLM_PORT_ADR04.NEW_LINE = true;
			objPORTBLM_PORT_ADR04.NEW_CELL = true;
			objPORTBLM_PORT_ADR04.LINE_REVEAL = false;
			oXForm.AddObject(objPORTBLM_PORT_ADR04);

			//INPUT : PORTBLM.CTRY_CODE
			objPORTBLM_CTRY_CODE.Name = "Txt_PORTBLM_CTRY_CODE";
			objPORTBLM_CTRY_CODE.OnBlurEvents = "";
			objPORTBLM_CTRY_CODE.Length = 8;
			objPORTBLM_CTRY_CODE.Height = 0;
			objPORTBLM_CTRY_CODE.Decimal_Point = 0;
			objPORTBLM_CTRY_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objPORTBLM_CTRY_CODE.Compulsory = false;
			objPORTBLM_CTRY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CTRY_CODE");
			objPORTBLM_CTRY_CODE.COLSPAN = 1;
			objPORTBLM_CTRY_CODE.ROWSPAN = 1;
			objPORTBLM_CTRY_CODE.Index = 111000;
			objPORTBLM_CTRY_CODE.NEW_LINE = true;
			objPORTBLM_CTRY_CODE.NEW_CELL = true;
			objPORTBLM_CTRY_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objPORTBLM_CTRY_CODE);
			// The browser is attached after AddObject; it shares the CTRY_CODE UGET code with the
			// text box and points at CTRYTBM.CTRY_CODE.
			objPORTBLM_CTRY_CODE.Browser = objPORTBLM_CTRY_CODEBrw;
			objPORTBLM_CTRY_CODEBrw.UGET_CODE = "CTRY_CODE";
			objPORTBLM_CTRY_CODEBrw.Data_Viewer = "";
			objPORTBLM_CTRY_CODEBrw.ACTIVE_FIELD = "CTRYTBM.CTRY_CODE";
			// Replaces the empty OnBlurEvents set above, so leaving the field calls RefreshData
			// with CTRY_CODE, XREF and this box's name.
			objPORTBLM_CTRY_CODE.OnBlurEvents = "RefreshData('CTRY_CODE','XREF','Txt_PORTBLM_CTRY_CODE');";
			objPORTBLM_CTRY_CODE.UGET_CODE = "CTRY_CODE";
			//INPUT : PORTBLM.FORW_CODE
			objPORTBLM_FORW_CODE.Name = "Txt_PORTBLM_FORW_CODE";
			objPORTBLM_FORW_CODE.OnBlurEvents = "";
			objPORTBLM_FORW_CODE.Length = 8;
			objPORTBLM_FORW_CODE.Height = 0;
			objPORTBLM_FORW_CODE.Decimal_Point = 0;
			objPORTBLM_FORW_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objPORTBLM_FORW_CODE.Compulsory = false;
			objPORTBLM_FORW_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_FORW_CODE");
			objPORTBLM_FORW_CODE.COLSPAN = 1;
			objPORTBLM_FORW_CODE.ROWSPAN = 1;
			objPORTBLM_FORW_CODE.Index = 112000;
			objPORTBLM_FORW_CODE.NEW_LINE = true;
			objPORTBLM_FORW_CODE.NEW_CELL = true;
			objPORTBLM_FORW_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objPORTBLM_FORW_CODE);
			// Same browser pattern as the country field, using the FORW_CODE UGET code and
			// FORWTBM.FORW_CODE as the active field.
			objPORTBLM_FORW_CODE.Browser = objPORTBLM_FORW_CODEBrw;
			objPORTBLM_FORW_CODEBrw.UGET_CODE = "FORW_CODE";
			objPORTBLM_FORW_CODEBrw.Data_Viewer = "";
			objPORTBLM_FORW_CODEBrw.ACTIVE_FIELD = "FORWTBM.FORW_CODE";
			objPORTBLM_FORW_CODE.OnBlurEvents = "RefreshData('FORW_CODE','XREF','Txt_PORTBLM_FORW_CODE');";
			objPORTBLM_FORW_CODE.UGET_CODE = "FORW_CODE";
			//----------------- สร้างจากตาราง ZXCDFTB
			objZZCDF.Process();
			AComponent objControl;
			foreach (VContexts ocontext in objZZCDF.ZZCDFS)
			{
				// CDF_TP_CODE D gives a date box, L a check box and N a float box; any other
				// value, empty included, gives a text box.
				if (ocontext.getValue("CDF_TP_CODE") == "D")
				{
					objControl = new WebDateBox();
				}
				else if (ocontext.getValue("CDF_TP_CODE") == "L")
				{
					objControl = new WebCheckBox();
				}
				else if (ocontext.getValue("CDF_TP_CODE") == "N")
				{
					objControl = new WebFloatBox();
				}
				else
				{
					objControl = new WebTextBox();
				}
				// The name is Txt_CDF_ plus the CDF code, so a row with CDF_CODE REMARK becomes
				// Txt_CDF_REMARK.
				objControl.Name = "Txt_CDF_" + ocontext.getValue("CDF_CODE");
				objControl.Length = ocontext.getInteger("CDF_LENGTH");
				objControl.Height = 1;
				objControl.Decimal_Point = ocontext.getInteger("DECIMAL_POINT");
				objControl.STATUS_CODE = ocontext.getValue("STATUS_CODE");
				// A nullable column yields an optional control and a non-nullable one a compulsory
				// control.
				objControl.Compulsory = !ocontext.getBoolean("COLUMN_NULLABLE");
				// A non-empty LABEL_ID is looked up as a caption; otherwise CDF_NAME01 is shown as
				// written.
				if (ocontext.getValue("LABEL_ID") != "")
				{
					objControl.Caption = _Captions.Caption(UID_CODE, ocontext.getValue("LABEL_ID"));
				}
				else
				{
					objControl.Caption = ocontext.getValue("CDF_NAME01");
				}
				objControl.COLSPAN = 1;
				objControl.ROWSPAN = 1;
				// Position comes from the row's ORDINAL and not from a fixed value like the inputs
				// above.
				objControl.Index = ocontext.getInteger("ORDINAL");
				objControl.NEW_LINE = true;
				objControl.NEW_CELL = true;
				objControl.LINE_REVEAL = false;
				_ZZCDFElect.Add(objControl);
				oXForm.AddObject(objControl);
			}
			// Every security and audit caption is added only when the logon id has the
			// SECURITY_CODE right; when it lacks that right, getValue still sets their text, but
			// none of them is on the form.
			if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
			{
				//OUTPUT : PORTBLM.USECURITY_CODE1
				objPORTBLM_USECURITY_CODE1.NEW_LINE = true;
				objPORTBLM_USECURITY_CODE1.Name = "Txt_PORTBLM_USECURITY_CODE1";
				objPORTBLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
				// Captions go in through AuthObject, while the inputs above use AddObject.
				oXForm.AuthObject(objPORTBLM_USECURITY_CODE1);

				//OUTPUT : PORTBLM.USECURITY_CODE2
				objPORTBLM_USECURITY_CODE2.Name = "Txt_PORTBLM_USECURITY_CODE2";
				objPORTBLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
				oXForm.AuthObject(objPORTBLM_USECURITY_CODE2);

				//OUTPUT : PORTBLM.USECURITY_CODE3
				objPORTBLM_USECURITY_CODE3.NEW_LINE = true;
				objPORTBLM_USECURITY_CODE3.Name = "Txt_PORTBLM_USECURITY_CODE3";
				objPORTBLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
				oXForm.AuthObject(objPORTBLM_USECURITY_CODE3);

				//OUTPUT : PORTBLM.USECURITY_CODE4
				objPORTBLM_USECURITY_CODE4.Name = "Txt_PORTBLM_USECURITY_CODE4";
				objPORTBLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
				oXForm.AuthObject(objPORTBLM_USECURITY_CODE4);

				//OUTPUT : PORTBLM.USECURITY_CODE5
				objPORTBLM_USECURITY_CODE5.NEW_LINE = true;
				objPORTBLM_USECURITY_CODE5.Name = "Txt_PORTBLM_USECURITY_CODE5";
				objPORTBLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
				oXForm.AuthObject(objPORTBLM_USECURITY_CODE5);

				//OUTPUT : PORTBLM.USECURITY_CODE6
				objPORTBLM_USECURITY_CODE6.Name = "Txt_PORTBLM_USECURITY_CODE6";
				objPORTBLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
				oXForm.AuthObject(objPORTBLM_USECURITY_CODE6);

				//OUTPUT : PORTBLM.USECURITY_RIGHT
				objPORTBLM_USECURITY_RIGHT.NEW_LINE = true;
				objPORTBLM_USECURITY_RIGHT.Name = "Txt_PORTBLM_USECURITY_RIGHT";
				objPORTBLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objPORTBLM_USECURITY_RIGHT);

				//OUTPUT : PORTBLM.USTAGE_CODE
				objPORTBLM_USTAGE_CODE.NEW_LINE = false;
				objPORTBLM_USTAGE_CODE.Name = "Txt_PORTBLM_USTAGE_CODE";
				objPORTBLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
				oXForm.AuthObject(objPORTBLM_USTAGE_CODE);

				//OUTPUT : PORTBLM.UZADD_DATE
				objPORTBLM_UZADD_DATE.NEW_LINE = true;
				objPORTBLM_UZADD_DATE.Name = "Txt_PORTBLM_UZADD_DATE";
				objPORTBLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
				oXForm.AuthObject(objPORTBLM_UZADD_DATE);

				//OUTPUT : PORTBLM.UZADD_USER
				objPORTBLM_UZADD_USER.Name = "Txt_PORTBLM_UZADD_USER";
				objPORTBLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
				oXForm.AuthObject(objPORTBLM_UZADD_USER);

				//OUTPUT : PORTBLM.UZCHG_DATE
				objPORTBLM_UZCHG_DATE.NEW_LINE = true;
				objPORTBLM_UZCHG_DATE.Name = "Txt_PORTBLM_UZCHG_DATE";
				objPORTBLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
				oXForm.AuthObject(objPORTBLM_UZCHG_DATE);

				//OUTPUT : PORTBLM.UZCHG_USER
				objPORTBLM_UZCHG_USER.Name = "Txt_PORTBLM_UZCHG_USER";
				objPORTBLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
				oXForm.AuthObject(objPORTBLM_UZCHG_USER);
			}//ACCESS RIGHT

			//Hide Use File Browser
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			// Added with STATUS_CODE HIDDEN and Index 102002.
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

			//OUTPUT : PORTBLM.XUID_CODE
			objPORTBLM_XUID_CODE.NEW_LINE = true;
			objPORTBLM_XUID_CODE.Name = "Txt_PORTBLM_XUID_CODE";
			objPORTBLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			objPORTBLM_XUID_CODE.Text = "UID02116A";
			oXForm.AuthObject(objPORTBLM_XUID_CODE);



			_Captions.Caption(UID_CODE, "lbl_XUID_CODE");

			//************END ADD YOUR CONTROLL**************************/
			objXDepend.Process();
			oXForm.AddXDepend(objXDepend.Depends);
			oWindow.AddWebForm(oXForm);

			//*** Warning!!! Check the USQL_CODE before saving control
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02116A";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			// The grid's own OnInit runs before WxfLook_Up is set and before the window adds it.
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
			// The grid joins the window only when it has a query code.
			if (_WebCellsPanel.USQL_CODE != "")
			{
				oWindow.AddWxfPanel(_WebCellsPanel);
			}
			oWindow.DbName = DbName;
			// The window is initialised last, once panels, lookup, form and grid are all attached.
			oWindow.OnInit(objHttpContext);
		}//OnInit

		/// <summary>
		/// The consolidated screen can be customized as desired.
		/// </summary>
		public void Render(HtmlTextWriter objTextWriter)
		{
			// The grid's view status and the stage are written into the UID02116A panel before the
			// toolbar is built.
			objWebPanels.setValue("UID02116A", "view_status", _WebCellsPanel.VIEW_STATUS);
			objWebPanels["UID02116A", "stage"] = ZZVIEW_STAGEU_CODE;
			//*** Warning!!! Check the AUTH UNIQUE_CODE before saving control

			//*** Set Tool Bar Buttons
			dbToolbar objdbToolbar = new dbToolbar();
			// Buttons are gathered in three steps: the BASIC toolbar, then profile buttons of
			// class FUNS, then print buttons of class PRINT. Each step reads the entity's
			// DATA_STATUS_CODE, and the last two add buttons only when they return a non-null set.
			objdbToolbar.BTNS_CODE = "BASIC;";
			objdbToolbar.UID_CODE = UID_CODE;
			objdbToolbar.Trans = Trans;
			objdbToolbar.DATA_STATUS_CODE = _UID02116AEntity.DATA_STATUS_CODE;
			objdbToolbar.Process();
			objWebBTNS = objdbToolbar.XWebBTNS;
			// Add buttons from "profile".
			ZZBTNS objZZBTNS;
			objZZBTNS = new ZZBTNS();
			// Profile codes are the screen code plus _FUNS together with Basic_VFS, separated by a
			// semicolon.
			objZZBTNS.BTNS_CODE = UID_CODE + "_FUNS;Basic_VFS";
			objZZBTNS.UID_CODE = UID_CODE;
			objZZBTNS.BTN_CLASS_CODE = "FUNS";
			objZZBTNS.Trans = Trans;
			objZZBTNS.DATA_STATUS_CODE = _UID02116AEntity.DATA_STATUS_CODE;
			objZZBTNS.Process();
			if (objZZBTNS.BTNS != null)
			{
				objWebBTNS.Buttons.AddRange(objZZBTNS.BTNS.Buttons);
			}
			// Add buttons from "report forms".
			objZZBTNS = new ZZBTNS();
			// Only the print set receives the view stage.
			objZZBTNS.BTNS_CODE = "ADVANCE;" + UID_CODE;
			objZZBTNS.UID_CODE = UID_CODE;
			objZZBTNS.BTN_CLASS_CODE = "PRINT";
			objZZBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			objZZBTNS.Trans = Trans;
			objZZBTNS.DATA_STATUS_CODE = _UID02116AEntity.DATA_STATUS_CODE;
			objZZBTNS.Process();
			if (objZZBTNS.BTNS != null)
			{
				objWebBTNS.Buttons.AddRange(objZZBTNS.BTNS.Buttons);
			}
			oWindow.AddToolBar(objWebBTNS);

			// Add Conditions.
			objPORTBLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;

			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// The entity's primary key data becomes the grid's pointer value.
			_WebCellsPanel.Pointer_Value = _UID02116AEntity.PK_DATA;
			if (_WebCellsPanel.USQL_CODE != "")
			{
				// A filter is added only when both an option and a lookup text are set; if either
				// is empty, the grid is processed with no added filter.
				if (_WebOption.Text != "" && _WebLookup.Text != "")
				{
					// The field list starts with a semicolon, giving
					// ;PORTBLM.PORT_CODE;...;PORTBLM.FORW_CODE over the eight fields.
					string ZZ_FIELD = "";
					ZZ_FIELD += ";PORTBLM.PORT_CODE";
					ZZ_FIELD += ";PORTBLM.PORT_NAME01";
					ZZ_FIELD += ";PORTBLM.PORT_ADR01";
					ZZ_FIELD += ";PORTBLM.PORT_ADR02";
					ZZ_FIELD += ";PORTBLM.PORT_ADR03";
					ZZ_FIELD += ";PORTBLM.PORT_ADR04";
					ZZ_FIELD += ";PORTBLM.CTRY_CODE";
					ZZ_FIELD += ";PORTBLM.FORW_CODE";
					ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
					// An option text that holds a semicolon, such as
					// PORTBLM.PORT_CODE;PORTBLM.CTRY_CODE, is passed on as a multi-column list.
					if (_WebOption.Text.IndexOf(";") >= 0)
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
					}
					else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", ZZ_FIELD, _WebLookup.Text);
					}
					else
					{
						_WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
					}
				}
			}
			// The grid is processed only after its filter, pointer and view codes are set.
			_WebCellsPanel.Process();
			// The window gets the updated status data and the exceptions list before it renders.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02116A";
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);
		}//Render

		//*** Set properties ***//
		//** DATA **//
		public UID02116AE Entity { get { return _UID02116AEntity; } set { _UID02116AEntity = value; } }
		//** LOOKUP **//
		public string ZZLookup { get { return _WebLookup.Text; } set { _WebLookup.Text = value; } }
		//** OPTION **//
		public string ZZWebOption { get { return _WebOption.Text; } set { _WebOption.Text = value; } }
		public WebPanels ZZPanels { get { return objWebPanels; } set { objWebPanels = value; } }
		public WebCellsPanel ZZWxfPanel { get { return _WebCellsPanel; } }
		/// <summary>
		/// OnInit overwrites this with ZZGeneral.DbName, so a value set earlier is lost.
		/// </summary>
		public string DbName { get { return _DbName; } set { _DbName = value; } }
		public string ZZLiveBlock { get { return _ZZLiveBlock; } set { _ZZLiveBlock = value; } }
		public string ZZLOGON_ID { get { return _ZZLOGON_ID; } set { _ZZLOGON_ID = value; } }
		public string ZZEventOpts { get { return _ZZEventOpts; } set { _ZZEventOpts = value; } }
		public string ZZVIEW_STATUS_CODE { get { return _ZZVIEW_STATUS_CODE; } set { _ZZVIEW_STATUS_CODE = value; } }
		public string ZZVIEW_STAGEU_CODE { get { return _ZZVIEW_STAGEU_CODE; } set { _ZZVIEW_STAGEU_CODE = value; } }
		public string ZZEventStatus { get { return _ZZEventStatus; } set { _ZZEventStatus = value; } }
		public string ZZEventStage { get { return _ZZEventStage; } set { _ZZEventStage = value; } }
		public string ZZEventArgs { get { return _ZZEventArgs; } set { _ZZEventArgs = value; } }
		public string LOGON_LANG { get { return _LOGON_LANG; } set { _LOGON_LANG = value; } }
		public string ATVT_CODE { get { return _ATVT_CODE; } set { _ATVT_CODE = value; } }
		public string DATA_STATUS_CODE { get { return _DATA_STATUS_CODE; } set { _DATA_STATUS_CODE = value; } }
	}//class
}
