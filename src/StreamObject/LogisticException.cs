using System;

namespace Dot.StreamObject
{
    /// <summary>
    /// A business rule's message: the field (Name), the rule's code (Logistic) and a reference value.
    /// </summary>
    public class LogisticException : Exception
    {
        public string Name { get; set; }
        public string Logistic { get; set; }
        public string Refx { get; set; }

        public LogisticException(string name, string logistic, string refx)
            : base(name + " " + logistic + " " + refx)
        {
            Name = name;
            Logistic = logistic;
            Refx = refx;
        }
    }
}
