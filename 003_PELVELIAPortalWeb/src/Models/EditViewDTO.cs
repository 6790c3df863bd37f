using PELVELIA.Portal.Entities;

namespace PELVELIA.Portal.Web.Models
{
    /// <summary>
    /// A module view's model: the section and the data shown in it.
    /// </summary>
    public class EditViewDTO<T>
    {
        public EditViewDTO(Section section, T data)
        {
            Section = section;
            Data = data;
        }

        public Section Section { get; private set; }

        public T Data { get; private set; }
    }
}
