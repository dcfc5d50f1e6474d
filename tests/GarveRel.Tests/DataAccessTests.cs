using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GarveRel.DataAccess;
using GarveRel.DataAccess.Core;
using GarveRel.DataAccess.FastReflection;
using Xunit;

namespace GarveRel.Tests
{
    public class DataAccessTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "da-" + Guid.NewGuid().ToString("N"));

        public DataAccessTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // Like SEMObjectStatus and SEMObjectStates, which the mappings unbox from the reader.
        private enum ByteStatus : byte { Original, New, Changed }
        private enum ShortState : short { None, Error = 64 }

        [Fact]
        public void StoreWritesAndReadsBackRowsWithTheTypesTheMappingsCast()
        {
            string connectionString = "Data Source=" + Path.Combine(dir, "1.s3db");
            SQLiteConnectionPoolManager.RegisterSchema(connectionString, SQLiteSchema.Account);
            var updated = new DateTime(2026, 12, 1, 8, 30, 15);
            SQLiteHelper.ExecuteNonQuery(connectionString,
                "INSERT INTO Campaign (Id, ParentId, Name, Budget, Pause, ShowProb, LocalStatus, LocalState, LastUpdateTime) " +
                "VALUES (@Id, @ParentId, @Name, @Budget, @Pause, @ShowProb, @LocalStatus, @LocalState, @LastUpdateTime)",
                new Dictionary<string, object>
                {
                    { "Id", 9000000001L }, { "ParentId", 7L }, { "Name", "it's a plan" }, { "Budget", 12.5 },
                    { "Pause", true }, { "ShowProb", null }, { "LocalStatus", ByteStatus.Changed }, { "LocalState", ShortState.Error },
                    { "LastUpdateTime", updated },
                });

            using (IDataReader reader = SQLiteHelper.ExecuteReader(connectionString,
                "SELECT * FROM Campaign WHERE ParentId = @ParentId", new Dictionary<string, object> { { "ParentId", 7L } }))
            {
                Assert.True(reader.Read());
                Assert.Equal(9000000001L, (long)reader["Id"]);
                Assert.Equal("it's a plan", reader["Name"] as string);
                Assert.Equal(12.5, (double)reader["Budget"]);
                Assert.True((bool)reader["Pause"]);
                Assert.Equal(DBNull.Value, reader["ShowProb"]);
                Assert.Equal(ByteStatus.Changed, (ByteStatus)reader["LocalStatus"]);
                Assert.Equal(ShortState.Error, (ShortState)reader["LocalState"]);
                Assert.Equal(updated, (DateTime)reader["LastUpdateTime"]);
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void DecrptDBAcceptsAPlainStoreAndRefusesAnythingElse()
        {
            string plain = Path.Combine(dir, "plain.s3db");
            SQLiteSchema.EnsureDatabase(plain, SQLiteSchema.Account);
            SQLiteConnectionPoolManager.DecrptDB("Data Source=" + plain, "key", "machine");

            string other = Path.Combine(dir, "other.s3db");
            File.WriteAllBytes(other, new byte[64]);
            Assert.Throws<InvalidDataException>(() => SQLiteConnectionPoolManager.DecrptDB("Data Source=" + other, "key", "machine"));
        }

        private class Row
        {
            public string Name { get; set; }
            public double? Price { get; set; }
            public int Quality { get; set; }
        }

        [Theory]
        [InlineData("Name", false, 0)]
        [InlineData("Price", true, 1.5)]
        [InlineData("Quality", true, 3)]
        [InlineData("Missing", false, 0)]
        public void ReflectionCacheReadsOnlyPropertiesThatHoldANumber(string property, bool found, double expected)
        {
            var row = new Row { Name = "x", Price = 1.5, Quality = 3 };
            double value;
            Assert.Equal(found, ReflectionPropertyInfoCache.TryGetDoubleValue(row, property, out value));
            Assert.Equal(expected, value);

            row.Price = null;
            object raw;
            Assert.False(ReflectionPropertyInfoCache.TryGetValue(row, "Price", out raw));
            ReflectionPropertyInfoCache.GetPropertyAccessor(row, "Price").SetValue(row, 2.0);
            Assert.Equal(2.0, row.Price);
        }
    }
}
