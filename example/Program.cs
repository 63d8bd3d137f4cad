/*
 * Builds one attribute-mapped entity and prints its values. It then reads the entity's table
 * mapping to list the table, stored procedure, mapped columns and primary keys. Finally it
 * round-trips the entity through SerializeHelper's text pair and prints the copy's values.
 */
using System;
using FennoNex.Framework.Common;
using FennoNex.Framework.Common.ORMaping;

namespace Example
{
    /// <summary>
    /// 用户实体
    /// </summary>
    [Serializable]
    [DbTable("T_USER", "P_USER")]
    public class UserEntity : BaseEntity
    {
        [DbColumn("USER_ID")]
        [DbPrimaryKey(PrimaryKeyType.Identity)]
        public int? UserId
        {
            // The cast needs the stored value to be a boxed int or null; a value of any other type
            // would throw here.
            get { return (int?)GetValue(); }
            set { SetValue(value); }
        }

        [DbColumn("USER_NAME")]
        public string UserName
        {
            get { return (string)GetValue(); }
            set { SetValue(value); }
        }
    }

    public static class Program
    {
        public static void Main()
        {
            UserEntity user = new UserEntity { UserId = 1, UserName = "张三" };
            Console.WriteLine("UserId = {0}, UserName = {1}", user.UserId, user.UserName);

            DbTableMapping mapping = user.GetDbTableMapping();
            Console.WriteLine("Table: {0}, procedure: {1}", mapping.TableName, mapping.StoredProcedureName);
            foreach (DbColumnMapping column in mapping.DbColumnMappingList)
            {
                Console.WriteLine("Column: {0} ({1})", column.ColumnName, column.PropertyInfo.Name);
            }
            foreach (DbColumnMapping key in mapping.GetPrimaryKeyDbColumnMappingList())
            {
                Console.WriteLine("Primary key: {0} ({1})", key.ColumnName, key.DbPrimaryKeyMapping.PrimaryKeyType);
            }

            // The string from SerializeData goes straight back into DeserializeData, so the
            // printed copy shows whether both property values survive the text round trip.
            UserEntity copy = (UserEntity)SerializeHelper.DeserializeData(SerializeHelper.SerializeData(user));
            Console.WriteLine("Deserialized: UserId = {0}, UserName = {1}", copy.UserId, copy.UserName);
        }
    }
}
