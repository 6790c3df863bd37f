using System.Collections.Generic;

namespace PELVELIA.Portal.Entities.Interfaces
{
    /// <summary>
    /// A node of a tree, as TreeViewRenderer walks it.
    /// </summary>
    public interface IComposite<T>
    {
        IList<T> Children { get; }
    }
}
