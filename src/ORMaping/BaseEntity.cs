/*
 * Holds an entity's column values in a dictionary keyed by column name, with the keys taken from
 * the type's table mapping. Subclass property accessors call GetValue or SetValue. These find the
 * calling accessor on the stack, turn its method name into a column name through the mapping's
 * dictionaries, and read or write that column's entry. Only columns added in the constructor can
 * be read or written; any other name throws FrameworkException.
 */
using System;
using System.Diagnostics;

namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// 数据表实体
    /// </summary>
    [Serializable]
    public abstract class BaseEntity : IBaseEntity, IDisposable
    {
        /// <summary>
        /// 数据
        /// </summary>
        public DictionarySerializable<string, object> EntityData { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseEntity()
        {
            EntityData = new DictionarySerializable<string, object>();

            var dbTableMapping = this.GetDbTableMapping();

            if (dbTableMapping != null && dbTableMapping.DbColumnMappingList != null)
            {
                foreach (var dbColumnMapping in dbTableMapping.DbColumnMappingList)
                {
                    // Every mapped column is added with a null value so later lookups find it;
                    // SetValue only assigns existing keys and throws for absent ones. A column
                    // name repeated in the mapping would make Add throw here.
                    EntityData.Add(dbColumnMapping.ColumnName, null);
                }
            }
        }

        /// <summary>
        /// 取得基类映射信息
        /// </summary>
        /// <returns></returns>
        public DbTableMapping GetDbTableMapping()
        {
            return MappingFactory.GetMapping(this.GetType());
        }

        /// <summary>
        /// 取得字段值
        /// </summary>
        /// <returns></returns>
        protected object GetValue()
        {
            // Frame 1 is the immediate caller, so this must be called directly from the property
            // accessor; called through a helper, the helper's method name would be looked up
            // instead.
            StackFrame st = new StackFrame(1);

            var method = st.GetMethod();

            if (method == null)
            {
                throw new FrameworkException("未指定属性");
            }

            var dbTableMapping = this.GetDbTableMapping();

            string columnName = string.Empty;

            // A caller not present in the mapping leaves columnName empty and reaches the final
            // throw.
            if (dbTableMapping.GetMethodDictionary.ContainsKey(method.Name))
            {
                columnName = dbTableMapping.GetMethodDictionary[method.Name];
            }

            if (!string.IsNullOrEmpty(columnName))
            {
                if (EntityData.ContainsKey(columnName))
                {
                    return EntityData[columnName];
                }
                else
                {
                    throw new FrameworkException("未指定实体字段属性");
                }
            }
            else
            {
                throw new FrameworkException("未指定实体属性信息");
            }
        }

        /// <summary>
        /// 设置字段值
        /// </summary>
        /// <param name="value"></param>
        protected void SetValue(object value)
        {
            StackFrame st = new StackFrame(1);

            var method = st.GetMethod();

            if (method == null)
            {
                throw new FrameworkException("未指定属性");
            }

            var dbTableMapping = this.GetDbTableMapping();

            string columnName = string.Empty;

            // Same lookup as in GetValue but through SetMethodDictionary; the value is stored as
            // given, with no type conversion.
            if (dbTableMapping.SetMethodDictionary.ContainsKey(method.Name))
            {
                columnName = dbTableMapping.SetMethodDictionary[method.Name];
            }

            if (!string.IsNullOrEmpty(columnName))
            {
                if (EntityData.ContainsKey(columnName))
                {
                    EntityData[columnName] = value;
                }
                else
                {
                    throw new FrameworkException("未指定实体字段属性");
                }
            }
            else
            {
                throw new FrameworkException("未指定实体属性信息");
            }
        }

        #region << IDisposable Members >>
        /// <summary>
        /// 销毁对象
        /// </summary>
        public void Dispose()
        {
            // Only suppresses finalization; EntityData is left untouched.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
