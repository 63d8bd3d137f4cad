/*
 * Marks an entity property as a primary-key column of a given PrimaryKeyType. When
 * DbColumnMapping.InitializeMapping finds the mark, it becomes a DbPrimaryKeyMapping.
 * AttributeUsage limits it to properties and leaves AllowMultiple at its default of false, so
 * there is at most one per property.
 */
using System;

namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// 数据库主键特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DbPrimaryKeyAttribute : Attribute
    {
        #region Fields

        /// <summary>
        /// 主键类型
        /// </summary>
        private readonly PrimaryKeyType _primaryKeyType;

        #endregion

        #region Properties

        public PrimaryKeyType PrimaryKeyType
        {
            get
            {
                return _primaryKeyType;
            }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="primaryKeyType"></param>
        public DbPrimaryKeyAttribute(PrimaryKeyType primaryKeyType)
        {
            _primaryKeyType = primaryKeyType;
        }
        #endregion

        #region Methods

        /// <summary>
        /// 创建主键映射
        /// </summary>
        /// <returns></returns>
        internal DbPrimaryKeyMapping CreateMapping(DbColumnMapping dbColumnMapping)
        {
            // Each call creates a new mapping owned by the given column; the attribute itself
            // keeps only the key type.
            return new DbPrimaryKeyMapping(dbColumnMapping, _primaryKeyType);
        }
        #endregion
    }
}
