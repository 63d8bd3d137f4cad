/*
 * Immutable record of a column's PrimaryKeyType and its owning column mapping, created by
 * DbPrimaryKeyAttribute.CreateMapping. GetPrimaryKeyDbColumnMappingList treats a column whose
 * mapping is non-null as part of the key.
 */
namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// 数据库主键映射
    /// </summary>
    public sealed class DbPrimaryKeyMapping
    {
        #region Fileds
        /// <summary>
        /// 拥有者
        /// </summary>
        private readonly DbColumnMapping _OwnerDbColumn;

        /// <summary>
        /// 主键类型
        /// </summary>
        private readonly PrimaryKeyType _primaryKeyType;
        #endregion

        #region Properties
        /// <summary>
        /// 获取主键类型
        /// </summary>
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
        /// <param name="ownerDbColumn"></param>
        /// <param name="primaryKeyType"></param>
        public DbPrimaryKeyMapping(DbColumnMapping ownerDbColumn, PrimaryKeyType primaryKeyType)
        {
            _OwnerDbColumn = ownerDbColumn;
            _primaryKeyType = primaryKeyType;
        }
        #endregion
    }
}
