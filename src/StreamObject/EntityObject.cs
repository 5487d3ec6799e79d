namespace Dot.StreamObject
{
    /// <summary>
    /// Base of every entity; Verified is true once the record was read from or written to the database.
    /// </summary>
    public class EntityObject
    {
        public bool Verified { get; set; }
    }
}
