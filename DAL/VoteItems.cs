/*
 * Manages VoteItems rows, each an item text and an optional image URL tied to a vote by VoteID, as
 * Model.VoteItems objects through DBHelper's OleDb helpers. Insert draws ItemID from GetMaxID,
 * turns a null ImgURL into an empty string and returns the new key. DeleteByVoteID removes every
 * item of one vote at once, while the other methods target a single ItemID. Each parameter array
 * follows its placeholder order, since OleDb binds parameters by position.
 */
using System;
using System.Text;
using System.Data.OleDb; 


namespace DAL
{
	/// <summary>
	/// 数据访问类：VoteItems。
	/// </summary>
	public class VoteItems:DBHelper
	{
        private const string PRM_ItemID = "@ItemID";
        private const string PRM_ItemText = "@ItemText";
        private const string PRM_VoteID = "@VoteID";
        private const string PRM_ImgURL = "@ImgURL";
		public VoteItems()
		{
		}

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Passes the key column and the table to the base helper; the result becomes the
            // inserted ItemID.
            return base.GetMaxID("ItemID", "VoteItems");
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.VoteItems model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into VoteItems(");
            strSql.Append("ItemID, ItemText, VoteID, ImgURL");
            strSql.Append(") values (");
            strSql.Append("@ItemID, @ItemText, @VoteID, @ImgURL");
            strSql.Append(")");

            // The key is set first so GetInsertParams sends it. ItemText is passed as given, while
            // a null ImgURL becomes an empty string.
            model.ItemID = GetMaxID();
            model.ImgURL = model.ImgURL ?? "";
            // A positive base result is swapped for the new ItemID, for example 9. Otherwise the
            // base value is returned.
            int flag=base.ExecQuery(strSql.ToString(), GetInsertParams(model));
            if (flag > 0)
                flag = model.ItemID;
            return flag;
        }

        public OleDbParameter[] GetInsertParams(Model.VoteItems model)
        {
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_ItemID,model.ItemID),
					new OleDbParameter(PRM_ItemText, model.ItemText),
					new OleDbParameter(PRM_VoteID,model.VoteID),
                    new OleDbParameter(PRM_ImgURL, model.ImgURL)
					};

            return parameters;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int intVoteItemID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from VoteItems where ItemID=@ItemID");

            // Removes the single item with that ItemID and returns the base result.
            return base.ExecQuery(strSql.ToString(), GetIDParams(intVoteItemID));
        }
        public int DeleteByVoteID(int voteID)
        {
            // Deletes every item of the given vote and returns the base result; a vote with no
            // items deletes nothing.
            string strSql =  "delete from VoteItems where VoteID=@VoteID";
            OleDbParameter[] parameters = {
                 new OleDbParameter(PRM_VoteID,  voteID)
            };

            return ExecQuery(strSql, parameters);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.VoteItems GetModel(int intVoteItemID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from VoteItems where ItemID=@ItemID");

            Model.VoteItems model = new Model.VoteItems();
            OleDbDataReader odr = base.ExecReader(strSql.ToString(), GetIDParams(intVoteItemID));
            try
            {
                // Only the first row is read. If none matches, the default model is returned.
                if (odr.Read())
                {
                    // The int casts throw on DBNull, while the text columns become empty strings
                    // through ToString.
                    model.ItemID = (int)odr["ItemID"];
                    model.ItemText = odr["ItemText"].ToString().Trim();
                    model.VoteID = (int)odr["VoteID"];
                    model.ImgURL = odr["ImgURL"].ToString().Trim();
                }
            }
            finally
            {
                // Runs even if a cast throws.
                odr.Close();
            }
            return model;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(Model.VoteItems model)
        {
            StringBuilder strSql = new StringBuilder();
            // Rewrites ItemText, VoteID and ImgURL. Insert's empty-string default for ImgURL does
            // not apply here, so the model's value is passed as it stands.
            strSql.Append("update VoteItems set ItemText=@ItemText, VoteID=@VoteID, ImgURL=@ImgURL where ItemID=@ItemID");

            return base.ExecQuery(strSql.ToString(), GetUpdateParams(model));
        }

        public OleDbParameter[] GetUpdateParams(Model.VoteItems model)
        {
            // ItemID comes last in both the SQL text and this array because it is the WHERE
            // placeholder.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_ItemText, model.ItemText),
					new OleDbParameter(PRM_VoteID,model.VoteID),
                    new OleDbParameter(PRM_ImgURL, model.ImgURL),
					new OleDbParameter(PRM_ItemID, model.ItemID)
					};
            return parameters;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Uses the VoteItems table; the returned reader is handed to the caller to close.
            return base.GetDataReader(intCount, StrFieldName, "VoteItems", StrWhere, StrOrder);
        }
        public System.Data.DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Returns the first table of the DataSet from the base call.
            return GetDataSet(intCount, StrFieldName, "VoteItems", StrWhere, StrOrder).Tables[0];
        }

        public OleDbParameter[] GetIDParams(int intVoteItemID)
        {
            // Key parameter shared by Delete and GetModel.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_ItemID,intVoteItemID )
                                       };
            return parameters;
        }

	}
}
