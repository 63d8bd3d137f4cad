namespace FennoNex.Framework.Common.ORMaping
{
    /// <summary>
    /// 数据表实体接口
    /// </summary>
    public interface IBaseEntity
    {
    }
}
