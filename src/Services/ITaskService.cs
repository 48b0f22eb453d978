/*
 * Declares the service for Task entities keyed by long. It adds nothing to IBaseEntityService and
 * only carries the version and generated attributes.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;

using VALRELIO.ScheduleManager.Entities;

namespace  VALRELIO.ScheduleManager.Services
{
    [Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public interface ITaskService : VALRELIO.Runtime.Biz.Service.IBaseEntityService<long, VALRELIO.ScheduleManager.Entities.Task>
    {
    }
}
