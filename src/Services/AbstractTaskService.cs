/*
 * Base class for the Task entity service, keyed by long. All behaviour comes from
 * BaseEntityService and the listed interfaces; this class only passes an entity name through to
 * the base.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;

using VALRELIO.ScheduleManager.Entities;

namespace  VALRELIO.ScheduleManager.Services
{
    /// <summary>
    /// <p>Title: AbstractTaskService</p>
    /// <p>Description: generated AbstractEntityService interface AbstractTaskService</p>
    /// </summary>
    [Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public abstract class AbstractTaskService : VALRELIO.Runtime.Biz.Service.BaseEntityService<long, VALRELIO.ScheduleManager.Entities.Task>, ITaskService, VALRELIO.Runtime.Biz.Service.IBaseEntityService<long, VALRELIO.ScheduleManager.Entities.Task>, VALRELIO.Runtime.Biz.Service.IQueryService<long, VALRELIO.ScheduleManager.Entities.Task>, VALRELIO.Runtime.Biz.Service.IGTPEntityService<long, VALRELIO.ScheduleManager.Entities.Task>, VALRELIO.Runtime.Biz.Service.IStronglyTypedService, VALRELIO.Runtime.Biz.Service.IService, VALRELIO.Runtime.Biz.Service.IEntityServiceConfig
    {

        /// <summary>
        /// Names the Task metadata; TaskService passes the same text as a literal rather than using
        /// this constant.
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.ScheduleManager.Task";

        /// <summary>
        /// Protected, so only subclasses construct it; entityName goes to the base unchanged.
        /// </summary>
        protected AbstractTaskService(string entityName)
            : base(entityName)
        {
        }
    }
}
