/*
 * Records the DbOperationType declared for one column together with its owning column mapping.
 * DbColumnMapping.InitializeMapping obtains it from DbOperationTypeAttribute. Both values are
 * fixed at construction, and only the operation type is exposed.
 */
namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// 数据库类型映射
    /// </summary>
    public class DbOperationTypeMapping
    {
        #region Fileds
        /// <summary>
        /// 拥有者
        /// </summary>
        private readonly DbColumnMapping _OwnerDbColumn;

        /// <summary>
        /// 操作类型
        /// </summary>
        private readonly DbOperationType _dbOperationType;
        #endregion

        #region Properties
        /// <summary>
        /// 获取数据库操作类型
        /// </summary>
        public DbOperationType DbOperationType
        {
            get
            {
                return _dbOperationType;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ownerDbColumn"></param>
        /// <param name="dbOperationType"></param>
        public DbOperationTypeMapping(DbColumnMapping ownerDbColumn, DbOperationType dbOperationType)
        {
            // The owner reference is stored but not returned by any member.
            _OwnerDbColumn = ownerDbColumn;
            _dbOperationType = dbOperationType;
        }
        #endregion

    }
}
