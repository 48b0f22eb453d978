// Stand-in for the VALRELIO runtime: the base of the module's page controllers, the pager they
// return and the query plan that the pages send.
using System;
using System.Collections;
using System.Collections.Generic;

using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.WebUI.Direct;

namespace VALRELIO.Runtime.WebUI.Direct
{
    /// <summary>
    /// Marks a controller's method that a page may call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class UIActionAttribute : Attribute
    {
    }

    /// <summary>
    /// The rows a grid shows and the count of all rows.
    /// </summary>
    public interface IWebUIPager
    {
        IList Rows { get; }

        int Total { get; }
    }

    internal class WebUIPager : IWebUIPager
    {
        internal WebUIPager(IList rows, int total)
        {
            Rows = rows;
            Total = total;
        }

        public IList Rows { get; }

        public int Total { get; }
    }
}

namespace VALRELIO.Runtime.WebUI.Controllers
{
    public abstract class PageUIController
    {
        /// <summary>
        /// The page's data items: their names and the entities they hold.
        /// </summary>
        protected abstract Dictionary<string, string> DataItems { get; }

        protected IWebUIPager GetPager(IList list)
        {
            return new WebUIPager(list, list.Count);
        }

        protected IWebUIPager GetPager(IPagedList pagedList)
        {
            ArrayList rows = new ArrayList();
            foreach (object row in pagedList)
                rows.Add(row);
            return new WebUIPager(rows, pagedList.TotalCount);
        }

        /// <summary>
        /// The service of the entity, the class marked as that entity's service.
        /// </summary>
        protected T GetEntityService<T>(string entityName)
        {
            Type type = BusinessTypes.Find((t, business) => business.Name == entityName && business.RuntimeType == MetadataRuntimeType.Service);
            if (type == null)
                throw new InvalidOperationException("No service for " + entityName);
            return (T)Activator.CreateInstance(type, true);
        }
    }
}

namespace VALRELIO.Runtime.WebUI.Query
{
    /// <summary>
    /// What a grid asks for: the entity, the page size and the page index.
    /// </summary>
    public class QueryPlan
    {
        public string QueryEntity { get; set; }

        public int Size { get; set; }

        public int Index { get; set; }
    }

    public class CriteriaBuilder
    {
        private readonly QueryPlan plan;

        public CriteriaBuilder(QueryPlan plan)
        {
            this.plan = plan;
        }

        /// <summary>
        /// The plan as a query over its entity; the plan carries no conditions.
        /// </summary>
        public string ToCriteria()
        {
            return "from " + plan.QueryEntity;
        }
    }
}
