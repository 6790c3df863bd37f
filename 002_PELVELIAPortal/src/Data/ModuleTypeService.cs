/*
 * Stores and loads ModuleType records through CommonDao; IModuleTypeService adds no members.
 */
#region

using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Services;

#endregion

namespace PELVELIA.Portal.Data
{
    public class ModuleTypeService : CommonDao<ModuleType>, IModuleTypeService
    {
    }
}
