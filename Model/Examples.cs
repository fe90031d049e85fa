/*
 * Holds one example entry as plain data: its ID, title, category ID, content, large and small
 * image paths, post time and channel ID. Each field is read and written through a property that
 * does no checks or conversion.
 */
using System;
namespace Model
{
	/// <summary>
	/// 实体类T_Examples 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Examples
	{
		#region Model
		/// <summary>
		/// Until set, the ints read 0, the strings read null and postTime reads DateTime.MinValue.
		/// </summary>
		private int exampleID;
		private string title;
		private int typeID;
		private string content;
		private string largeImg;
		private string smallImg;
		private DateTime postTime;
		private int channelID;

        /// <summary>
        /// 案例ID
        /// </summary>
        public int ExampleID
        {
            get { return exampleID; }
            set { exampleID = value; }
        }
        /// <summary>
        /// 栏目ID
        /// </summary>
        public int TypeID
        {
            get { return typeID; }
            set { typeID = value; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            // Content and both image paths are returned exactly as stored, so callers must handle
            // null themselves.
            get { return content; }
            set { content = value; }
        }
        /// <summary>
        /// 大图
        /// </summary>
        public string LargeImg
        {
            get { return largeImg; }
            set { largeImg = value; }
        }
        /// <summary>
        /// 小图
        /// </summary>
        public string SmallImg
        {
            get { return smallImg; }
            set { smallImg = value; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime PostTime
        {
            // An unset PostTime reads as DateTime.MinValue, not the current time.
            get { return postTime; }
            set { postTime = value; }
        }
        /// <summary>
        /// 模型ID
        /// </summary>
        public int ChannelID
        {
            // TypeID and ChannelID are plain ints that are never range-checked.
            get { return channelID; }
            set { channelID = value; }
        }
		#endregion Model
	}
}
