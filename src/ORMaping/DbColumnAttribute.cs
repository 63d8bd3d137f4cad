/*
 * Marks a property with the table column it maps to. CreateMapping pairs that stored column name
 * with the reflected property to build a DbColumnMapping.
 */
using System;
using System.Reflection;

namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// ORM框架
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DbColumnAttribute : Attribute
    {
        private readonly string _columnName;

        #region << 构造方法 >>
        /// <summary>
        /// 构造方法
        /// </summary>
        public DbColumnAttribute(string columnName)
        {
            // Stored unchanged; the name is not checked for null or empty here.
            _columnName = columnName;
        }
        #endregion

        #region << 对象属性 >>
        /// <summary>
        /// 数据表字段名
        /// </summary>
        public string ColumnName
        {
            get
            {
                return _columnName;
            }
        }
        #endregion

        #region << 方法 >>
        /// <summary>
        /// 创建数据映射对象
        /// </summary>
        /// <param name="propertyInfo"></param>
        /// <returns></returns>
        internal DbColumnMapping CreateMapping(PropertyInfo propertyInfo)
        {
            // Each call returns a new mapping object, with the caller supplying the PropertyInfo
            // the attribute was read from.
            return new DbColumnMapping(propertyInfo, _columnName);
        }
        #endregion
    }
}
