using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace DAL
{
    /// <summary>
    /// Data access for job applications: writes go to Applys, reads come from the Applys_V view,
    /// which adds JobName.
    /// </summary>
    public class Applys : DBHelper
    {
        #region 构造函数
        public Applys()
        { }
        #endregion

        #region 基本应用方法

        #region 获取最大ID
        public int GetMaxID()
        {
            return GetMaxID("ApplyID", "Applys");
        }
        #endregion

        #region 插入数据
        /// <summary>
        /// Returns the new ApplyID on success, otherwise the affected-row count. The ID comes from
        /// GetMaxID, so concurrent inserts can collide.
        /// </summary>
        public int Insert(Model.Applys model)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append("insert into Applys(");
            // View is bracketed in both the column list and the SET clause, so that it is always
            // read as a column name.
            SQLCommand.Append("[ApplyID],[JobID],[Name],[Sex],[Height],[Birth],[Tel],[Adress],[Email],[Marriage],[Professional],[Graduate],[GraduateDate],");
            SQLCommand.Append("[Employment],[OfficeDate],[EduExperience],[Skills],[WorkExperience],[PayRequest],[Profile],[View],[ApplyTime],[ChannelID]");
            SQLCommand.Append(") values(");
            SQLCommand.Append("@ApplyID ,@JobID ,@Name ,@Sex ,@Height ,@Birth ,@Tel ,@Adress ,@Email ,@Marriage ,@Professional ,@Graduate ,@GraduateDate ,");
            SQLCommand.Append("@Employment ,@OfficeDate ,@EduExperience ,@Skills ,@WorkExperience ,@PayRequest ,@Profile ,@View ,@ApplyTime ,@ChannelID ");
            SQLCommand.Append(")");

            model.ApplyID = GetMaxID();
            // Only the string fields are defaulted. Date and numeric fields are sent exactly as
            // they are on the model.
            model.Name = model.Name ?? string.Empty;
            model.Tel = model.Tel ?? string.Empty;
            model.Adress = model.Adress ?? string.Empty;
            model.Email = model.Email ?? string.Empty;
            model.Professional = model.Professional ?? string.Empty;
            model.Graduate = model.Graduate ?? string.Empty;
            model.EduExperience = model.EduExperience ?? string.Empty;
            model.Skills = model.Skills ?? string.Empty;
            model.WorkExperience = model.WorkExperience ?? string.Empty;
            model.PayRequest = model.PayRequest ?? string.Empty;
            model.Profile = model.Profile ?? string.Empty;

            int iResult;

            iResult = ExecQuery(SQLCommand.ToString(), GetInsertParams(model));

            if (iResult > 0)
                iResult = model.ApplyID;

            return iResult;
        }

        /// <summary>
        /// Order must match the Insert column list, because OleDb binds by position.
        /// </summary>
        public OleDbParameter[] GetInsertParams(Model.Applys model)
        {
            OleDbParameter[] parms ={
									new OleDbParameter(PRM_ApplyID,model.ApplyID),//记录ID
									new OleDbParameter(PRM_JobID,model.JobID),//职位ID
									new OleDbParameter(PRM_Name,model.Name),//姓名
									new OleDbParameter(PRM_Sex,model.Sex),//性别
									new OleDbParameter(PRM_Height,model.Height),//身高
									new OleDbParameter(PRM_Birth,model.Birth),//出生年月
									new OleDbParameter(PRM_Tel,model.Tel),//电话
									new OleDbParameter(PRM_Adress,model.Adress),//通讯地址
									new OleDbParameter(PRM_Email,model.Email),//电子邮件
                                   	new OleDbParameter(PRM_Marriage,model.Marriage),//婚姻状况
									new OleDbParameter(PRM_Professional,model.Professional),//专业
									new OleDbParameter(PRM_Graduate,model.Graduate),//毕业学校
									new OleDbParameter(PRM_GraduateDate,model.GraduateDate),//毕业年月
									new OleDbParameter(PRM_Employment,model.Employment),//是否在职
									new OleDbParameter(PRM_OfficeDate,model.OfficeDate),//入职时间
									new OleDbParameter(PRM_EduExperience,model.EduExperience),//教育经历
									new OleDbParameter(PRM_Skills,model.Skills),//计算机水平
									new OleDbParameter(PRM_WorkExperience,model.WorkExperience),//工作经历
									new OleDbParameter(PRM_PayRequest,model.PayRequest),//薪资要求
									new OleDbParameter(PRM_Profile,model.Profile),//其他想说的话

                                    new OleDbParameter(PRM_View,model.View),//是否预览
									new OleDbParameter(PRM_ApplyTime,model.ApplyTime),//发布时间
									new OleDbParameter(PRM_ChannelID,model.ChannelID)//频道ID
								};
            return parms;
        }
        #endregion

        #region 删除数据

        public int Delete(int intApplyID)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append("delete from Applys where ApplyID=@ApplyID");
            return ExecQuery(SQLCommand.ToString(), GetIDParams(intApplyID));
        }
        #endregion

        #region 返回单个实体
        /// <summary>
        /// Ordinals 0 to 22 must follow the column order of Applys_V. No null check is made except
        /// on JobName, so a null in any other column throws. A missing row returns an empty model.
        /// </summary>
        public Model.Applys GetModel(int intApplyID)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append("select * from Applys_V where ApplyID=@ApplyID");

            Model.Applys model = new Model.Applys();
            OleDbDataReader reader = ExecReader(SQLCommand.ToString(), GetIDParams(intApplyID));
            if (reader.Read())
            {
                model.ApplyID = reader.GetInt32(0);
                model.JobID = reader.GetInt32(1);
                model.Name = reader.GetString(2);
                model.Sex = reader.GetBoolean(3);
                // Height and Marriage are read as single bytes, so their values must fit 0 to 255.
                model.Height = reader.GetByte(4);
                model.Birth = reader.GetDateTime(5);
                model.Tel = reader.GetString(6);
                model.Adress = reader.GetString(7);
                model.Email = reader.GetString(8);
                model.Marriage = reader.GetByte(9);
                model.Professional = reader.GetString(10);
                model.Graduate = reader.GetString(11);
                model.GraduateDate = reader.GetDateTime(12);
                model.Employment = reader.GetByte(13);
                model.OfficeDate = reader.GetDateTime(14);
                model.EduExperience = reader.GetString(15);
                model.Skills = reader.GetString(16);
                model.WorkExperience = reader.GetString(17);
                model.PayRequest = reader.GetString(18);
                model.Profile = reader.GetString(19);
                model.View = reader.GetBoolean(20);
                model.ApplyTime = reader.GetDateTime(21);
                model.ChannelID = reader.GetInt32(22);
                // JobName can be null when the view finds no matching job, so it falls back to an
                // empty string.
                model.JobName = reader.IsDBNull(23) ? "" : reader.GetString(23);
            }
            reader.Close();

            return model;
        }
        #endregion

        #region 更新数据

        public int Update(Model.Applys model)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append(" update Applys set ");
            SQLCommand.Append(" JobID=@JobID, Name=@Name, Sex=@Sex, Height=@Height, Birth=@Birth, Tel=@Tel, Adress=@Adress, Email=@Email, Marriage=@Marriage, Professional=@Professional, Graduate=@Graduate, GraduateDate=@GraduateDate,");
            SQLCommand.Append(" Employment=@Employment, OfficeDate=@OfficeDate, EduExperience=@EduExperience, Skills=@Skills, WorkExperience=@WorkExperience, PayRequest=@PayRequest, Profile=@Profile, [View]=@View, ApplyTime=@ApplyTime, ChannelID=@ChannelID");
            SQLCommand.Append(" where ApplyID=@ApplyID ");

            return ExecQuery(SQLCommand.ToString(), GetUpdateParams(model));
        }

        /// <summary>
        /// Only sets the viewed flag. It never clears the flag, and the other fields are left
        /// untouched.
        /// </summary>
        public int UpdateView(int intApplyID)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append(" update Applys set [View]=True where ApplyID=@ApplyID ");

            return ExecQuery(SQLCommand.ToString(), GetIDParams(intApplyID));
        }

        /// <summary>
        /// ApplyID goes last to fill the WHERE placeholder. The order must track the SET clause.
        /// </summary>
        public OleDbParameter[] GetUpdateParams(Model.Applys model)
        {
            OleDbParameter[] parms ={
									new OleDbParameter(PRM_JobID,model.JobID),//职位ID
									new OleDbParameter(PRM_Name,model.Name),//姓名
									new OleDbParameter(PRM_Sex,model.Sex),//性别
									new OleDbParameter(PRM_Height,model.Height),//身高
									new OleDbParameter(PRM_Birth,model.Birth),//出生年月
									new OleDbParameter(PRM_Tel,model.Tel),//电话
									new OleDbParameter(PRM_Adress,model.Adress),//通讯地址
									new OleDbParameter(PRM_Email,model.Email),//电子邮件
                                   	new OleDbParameter(PRM_Marriage,model.Marriage),//婚姻状况
									new OleDbParameter(PRM_Professional,model.Professional),//专业
									new OleDbParameter(PRM_Graduate,model.Graduate),//毕业学校
									new OleDbParameter(PRM_GraduateDate,model.GraduateDate),//毕业年月
									new OleDbParameter(PRM_Employment,model.Employment),//是否在职
									new OleDbParameter(PRM_OfficeDate,model.OfficeDate),//入职时间
									new OleDbParameter(PRM_EduExperience,model.EduExperience),//教育经历
									new OleDbParameter(PRM_Skills,model.Skills),//计算机水平
									new OleDbParameter(PRM_WorkExperience,model.WorkExperience),//工作经历
									new OleDbParameter(PRM_PayRequest,model.PayRequest),//薪资要求
									new OleDbParameter(PRM_Profile,model.Profile),//其他想说的话

                                    new OleDbParameter(PRM_View,model.View),//是否预览
									new OleDbParameter(PRM_ApplyTime,model.ApplyTime),//发布时间
									new OleDbParameter(PRM_ChannelID,model.ChannelID),//频道ID

									new OleDbParameter(PRM_ApplyID,model.ApplyID)//记录ID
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
            // Only null falls back to the default order. An empty or blank string is passed
            // through as it is, unlike in Articles.
            StrOrder = StrOrder ?? " ApplyTime desc,ApplyID desc ";
            return GetDataReader(intCount, StrFieldName, " Applys_V ", StrWhere, StrOrder);
        }
        /// <summary>
        /// 获取记录集
        /// </summary>
        public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            StrOrder = StrOrder ?? " ApplyTime desc, ApplyID desc ";
            return GetDataSet(intCount, StrFieldName, " Applys_V ", StrWhere, StrOrder).Tables[0];
        }
        #endregion


        #region OleDbParameter[] GetIDParams(int intApplyID)
        public OleDbParameter[] GetIDParams(int intApplyID)
        {
            Int32 val = intApplyID;
            OleDbParameter[] parms ={
									new OleDbParameter(PRM_ApplyID,val)
								};

            return parms;
        }
        #endregion

        #region 变量定义

        private const string PRM_ApplyID = "@ApplyID";
        private const string PRM_JobID = "@JobID";
        private const string PRM_Name = "@Name";
        private const string PRM_Sex = "@Sex";
        private const string PRM_Height = "@Height";
        private const string PRM_Birth = "@Birth";
        private const string PRM_Tel = "@Tel";
        private const string PRM_Adress = "@Adress";
        private const string PRM_Email = "@Email";
        private const string PRM_Marriage = "@Marriage";
        private const string PRM_Professional = "@Professional";
        private const string PRM_Graduate = "@Graduate";
        private const string PRM_GraduateDate = "@GraduateDate";
        private const string PRM_Employment = "@Employment";
        private const string PRM_OfficeDate = "@OfficeDate";
        private const string PRM_EduExperience = "@EduExperience";
        private const string PRM_Skills = "@Skills";
        private const string PRM_WorkExperience = "@WorkExperience";
        private const string PRM_PayRequest = "@PayRequest";
        private const string PRM_Profile = "@Profile";
        private const string PRM_View = "@View";
        private const string PRM_ApplyTime = "@ApplyTime";
        private const string PRM_ChannelID = "@ChannelID";
        #endregion

        #endregion
    }
}
