/*
 * Handles the port master records stored in PORTBLM for the UID02116AE entity: it checks,
 * defaults, searches, steps through, inserts, updates and deletes them through the transaction in
 * Trans. Initialize hands the logon, live block and transaction to the helper objects and loads
 * data access rights for PORTBLM, and the methods that query or save use those helpers afterwards.
 * Search, Retrieves, AddNew, Update and Delete first check a document right (ACCESS, ADDNEW,
 * UPDATE or DELETE) and report rejected input by adding LogisticException entries to the entity's
 * Exceptions. AddNew and Update run Verify first and stop on any exception, while Search and
 * Retrieves fill the entity from queries. The criteria, condition and result fields, and the
 * TABLE_NAME of the data permission helper, are shared across methods and rewritten by each call.
 */
using System;
using System.Collections.Generic;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// UID02116AM の処理概要説明です
    /// </summary>
    public class UID02116AM : Ixlelin.Framework.Business.BLogic
    {
        /// <summary>
        /// Tag passed to ZZTrace.Debug so the trace lines written by Retrieves are marked with this
        /// class's code.
        /// </summary>
        private const string ZFILE_NAME = "UID02116AM";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Criteria, condition and result list are fields rather than locals. Verify, Retrieves,
        /// Update and Delete each replace the criteria and condition, and Verify also replaces the
        /// result list, so their contents only hold until the next such call on the same instance.
        /// </summary>
        Dot.StreamObject.CriteriaRetrieve objRetrieveEntity;
        List<Dot.StreamObject.EntityObject> objEntityContainer;
        Dot.StreamObject.Condition objCondition;

        /// <summary>
        /// Helpers are created with the instance but get Trans, ZZLiveBlock and ZZLOGON_ID only in
        /// Initialize; objDefault gets its UID_CODE earlier, in the constructor.
        /// </summary>
        Ixlelin.Framework.ZZDefault objDefault = new Ixlelin.Framework.ZZDefault();
        Ixlelin.Framework.ZZDataPermission _DataPermission = new Ixlelin.Framework.ZZDataPermission();
        Ixlelin.Framework.ZZDocsPermission _DocsPermission = new Ixlelin.Framework.ZZDocsPermission();
        Ixlelin.Framework.ZZSetting _Setting = new Ixlelin.Framework.ZZSetting();
        Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();

        /// <summary>
        /// プロセス実行のコンストラクタ
        /// </summary>
        public UID02116AM()
        {
            // objDefault gets its UID_CODE here, before Initialize adds the live block,
            // transaction and logon; Default calls getDefault on this same instance.
            this.objDefault.UID_CODE = "UID02116A";
        }

        /// <summary>
        /// Connects the shared helpers to the base class's live block, transaction and logon. No
        /// other method copies these values into the helpers, so Search, Retrieves, Verify, AddNew,
        /// Update and Delete depend on this call having run first on the same instance.
        /// </summary>
        public void Initialize() {

            this.objDefault.ZZLiveBlock = this.ZZLiveBlock;
            this.objDefault.Trans = this.Trans;
            this.objDefault.ZZLOGON_ID = ZZLOGON_ID;

            _Convert.ZZLiveBlock = this.ZZLiveBlock;
            _Convert.Trans = this.Trans;

            this._DataPermission.ZZLiveBlock = this.ZZLiveBlock;
            this._DataPermission.Trans = this.Trans;
            // PORTBLM is set before DataAccessRight so the rights loaded here are for the port
            // table. Verify later switches TABLE_NAME to CTRYTBM and FORWTBM without reloading
            // rights; only AddNew calls DataAccessRight again.
            this._DataPermission.TABLE_NAME = "PORTBLM";
            this._DataPermission.ZZLOGON_ID = ZZLOGON_ID;
            this._DataPermission.DataAccessRight();

            this._DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
            this._DocsPermission.Trans = this.Trans;

            this._Setting.ZZLOGON_ID = ZZLOGON_ID;
            this._Setting.Trans = this.Trans;
        }

        /// <summary>
        /// エンティティの妥当性をチェック
        /// </summary>
        public UID02116AE Verify(UID02116AE _Entity)
        {
            // 整形処置
            _Entity.PORT_CODE    = _Entity.PORT_CODE.Trim();

            // ・必須チェック
            if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.PORT_CODE))
            {
                // PORT_CODE is trimmed in place before this check, so a code of only spaces counts
                // as missing, and the trimmed value is the one AddNew and Update save.
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_CODE", "DataMiss", ""));
            }
            // PORT_NAME01 is checked without trimming, so a name of spaces passes. Both checks add
            // to Exceptions and carry on, so one call can report several fields at once.
            if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.PORT_NAME01))
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_NAME01", "DataMiss", ""));
            }


            //	国コード処理
            if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.CTRY_CODE))
            {
                //	チェック
                objRetrieveEntity     = new Dot.StreamObject.CriteriaRetrieve( typeof ( Ixlelin.Entity.CTRYTBMEntity) );
                // Only existence matters, so one row is enough. For CTRY_CODE JP the criteria ask
                // CTRYTBM for at most one row with CTRY_CODE equal to JP, further narrowed by the
                // access condition added below.
                objRetrieveEntity.Top = 1;
                objCondition          = objRetrieveEntity.NewCondition();
                objCondition.Equals   ( "CTRY_CODE", _Entity.CTRY_CODE );
                // アクセス権限チェック
                _DataPermission.TABLE_NAME            = "CTRYTBM";
                // TABLE_NAME is switched before AccessCondition so the filter is built for the
                // country table. The helper keeps CTRYTBM, or FORWTBM after the next block, when
                // Verify returns.
                _DataPermission.AccessCondition       ( objCondition );
                objEntityContainer    = this.Trans.RetrieveEntitys( objRetrieveEntity );
                // No row under the combined code and access condition gives DataNotFd, with the
                // rejected code passed as the message argument.
                if ( objEntityContainer.Count == 0 )
                {
                    _Entity.Exceptions.Add( new Dot.StreamObject.LogisticException("CTRY_CODE", "DataNotFd", _Entity.CTRY_CODE) );
                } 
                else
                {
                    Ixlelin.Entity.CTRYTBMEntity objEntity = ( Ixlelin.Entity.CTRYTBMEntity ) objEntityContainer[0];
                    // A returned row whose Verified flag is false is treated like a missing one.
                    // Otherwise the entity's code is replaced by the stored one, so it takes the
                    // form held in CTRYTBM.
                    if ( objEntity.Verified )
                    {
                        _Entity.CTRY_CODE	 = objEntity.CTRY_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add( new Dot.StreamObject.LogisticException("CTRY_CODE", "DataNotFd", _Entity.CTRY_CODE) );
                    }
                }
            }

            //	フォワーダーコード処理
            if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.FORW_CODE))
            {
                //	チェック
                objRetrieveEntity     = new Dot.StreamObject.CriteriaRetrieve( typeof ( Ixlelin.Entity.FORWTBMEntity) );
                // Same existence check as the country block, against FORWTBM with its own access
                // condition. An empty FORW_CODE, like an empty CTRY_CODE, skips both the lookup
                // and any error, so both fields are optional.
                objRetrieveEntity.Top = 1;
                objCondition          = objRetrieveEntity.NewCondition();
                objCondition.Equals   ( "FORW_CODE", _Entity.FORW_CODE );
                // アクセス権限チェック
                _DataPermission.TABLE_NAME            = "FORWTBM";
                _DataPermission.AccessCondition       ( objCondition );
                objEntityContainer    = this.Trans.RetrieveEntitys( objRetrieveEntity );
                if ( objEntityContainer.Count == 0 )
                {
                    _Entity.Exceptions.Add( new Dot.StreamObject.LogisticException("FORW_CODE", "DataNotFd", _Entity.FORW_CODE) );
                } 
                else
                {
                    Ixlelin.Entity.FORWTBMEntity objEntity = ( Ixlelin.Entity.FORWTBMEntity ) objEntityContainer[0];
                    if ( objEntity.Verified )
                    {
                        _Entity.FORW_CODE	 = objEntity.FORW_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add( new Dot.StreamObject.LogisticException("FORW_CODE", "DataNotFd", _Entity.FORW_CODE) );
                    }
                }
            }
            // The object passed in is returned, now trimmed, possibly with codes replaced and with
            // any new exceptions; AddNew and Update test Exceptions.Count to decide whether to
            // continue.
            return _Entity;
        }

        /// <summary>
        /// エンティティの妥当性をチェック
        /// </summary>
        public List<UID02116AE> Verify(List<UID02116AE> _Entitys)
        {
            // Builds a new list in input order, but each element is the same object the single
            // Verify changed in place, so the caller's entities change too. An empty input gives
            // an empty list.
            List<UID02116AE> _ReturnEntitys = new List<UID02116AE>();
            foreach (UID02116AE oEntity in _Entitys)
            {
                _ReturnEntitys.Add(this.Verify(oEntity));
            }
            return _ReturnEntitys;
        }

        /// <summary>
        /// エンティティのデフォルト処理
        /// </summary>
        public UID02116AE Default(UID02116AE _Entity)
        {
            // Each field is passed to getDefault with its column name and current value, and the
            // result replaces it. The code, name, four address lines, country and forwarder are
            // covered; audit and security fields are not.
            _Entity.PORT_CODE = objDefault.getDefault("PORT_CODE", _Entity.PORT_CODE);
            _Entity.PORT_NAME01 = objDefault.getDefault("PORT_NAME01", _Entity.PORT_NAME01);
            _Entity.PORT_ADR01 = objDefault.getDefault("PORT_ADR01", _Entity.PORT_ADR01);
            _Entity.PORT_ADR02 = objDefault.getDefault("PORT_ADR02", _Entity.PORT_ADR02);
            _Entity.PORT_ADR03 = objDefault.getDefault("PORT_ADR03", _Entity.PORT_ADR03);
            _Entity.PORT_ADR04 = objDefault.getDefault("PORT_ADR04", _Entity.PORT_ADR04);
            _Entity.CTRY_CODE = objDefault.getDefault("CTRY_CODE", _Entity.CTRY_CODE);
            _Entity.FORW_CODE = objDefault.getDefault("FORW_CODE", _Entity.FORW_CODE);

            return _Entity;
        }

        /// <summary>
        /// エンティティのデフォルト処理
        /// </summary>
        public List<UID02116AE> Default(List<UID02116AE> _Entitys)
        {
            // As with the list Verify, the new list holds the same entity objects, each defaulted
            // in place.
            List<UID02116AE> _ReturnEntitys = new List<UID02116AE>();
            foreach (UID02116AE oEntity in _Entitys)
            {
                _ReturnEntitys.Add(Default(oEntity));
            }
            return _ReturnEntitys;
        }

        /// <summary>
        /// 検索
        /// </summary>
        public UID02116AE Search(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02116AE _Entity)
        {
            // Docs権限
            if (!_DocsPermission.AccessRight("UID02116A", ZZLOGON_ID, "ACCESS"))
            {
                // Without the ACCESS right the entity is returned with only NotAccessRight added
                // and its Wxf untouched; no SQL is built.
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02116A", "NotAccessRight", ""));
                return _Entity;
            }

            // ------------------------------
            // SQLの作成
            // ------------------------------
            Ixlelin.Framework.ZZSQLStatement objZZSQLStatement = new Ixlelin.Framework.ZZSQLStatement();
            objZZSQLStatement.Trans = this.Trans;
            objZZSQLStatement.UID_CODE = "UID02116A";
            // Restrict, set just below, is Top + 1, so with Top = 50 up to 51 rows are read; it is
            // also copied to QueryRows.Top. Process then builds the SQL from the definition
            // QID02116A.
            objZZSQLStatement.ZZLiveBlock = this.ZZLiveBlock;
            // 取得可能な最大行数
            objZZSQLStatement.Restrict = objEventArgs.Top + 1;

            // SQLの作成
            objZZSQLStatement.Process("QID02116A");

            //-----------------------------------
            // 検索条件の作成
            //-----------------------------------
            Ixlelin.Framework.ZZQLite objZZQLite = objZZSQLStatement.oZZQLite;

            // WHERE（検索条件）の追加
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            // Three type and value pairs from the event data become WHERE clauses: T1 with V1, T2
            // with V2, T3 with V3. Make then assembles the SQL text read below.
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);

            objZZQLite.Make();

            // DataRows
            Dot.StreamObject.QueryRows objQueryRows = new Dot.StreamObject.QueryRows(this.Trans);
            // The SQL comes from the builder and the row limit from Restrict, so both the query
            // and the reader stop at Top + 1 rows.
            objQueryRows.CommandText = objZZQLite.SQLStatement;
            objQueryRows.Top = objZZSQLStatement.Restrict;
            objQueryRows.Open();

            // Result columns are declared from AttributeMappings before any row is added; the row
            // loop below walks the same mappings in the same order.
            Dot.StreamObject.Wxf objWxf = new Dot.StreamObject.Wxf();
            objWxf.XDeclareStart();
            foreach (Dot.StreamObject.AttributeMapping objMapping in objZZQLite.AttributeMappings)
            {
                objWxf.XDeclare(objMapping);
            }
            objWxf.XDeclareFinal();

            // One ZZCOLUMN is reused for every column of every row to look up whether that table
            // column is flagged as a primary key part.
            Ixlelin.Framework.ZZCOLUMN objColumn = new Ixlelin.Framework.ZZCOLUMN();
            objColumn.Trans = this.Trans;
            // コマンド実行
            // 行の作成
            string sPrimaryKey;
            // The for header does the per-row finishing work: after each body run it stores the
            // row's key in PK_DATA, commits the row with Update and advances the reader, so the
            // key must be complete when the body ends. An empty result skips the body and leaves
            // only the declared columns.
            for (; !(objQueryRows.EOF); objWxf.PK_DATA = sPrimaryKey, objWxf.Update(), objQueryRows.MoveNext())
            {
                // The key is reset per row; without this, each row's key would run on from the
                // previous row's.
                sPrimaryKey = "";
                objWxf.AddNew();
                int i = 0;
                foreach (Dot.StreamObject.AttributeMapping objMapping in objZZQLite.AttributeMappings)
                {
                    // Columns are read by position: the value at index i is stored under the i-th
                    // mapping's Name, so the mapping order must match the column order of the SQL.
                    object sValue = objQueryRows[i];
                    objWxf[objMapping.Name] = sValue;
                    objColumn.getDefault(objMapping.TableName, objMapping.ColumnName);
                    // PrimaryKey
                    if (objColumn.PK_COLUMN_BIT)
                    {
                        // Key parts are joined with a vertical bar, each Base64-encoded from
                        // COLUMN=value. A row whose key column PORT_CODE holds ABC gives the
                        // encoding of PORT_CODE=ABC; a second key column adds a bar and its own
                        // encoded part. A null value concatenates as an empty string, giving
                        // COLUMN=.
                        if (sPrimaryKey != "")
                        {
                            sPrimaryKey += "|";
                        }
                        sPrimaryKey += Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(objMapping.ColumnName + "=" + sValue);
                    }
                    i += 1;
                }
            }

            // コマンド実行終了
            objQueryRows.Close();


            // The reader is closed before the filled Wxf is attached to the entity passed in,
            // which is returned.
            _Entity.Wxf = objWxf;
            return _Entity;
        }

        /// <summary>
        /// いくつかの取得
        /// </summary>
        public UID02116AE Retrieves(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02116AE _Entity)
        {
            // Docs権限
            if (!_DocsPermission.AccessRight("UID02116A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02116A", "NotAccessRight", ""));
                return _Entity;
            }

            // DBからの取得
            objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.PORTBLMEntity));
            // Top comes straight from the event arguments, though the result handling below reads
            // only the first returned row.
            objRetrieveEntity.Top = objEventArgs.Top;
            objCondition = objRetrieveEntity.NewCondition();

            // The setting read from ZZOrderByAsc (with YES as the second argument) decides the
            // direction; each case sets its own ordering on PORT_CODE and some flip it.
            bool bOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
            switch (objEventArgs.UDEF_CODE)
            {
                // FIRST sorts in the configured direction; LAST sorts the opposite way, so the
                // first row returned is the other end of the list.
                case "FIRST":
                    objRetrieveEntity.OrderBy("PORT_CODE", bOrderByAsc);
                    break;
                case "LAST":
                    objRetrieveEntity.OrderBy("PORT_CODE", !bOrderByAsc);
                    break;
                // NEXT compares against P_DATA unless it equals the empty string, in which case
                // PORT_CODE is used. In ascending mode with codes A, B, C and current code B,
                // PORT_CODE greater than B sorted ascending returns C first; with no later code
                // the empty result becomes DataEOF below.
                case "NEXT":
                    if (_Entity.P_DATA == "")
                    {
                        if (bOrderByAsc)
                        {
                            objCondition.GreaterThan("PORT_CODE", _Entity.PORT_CODE);
                        }
                        else
                        {
                            objCondition.LessThan("PORT_CODE", _Entity.PORT_CODE);
                        }
                    }
                    else
                    {
                        if (bOrderByAsc)
                        {
                            objCondition.GreaterThan("PORT_CODE", _Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan("PORT_CODE", _Entity.P_DATA);
                        }
                    }
                    objRetrieveEntity.OrderBy("PORT_CODE", bOrderByAsc);
                    break;
                // PREV uses a strict comparison the other way and also reverses the order, so the
                // nearest earlier code comes first: ascending with A, B, C and current C,
                // PORT_CODE less than C sorted descending returns B. It reads only PORT_CODE,
                // never P_DATA.
                case "PREV":
                    if (bOrderByAsc)
                    {
                        objCondition.LessThan("PORT_CODE", _Entity.PORT_CODE);
                        objRetrieveEntity.OrderBy("PORT_CODE", !bOrderByAsc);
                    }
                    else
                    {
                        objCondition.GreaterThan("PORT_CODE", _Entity.PORT_CODE);
                        objRetrieveEntity.OrderBy("PORT_CODE", !bOrderByAsc);
                    }
                    break;
                case "LOOKUP":
                    // LOOKUP splits LOOKUP_COLUMN_NAME on semicolons and applies LOOKUP_DATA as an
                    // Expression for each name. When the event data holds more than one entry each
                    // name gets its own sub-condition, otherwise all go onto the main condition.
                    // With A;B the appended semicolon makes the loop visit A, B and a trailing
                    // empty name.
                    Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                    string sLookupColumnName = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string sLookupData = objEventArgs.Data["LOOKUP_DATA"];
                    sLookupColumnName += ";";
                    foreach (string sColumnName in sLookupColumnName.Split(new char[] { ';' }))
                    {
                        if (objEventArgs.Data.Count > 1)
                        {
                            Dot.StreamObject.Condition objSubCondition = objCondition.NewCondition();
                            objSubCondition.Expression(sColumnName, sLookupData);
                        }
                        else
                        {
                            objCondition.Expression(sColumnName, sLookupData);
                        }
                    }
                    objRetrieveEntity.OrderBy("PORT_CODE", bOrderByAsc);
                    break;
                // ACTIVETAB, like the default case, filters on the exact PORT_CODE only when it is
                // not the empty string; otherwise the first code in the configured order is
                // returned.
                case "ACTIVETAB":
                    if (_Entity.PORT_CODE != "")
                    {
                        objCondition.Equals("PORT_CODE", _Entity.PORT_CODE);
                    }
                    objRetrieveEntity.OrderBy("PORT_CODE", bOrderByAsc);
                    break;
                case "CANCEL":
                    // OrderByを起動時と同じにしているだけ
                    objRetrieveEntity.OrderBy("PORT_CODE", bOrderByAsc);
                    break;
                default:
                    if (_Entity.PORT_CODE != "")
                    {
                        objCondition.Equals("PORT_CODE", _Entity.PORT_CODE);
                    }
                    objRetrieveEntity.OrderBy("PORT_CODE", bOrderByAsc);
                    break;
            }

            // アクセス権限チェック
            _DataPermission.AccessCondition(objCondition);

            // DB検索
            List<Ixlelin.Entity.PORTBLMEntity> _PORTBLMEntitys = this.Trans.RetrieveEntitys<Ixlelin.Entity.PORTBLMEntity>(objRetrieveEntity);
            // Rows were filtered by the case's condition plus the access condition added just
            // above, built with whatever TABLE_NAME the helper holds at that moment; the trace
            // line logs the row count.
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...[" + _PORTBLMEntitys.Count);
            // An empty result maps to a status per mode: NEXT gives DataEOF, PREV DataBOF, FIRST
            // and LAST DataBlank, each returning early. LOOKUP and ACTIVETAB leave the entity
            // unchanged with no exception, and any other mode, CANCEL included, adds no exception
            // either, with only CANCEL marking the entity Verified.
            if (_PORTBLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_CODE", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (_PORTBLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_CODE", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (_PORTBLMEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_CODE", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (_PORTBLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {
            }
            else if (_PORTBLMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {
            }
            else if (_PORTBLMEntitys.Count == 0)
            {
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    // Cancel時のデータステータスを有効にするため
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
            }
            else
            {
                // Only the first row is used; for LAST and PREV that is the far end because of the
                // reversed ordering. Business fields, formatted audit dates and users, and the six
                // security codes are copied onto the entity.
                Ixlelin.Entity.PORTBLMEntity objEntity;
                objEntity = _PORTBLMEntitys[0];
                // Sets the static debug flag on ZZTrace; nothing in this class sets it back.
                Dot.StreamObject.ZZTrace.IXLELIN_DEBUG_LOG = true;

                _Entity.PORT_CODE = objEntity.PORT_CODE;
                _Entity.PORT_NAME01 = objEntity.PORT_NAME01;
                _Entity.PORT_ADR01 = objEntity.PORT_ADR01;
                _Entity.PORT_ADR02 = objEntity.PORT_ADR02;
                _Entity.PORT_ADR03 = objEntity.PORT_ADR03;
                _Entity.PORT_ADR04 = objEntity.PORT_ADR04;
                _Entity.CTRY_CODE = objEntity.CTRY_CODE;
                _Entity.FORW_CODE = objEntity.FORW_CODE;
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

                // Verified is set only on this found-row path and in the empty CANCEL case.
                _Entity.DATA_STATUS_CODE = "Verified";
            }
            return _Entity;
        }

        /// <summary>
        /// 作成
        /// </summary>
        public UID02116AE AddNew(UID02116AE _Entity)
        {
            // Without the ADDNEW right nothing is checked or saved.
            if (!_DocsPermission.AccessRight("UID02116A", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02116A", "NotAddnewRight", ""));
                return _Entity;
            }
            // [ＰＫ]新規組み込み時エラー
            _Entity.ATVT_CODE = "ADDNEW";

            // エンティティのチェック
            _Entity = Verify(_Entity);
            // ATVT_CODE is already ADDNEW when Verify runs; any exception from Verify stops the
            // insert before PORTBLM is read.
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            // エンティティを取得
            Ixlelin.Entity.PORTBLMEntity oEntity = new Ixlelin.Entity.PORTBLMEntity();
            Ixlelin.Framework.ZZHDKeyLib _ZZHDKeyLib = new Ixlelin.Framework.ZZHDKeyLib();
            _ZZHDKeyLib.Trans = this.Trans;

            // PrimaryKeyは対象外のため、Errors項目は使用しない
            // Entityにマッピング
            oEntity.PORT_CODE = _Entity.PORT_CODE;

            // Entityを取得
            this.Trans.RetrieveEntity(oEntity);

            // 登録済みの場合、終了
            if (oEntity.Verified)
            {
                // The lookup is by key on a fresh entity holding only PORT_CODE; a Verified result
                // means the code is already stored, so DataExist is returned with the code.
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_CODE", "DataExist", _Entity.PORT_CODE));
                return _Entity;
            }
            // Creation is stamped with the current local time and logon. DataAccessRight is
            // reloaded for PORTBLM because Verify may have left TABLE_NAME at CTRYTBM or FORWTBM,
            // and the six security codes and the right read from ACCESS_AUTH go into the new row.
            oEntity.ZADD_DATE = DateTime.Now;
            oEntity.ZADD_USER = this.ZZLOGON_ID;
            _DataPermission.TABLE_NAME = "PORTBLM";
            _DataPermission.DataAccessRight();

            oEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            oEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            oEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            oEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            oEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            oEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            oEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            // The stamped values are copied back onto the entity before the business fields are
            // moved across and saved.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(oEntity.ZADD_DATE);
            _Entity.UZADD_USER = oEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(oEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = oEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = oEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = oEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = oEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = oEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = oEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = oEntity.ZSECURITY_CODE6;

            oEntity.PORT_CODE = _Entity.PORT_CODE;
            oEntity.PORT_NAME01 = _Entity.PORT_NAME01;
            oEntity.PORT_ADR01 = _Entity.PORT_ADR01;
            oEntity.PORT_ADR02 = _Entity.PORT_ADR02;
            oEntity.PORT_ADR03 = _Entity.PORT_ADR03;
            oEntity.PORT_ADR04 = _Entity.PORT_ADR04;
            oEntity.CTRY_CODE = _Entity.CTRY_CODE;
            oEntity.FORW_CODE = _Entity.FORW_CODE;

            // Only this path returns Verified from AddNew, after SaveChanges has stored the new
            // row.
            this.Trans.SaveChanges(oEntity);
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public UID02116AE Update(UID02116AE _Entity)
        {
            // Without the UPDATE right nothing is checked or saved.
            if (!_DocsPermission.AccessRight("UID02116A", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02116A", "NotUpdateRight", ""));
                return _Entity;
            }

            // PK:登録時エラー
            _Entity.ATVT_CODE = "UPDATE";
            // An empty code adds DataMiss here and Verify's own check adds a second one for the
            // same field; the Exceptions check then stops the update.
            if (_Entity.PORT_CODE == "")
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_CODE", "DataMiss", ""));
            }


            // エンティティのチェック
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            // エンティティを取得
            objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.PORTBLMEntity));

            // The row is read with an equality on PORT_CODE narrowed by UpdateCondition for
            // PORTBLM; a null result and an unverified one both end as DataNotFd.
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("PORT_CODE", _Entity.PORT_CODE);

            // アクセス権限チェック
            _DataPermission.TABLE_NAME = "PORTBLM";
            _DataPermission.UpdateCondition(objCondition);
            Dot.StreamObject.EntityObject ncEntity = this.Trans.RetrieveEntity(objRetrieveEntity);
            if (!(ncEntity == null))
            {
                Ixlelin.Entity.PORTBLMEntity oEntity = (Ixlelin.Entity.PORTBLMEntity)ncEntity;
                // データが存在しているか？
                if (oEntity.Verified)
                {
                    // Entityにマッピング
                    oEntity.ZCHG_DATE = DateTime.Now;
                    // The change is stamped with local time and the logon, PORT_CODE is written
                    // back with the value it was found by, and the remaining fields come from the
                    // entity.
                    oEntity.ZCHG_USER = this.ZZLOGON_ID;
                    oEntity.PORT_CODE = _Entity.PORT_CODE;
                    oEntity.PORT_NAME01 = _Entity.PORT_NAME01;
                    oEntity.PORT_ADR01 = _Entity.PORT_ADR01;
                    oEntity.PORT_ADR02 = _Entity.PORT_ADR02;
                    oEntity.PORT_ADR03 = _Entity.PORT_ADR03;
                    oEntity.PORT_ADR04 = _Entity.PORT_ADR04;
                    oEntity.CTRY_CODE = _Entity.CTRY_CODE;
                    oEntity.FORW_CODE = _Entity.FORW_CODE;
                    // データベースへの保存
                    this.Trans.SaveChanges(oEntity);

                    // After saving, the stored row's audit and security fields are copied back, so
                    // the caller sees the original creation data beside the new change stamp.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(oEntity.ZADD_DATE);
                    _Entity.UZADD_USER = oEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(oEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = oEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = oEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = oEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = oEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = oEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = oEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = oEntity.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_CODE", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_CODE", "DataNotFd", ""));
            }

            return _Entity;
        }

        /// <summary>
        /// 削除
        /// </summary>
        public UID02116AE Delete(UID02116AE _Entity)
        {
            // Without the DELETE right nothing is read or removed.
            if (!_DocsPermission.AccessRight("UID02116A", ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02116A", "NotDeleteRight", ""));
                return _Entity;
            }
            // 削除時エラー
            _Entity.ATVT_CODE = "DELETE";
            // Unlike Update, an empty code returns at once and Verify is never run, so country and
            // forwarder codes play no part in a delete.
            if (_Entity.PORT_CODE == "")
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_CODE", "DataMiss", ""));
                return _Entity;
            }

            // エンティティを取得
            objRetrieveEntity = new Dot.StreamObject.CriteriaRetrieve(typeof(Ixlelin.Entity.PORTBLMEntity));

            // DeleteCondition narrows this equality using whatever TABLE_NAME the permission
            // helper holds, since Delete does not set it.
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("PORT_CODE", _Entity.PORT_CODE);

            // アクセス権限チェック
            _DataPermission.DeleteCondition(objCondition);
            Dot.StreamObject.EntityObject ncEntity = this.Trans.RetrieveEntity(objRetrieveEntity);
            if (!(ncEntity == null))
            {
                // Only a row with Verified set is deleted; success leaves Exceptions and
                // DATA_STATUS_CODE as they were.
                if (ncEntity.Verified)
                {
                    //データベースから削除
                    this.Trans.DeleteEntity(ncEntity);
                }
                else
                {
                    _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_CODE", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new Dot.StreamObject.LogisticException("PORT_CODE", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// ユーザー定義関数
        /// </summary>
        public UID02116AE UserDefine(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02116AE _Entity)
        {
            // Returns the entity as given; the event arguments are not read.
            return _Entity;
        }
    }
}
