/*
 * Stores and reads articles in the Articles table through the OleDb helpers inherited from
 * DBHelper. Insert takes a key from GetMaxID, replaces null strings and binds GetInsertParams.
 * Update binds GetUpdateParams with ArticleID last for its WHERE clause. GetModel and the two list
 * methods read the Articles_V view, which adds TypeName. OleDb binds placeholders by position, so
 * each parameter array follows the order of its SQL.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Data;

namespace DAL
{
    /// <summary>
    /// Supplies the table-specific SQL and parameters. Execution, key lookup and list queries come
    /// from DBHelper.
    /// </summary>
    public class Articles : DBHelper
    {
        /// <summary>
        /// 参数变量
        /// </summary>
        private const string PRM_ArticleID = "@ArticleID";
        /// <summary>
        /// Placeholder names for the parameter arrays. Since binding is positional, the array order
        /// decides which value fills which placeholder, not these names.
        /// </summary>
        private const string PRM_Title = "@Title";
        private const string PRM_TitleColor = "@TitleColor";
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
        #region 构造函数
        public Articles()
        {
        }
        #endregion
        #region 基本方法

        /// <summary>
        /// 获取最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Passes the key column and table name to the inherited overload. Insert stores the
            // result as the new row's ArticleID.
            return GetMaxID("ArticleID", "Articles");
        }


        /// <summary>
        /// 增加
        /// </summary>
        public int Insert(Model.Articles model)
        {
            StringBuilder StrSql=new StringBuilder();
            StrSql.Append("insert into Articles(");			
            // The 14 columns and 14 placeholders are listed in the same order as GetInsertParams,
            // which they must keep.
            StrSql.Append("ArticleID ,Title ,TitleColor ,TypeID ,Pic ,Brief ,Content ,Editor ,Source ,Published ,Hits ,Sort ,Commend ,ChannelID ");
            StrSql.Append(")values(");			
            StrSql.Append("@ArticleID,@Title,@TitleColor,@TypeID,@Pic,@Brief,@Content,@Editor,@Source,@Published,@Hits,@Sort,@Commend,@ChannelID ");
            StrSql.Append(")");
            // The key is written into the caller's model before the insert, so the object passed
            // in keeps the ArticleID that was sent.
            model.ArticleID = GetMaxID();
            // The seven text fields are blanked if null. TypeID, Published and the numeric fields
            // are sent as they are.
            model.Title = model.Title ?? "";
            model.TitleColor = model.TitleColor ?? "";
            model.Pic = model.Pic ?? "";
            model.Brief = model.Brief ?? "";
            model.Content = model.Content ?? "";
            model.Editor = model.Editor ?? "";
            model.Source = model.Source ?? "";
            
        // A positive row count is replaced by the new key. For example, one row inserted as
        // ArticleID 12 returns 12, while 0 is returned as is.
        int rows = ExecQuery(StrSql.ToString(), GetInsertParams(model));
        if (rows > 0) rows = model.ArticleID;
        return rows;
        }

        /// <summary>
        /// 增加
        /// </summary>
        public OleDbParameter[] GetInsertParams(Model.Articles model)
        {
            // Published is turned into a string and parsed back, so the parameter keeps only what
            // the default DateTime format shows. Under the usual formats, 10:15:30.482 is sent as
            // 10:15:30.
            OleDbParameter[] parameters = {		
					new OleDbParameter(PRM_ArticleID,model.ArticleID),
					new OleDbParameter(PRM_Title,model.Title),
					new OleDbParameter(PRM_TitleColor,model.TitleColor),
					new OleDbParameter(PRM_TypeID,model.TypeID),
					new OleDbParameter(PRM_Pic,model.Pic),
					new OleDbParameter(PRM_Brief,model.Brief),
					new OleDbParameter(PRM_Content,model.Content),
					new OleDbParameter(PRM_Editor,model.Editor),
					new OleDbParameter(PRM_Source,model.Source),
					new OleDbParameter(PRM_Published,Convert.ToDateTime(model.Published.ToString())),
					new OleDbParameter(PRM_Hits,model.Hits),
					new OleDbParameter(PRM_Sort,model.Sort),
					new OleDbParameter(PRM_Commend,model.Commend),
					new OleDbParameter(PRM_ChannelID,model.ChannelID)};
            return parameters;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(int intArticleID)
        {
            StringBuilder StrSql=new StringBuilder();
            StrSql.Append("delete from Articles where ArticleID=@ArticleID");			
            // Removes the row with this ArticleID, binding its single placeholder through
            // GetIDParams.
            return ExecQuery(StrSql.ToString(),GetIDParams(intArticleID));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Articles GetModel(int intArticleID)
        {
            StringBuilder StrSql=new StringBuilder();			
            // Reads the Articles_V view, which carries TypeName in addition to the table's
            // columns.
            StrSql.Append("select * from Articles_V where ArticleID=@ArticleID");
            Model.Articles model=new Model.Articles();
            // The reader is closed in the finally block even if a getter throws.
            OleDbDataReader dr=ExecReader(StrSql.ToString(),GetIDParams(intArticleID));
            try
            {
                // If no row matches, the model comes back as constructed.
                if (dr.Read())
                {
                    // Ordinals 0 to 13 must match the view's column order. None of these columns
                    // is checked for DBNull, so a null makes its typed getter throw.
                    model.ArticleID             =dr.GetInt32(0);
                    model.Title                 =dr.GetString(1);
                    model.TitleColor            =dr.GetString(2);
                    model.TypeID                =dr.GetInt32(3);
                    model.Pic                   =dr.GetString(4);
                    model.Brief                 =dr.GetString(5);
                    model.Content               =dr.GetString(6);
                    model.Editor                =dr.GetString(7);
                    model.Source                =dr.GetString(8);
                    model.Published             =dr.GetDateTime(9);
                    model.Hits                  =dr.GetInt32(10);
                    model.Sort                  =dr.GetInt32(11);
                    model.Commend               =dr.GetByte(12);
                    model.ChannelID             =dr.GetInt32(13);
                    // TypeName is read by name, not by ordinal. A DBNull value turns into an empty
                    // string through ToString, and surrounding spaces are trimmed.
                    model.TypeName              =dr["TypeName"].ToString().Trim();
                }
            }
            finally
            {
                dr.Close();
            }
            return model;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        public int Update(Model.Articles model)
        {
            StringBuilder StrSql=new StringBuilder();
            StrSql.Append(" update Articles set ");			
            // ArticleID appears only in the WHERE clause, so an update cannot change a row's key.
            StrSql.Append(" Title=@Title ,TitleColor=@TitleColor ,TypeID=@TypeID ,Pic=@Pic ,Brief=@Brief ,Content=@Content ,Editor=@Editor ,");		
            StrSql.Append(" Source=@Source ,Published=@Published ,Hits=@Hits ,Sort=@Sort ,Commend=@Commend ,ChannelID=@ChannelID ");				
            StrSql.Append(" where ArticleID=@ArticleID ");
            // GetUpdateParams ends with ArticleID so that it binds to the WHERE placeholder, the
            // last one in this SQL.
            return ExecQuery(StrSql.ToString(),GetUpdateParams(model));
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        public OleDbParameter[] GetUpdateParams(Model.Articles model)
        {
            // Holds the insert values without the leading ArticleID, which is added last, and
            // converts Published the same way as GetInsertParams.
            OleDbParameter[] parameters = {			
					new OleDbParameter(PRM_Title,model.Title),
					new OleDbParameter(PRM_TitleColor,model.TitleColor),
					new OleDbParameter(PRM_TypeID,model.TypeID),
					new OleDbParameter(PRM_Pic,model.Pic),
					new OleDbParameter(PRM_Brief,model.Brief),
					new OleDbParameter(PRM_Content,model.Content),
					new OleDbParameter(PRM_Editor,model.Editor),
					new OleDbParameter(PRM_Source,model.Source),
					new OleDbParameter(PRM_Published,Convert.ToDateTime(model.Published.ToString())),
					new OleDbParameter(PRM_Hits,model.Hits),
					new OleDbParameter(PRM_Sort,model.Sort),
					new OleDbParameter(PRM_Commend,model.Commend),
					new OleDbParameter(PRM_ChannelID,model.ChannelID),
					new OleDbParameter(PRM_ArticleID,model.ArticleID)};
			return parameters;
        }




        /// <summary>
        /// 获得数据列表
        /// </summary>
        public OleDbDataReader GetDataReader(int intCount,string StrFieldName,string StrWhere,string StrOrder)
        {
            // Unlike the null-only check in the sibling classes, a null, empty or all-space order
            // falls back to newest Published first, with ArticleID breaking ties.
            if ((StrOrder == null) || (StrOrder.Trim() == "")) StrOrder = " Published desc,ArticleID desc ";
            // Lists come from the Articles_V view, so TypeName can be selected in StrFieldName.
            return GetDataReader(intCount,StrFieldName," Articles_V ",StrWhere,StrOrder);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            if ((StrOrder == null) || (StrOrder.Trim() == "")) StrOrder = " Published desc,ArticleID desc ";
            // Returns the first table of the DataSet built from the same view and with the same
            // default order.
            return GetDataSet(intCount,StrFieldName," Articles_V ",StrWhere,StrOrder).Tables[0];
        }

        /// <summary>
        /// 根据ID获取参数数组
        /// </summary>
        public OleDbParameter[] GetIDParams(int intArticleID)
        {
            // Serves Delete and GetModel, which each have ArticleID as their only placeholder.
            OleDbParameter[] parameters = {			
					new OleDbParameter(PRM_ArticleID,intArticleID)};
			return parameters;
        }
        #endregion














    }
}
