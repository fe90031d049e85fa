/*
 * Runs the same round trip for each entity through its BLL class: Make fills two models from one
 * seed, and Crud inserts them, checks the keys, reads one back, lists, limits, updates and
 * deletes. Each test uses its own seed, and the where filter built from it selects exactly that
 * test's two rows in the shared database. Entities whose rows join other tables first insert the
 * joined row and point the models at its key.
 */
using System;
using System.Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One test for each entity's data job, BLL -> DAL -> database file: add two records, read one
    /// back field by field, list, change, delete.
    /// </summary>
    public class DataTests : TestDb
    {
        /// <summary>
        /// A fixed value rather than the current time, so both models of a seed and the row read
        /// back carry equal dates.
        /// </summary>
        static readonly DateTime When = new DateTime(2026, 12, 1, 10, 30, 0);

        // Every property gets a value made of its name and the seed: ints are the seed, so
        // "ChannelID=seed" finds the two records of one test; IDs are left to Insert.
        internal static T Make<T>(int seed) where T : new()
        {
            T model = new T();
            foreach (var p in typeof(T).GetProperties())
            {
                Type t = p.PropertyType;
                // For seed 4: a Title property gets Title4, ints 4, bytes 4, bools false (even
                // seed), doubles 4.5, and every other type a date 4 days after When.
                p.SetValue(model, t == typeof(string) ? p.Name + seed : t == typeof(int) ? seed : t == typeof(byte) ? (byte)seed
                    : t == typeof(bool) ? seed % 2 == 1 : t == typeof(double) ? seed + 0.5 : (object)When.AddDays(seed));
            }
            return model;
        }

        internal static void AssertFields(object expected, object actual)
        {
            foreach (var p in expected.GetType().GetProperties())
                Assert.True(Equals(p.GetValue(expected), p.GetValue(actual)), p.Name + ": " + p.GetValue(expected) + " <> " + p.GetValue(actual));
        }

        static void Crud<T>(dynamic bll, T a, T b, string id, string changed, string where) where T : new()
        {
            var idProperty = typeof(T).GetProperty(id);
            var property = typeof(T).GetProperty(changed);
            // Insert returns the new key and writes it into the model; the two keys must be
            // consecutive, as GetMaxID numbers them.
            int idA = bll.Insert(a), idB = bll.Insert(b);
            Assert.True(idA > 0 && idB == idA + 1);
            Assert.Equal(idA, idProperty.GetValue(a));
            AssertFields(a, bll.GetModel(idA));

            string fields = id + ", " + changed, order = id + " desc";
            // Count 0 means no limit; the filter must match exactly the two inserted rows, with a
            // first in ascending key order.
            using (OleDbDataReader reader = bll.GetDataReader(0, fields, where, id + " asc"))
            {
                Assert.True(reader.Read());
                Assert.Equal(idA, reader.GetInt32(0));
                // The changed column is read by name and must equal the model's value.
                Assert.Equal(property.GetValue(a), reader[changed]);
                Assert.True(reader.Read());
                Assert.False(reader.Read());
            }

            // Modules' GetDataTable takes the table name as an extra argument, so it is called
            // with Modules in that place; count 1 with descending order returns only b.
            DataTable table = typeof(T) == typeof(Model.Modules) ? bll.GetDataTable(1, fields, "Modules", where, order) : bll.GetDataTable(1, fields, where, order);
            Assert.Equal(1, table.Rows.Count);
            Assert.Equal(idB, table.Rows[0][id]);
            // Strings become Changed and any other changed property gets the int 99, so the
            // property chosen must be a string or an int.
            property.SetValue(a, property.PropertyType == typeof(string) ? "Changed" : (object)99);
            Assert.Equal(1, bll.Update(a));
            AssertFields(a, bll.GetModel(idA));

            Assert.Equal(1, bll.Delete(idA));
            // GetModel of a deleted key returns an unfilled model whose key reads 0.
            Assert.Equal(0, idProperty.GetValue(bll.GetModel(idA)));
        }

        static void Crud<T>(dynamic bll, int seed, string id, string changed, string where = null) where T : new()
        {
            // The default filter is ChannelID=seed; entities without that column pass their own,
            // such as Rank=1 for Admins, whose Make(1) sets Rank to 1.
            Crud(bll, Make<T>(seed), Make<T>(seed), id, changed, where ?? "ChannelID=" + seed);
        }

        [Fact] public void Admins() { Crud<Model.Admins>(new BLL.Admins(), 1, "AdminID", "Name", "Rank=1"); }
        [Fact] public void Ads() { Crud<Model.Ads>(new BLL.Ads(), 2, "AdID", "Title"); }
        [Fact] public void Basics() { Crud<Model.Basics>(new BLL.Basics(), 5, "BasicID", "Title"); }
        [Fact] public void Brands() { Crud<Model.Brands>(new BLL.Brands(), 6, "BrandID", "BrandName"); }
        [Fact] public void Channels() { Crud<Model.Channels>(new BLL.Channels(), 7, "ChannelID", "ChannelName", "Depth=7"); }
        [Fact] public void Examples() { Crud<Model.Examples>(new BLL.Examples(), 9, "ExampleID", "Title"); }
        [Fact] public void Jobs() { Crud<Model.Jobs>(new BLL.Jobs(), 10, "JobID", "JobName"); }
        [Fact] public void Links() { Crud<Model.Links>(new BLL.Links(), 11, "LinkID", "SiteName"); }
        [Fact] public void LogAdmins() { Crud<Model.LogAdmins>(new BLL.LogAdmins(), 12, "LogID", "NowIP", "AdminID=12"); }
        [Fact] public void Members() { Crud<Model.Members>(new BLL.Members(), 13, "MemberID", "NickName"); }
        [Fact] public void Messages() { Crud<Model.Messages>(new BLL.Messages(), 14, "MessageID", "Title"); }
        [Fact] public void Modules() { Crud<Model.Modules>(new BLL.Modules(), 15, "ModuleID", "ModuleName", "FatherID=15"); }
        [Fact] public void OrderDetails() { Crud<Model.OrderDetails>(new BLL.OrderDetails(), 16, "DetailID", "Amount", "OrderID=16"); }
        [Fact] public void Orders() { Crud<Model.Orders>(new BLL.Orders(), 17, "OrderID", "Name"); }
        [Fact] public void Types() { Crud<Model.Types>(new BLL.Types(), 19, "TypeID", "TypeName"); }
        [Fact] public void VoteItems() { Crud<Model.VoteItems>(new BLL.VoteItems(), 20, "ItemID", "ItemText", "VoteID=20"); }
        [Fact] public void Votes() { Crud<Model.Votes>(new BLL.Votes(), 21, "VoteID", "VoteTitle"); }

        // The view columns (JobName, TypeName, BrandName, Logo) come from the joined row that Make
        // gives the same name.
        [Fact]
        public void Applys()
        {
            Model.Applys a = Make<Model.Applys>(3), b = Make<Model.Applys>(3);
            // Make set JobID to the seed; it is replaced with the key of a job inserted from the
            // same seed, so the joined row exists and its columns match.
            a.JobID = b.JobID = new BLL.Jobs().Insert(Make<Model.Jobs>(3));
            Crud(new BLL.Applys(), a, b, "ApplyID", "Name", "ChannelID=3");
        }

        [Fact]
        public void Articles()
        {
            Model.Articles a = Make<Model.Articles>(4), b = Make<Model.Articles>(4);
            a.TypeID = b.TypeID = new BLL.Types().Insert(Make<Model.Types>(4));
            Crud(new BLL.Articles(), a, b, "ArticleID", "TitleColor", "ChannelID=4");
        }

        [Fact]
        public void Downloads()
        {
            Model.Downloads a = Make<Model.Downloads>(8), b = Make<Model.Downloads>(8);
            a.TypeID = b.TypeID = new BLL.Types().Insert(Make<Model.Types>(8));
            Crud(new BLL.Downloads(), a, b, "FileID", "FileName", "ChannelID=8");
        }

        [Fact]
        public void Products()
        {
            Model.Products a = Make<Model.Products>(18), b = Make<Model.Products>(18);
            // Products join both a type and a brand, so both are inserted first and their keys put
            // into the models.
            a.TypeID = b.TypeID = new BLL.Types().Insert(Make<Model.Types>(18));
            a.BrandID = b.BrandID = new BLL.Brands().Insert(Make<Model.Brands>(18));
            Crud(new BLL.Products(), a, b, "ProductID", "ProductName", "ChannelID=18");
        }
    }
}
