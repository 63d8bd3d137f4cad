namespace FennoNex.Framework.Common.ORMaping
{
	/// <summary>
	/// 主键类型
	/// </summary>
	public enum PrimaryKeyType
	{
		/// <summary>
		/// 无主键
		/// </summary>
		Null = 0x00,
		/// <summary>
		/// 用户程序控制，由程序来插入
		/// </summary>
		Native = 0x01,
		/// <summary>
		/// 由数据库自动维护的自动增量列
		/// </summary>
		Identity = 0x02
	}
}
