/*
 * Seeds and reads back a small data set through the BLL classes, in an order that lets later rows
 * refer to earlier ones: the News type's new key becomes a child type's FatherID and the article's
 * TypeID.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;

namespace Example
{
    /// <summary>
    /// Uses the back end as a site's pages would: an administrator and its login lookup, types and
    /// an article of one channel, the article list and the type tree.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The app setting is taken as the database file's path; the schema script runs only
            // when that file is absent, so later runs reuse the existing data and add the same
            // rows again.
            if (!File.Exists(ConfigurationManager.AppSettings["strOLEConnection"]))
                DAL.OleDbHelper.ExecuteNonQuery(DAL.OleDbHelper.ConnectionString1, CommandType.Text, File.ReadAllText("Database.sql"));

            var admins = new BLL.Admins();
            // The stored password is the MD5 of the plain text, and the lookup below passes the
            // same hash, not the plain password.
            string pwd = new General.Encryption().MD5("admin888");
            admins.Insert(new Model.Admins { Account = "admin", PWD = pwd, Name = "Administrator", Rank = 1, Created = DateTime.Now, Enabled = true });
            Model.Admins admin = admins.GetModelByAccount("admin", pwd);
            Console.WriteLine("Administrator found: " + admin.AdminID + " " + admin.Account + " (" + admin.Name + ")");

            const int channelID = 1;
            var types = new BLL.Types();
            int news = types.Insert(new Model.Types { TypeName = "News", ChannelID = channelID });
            types.Insert(new Model.Types { TypeName = "Company", FatherID = news, ChannelID = channelID });
            types.Insert(new Model.Types { TypeName = "Products", ChannelID = channelID });
            new BLL.Articles().Insert(new Model.Articles { Title = "Welcome", TypeID = news, Published = DateTime.Now, ChannelID = channelID });

            Console.WriteLine("Articles:");
            // A count of 0 lists every matching row, and TypeName is asked for by name alongside
            // the article's own columns.
            foreach (DataRow row in new BLL.Articles().GetDataTable(0, "ArticleID, Title, TypeName", "ChannelID=" + channelID, null).Rows)
                Console.WriteLine("  " + row["ArticleID"] + " " + row["Title"] + " [" + row["TypeName"] + "]");

            Console.WriteLine("Types:");
            // TreeBind is given the channel and 0; the rows are printed in the order it returns
            // them.
            foreach (DataRow row in new General.Trees().TreeBind(channelID, 0).Rows)
                Console.WriteLine("  " + row["TypeName"]);
        }
    }
}
