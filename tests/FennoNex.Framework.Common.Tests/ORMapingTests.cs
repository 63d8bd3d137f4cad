/*
 * Checks the attribute-driven mapping: MappingFactory builds a DbTableMapping from the DbTable,
 * DbColumn, DbPrimaryKey and DbOperationType attributes. BaseEntity subclasses keep their values
 * in EntityData, keyed by column name. DictionarySerializable round-trips through XmlSerializer.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using FennoNex.Framework.Common.ORMaping;
using Xunit;

namespace FennoNex.Framework.Common.Tests
{
    /// <summary>
    /// Remark has no DbColumn, so it is left out of the mapping and both of its accessors throw
    /// FrameworkException.
    /// </summary>
    [Serializable]
    [DbTable("T_USER", "P_USER")]
    public class UserEntity : BaseEntity
    {
        [DbColumn("USER_ID")]
        [DbPrimaryKey(PrimaryKeyType.Identity)]
        [DbOperationType(DbOperationType.Select)]
        public int? UserId
        {
            get { return (int?)GetValue(); }
            set { SetValue(value); }
        }

        [DbColumn("USER_NAME")]
        public string UserName
        {
            get { return (string)GetValue(); }
            set { SetValue(value); }
        }

        public string Remark
        {
            get { return (string)GetValue(); }
            set { SetValue(value); }
        }
    }

    [DbTable("T_LOG", "P_LOG")]
    public class LogEntity : BaseEntity
    {
        /// <summary>
        /// Sets LogId through the private setter; LogText is never assigned, so it reads back as
        /// null.
        /// </summary>
        public LogEntity(int logId)
        {
            LogId = logId;
        }

        [DbColumn("LOG_ID")]
        public int? LogId
        {
            get { return (int?)GetValue(); }
            private set { SetValue(value); }
        }

        [DbColumn("LOG_TEXT")]
        public string LogText
        {
            get { return (string)GetValue(); }
        }
    }

    public class ORMapingTests
    {
        [Fact]
        public void GetMapping_ReadsTableAndColumnAttributes()
        {
            DbTableMapping mapping = MappingFactory.GetMapping(typeof(UserEntity));

            Assert.Equal("T_USER", mapping.TableName);
            Assert.Equal("P_USER", mapping.StoredProcedureName);
            // The count is 2, not 3, because the unmapped Remark property is not included.
            Assert.Equal(2, mapping.DbColumnMappingList.Count);

            DbColumnMapping id = mapping.DbColumnMappingList.Find(c => c.ColumnName == "USER_ID");
            Assert.Equal("UserId", id.PropertyInfo.Name);
            Assert.Equal(PrimaryKeyType.Identity, id.DbPrimaryKeyMapping.PrimaryKeyType);
            Assert.Equal(DbOperationType.Select, id.DbOperationTypeMapping.DbOperationType);

            DbColumnMapping name = mapping.DbColumnMappingList.Find(c => c.ColumnName == "USER_NAME");
            Assert.Null(name.DbPrimaryKeyMapping);
            Assert.Null(name.DbOperationTypeMapping);

            // Only USER_ID carries DbPrimaryKey, so the key list holds just that mapping.
            // Assert.Same shows that GetDbTableMapping returns the very instance MappingFactory
            // built, not a rebuilt one.
            Assert.Equal(new[] { id }, mapping.GetPrimaryKeyDbColumnMappingList());
            Assert.Same(mapping, new UserEntity().GetDbTableMapping());
        }

        [Fact]
        public void GetMapping_ThrowsForClassWithoutDbTable()
        {
            // A type without DbTable, such as this test class, cannot be mapped.
            Assert.Throws<FrameworkException>(() => MappingFactory.GetMapping(typeof(ORMapingTests)));
        }

        [Fact]
        public void Entity_KeepsValuesByColumnName()
        {
            UserEntity entity = new UserEntity();
            // A new entity already holds a null entry for every mapped column before any setter
            // runs.
            Assert.Equal(2, entity.EntityData.Count);
            Assert.Null(entity.EntityData["USER_ID"]);
            Assert.Null(entity.UserName);

            entity.UserId = 7;
            entity.UserName = "李四";

            Assert.Equal(7, entity.EntityData["USER_ID"]);
            Assert.Equal("李四", entity.EntityData["USER_NAME"]);
            Assert.Equal(7, entity.UserId);
            Assert.Equal("李四", entity.UserName);

            LogEntity log = new LogEntity(3);
            Assert.Equal(3, log.LogId);
            Assert.Null(log.LogText);
        }

        [Fact]
        public void Entity_ThrowsForPropertyWithoutDbColumn()
        {
            UserEntity entity = new UserEntity();

            // There is no column name to key the value under, so both reading and writing fail.
            Assert.Throws<FrameworkException>(() => entity.Remark);
            Assert.Throws<FrameworkException>(() => entity.Remark = "x");
        }

        [Fact]
        public void DictionarySerializable_XmlGivesPairsBack()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(DictionarySerializable<string, object>));
            DictionarySerializable<string, object> data = new DictionarySerializable<string, object>();
            data.Add("USER_ID", 7);
            data.Add("USER_NAME", "李四");
            data.Add("REMARK", null);

            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, data);
            // Spaces and newlines are stripped, so the check holds whatever indentation the writer
            // uses; each pair is expected as an item element with a key child.
            Assert.Contains("<item><key>", xml.ToString().Replace("\n", "").Replace(" ", ""));

            var copy = (DictionarySerializable<string, object>)serializer.Deserialize(new StringReader(xml.ToString()));
            // Assert.Equal compares the dictionaries entry by entry, so the null value must
            // survive the round trip too.
            Assert.Equal(data, copy);

            xml = new StringWriter();
            // An empty dictionary is written and read back to cover the case with no items.
            serializer.Serialize(xml, new DictionarySerializable<string, object>());
            copy = (DictionarySerializable<string, object>)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.Empty(copy);
        }
    }
}
