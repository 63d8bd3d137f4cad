/*
 * Marks an entity class with a table name and a stored procedure name, and builds that class's
 * DbTableMapping from them. MappingFactory reads this attribute from the entity type and throws
 * when it is missing. Both names are passed on unchecked, so a null stays null.
 */
using System;

namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// 数据库表特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DbTableAttribute : Attribute
    {
        #region Fields
        /// <summary>
        /// 表名
        /// </summary>
        private readonly String _tableName;

        /// <summary>
        /// Carried unchanged into DbTableMapping.StoredProcedureName.
        /// </summary>
        private readonly string _storedProcedureName;
        #endregion

        #region Properties
        /// <summary>
        /// 获取表名
        /// </summary>
        public String TableName
        {
            get
            {
                return _tableName;
            }
        }

        public string StoredProcedureName
        {
            get
            {
                return _storedProcedureName;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="storedProcedureName"></param>
        public DbTableAttribute(string tableName, string storedProcedureName)
        {
            _tableName = tableName;
            _storedProcedureName = storedProcedureName;
        }
        #endregion

        #region Methods
        /// <summary>
        /// entityType is the class that carries the attribute; the mapping later reflects over its
        /// properties to find columns.
        /// </summary>
        internal DbTableMapping CreateMapping( Type entityType)
        {
            return new DbTableMapping(entityType, _tableName,_storedProcedureName);
        }
        #endregion

    }
}
