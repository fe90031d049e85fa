/*
 * Checks the data jobs that go beyond plain add, read, change and delete, and pins down the helper
 * rules they rely on: GetMaxID numbering, TOP limits, positional parameters, transactions, errors
 * and the parameter cache. Each test uses its own seed or channel, so tests sharing the database
 * file do not see each other's rows.
 */
using System;
using System.Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The special data jobs and the rules of DBHelper, OleDbHelper and the Jet stand-in that the
    /// data jobs rest on.
    /// </summary>
    public class DataRuleTests : TestDb
    {
        [Fact]
        public void GetModelByAccount_FindsOnlyAnEnabledAccountWithItsPassword()
        {
            var admins = new BLL.Admins();
            string pwd = new General.Encryption().MD5("secret");
            // Make gives both models the same seed-derived fields; the lines below set the two
            // accounts apart by account name and Enabled.
            Model.Admins admin = DataTests.Make<Model.Admins>(31), disabled = DataTests.Make<Model.Admins>(32);
            admin.Account = "boss"; admin.PWD = pwd; admin.Enabled = true;
            disabled.Account = "old"; disabled.PWD = pwd; disabled.Enabled = false;
            int id = admins.Insert(admin);
            admins.Insert(disabled);

            Assert.Equal(id, admins.GetModelByAccount("boss", pwd).AdminID);
            // A wrong password or a disabled account gives a model with AdminID 0, not null.
            Assert.Equal(0, admins.GetModelByAccount("boss", new General.Encryption().MD5("wrong")).AdminID);
            Assert.Equal(0, admins.GetModelByAccount("old", pwd).AdminID);
        }

        [Fact]
        public void UpdateView_MarksOnlyThatApplicationRead()
        {
            var applys = new BLL.Applys();
            Model.Applys a = DataTests.Make<Model.Applys>(34), b = DataTests.Make<Model.Applys>(34);
            a.View = b.View = false;
            // Two rows let the test show that UpdateView touches only the given ID and reports one
            // affected row.
            int id = applys.Insert(a), other = applys.Insert(b);
            Assert.Equal(1, applys.UpdateView(id));
            Assert.True(applys.GetModel(id).View);
            Assert.False(applys.GetModel(other).View);
        }

        [Fact]
        public void Audit_SetsAndClearsTheFlag()
        {
            var members = new BLL.Members();
            int member = members.Insert(DataTests.Make<Model.Members>(36));
            // Seed 36 is even, so Make already sets these flags false; setting false and then true
            // shows Audit writes the given value rather than toggling it.
            members.Audit(member, false);
            Assert.False(members.GetModel(member).Audited);
            Assert.Equal(1, members.Audit(member, true));
            Assert.True(members.GetModel(member).Audited);

            var messages = new BLL.Messages();
            int message = messages.Insert(DataTests.Make<Model.Messages>(36));
            Assert.Equal(1, messages.Audit(message, false));
            Assert.False(messages.GetModel(message).Audit);
            messages.Audit(message, true);
            Assert.True(messages.GetModel(message).Audit);
        }

        [Fact]
        public void DeleteByVoteID_RemovesThatVotesItemsOnly()
        {
            var items = new BLL.VoteItems();
            items.Insert(DataTests.Make<Model.VoteItems>(37));
            items.Insert(DataTests.Make<Model.VoteItems>(37));
            int kept = items.Insert(DataTests.Make<Model.VoteItems>(38));
            // Returns the number of rows deleted, here the two items of vote 37, while vote 38's
            // item stays.
            Assert.Equal(2, items.DeleteByVoteID(37));
            Assert.Equal(0, items.GetDataTable(0, null, "VoteID=37", null).Rows.Count);
            Assert.Equal(kept, items.GetModel(kept).ItemID);
        }

        [Fact]
        public void HasChildren_TellsWhetherATypeIsAFather()
        {
            var types = new BLL.Types();
            Model.Types father = DataTests.Make<Model.Types>(39), child = DataTests.Make<Model.Types>(39);
            father.FatherID = 0;
            // Insert returns the new key, which is used directly as the child's FatherID.
            child.FatherID = types.Insert(father);
            int childID = types.Insert(child);
            Assert.True(new DAL.Types().HasChildren(child.FatherID));
            Assert.False(new DAL.Types().HasChildren(childID));
        }

        [Fact]
        public void DBHelper_GetMaxIDSpDeleteAndTop()
        {
            var votes = new DAL.Votes();
            // Clearing the table makes the numbering known: GetMaxID gives 1 on an empty table and
            // one more than the largest VoteID after inserts, so three inserts get IDs 1, 2, 3 and
            // the next is 4.
            votes.spDelete("Votes", "1=1");
            Assert.Equal(1, votes.GetMaxID());
            for (int i = 0; i < 3; i++)
                votes.Insert(DataTests.Make<Model.Votes>(40 + i));
            Assert.Equal(4, votes.GetMaxID());

            // Count 2 with descending order keeps the top two, 3 then 2; they compare equal to
            // boxed ints because integers come back as Int32.
            DataTable top = votes.GetDataTable(2, "VoteID", null, "VoteID desc");
            Assert.Equal(new object[] { 3, 2 }, new[] { top.Rows[0][0], top.Rows[1][0] });
            // This overload names the table; VoteID>1 ascending, limited to 2, yields 2 then 3 and
            // nothing more.
            using (OleDbDataReader reader = votes.GetDataReader(2, "VoteID", "Votes", "VoteID>1", "VoteID"))
            {
                Assert.True(reader.Read() && reader.GetInt32(0) == 2 && reader.Read() && reader.GetInt32(0) == 3);
                Assert.False(reader.Read());
            }
            // spDelete returns the affected rows; removing ID 2 leaves IDs 1 and 3.
            Assert.Equal(1, votes.spDelete("Votes", "VoteID=2"));
            Assert.Equal(2, votes.GetDataTable(0, null, null, null).Rows.Count);
        }

        [Fact]
        public void ABadWhereThrowsAndTheObjectStillWorks()
        {
            var links = new BLL.Links();
            // A where clause naming a missing column makes both calls throw; the insert and reads
            // after them show the object still works.
            Assert.ThrowsAny<Exception>(() => links.GetDataTable(0, null, "NoSuchColumn=1", null));
            Assert.ThrowsAny<Exception>(() => links.GetDataReader(0, null, "NoSuchColumn=1", null));
            int id = links.Insert(DataTests.Make<Model.Links>(44));
            Assert.Equal(1, links.GetDataTable(0, null, "ChannelID=44", null).Rows.Count);
            Assert.Equal(id, links.GetModel(id).LinkID);
        }

        static OleDbParameter[] TypeRow(int id, string name)
        {
            return new[] { new OleDbParameter("@TypeID", id), new OleDbParameter("@TypeName", name) };
        }

        /// <summary>
        /// ChannelID 45 keeps these rows apart from other tests, and CountTypes counts only them.
        /// </summary>
        const string InsertType = "insert into Types(TypeID, TypeName, FatherID, Sort, ChannelID) values(@TypeID, @TypeName, 0, 0, 45)";
        const string CountTypes = "select count(*) from Types where ChannelID=45";

        [Fact]
        public void OleDbHelper_ExecutesByConnectionStringConnectionAndTransaction()
        {
            string cs = DAL.OleDbHelper.ConnectionString1;
            Assert.Equal(1, DAL.OleDbHelper.ExecuteNonQuery(cs, CommandType.Text, InsertType, TypeRow(4501, "a")));
            using (var conn = new OleDbConnection(cs))
            {
                // The connection overloads are handed a connection the test never opened, and
                // still run.
                Assert.Equal(1, DAL.OleDbHelper.ExecuteNonQuery(conn, CommandType.Text, InsertType, TypeRow(4502, "b")));
                Assert.Equal(2, DAL.OleDbHelper.ExecuteScalar(conn, CommandType.Text, CountTypes));

                // The rolled-back insert leaves the count at 2; repeating it in a new transaction
                // and committing brings it to 3.
                OleDbTransaction trans = conn.BeginTransaction();
                DAL.OleDbHelper.ExecuteNonQuery(trans, CommandType.Text, InsertType, TypeRow(4503, "c"));
                trans.Rollback();
                Assert.Equal(2, DAL.OleDbHelper.ExecuteScalar(conn, CommandType.Text, CountTypes));
                trans = conn.BeginTransaction();
                DAL.OleDbHelper.ExecuteNonQuery(trans, CommandType.Text, InsertType, TypeRow(4503, "c"));
                trans.Commit();
            }
            Assert.Equal(3, DAL.OleDbHelper.ExecuteScalar(cs, CommandType.Text, CountTypes));
            // The parameter is named @x yet fills @TypeID, because binding goes by position; rows
            // above 4501 are b and c.
            using (OleDbDataReader reader = DAL.OleDbHelper.ExecuteReader(cs, CommandType.Text, "select TypeName from Types where TypeID>@TypeID order by TypeID", new OleDbParameter("@x", 4501)))
            {
                Assert.True(reader.Read() && reader.GetString(0) == "b" && reader.Read() && reader.GetString(0) == "c");
                Assert.False(reader.Read());
            }
            // A second row with TypeID 4501 is refused, and the error surfaces as OleDbException.
            Assert.Throws<OleDbException>(() => DAL.OleDbHelper.ExecuteNonQuery(cs, CommandType.Text, InsertType, TypeRow(4501, "again")));
        }

        [Fact]
        public void GetCachedParameters_GivesClones()
        {
            OleDbParameter[] cached = TypeRow(1, "x");
            DAL.OleDbHelper.CacheParameters("key", cached);
            OleDbParameter[] clones = DAL.OleDbHelper.GetCachedParameters("key");
            // A clone, not the cached object, comes back, so changing a returned value cannot
            // alter the cache, while name and value are copied over.
            Assert.NotSame(cached[1], clones[1]);
            Assert.Equal("@TypeName", clones[1].ParameterName);
            Assert.Equal("x", clones[1].Value);
            // An unknown key gives null.
            Assert.Null(DAL.OleDbHelper.GetCachedParameters("none"));
        }
    }
}
