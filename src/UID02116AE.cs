/*
 * Holds one record of the PORTBLM table for the UID02116A panel: eight string properties tagged
 * with AttributeMapping name their PORTBLM columns, and the other members carry state with no
 * column attribute, such as the status code, the exception list, the USECURITY_ codes and the
 * UZADD_/UZCHG_ fields. The UID02116AUI controller reads DATA_STATUS_CODE and Exceptions on
 * entities returned by UID02116AM to decide whether the view keeps the result. Every string field
 * starts as an empty string except DATA_STATUS_CODE, so a fresh instance returns no null unless a
 * setter stores one.
 */
using System;
using System.Collections.Generic;
using Ixlelin.Framework.Util;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
    public class UID02116AE : EntityObject
    {

        //----PORTBLM.
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "PORT_CODE")]
        public String PORT_CODE
        {
            get { return _PORT_CODE; }
            set { _PORT_CODE = value; }
        }
        /// <summary>
        /// Backing fields start as "" so readers such as PK_DATA and the trace calls in the
        /// controller see an empty string, not null, on a fresh entity.
        /// </summary>
        private String _PORT_CODE = "";
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "PORT_NAME01")]
        public String PORT_NAME01
        {
            get { return _PORT_NAME01; }
            set { _PORT_NAME01 = value; }
        }
        private String _PORT_NAME01 = "";
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "PORT_ADR01")]
        public String PORT_ADR01
        {
            get { return _PORT_ADR01; }
            set { _PORT_ADR01 = value; }
        }
        private String _PORT_ADR01 = "";
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "PORT_ADR02")]
        public String PORT_ADR02
        {
            get { return _PORT_ADR02; }
            set { _PORT_ADR02 = value; }
        }
        private String _PORT_ADR02 = "";
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "PORT_ADR03")]
        public String PORT_ADR03
        {
            get { return _PORT_ADR03; }
            set { _PORT_ADR03 = value; }
        }
        private String _PORT_ADR03 = "";
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "PORT_ADR04")]
        public String PORT_ADR04
        {
            get { return _PORT_ADR04; }
            set { _PORT_ADR04 = value; }
        }
        private String _PORT_ADR04 = "";


        [AttributeMapping(TableName = "PORTBLM", ColumnName = "CTRY_CODE")]
        public String CTRY_CODE
        {
            get { return _CTRY_CODE; }
            set { _CTRY_CODE = value; }
        }
        private String _CTRY_CODE = "";
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "FORW_CODE")]
        public String FORW_CODE
        {
            get { return _FORW_CODE; }
            set { _FORW_CODE = value; }
        }
        private String _FORW_CODE = "";

        /// <summary>
        /// Public field that starts empty; the controller treats Count == 0 as success after
        /// Default, Update, AddNew, Delete and UserDefine, and copies this list to the view after
        /// each handler call, so entries added here are what the user sees.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        public String DATA_ATVT_CODE {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }

        }
        private String _DATA_ATVT_CODE = "";

        public String DATA_STATUS_CODE {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        /// <summary>
        /// Starts as "Unproven"; OnRetrieve stores a retrieved entity in the view only when this
        /// equals "Verified" exactly, so an entity returned without that value leaves the view's
        /// previous entity in place.
        /// </summary>
        private String _DATA_STATUS_CODE = "Unproven";

        
        
        public String ATVT_CODE {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }

        }
        private String _ATVT_CODE = "";

        public String P_DATA {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }
        private String _P_DATA = "";
        /// <summary>
        /// The backing field is created with each entity, so this is non-null unless a setter
        /// assigns null.
        /// </summary>
        public Wxf Wxf
        {
            get { return _Wxf; }
            set { _Wxf = value; }
        }
        private Wxf _Wxf = new Wxf();

        public String PK_DATA
        {
            get
            {
                // Computed on every get from the current PORT_CODE, e.g. "ABC" passes
                // "PORT_CODE=ABC" to ZZGeneral.Base64Encoder; the PICKUP branch of OnRetrieve
                // splits key=value pairs with Base64 decoding on and reads the same key name,
                // PORT_CODE.
                return ZZGeneral.Base64Encoder("PORT_CODE=" + PORT_CODE);
            }
        }

        //AS Security Resource
        public String USECURITY_CODE1
        {
            set
            {
                _USECURITY_CODE1 = value;
            }
            get
            {
                return _USECURITY_CODE1;
            }
        }
        private String _USECURITY_CODE1 = "";
        public String USECURITY_CODE2
        {
            set
            {
                _USECURITY_CODE2 = value;
            }
            get
            {
                return _USECURITY_CODE2;
            }
        }
        private String _USECURITY_CODE2 = "";
        public String USECURITY_CODE3
        {
            set
            {
                _USECURITY_CODE3 = value;
            }
            get
            {
                return _USECURITY_CODE3;
            }
        }
        private String _USECURITY_CODE3 = "";
        public String USECURITY_CODE4
        {
            set
            {
                _USECURITY_CODE4 = value;
            }
            get
            {
                return _USECURITY_CODE4;
            }
        }
        private String _USECURITY_CODE4 = "";
        public String USECURITY_CODE5
        {
            set
            {
                _USECURITY_CODE5 = value;
            }
            get
            {
                return _USECURITY_CODE5;
            }
        }
        private String _USECURITY_CODE5 = "";
        public String USECURITY_CODE6
        {
            set
            {
                _USECURITY_CODE6 = value;
            }
            get
            {
                return _USECURITY_CODE6;
            }
        }
        private String _USECURITY_CODE6 = "";
        public int USECURITY_RIGHT
        {
            set
            {
                _USECURITY_RIGHT = value;
            }
            get
            {
                return _USECURITY_RIGHT;
            }
        }
        /// <summary>
        /// The only int field, and the only non-string default besides Wxf: it starts at 50, not 0.
        /// </summary>
        private int _USECURITY_RIGHT = 50;

        public String UZADD_DATE
        {
            set
            {
                _UZADD_DATE = value;
            }
            get
            {
                return _UZADD_DATE;
            }
        }
        private String _UZADD_DATE = "";

        public String UZADD_USER
        {
            set
            {
                _UZADD_USER = value;
            }
            get
            {
                return _UZADD_USER;
            }
        }
        private String _UZADD_USER = "";

        public String UZCHG_DATE
        {
            set
            {
                _UZCHG_DATE = value;
            }
            get
            {
                return _UZCHG_DATE;
            }
        }
        private String _UZCHG_DATE = "";

        public String UZCHG_USER
        {
            set
            {
                _UZCHG_USER = value;
            }
            get
            {
                return _UZCHG_USER;
            }
        }
        private String _UZCHG_USER = "";
    }
}
