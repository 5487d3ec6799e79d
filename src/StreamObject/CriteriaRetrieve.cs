using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    /// <summary>
    /// What to read of an entity type: the condition, the order and at most Top records (0 = all).
    /// </summary>
    public class CriteriaRetrieve
    {
        internal readonly Type EntityType;
        internal readonly Condition Where;
        internal readonly List<string> Orders = new List<string>();

        public int Top { get; set; }

        public CriteriaRetrieve(Type entityType)
        {
            EntityType = entityType;
            Where = new Condition(AttributeMapping.Of(entityType));
        }

        public Condition NewCondition()
        {
            return Where.NewCondition();
        }

        public void OrderBy(string column, bool ascending)
        {
            string name = Where.Resolve(column);
            if (name != null)
            {
                Orders.Add(name + (ascending ? " ASC" : " DESC"));
            }
        }
    }
}
