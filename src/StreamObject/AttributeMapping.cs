using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    /// <summary>
    /// Maps an entity property to TableName.ColumnName; PrimaryKey marks the key columns.
    /// As a value it names one column of a stored query (Name is the column's name in the grid).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName { get; set; } = "";
        public string ColumnName { get; set; } = "";
        public string Name { get; set; } = "";
        public bool PrimaryKey { get; set; }

        /// <summary>The mapped properties of an entity type, Name set to the property name.</summary>
        internal static List<AttributeMapping> Of(Type type)
        {
            List<AttributeMapping> mappings = new List<AttributeMapping>();
            foreach (System.Reflection.PropertyInfo property in type.GetProperties())
            {
                AttributeMapping mapping = (AttributeMapping)GetCustomAttribute(property, typeof(AttributeMapping));
                if (mapping != null)
                {
                    mapping.Name = property.Name;
                    mappings.Add(mapping);
                }
            }
            return mappings;
        }
    }
}
