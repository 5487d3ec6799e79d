/*
 * Runs SQL on an ADO.NET connection looked up by name in the config and maps rows to entities
 * through their AttributeMapping properties. Each entity method builds a Statement whose values
 * become @p0, @p1, ... parameters, and every call goes through Run. Run either opens a connection
 * per call or, when Writeable, keeps one connection and one transaction across calls until Commit,
 * RollBack or Close. Entity mapping depends on the order of AttributeMapping.Of: the first mapping
 * names the table, and Fill reads row values by position in that same order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Globalization;
using System.Linq;

namespace Dot.StreamObject
{
    /// <summary>
    /// The database named by a connection string of the config. Writeable work runs in one
    /// transaction that Close rolls back unless committed; other work opens and closes its
    /// connection per call. Every value goes to SQL as a parameter.
    /// </summary>
    public class StreamContext
    {
        private readonly string _DbName;
        private DbConnection _Connection;
        /// <summary>
        /// Begun by the first Writeable call in Run and cleared by Commit or RollBack, so the next
        /// Writeable call starts a new transaction.
        /// </summary>
        private DbTransaction _Transaction;

        public bool Writeable { get; set; }

        public StreamContext(string dbName)
        {
            _DbName = dbName;
        }

        /// <summary>
        /// Does nothing without an open transaction; the held connection stays open for further
        /// Writeable calls.
        /// </summary>
        public void Commit()
        {
            if (_Transaction != null)
            {
                _Transaction.Commit();
                _Transaction = null;
            }
        }

        public void RollBack()
        {
            if (_Transaction != null)
            {
                _Transaction.Rollback();
                _Transaction = null;
            }
        }

        /// <summary>
        /// Rolls back first, so Writeable work not committed before Close is discarded.
        /// </summary>
        public void Close()
        {
            RollBack();
            if (_Connection != null)
            {
                _Connection.Close();
                _Connection = null;
            }
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve criteria)
        {
            List<EntityObject> entitys = new List<EntityObject>();
            // An empty Orders list joins to "", giving no ORDER BY; Top becomes a LIMIT in the
            // SQL, so Read is passed 0.
            Statement statement = Statement.Select(criteria.Where, string.Join(", ", criteria.Orders), criteria.Top);
            foreach (object[] row in Read(statement, 0, null))
            {
                // The entity type needs a public parameterless constructor for CreateInstance.
                EntityObject entity = (EntityObject)Activator.CreateInstance(criteria.EntityType);
                Fill(entity, criteria.Where.Columns, row);
                entitys.Add(entity);
            }
            return entitys;
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve criteria) where T : EntityObject
        {
            return RetrieveEntitys(criteria).ConvertAll(e => (T)e);
        }

        /// <summary>The first match, or null.</summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve criteria)
        {
            return RetrieveEntitys(criteria).FirstOrDefault();
        }

        /// <summary>Fills the entity from the record of its key, if there is one.</summary>
        public void RetrieveEntity(EntityObject entity)
        {
            List<AttributeMapping> columns = AttributeMapping.Of(entity.GetType());
            Statement statement = new Statement("");
            // Uses bare column names in mapping order, which is the order Fill expects.
            statement.Text = "SELECT " + string.Join(", ", columns.Select(m => m.ColumnName))
                + " FROM " + columns[0].TableName + " WHERE " + KeyClause(entity, columns, statement);
            List<object[]> rows = Read(statement, 1, null);
            // With no matching row the entity is left as it was, and Verified is not set.
            if (rows.Count > 0)
            {
                Fill(entity, columns, rows[0]);
            }
        }

        /// <summary>Inserts a new entity, or updates a Verified one by its key.</summary>
        public void SaveChanges(EntityObject entity)
        {
            List<AttributeMapping> columns = AttributeMapping.Of(entity.GetType());
            Statement statement = new Statement("");
            // Verified chooses UPDATE or INSERT; after an insert the entity is marked Verified, so
            // a second SaveChanges updates it.
            if (entity.Verified)
            {
                // The SET values are added before KeyClause runs, so for key ID and column NAME
                // the result is "SET ID = @p0, NAME = @p1 WHERE ID = @p2"; reordering these steps
                // would shift the parameter numbers.
                string values = string.Join(", ", columns.Select(m => m.ColumnName + " = " + statement.Add(Value(entity, m))));
                statement.Text = "UPDATE " + columns[0].TableName + " SET " + values + " WHERE " + KeyClause(entity, columns, statement);
            }
            else
            {
                string values = string.Join(", ", columns.Select(m => statement.Add(Value(entity, m))));
                statement.Text = "INSERT INTO " + columns[0].TableName + " (" + string.Join(", ", columns.Select(m => m.ColumnName)) + ") VALUES (" + values + ")";
            }
            Run(statement, command => command.ExecuteNonQuery());
            // Reached only when the command did not throw.
            entity.Verified = true;
        }

        public void DeleteEntity(EntityObject entity)
        {
            List<AttributeMapping> columns = AttributeMapping.Of(entity.GetType());
            Statement statement = new Statement("");
            statement.Text = "DELETE FROM " + columns[0].TableName + " WHERE " + KeyClause(entity, columns, statement);
            Run(statement, command => command.ExecuteNonQuery());
        }

        /// <summary>The rows of a statement with the values by column name.</summary>
        internal List<VContexts> Rows(string sql, params object[] values)
        {
            // Read fills names from the reader before any row is returned, so names lines up with
            // each row's positions.
            List<string> names = new List<string>();
            List<VContexts> rows = new List<VContexts>();
            foreach (object[] row in Read(new Statement(sql, values), 0, names))
            {
                VContexts context = new VContexts();
                for (int i = 0; i < names.Count; i++)
                {
                    // Every value is converted to invariant-culture text; a DBNull becomes "".
                    context[names[i]] = Convert.ToString(row[i], CultureInfo.InvariantCulture);
                }
                rows.Add(context);
            }
            return rows;
        }

        internal List<object[]> Read(Statement statement, int top, List<string> names)
        {
            return Run(statement, command =>
            {
                List<object[]> rows = new List<object[]>();
                using (DbDataReader reader = command.ExecuteReader())
                {
                    for (int i = 0; names != null && i < reader.FieldCount; i++)
                    {
                        names.Add(reader.GetName(i));
                    }
                    // The count is checked before reader.Read, so no extra row is consumed once
                    // top is reached.
                    while ((top <= 0 || rows.Count < top) && reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
                return rows;
            });
        }

        private T Run<T>(Statement statement, Func<DbCommand, T> work)
        {
            // Only Writeable work keeps _Connection, so it is reused there; otherwise each call
            // opens a new connection.
            DbConnection connection = _Connection ?? Connect();
            if (Writeable)
            {
                _Connection = connection;
                _Transaction = _Transaction ?? connection.BeginTransaction();
            }
            try
            {
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = statement.Text;
                    // This is null when not Writeable, so the command runs outside any
                    // transaction.
                    command.Transaction = _Transaction;
                    for (int i = 0; i < statement.Values.Count; i++)
                    {
                        DbParameter parameter = command.CreateParameter();
                        parameter.ParameterName = "@p" + i;
                        // Names follow Statement.Add numbering; null becomes DBNull.Value, which
                        // ADO.NET needs for SQL NULL.
                        parameter.Value = statement.Values[i] ?? DBNull.Value;
                        command.Parameters.Add(parameter);
                    }
                    // The work runs inside the using block, so Read consumes its reader before the
                    // command is disposed and the connection is closed.
                    return work(command);
                }
            }
            finally
            {
                // A Writeable connection stays open until Close; any other connection closes after
                // each call, even when the work throws.
                if (!Writeable)
                {
                    connection.Close();
                }
            }
        }

        private DbConnection Connect()
        {
            // settings is null for a name missing from the config, and the next line then throws.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[_DbName];
            // The provider name selects the factory, so any registered ADO.NET provider can be
            // used.
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            connection.Open();
            return connection;
        }

        private static string KeyClause(EntityObject entity, List<AttributeMapping> columns, Statement statement)
        {
            // Only PrimaryKey columns take part, joined by AND, and their values are appended
            // after any already in the statement.
            return string.Join(" AND ", columns.Where(m => m.PrimaryKey).Select(m => m.ColumnName + " = " + statement.Add(Value(entity, m))));
        }

        /// <summary>A property's value for SQL; a date as text, an unset date as NULL.</summary>
        private static object Value(EntityObject entity, AttributeMapping mapping)
        {
            // mapping.Name is the property name that AttributeMapping.Of set.
            object value = entity.GetType().GetProperty(mapping.Name).GetValue(entity, null);
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                // DateTime.MinValue becomes null and is sent as NULL by Run; other dates go as
                // invariant "yyyy-MM-dd HH:mm:ss" text.
                return date == DateTime.MinValue ? null : date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return value;
        }

        private static void Fill(EntityObject entity, List<AttributeMapping> columns, object[] row)
        {
            for (int i = 0; i < columns.Count; i++)
            {
                System.Reflection.PropertyInfo property = entity.GetType().GetProperty(columns[i].Name);
                object value = row[i] is DBNull ? null : row[i];
                Type type = property.PropertyType;
                if (type == typeof(string))
                {
                    // A null string value becomes "".
                    value = Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                else if (value == null)
                {
                    // NULL in a value-type column gives that type's default, such as 0 for int or
                    // DateTime.MinValue, which Value writes back as NULL.
                    value = Activator.CreateInstance(type);
                }
                else
                {
                    // Adapts provider types, such as a long read into an int property or stored
                    // date text parsed into a DateTime.
                    value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                }
                property.SetValue(entity, value, null);
            }
            // Marked Verified, so a later SaveChanges updates instead of inserting.
            entity.Verified = true;
        }
    }
}
