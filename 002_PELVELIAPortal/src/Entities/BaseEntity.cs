namespace PELVELIA.Portal.Entities
{
    /// <summary>
    /// An entity with a database id; -1 marks a new, unsaved one.
    /// </summary>
    public class BaseEntity
    {
        public int Id { get; set; } = -1;
    }
}
