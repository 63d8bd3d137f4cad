/*
 * Tags a property with a DbOperationType value. CreateMapping attaches that value to an already
 * built DbColumnMapping, so the column mapping, as produced by DbColumnAttribute.CreateMapping,
 * has to exist first.
 */
using System;

namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// ORM框架
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DbOperationTypeAttribute : Attribute
    {
        private readonly DbOperationType _dbOperationType;

        #region << 构造方法 >>
        /// <summary>
        /// 构造方法
        /// </summary>
        public DbOperationTypeAttribute(DbOperationType dbOperationType)
        {
            _dbOperationType = dbOperationType;
        }
        #endregion

        #region << 对象属性 >>
        /// <summary>
        /// 数据库操作类型
        /// </summary>
        public DbOperationType DbOperationType
        {
            get
            {
                return _dbOperationType;
            }
        }
        #endregion

        #region << 方法 >>
        /// <summary>
        /// 创建数据映射对象
        /// </summary>
        /// <param name="dbColumnMapping"></param>
        /// <returns></returns>
        internal DbOperationTypeMapping CreateMapping(DbColumnMapping dbColumnMapping)
        {
            // Takes the column mapping rather than the property, so the operation type is linked
            // to that column's mapping and not looked up separately.
            return new DbOperationTypeMapping(dbColumnMapping, _dbOperationType);
        }
        #endregion
    }
}
