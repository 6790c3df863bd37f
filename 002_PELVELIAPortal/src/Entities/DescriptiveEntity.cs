/*
 * Adds a name and a description to an entity with a database id.
 */
namespace PELVELIA.Portal.Entities
{
    public class DescriptiveEntity : BaseEntity
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
