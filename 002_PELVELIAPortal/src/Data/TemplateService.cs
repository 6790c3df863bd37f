/*
 * Template data access that uses only members inherited from CommonDao<Template>.
 */
#region

using PELVELIA.Core.Data;
using PELVELIA.Portal.Entities;
using PELVELIA.Portal.Services;

#endregion

namespace PELVELIA.Portal.Data
{
    public class TemplateService : CommonDao<Template>, ITemplateService
    {
    }
}
