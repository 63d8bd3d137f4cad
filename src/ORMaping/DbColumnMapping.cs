/*
 * Maps one entity property to a named column and may attach an operation-type mapping and a
 * primary-key mapping, both built from attributes on that property. It is first constructed with
 * the property and column name. DbTableMapping then calls InitializeMapping on it, which looks up
 * DbOperationTypeAttribute and DbPrimaryKeyAttribute and has each attribute create its mapping
 * with this column as owner. A mapping whose attribute is absent stays null. DbTableMapping relies
 * on that null to tell key columns from other columns.
 */
using System;
using System.Reflection;

namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// 数据库属性关系映射
    /// </summary>
    public sealed class DbColumnMapping
    {
        #region Fields
        /// <summary>
        /// 属性信息
        /// </summary>
        private PropertyInfo _PropertyInfo;

        /// <summary>
        /// 列名
        /// </summary>
        private readonly String _ColumnName;

        #region 各种映射关系
        /// <summary>
        /// 主键关系映射
        /// </summary>
        private DbPrimaryKeyMapping _DbPrimaryKeyMapping;

        /// <summary>
        /// 数据库类型关系映射
        /// </summary>
        private DbOperationTypeMapping _DbOperationTypeMapping;

        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// 属性信息
        /// </summary>
        public PropertyInfo PropertyInfo
        {
            get
            {
                return _PropertyInfo;
            }
        }

        /// <summary>
        /// 列名
        /// </summary>
        public String ColumnName
        {
            get
            {
                return _ColumnName;
            }
        }

        /// <summary>
        /// 数据库主键映射
        /// </summary>
        public DbPrimaryKeyMapping DbPrimaryKeyMapping
        {
            get
            {
                return _DbPrimaryKeyMapping;
            }
            set
            {
                _DbPrimaryKeyMapping = value;
            }
        }

        /// <summary>
        /// 数据库操作类型映射
        /// </summary>
        public DbOperationTypeMapping DbOperationTypeMapping
        {
            get
            {
                return _DbOperationTypeMapping;
            }
            set
            {
                _DbOperationTypeMapping = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="propertyInfo"></param>
        /// <param name="columnName"></param>
        public DbColumnMapping(PropertyInfo propertyInfo,String columnName)
        {
            // Nothing is checked here; a null propertyInfo only fails later, when
            // InitializeMapping dereferences it.
            _PropertyInfo = propertyInfo;
            _ColumnName = columnName;
        }
        #endregion

        #region Methods
        /// <summary>
        /// 创建关系映射
        /// </summary>
        internal void InitializeMapping()
        {
            // Only the first matching attribute is used. If there is none, DbOperationTypeMapping
            // keeps its current value, which is null on a new instance.
            Object[] attributes = _PropertyInfo.GetCustomAttributes(typeof(DbOperationTypeAttribute), true);
            DbOperationTypeAttribute dataOperatedType;
            if (attributes.Length > 0)
            {
                dataOperatedType = (DbOperationTypeAttribute)attributes[0];
                this.DbOperationTypeMapping = dataOperatedType.CreateMapping(this);
            }

            // Same rule for the key: DbPrimaryKeyMapping is set only when the property carries
            // DbPrimaryKeyAttribute.
            attributes = _PropertyInfo.GetCustomAttributes(typeof (DbPrimaryKeyAttribute), true);

            if (attributes.Length > 0)
            {
                DbPrimaryKeyAttribute keyAttr = (DbPrimaryKeyAttribute) attributes[0];
                this.DbPrimaryKeyMapping = keyAttr.CreateMapping(this);
            }

        }
        #endregion
    }
}
