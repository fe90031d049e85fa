using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace DAL
{
    /// <summary>
    /// Data access for news articles: writes go to the Articles table, reads come from the
    /// Articles_V view, which also supplies TypeName.
    /// </summary>
    public class Articles : DBHelper
    {
        #region 构造函数
        public Articles()
        { }
        #endregion

        #region 基本应用方法

        #region 获取最大ID
        public int GetMaxID()
        {
            return GetMaxID("ArticleID", "Articles");
        }
        #endregion

        #region 插入数据

        /// <summary>
        /// Returns the new ArticleID when a row is written, otherwise the affected-row count (0),
        /// so callers cannot tell a failed insert from ID 0.
        /// </summary>
        public int Insert(Model.Articles model)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append("insert into Articles(");
            SQLCommand.Append("ArticleID ,Title ,TypeID ,Pic ,Brief ,Content ,Editor ,Source ,Published ,Hits ,Sort ,Commend ,ChannelID ");
            SQLCommand.Append(")values(");
            SQLCommand.Append("@ArticleID,@Title,@TypeID,@Pic,@Brief,@Content,@Editor,@Source,@Published,@Hits,@Sort,@Commend,@ChannelID ");
            SQLCommand.Append(")");

            // The ID is taken from GetMaxID just before the insert, so two inserts running at once
            // can receive the same ID.
            model.ArticleID = GetMaxID();
            // Null strings are replaced with empty strings so that no null goes into the text
            // columns, which GetModel later reads with GetString.
            if (model.Title == null)
                model.Title = "";
            if (model.Pic == null)
                model.Pic = "";
            if (model.Brief == null)
                model.Brief = "";
            if (model.Content == null)
                model.Content = "";
            if (model.Editor == null)
                model.Editor = "";
            if (model.Source == null)
                model.Source = "";

            int iResult;

            iResult = ExecQuery(SQLCommand.ToString(), GetInsertParams(model));

            if (iResult > 0)
                iResult = model.ArticleID;

            return iResult;
        }
        /// <summary>
        /// OleDb binds parameters by position, not by name, so this order must match the column
        /// list in Insert.
        /// </summary>
        public OleDbParameter[] GetInsertParams(Model.Articles model)
        {
            OleDbParameter[] parms ={
									new OleDbParameter(PRM_ArticleID,model.ArticleID),//记录ID
									new OleDbParameter(PRM_Title,model.Title),//标题
									new OleDbParameter(PRM_TypeID,model.TypeID),//类别
									new OleDbParameter(PRM_Pic,model.Pic),//图片
									new OleDbParameter(PRM_Brief,model.Brief),//简述
									new OleDbParameter(PRM_Content,model.Content),//新闻
									new OleDbParameter(PRM_Editor,model.Editor),//编辑
									new OleDbParameter(PRM_Source,model.Source),//来源
									new OleDbParameter(PRM_Published,Convert.ToDateTime(model.Published.ToString())),//添加时间
									new OleDbParameter(PRM_Hits,model.Hits),//点击
									new OleDbParameter(PRM_Sort,model.Sort),//排序
									new OleDbParameter(PRM_Commend,model.Commend),//推荐新闻
									new OleDbParameter(PRM_ChannelID,model.ChannelID)//频道ID
								};


            return parms;
        }

        #endregion

        #region 删除数据

        public int Delete(int intArticleID)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append("delete from Articles where ArticleID=@ArticleID");
            return ExecQuery(SQLCommand.ToString(), GetIDParams(intArticleID));
        }
        #endregion

        #region 返回单个实体
        /// <summary>
        /// Column ordinals here follow the column order of Articles_V. If the view changes, these
        /// reads break. An unknown ID returns an empty model with ArticleID 0.
        /// </summary>
        public Model.Articles GetModel(int intArticleID)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append("select * from Articles_V where ArticleID=@ArticleID");

            Model.Articles model = new Model.Articles();
            OleDbDataReader reader = ExecReader(SQLCommand.ToString(), GetIDParams(intArticleID));
            if (reader.Read())
            {
                model.ArticleID = reader.GetInt32(0);
                model.Title = reader.GetString(1);
                model.TypeID = reader.GetInt32(2);
                model.Pic = reader.GetString(3);
                model.Brief = reader.GetString(4);
                model.Content = reader.GetString(5);
                model.Editor = reader.GetString(6);
                model.Source = reader.GetString(7);
                model.Published = reader.GetDateTime(8);
                model.Hits = reader.GetInt32(9);
                model.Sort = reader.GetInt32(10);
                // Commend is read as a byte, so the column must hold a one-byte value.
                model.Commend = reader.GetByte(11);
                model.ChannelID = reader.GetInt32(12);
                // TypeName is read by name rather than by position, and it is trimmed.
                model.TypeName = reader["TypeName"].ToString().Trim();
            }
            reader.Close();

            return model;
        }
        #endregion

        #region 更新数据

        public int Update(Model.Articles model)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append(" update Articles set ");
            SQLCommand.Append(" Title=@Title ,TypeID=@TypeID ,Pic=@Pic ,Brief=@Brief ,Content=@Content ,Editor=@Editor ,");
            SQLCommand.Append(" Source=@Source ,Published=@Published ,Hits=@Hits ,Sort=@Sort ,Commend=@Commend ,ChannelID=@ChannelID ");
            SQLCommand.Append(" where ArticleID=@ArticleID ");

            return ExecQuery(SQLCommand.ToString(), GetUpdateParams(model));
        }
        /// <summary>
        /// ArticleID comes last because it fills the WHERE placeholder, which comes after the SET
        /// list. Positional binding depends on this order.
        /// </summary>
        public OleDbParameter[] GetUpdateParams(Model.Articles model)
        {
            OleDbParameter[] parms ={
									new OleDbParameter(PRM_Title,model.Title),//标题
									new OleDbParameter(PRM_TypeID,model.TypeID),//类别
									new OleDbParameter(PRM_Pic,model.Pic),//图片
									new OleDbParameter(PRM_Brief,model.Brief),//简述
									new OleDbParameter(PRM_Content,model.Content),//新闻
									new OleDbParameter(PRM_Editor,model.Editor),//编辑
									new OleDbParameter(PRM_Source,model.Source),//来源
									new OleDbParameter(PRM_Published,Convert.ToDateTime(model.Published.ToString())),//添加时间
									new OleDbParameter(PRM_Hits,model.Hits),//点击
									new OleDbParameter(PRM_Sort,model.Sort),//排序
									new OleDbParameter(PRM_Commend,model.Commend),//推荐新闻
									new OleDbParameter(PRM_ChannelID,model.ChannelID),//频道ID
									new OleDbParameter(PRM_ArticleID,model.ArticleID)//记录ID
								};

            return parms;
        }
        #endregion

        #region  获取记录集
        /// <summary>
        /// 获取记录集
        /// </summary>
        public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // A null or blank order falls back to newest first, with ArticleID breaking ties
            // between equal Published values.
            if (StrOrder == null || StrOrder.Trim() == "")
                StrOrder = " Published desc,ArticleID desc ";
            return GetDataReader(intCount, StrFieldName, " Articles_V ", StrWhere, StrOrder);
        }
        /// <summary>
        /// 获取记录集
        /// </summary>
        public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            if (StrOrder == null || StrOrder.Trim() == "")
                StrOrder = " Published desc,ArticleID desc ";
            return GetDataSet(intCount, StrFieldName, " Articles_V ", StrWhere, StrOrder).Tables[0];
        }
        #endregion

        #region OleDbParameter[] GetIDParams(int intArticleID)
        /// <summary>
        /// Only the ID parameter; it is shared by Delete and GetModel.
        /// </summary>
        public OleDbParameter[] GetIDParams(int intArticleID)
        {
            Int32 val = intArticleID;
            OleDbParameter[] parms ={
									new OleDbParameter(PRM_ArticleID,val)
								};

            return parms;
        }
        #endregion

        #region 变量定义

        private const string PRM_ArticleID = "@ArticleID";
        private const string PRM_Title = "@Title";
        private const string PRM_TypeID = "@TypeID";
        private const string PRM_Pic = "@Pic";
        private const string PRM_Brief = "@Brief";
        private const string PRM_Content = "@Content";
        private const string PRM_Editor = "@Editor";
        private const string PRM_Source = "@Source";
        private const string PRM_Published = "@Published";
        private const string PRM_Hits = "@Hits";
        private const string PRM_Sort = "@Sort";
        private const string PRM_Commend = "@Commend";
        private const string PRM_ChannelID = "@ChannelID";
        #endregion

        #endregion
    }
}
