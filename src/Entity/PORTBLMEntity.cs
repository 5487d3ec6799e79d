/*
 * Holds one row of the port master PORTBLM as typed properties, each tagged with an
 * AttributeMapping that names its table and column, with PORT_CODE as the only column marked as
 * primary key. Every property is a plain get/set over a private field with no checks, so any
 * value, null included, is stored as given. Strings start as "", the two date columns as
 * DateTime.MinValue and the right as 0, so a fresh record that was never filled reads as empty,
 * minimum or zero rather than null.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// A record of the port master PORTBLM.
    /// </summary>
    public class PORTBLMEntity : EntityObject
    {
        /// <summary>
        /// The key of the record: the only mapping here with PrimaryKey = true, so two records with
        /// equal PORT_CODE stand for the same row.
        /// </summary>
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "PORT_CODE", PrimaryKey = true)]
        public String PORT_CODE
        {
            get { return _PORT_CODE; }
            set { _PORT_CODE = value; }
        }
        private String _PORT_CODE = "";
        /// <summary>
        /// First name column of the port; the 01 suffix follows the same pattern as the four
        /// address columns below.
        /// </summary>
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
        /// <summary>
        /// Holds a value of the same column name as the key of CTRYTBMEntity; this class does not
        /// check that the code exists there.
        /// </summary>
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "CTRY_CODE")]
        public String CTRY_CODE
        {
            get { return _CTRY_CODE; }
            set { _CTRY_CODE = value; }
        }
        private String _CTRY_CODE = "";
        /// <summary>
        /// Holds a value of the same column name as the key of FORWTBMEntity; nothing here checks
        /// it against that table.
        /// </summary>
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "FORW_CODE")]
        public String FORW_CODE
        {
            get { return _FORW_CODE; }
            set { _FORW_CODE = value; }
        }
        private String _FORW_CODE = "";
        /// <summary>
        /// When the row was added; the Z-prefixed columns below (add and change date and user,
        /// security codes and right) sit beside the port's own data in the same table.
        /// </summary>
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE
        {
            get { return _ZADD_DATE; }
            set { _ZADD_DATE = value; }
        }
        /// <summary>
        /// DateTime.MinValue stands for a date never set, since DateTime cannot be null.
        /// </summary>
        private DateTime _ZADD_DATE = DateTime.MinValue;
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "ZADD_USER")]
        public String ZADD_USER
        {
            get { return _ZADD_USER; }
            set { _ZADD_USER = value; }
        }
        private String _ZADD_USER = "";
        /// <summary>
        /// When and by whom the row was last changed, kept apart from ZADD_DATE and ZADD_USER.
        /// </summary>
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE
        {
            get { return _ZCHG_DATE; }
            set { _ZCHG_DATE = value; }
        }
        private DateTime _ZCHG_DATE = DateTime.MinValue;
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "ZCHG_USER")]
        public String ZCHG_USER
        {
            get { return _ZCHG_USER; }
            set { _ZCHG_USER = value; }
        }
        private String _ZCHG_USER = "";
        /// <summary>
        /// Six security code columns, ZSECURITY_CODE1 to ZSECURITY_CODE6, each a separate string
        /// starting as "".
        /// </summary>
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "ZSECURITY_CODE1")]
        public String ZSECURITY_CODE1
        {
            get { return _ZSECURITY_CODE1; }
            set { _ZSECURITY_CODE1 = value; }
        }
        private String _ZSECURITY_CODE1 = "";
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "ZSECURITY_CODE2")]
        public String ZSECURITY_CODE2
        {
            get { return _ZSECURITY_CODE2; }
            set { _ZSECURITY_CODE2 = value; }
        }
        private String _ZSECURITY_CODE2 = "";
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "ZSECURITY_CODE3")]
        public String ZSECURITY_CODE3
        {
            get { return _ZSECURITY_CODE3; }
            set { _ZSECURITY_CODE3 = value; }
        }
        private String _ZSECURITY_CODE3 = "";
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "ZSECURITY_CODE4")]
        public String ZSECURITY_CODE4
        {
            get { return _ZSECURITY_CODE4; }
            set { _ZSECURITY_CODE4 = value; }
        }
        private String _ZSECURITY_CODE4 = "";
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "ZSECURITY_CODE5")]
        public String ZSECURITY_CODE5
        {
            get { return _ZSECURITY_CODE5; }
            set { _ZSECURITY_CODE5 = value; }
        }
        private String _ZSECURITY_CODE5 = "";
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "ZSECURITY_CODE6")]
        public String ZSECURITY_CODE6
        {
            get { return _ZSECURITY_CODE6; }
            set { _ZSECURITY_CODE6 = value; }
        }
        private String _ZSECURITY_CODE6 = "";
        /// <summary>
        /// The only integer column of the record.
        /// </summary>
        [AttributeMapping(TableName = "PORTBLM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT
        {
            get { return _ZSECURITY_RIGHT; }
            set { _ZSECURITY_RIGHT = value; }
        }
        /// <summary>
        /// Starts at 0 until a value is set.
        /// </summary>
        private int _ZSECURITY_RIGHT = 0;
    }
}
