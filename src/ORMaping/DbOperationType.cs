namespace FennoNex.Framework.Common.ORMaping
{
	/// <summary>
	/// 数据库操作类型
	/// </summary>
	public enum DbOperationType
	{
		/// <summary>
		/// 选择
		/// </summary>
		Select = 1,
		/// <summary>
		/// 插入
		/// </summary>
		Insert = 2,
		/// <summary>
		/// 更新
		/// </summary>
		Update = 4,
		/// <summary>
		/// 删除
		/// </summary>
		Delete = 8
	}
}
