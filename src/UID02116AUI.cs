/*
 * Handles one request for the UID02116A panel: OnInit lets the UID02116AV view read the HTTP
 * context and copies its database name, event args, status and logon id into this action and the
 * UID02116AM model, Process opens a writable StreamContext, gives it and the view's live blocks to
 * the model and runs base.Process, and Render has the view write the HTML. Each On* handler passes
 * the view's entity to the model, keeps the returned entity and the event status and stage only
 * when the result counts as successful, and ends by copying the returned exception list to the
 * view. OnDefault, OnUpdate, OnAddNew and OnDelete call Commit on success, while Process rolls
 * back when an exception escapes and closes the context on every path.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    public class UID02116AUI : BaseAction
    {
        /// <summary>
        /// Used as the source name in every trace call and in the SystemError exception built in
        /// Process.
        /// </summary>
        private const string ZFILE_NAME = "UID02116AC";
        private const string IXLELIN_EDITION = "MIN";

        //-------------Controller Core----------
        private XEventArgs _XEventArgs = new XEventArgs();
        /// <summary>
        /// Gets Trans and ZZLiveBlock in Process and ZZLOGON_ID in OnInit; every handler reaches
        /// the data through its Retrieves, Default, Update, AddNew, Delete or UserDefine call.
        /// </summary>
        private UID02116AM _UID02116AM = new UID02116AM();

        //WebControl Objects-------
        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        /// <summary>
        /// OnInit replaces this instance with the view's ZZWxfPanel, which the ACTIVETAB branch of
        /// OnRetrieve later updates.
        /// </summary>
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
        private ZZCaptions _Captions = new ZZCaptions();

        //-------------Controller Context---------
        private UID02116AV _UID02116AV = new UID02116AV();

        //---OnRetrieve:Normal event firing
        public override void OnRetrieve(String cDefined_Code)
        {
            // Only UDEF_CODE is set here; Events, STATUS_CODE and Sender are filled only in
            // OnUserDef on this same field.
            _XEventArgs.UDEF_CODE = cDefined_Code;

            // The branches below write PORT_CODE into the entity read here, and that same
            // reference is what goes to Retrieves.
            UID02116AE tmpEntity = _UID02116AV.Entity;
            String webOpts;
            Spliter tmpSplit;
            // LOOKUP chooses the search columns: the single column named by ZZWebOption, every
            // mapped PORTBLM column when ZZWebOption is ZZLOOKUP_ANY_COLUMN, or PORT_CODE when
            // none is set; each case also saves the lookup text and column in ZZPanels under
            // UID02116A.
            if (cDefined_Code == "LOOKUP")
            {
                if (_UID02116AV.ZZWebOption != "")
                {
                    if (_UID02116AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02116AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02116AV.ZZWebOption;
                        //lookup on a specific column
                        _UID02116AV.ZZPanels["UID02116A", "lookup"] = _UID02116AV.ZZLookup;
                        _UID02116AV.ZZPanels["UID02116A", "column"] = _UID02116AV.ZZWebOption;
                    }
                    else
                    {
                        // Every name, the first included, is preceded by ';', giving
                        // ";PORTBLM.PORT_CODE;PORTBLM.PORT_NAME01;...;PORTBLM.FORW_CODE" with the
                        // eight mapped columns of UID02116AE.
                        webOpts = "";
                        webOpts += ";" + "PORTBLM.PORT_CODE";
                        webOpts += ";" + "PORTBLM.PORT_NAME01";
                        webOpts += ";" + "PORTBLM.PORT_ADR01";
                        webOpts += ";" + "PORTBLM.PORT_ADR02";
                        webOpts += ";" + "PORTBLM.PORT_ADR03";
                        webOpts += ";" + "PORTBLM.PORT_ADR04";
                        webOpts += ";" + "PORTBLM.CTRY_CODE";
                        webOpts += ";" + "PORTBLM.FORW_CODE";

                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02116AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = webOpts;

                        _UID02116AV.ZZPanels["UID02116A", "lookup"] = _UID02116AV.ZZLookup;
                        // The saved column is the marker, not the built list, so ACTIVETAB
                        // restores ZZLOOKUP_ANY_COLUMN as the web option and the next LOOKUP
                        // builds the list again.
                        _UID02116AV.ZZPanels["UID02116A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                    
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02116AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "PORT_CODE";
                    _UID02116AV.ZZPanels["UID02116A", "lookup"] = _UID02116AV.ZZLookup;
                    // With no column chosen the search runs on PORT_CODE, and that column is saved
                    // so that a later ACTIVETAB restores it as the web option.
                    _UID02116AV.ZZPanels["UID02116A", "column"] = "PORT_CODE";
                }
            }
            else if(cDefined_Code == "PICKUP"){
                //save the key=data
                tmpSplit = new Spliter(_UID02116AV.ZZEventOpts);
                // ZZEventOpts is split into pairs on '|' and each pair into key and value on '=',
                // with Base64 decoding on; only the PORT_CODE value is used, as the key passed to
                // Retrieves.
                tmpSplit.Separator = '|';
                tmpSplit.Separatorb = '=';
                tmpSplit.DecodeBase64 = true;
                tmpSplit.Split();
                tmpEntity.PORT_CODE = tmpSplit["PORT_CODE"];
            }
            else if (cDefined_Code == "ACTIVETAB")
            {
                //restore the panel context saved in key=value format
                _UID02116AV.ZZLookup = _UID02116AV.ZZPanels["UID02116A", "lookup"];
                _UID02116AV.ZZWebOption = _UID02116AV.ZZPanels["UID02116A", "column"];
                // Together with the lines around it this restores lookup text, column, stage and
                // the cells panel's view status from ZZPanels, then puts the value saved under
                // XPORT_CODE into the entity as the key for Retrieves.
                _UID02116AV.ZZEventStage = _UID02116AV.ZZPanels["UID02116A", "stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02116AV.ZZPanels.getVContexts("UID02116A", "view_status");
                tmpEntity.PORT_CODE = _UID02116AV.ZZPanels["UID02116A", "XPORT_CODE"]; //read the key back
            }

            //retrieve operation
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // Runs for every cDefined_Code, including one no branch above matches, such as "NEXT"
            // from OnDelete, in which case the entity reaches Retrieves unchanged.
            UID02116AE tmp =  _UID02116AM.Retrieves(_XEventArgs, tmpEntity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + tmp.DATA_STATUS_CODE);
            foreach (LogisticException ex in tmp.Exceptions)
            {
                
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + ex.Name + " - " + ex.Logistic + " - " + ex.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + tmp.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, tmp.PORT_CODE);
            
            // Both branches apply the same rule: only a "Verified" result replaces the view's
            // entity and sets the view status and stage from the event status and stage; otherwise
            // the previous entity and status stay.
            if (cDefined_Code == "LOOKUP")
            {
                    if (tmp.DATA_STATUS_CODE == "Verified")
                    {
                        _UID02116AV.Entity = tmp;
                        _UID02116AV.ZZVIEW_STATUS_CODE = _UID02116AV.ZZEventStatus; //we expect within the lookup action:ADDNEW/UPDATE/VIEW
                        _UID02116AV.ZZVIEW_STAGEU_CODE = _UID02116AV.ZZEventStage;
                    }
            }
            else
            {
                if (tmp.DATA_STATUS_CODE == "Verified")
                {
                    _UID02116AV.Entity = tmp;
                    _UID02116AV.ZZVIEW_STATUS_CODE = _UID02116AV.ZZEventStatus;
                    _UID02116AV.ZZVIEW_STAGEU_CODE = _UID02116AV.ZZEventStage;
                }
            }
            // Assigned whether or not the result was Verified, so the view always shows what
            // Retrieves reported.
            _UID02116AV.Exceptions = tmp.Exceptions;
        }

        //---OnDefault:Normal event firing
        public override void OnDefault()
        {
            //populate the control
            UID02116AE tmp = _UID02116AM.Default(_UID02116AV.Entity);
            // Success here means an empty exception list; only then is the work committed and the
            // result stored, and on failure the view keeps its entity and gets the exceptions.
            if (tmp.Exceptions.Count == 0)
            {
                //we need to commit this completed event.
                Trans.Commit();
                _UID02116AV.Entity = tmp;
                _UID02116AV.ZZVIEW_STATUS_CODE = _UID02116AV.ZZEventStatus;
                _UID02116AV.ZZVIEW_STAGEU_CODE = _UID02116AV.ZZEventStage;
            }
            
            _UID02116AV.Exceptions = tmp.Exceptions;
        }

        //---OnUpdate:Normal event firing
        public override void OnUpdate()
        {
            // Same rule as OnDefault: Commit, entity and status are applied only when Update
            // returns no exceptions, and the exceptions are traced first.
            UID02116AE tmp = _UID02116AM.Update(_UID02116AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + tmp.DATA_STATUS_CODE);
            foreach (LogisticException ex in tmp.Exceptions)
            {

                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + ex.Name + " - " + ex.Logistic + " - " + ex.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + tmp.Exceptions.Count);
            if (tmp.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02116AV.Entity = tmp;
                _UID02116AV.ZZVIEW_STATUS_CODE = _UID02116AV.ZZEventStatus; //we expect the View: ADDNEW/UPDATE/VIEW
                _UID02116AV.ZZVIEW_STAGEU_CODE = _UID02116AV.ZZEventStage;
            }

            _UID02116AV.Exceptions = tmp.Exceptions;
        }

        //---OnAddNew:Normal event firing
        public override void OnAddNew()
        {
            // AddNew follows the same rule: commit and store only with an empty exception list.
            UID02116AE tmp = _UID02116AM.AddNew(_UID02116AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + tmp.DATA_STATUS_CODE);
            foreach (LogisticException ex in tmp.Exceptions)
            {

                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + ex.Name + " - " + ex.Logistic + " - " + ex.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + tmp.Exceptions.Count);
            if (tmp.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02116AV.Entity = tmp;
                _UID02116AV.ZZVIEW_STATUS_CODE = _UID02116AV.ZZEventStatus; //we expect the View: ADDNEW/UPDATE/VIEW
                _UID02116AV.ZZVIEW_STAGEU_CODE = _UID02116AV.ZZEventStage;
            }

            _UID02116AV.Exceptions = tmp.Exceptions;
        }

        //---OnDelete:Normal event firing
        public override void OnDelete()
        {
            // The deleted result is never stored; after Commit, OnRetrieve("NEXT") matches no
            // branch there, so the entity still in the view goes to Retrieves and replaces the
            // view's entity only if Verified.
            UID02116AE tmp = _UID02116AM.Delete(_UID02116AV.Entity);
            if (tmp.Exceptions.Count == 0)
            {
                Trans.Commit();
                //retrieve the next data
                OnRetrieve("NEXT");
                // Set on every successful delete, even when the retrieve above was not Verified
                // and left the status unchanged.
                _UID02116AV.ZZVIEW_STATUS_CODE = _UID02116AV.ZZEventStatus;
                _UID02116AV.ZZVIEW_STAGEU_CODE = _UID02116AV.ZZEventStage;

            }
            
            // Replaces the list OnRetrieve just put in the view, so after a delete the view shows
            // the Delete result's exceptions.
            _UID02116AV.Exceptions = tmp.Exceptions;
        }

        //---OnUserDef:Normal event firing
        public override void OnUserDef(String cAction_Code, String cDefined_Code)
        {
            // Unlike OnRetrieve, the action code, current view status and sender name go into the
            // event args here before UserDefine sees them.
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02116AV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02116A";

            UID02116AE tmp = _UID02116AM.UserDefine(_XEventArgs, _UID02116AV.Entity);
            
            // No Commit is called here, unlike the Default, Update, AddNew and Delete handlers; on
            // success the result and status are stored and the two codes are traced.
            if (tmp.Exceptions.Count == 0)
            {
                _UID02116AV.Entity = tmp;
                _UID02116AV.ZZVIEW_STATUS_CODE = _UID02116AV.ZZEventStatus;
                _UID02116AV.ZZVIEW_STAGEU_CODE = _UID02116AV.ZZEventStage;
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02116AV.Exceptions = tmp.Exceptions;
        }


        
        public override void Process()
        {
            try
            {
                //create a new object context for this action
                Trans = new StreamContext(DbName);
                // A new context per request, built from the DbName that OnInit copies from the
                // view, so OnInit has to run first; the model gets the same context, so its work
                // and the handlers' Commit share it.
                Trans.Writeable = true;
                _UID02116AM.Trans = Trans;
                //get the list of panels that are active
                _UID02116AM.ZZLiveBlock = _UID02116AV.ZZLiveBlock;
                _UID02116AM.Initialize();
                base.Process();
                
                ZZTrace.Debug(ZFILE_NAME, "Process");

            }
            catch (LogisticException ex)
            {
                // Business exceptions are shown to the user as they are; other exceptions are
                // logged and shown as a system error.
                _UID02116AV.Exceptions.Add(ex);
                ZZTrace.Error(ZFILE_NAME, ex);
                try
                {
                    // A failing rollback is only traced, so Process does not throw and the
                    // exception added above stays in the view.
                    Trans.RollBack();
                }
                catch (Exception ex2)
                {
                    //if any exception still pending!
                    ZZTrace.Error(ZFILE_NAME, ex2);
                }
            }
            catch (Exception ex)
            {
                // Other exceptions reach the view as a LogisticException built from ZFILE_NAME,
                // "SystemError" and the message; a rollback failure in this path is swallowed
                // without a trace.
                _UID02116AV.Exceptions.Add(new LogisticException(ZFILE_NAME, "SystemError", ex.Message));
                ZZTrace.Error(ZFILE_NAME, ex);
                try
                {
                    Trans.RollBack();
                }
                catch (Exception)
                {
                }
            }

            finally
            {
                // Closes the context on every path, after Commit in a successful handler or
                // RollBack in a catch above.
                Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
            
        }

        public override void OnInit(HttpContext objHttpContext)
        {
            // The view reads the request first; its panel, database name, event args, view status
            // and logon id are then copied to this action and the model, and setValue runs last.
            _UID02116AV.OnInit(objHttpContext);
            oWebWxfPanel = _UID02116AV.ZZWxfPanel;
            DbName = _UID02116AV.DbName;
            ZZEventArgs = _UID02116AV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02116AV.ZZVIEW_STATUS_CODE;
            _UID02116AM.ZZLOGON_ID = _UID02116AV.ZZLOGON_ID;

            _UID02116AV.setValue();
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            //wrap up the controller and context
            _UID02116AV.getValue();
            _UID02116AV.Render(objTextWriter);//call the view specific Render()
        }
    }
}
