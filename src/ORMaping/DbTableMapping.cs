/*
 * Describes how one entity class maps to a table: table and stored procedure names, the list of
 * property-to-column mappings, and two lookups from accessor method names to column names. The
 * constructor only stores the names and creates an empty column list. MappingFactory then calls
 * InitializeDbColumnMapping before InitializeMethodDictionary, because the dictionaries are filled
 * from that list. Both dictionaries stay null until the second call.
 * GetPrimaryKeyDbColumnMappingList filters the column list on demand.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// 数据库表映射
    /// </summary>
    public sealed class DbTableMapping
    {
        #region Fields

        /// <summary>
        /// 实体类型
        /// </summary>
        private readonly Type _EntityType;

        /// <summary>
        /// 表名
        /// </summary>
        private readonly String _TableName;

        /// <summary>
        /// 存储过程名
        /// </summary>
        private readonly String _StoredProcedureName;

        /// <summary>
        /// 数据库列映射列表
        /// </summary>
        private List<DbColumnMapping> _DbColumnMappingList;
        
        #region get方法
        /// <summary>
        /// get方法词典
        /// </summary>
        private Dictionary<String, String> _GetMethodDictionary;

        /// <summary>
        /// set方法词典
        /// </summary>
        private Dictionary<String, String> _SetMethodDictionary;
        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// 获取表名
        /// </summary>
        public String TableName
        {
            get
            {
                return _TableName;
            }
        }

        /// <summary>
        /// 获取存储过程
        /// </summary>
        public String StoredProcedureName
        {
            get
            {
                return _StoredProcedureName;
            }
        }

        /// <summary>
        /// 获取数据库列映射列表
        /// </summary>
        public List<DbColumnMapping> DbColumnMappingList
        {
            get
            {
                // Returns the stored list itself, so a caller that adds or removes entries changes
                // what every later user of this mapping sees.
                return _DbColumnMappingList;
            }
        }

        /// <summary>
        /// 获取Get方法词典
        /// </summary>
        public Dictionary<string, string> GetMethodDictionary
        {
            get
            {
                // Null until InitializeMethodDictionary has run.
                return _GetMethodDictionary;
            }
        }

        /// <summary>
        /// 获取set方法词典
        /// </summary>
        public Dictionary<string, string> SetMethodDictionary
        {
            get
            {
                return _SetMethodDictionary;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entityType"></param>
        /// <param name="tableName"></param>
        public DbTableMapping(Type entityType, string tableName,String storedProcedureName)
        {
            _EntityType = entityType;
            _TableName = tableName;
            _StoredProcedureName = storedProcedureName;
            _DbColumnMappingList = new List<DbColumnMapping>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// 初始化E－DB数据映射集
        /// </summary>
        internal void InitializeDbColumnMapping()
        {
            // GetProperties() returns public properties, including inherited ones. They come back
            // in reflection's order, which is not guaranteed, and that order becomes the column
            // order.
            PropertyInfo[] properties = _EntityType.GetProperties();

            // The list is never cleared, so calling this method again appends the same columns a
            // second time.
            foreach (PropertyInfo propertie in properties)
            {
                DbColumnMapping dcm = null;

                //取得特性
                Object[] attributes = propertie.GetCustomAttributes(typeof(DbColumnAttribute), true);
                // Only properties with DbColumnAttribute become columns. Key and operation-type
                // attributes on other properties are never read.
                if (attributes.Length > 0)
                {
                    // The first attribute creates the column mapping, InitializeMapping attaches
                    // its key and operation-type mappings, and only then is the mapping added to
                    // the list.
                    DbColumnAttribute dbColumn = (DbColumnAttribute)attributes[0];

                    //创建映射关系
                    dcm = dbColumn.CreateMapping(propertie);

                    //批注关系
                    dcm.InitializeMapping();

                    //将数据库关系映射构造添加到列表
                    _DbColumnMappingList.Add(dcm);
                }
            }
        }

        internal void InitializeMethodDictionary()
        {
            // The dictionaries are created once and reused, so a repeated call only adds keys that
            // are not yet present.
            if (_GetMethodDictionary == null)
            {
                _GetMethodDictionary = new Dictionary<string, string>();
            }

            if (_SetMethodDictionary == null)
            {
                _SetMethodDictionary = new Dictionary<string, string>();
            }

            String getMothedName;
            String setMothedName;

            foreach (DbColumnMapping dcm in _DbColumnMappingList)
            {
                // Every column property needs a public getter, because GetGetMethod() returns null
                // otherwise and reading .Name then throws.
                getMothedName = dcm.PropertyInfo.GetGetMethod().Name;
                // Passing true also finds a non-public setter. A property with no setter gives
                // null and is left out of the set dictionary.
                setMothedName = dcm.PropertyInfo.GetSetMethod(true)?.Name;

                // A property Id mapped to column ID adds get_Id → ID. If two properties share an
                // accessor name, the first column seen is kept instead of throwing.
                if (!_GetMethodDictionary.ContainsKey(getMothedName))
                {
                    _GetMethodDictionary.Add(getMothedName, dcm.ColumnName);
                }

                if (setMothedName != null && !_SetMethodDictionary.ContainsKey(setMothedName))
                {
                    _SetMethodDictionary.Add(setMothedName, dcm.ColumnName);
                }
            }
        }

        /// <summary>
        /// Builds a new list on each call holding the columns whose DbPrimaryKeyMapping is
        /// non-null, in column-list order. The list is empty when no column carries a key
        /// attribute.
        /// </summary>
        public List<DbColumnMapping> GetPrimaryKeyDbColumnMappingList()
        {
            List<DbColumnMapping> dbColumnMappingPKList = new List<DbColumnMapping>();

            foreach (DbColumnMapping dbColumnMapping in this._DbColumnMappingList)
            {
                if (dbColumnMapping.DbPrimaryKeyMapping != null)
                {
                    dbColumnMappingPKList.Add(dbColumnMapping);
                }
            }
            return dbColumnMappingPKList;
        }
        #endregion
    }
}
