/*
 * Concrete Task service, registered as a Service for the Task metadata name, that adds nothing to
 * AbstractTaskService.
 */
using VALRELIO.Runtime.Core.Loaders;

using VALRELIO.ScheduleManager.Entities;

namespace  VALRELIO.ScheduleManager.Services
{
    /// <summary>
    /// <p>Title: TaskService</p>
    /// <p>Description: generated ExpandService interface TaskService</p>
    /// </summary>
    [BusinessAttribute("VALRELIO.ScheduleManager.Task", VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Service)]
    public class TaskService : AbstractTaskService
    {

        /// <summary>
        /// Protected, so outside code can't create it with new; it uses the Task metadata name by
        /// default.
        /// </summary>
        protected TaskService()
            : base("VALRELIO.ScheduleManager.Task")
        {
        }

        protected TaskService(string entityName)
            : base(entityName)
        {
        }
    }
}
