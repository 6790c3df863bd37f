/*
 * Lets FacadeFactory create ModuleTypeService for storing module types; the assembly-qualified
 * name in the attribute must match that class.
 */
#region

using PELVELIA.Core.Attributes;
using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;

#endregion

namespace PELVELIA.Portal.Services
{
    [ConcreteType("PELVELIA.Portal.Data.ModuleTypeService, PELVELIA.Portal")]
    public interface IModuleTypeService : IDao<ModuleType>
    {
    }
}
