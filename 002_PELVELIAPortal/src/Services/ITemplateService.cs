/*
 * Template storage, which FacadeFactory resolves to the TemplateService class named in the
 * attribute.
 */
#region

using PELVELIA.Core.Attributes;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;

#endregion

namespace PELVELIA.Portal.Services
{
    [ConcreteType("PELVELIA.Portal.Data.TemplateService, PELVELIA.Portal")]
    public interface ITemplateService : IDao<Template>
    {
    }
}
