/*
 * Builds one DbTableMapping per entity type and caches it, so the attribute and property
 * reflection runs once per type for the life of the process. GetMapping handles every request
 * under one static lock. It creates the cache on first use and, on a miss, runs the build steps in
 * their required order: table attribute, then column mappings, then method dictionaries. A type
 * without DbTableAttribute throws FrameworkException and nothing is cached for it, so each later
 * request tries again and throws again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// 映射工厂类
    /// </summary>
    public class MappingFactory
    {

        /// <summary>
        /// 缓存
        /// </summary>
        private static Dictionary<Type, DbTableMapping> _MappingCache;

        /// <summary>
        /// 缓存锁
        /// </summary>
        private static readonly object _MappingCacheLock = new object();

        /// <summary>
        /// 获取数据库实体映射的信息
        /// </summary>
        /// <param name="entityType"></param>
        /// <returns></returns>
        public static DbTableMapping GetMapping(Type entityType)
        {
            // The lookup and the build both run under the lock, so concurrent first requests for a
            // type build it only once. Requests for other types wait in the meantime.
            lock (_MappingCacheLock)
            {
                if (_MappingCache == null)
                {
                    _MappingCache = new Dictionary<Type, DbTableMapping>();
                }

                //如果已经创建过
                if (_MappingCache.ContainsKey(entityType))
                {

                    return _MappingCache[entityType];
                }
            
                // If CreateMapping throws, Add is skipped and the cache is left unchanged.
                DbTableMapping dbTableMapping = CreateMapping(entityType);
                _MappingCache.Add(entityType, dbTableMapping);

                return dbTableMapping;
            }
        }

        /// <summary>
        /// 创建Do数据库映射关系
        /// </summary>
        /// <param name="entityType"></param>
        /// <returns></returns>
        private static DbTableMapping CreateMapping(Type entityType)
        {
            //创建table集合
            DbTableMapping dbTableMapping = InitializeDbTableMapping(entityType);

            //创建DbColumn集合
            dbTableMapping.InitializeDbColumnMapping();

            //初始化方法词典
            dbTableMapping.InitializeMethodDictionary();

            return dbTableMapping;
        }

        /// <summary>
        /// 初始化数据关系
        /// </summary>
        private static DbTableMapping InitializeDbTableMapping(Type entityType)
        {
            DbTableMapping dbTableMapping = null;

            // The true flag includes inherited attributes, so a subclass without its own
            // DbTableAttribute uses its base class's table.
            object[] attributes = entityType.GetCustomAttributes(typeof(DbTableAttribute), true);
            if (attributes.Length > 0)
            {
                DbTableAttribute table = (DbTableAttribute)attributes[0];   

                //创建映射
                dbTableMapping = table.CreateMapping(entityType);
            }

            // A null mapping here means no DbTableAttribute was found.
            if (dbTableMapping == null)
            {
                throw new FrameworkException("there is no table attribute for this entity class !!! ");
            }

            return dbTableMapping;
        }
    }
}
