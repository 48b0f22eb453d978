// Stand-in for the VALRELIO runtime: the service contracts and paged results.
using System.Collections;
using System.Collections.Generic;

namespace VALRELIO.Runtime.Biz.Service
{
    public interface IService { }

    public interface IQueryService : IService { }

    public interface IQueryService<TKey, TEntity> : IQueryService { }

    public interface IBaseEntityService<TKey, TEntity> : IQueryService<TKey, TEntity> { }

    public interface IGTPEntityService<TKey, TEntity> { }

    public interface IStronglyTypedService { }

    public interface IEntityServiceConfig { }

    /// <summary>
    /// The service of the entity of the given name.
    /// </summary>
    public abstract class BaseEntityService<TKey, TEntity> : IBaseEntityService<TKey, TEntity>
    {
        protected BaseEntityService(string entityName)
        {
            EntityName = entityName;
        }

        protected string EntityName { get; }
    }

    /// <summary>
    /// One page of a result; its rows are enumerated.
    /// </summary>
    public interface IPagedList : IEnumerable
    {
        int TotalCount { get; }

        int PageSize { get; }

        int PageIndex { get; }
    }

    public interface IPagedList<T> : IPagedList
    {
        IList<T> Entities { get; }
    }

    public class PagedList<T> : IPagedList<T>
    {
        public PagedList(IList<T> entities, int totalCount, int pageSize, int pageIndex)
        {
            Entities = entities;
            TotalCount = totalCount;
            PageSize = pageSize;
            PageIndex = pageIndex;
        }

        public IList<T> Entities { get; }

        public int TotalCount { get; }

        public int PageSize { get; }

        public int PageIndex { get; }

        public IEnumerator GetEnumerator()
        {
            return Entities.GetEnumerator();
        }
    }
}
