/*
 * Generates a random verification code and draws it as a noisy JPEG that is written straight into
 * a page's response. CreateCheckCode builds the string from a fixed alphabet. The caller then
 * passes that string to CreateCheckCodeImg, which sizes the bitmap from its length, draws lines,
 * text, dots and a border, and replaces the page output with the image bytes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
namespace General
{
    public class CheckCode
    {
        /// <summary>
        /// Fixed upper bound of 10 for a code length; CreateCheckCode accepts any length, so
        /// callers enforce this themselves.
        /// </summary>
        public int MaxLength
        {
            get { return 10; }
        }

        public int MinLength
        {
            get { return 1; }
        }

        /// <summary>
        /// 生成验证码字符
        /// </summary>
        /// <param name="length">验证码长度</param>
        /// <returns></returns>
        public String CreateCheckCode(int length)
        {
            String charStr = "0,2,3,4,5,6,7,8,9,A,B,C,D,E,F,G,H,J,K,L,M,N,P,Q,R,S,T,U,V,W,X,Y,Z";
            String[] charArr = charStr.Split(',');
            String checkCode = "";
            int tmpNum = -1;
            Random random = new Random();
            // Runs length times, so a length of zero or less returns an empty string.
            for (int i = 1; i < length + 1; i++)
            {
                if (tmpNum != -1)
                {
                    // After the first character, reseeds from the loop index, the previous pick
                    // and the current ticks; the product wraps silently on overflow.
                    random = new Random(i * tmpNum * (int)DateTime.Now.Ticks);
                }
                int num = random.Next(charArr.Length);
                // Redraws until the pick differs from the previous one, so no two adjacent
                // characters match, e.g. "AA" never appears.
                while (tmpNum != -1 && tmpNum == num) { num = random.Next(charArr.Length); }
                tmpNum = num;
                checkCode += charArr[num];
            }
            return checkCode;
        }

        public void CreateCheckCodeImg(System.Web.UI.Page containsPage,string validateNum)
        {
            // Width is ceil(length × 13.5) at a fixed height of 20, e.g. 4 characters gives 54 px;
            // an empty string gives width 0, which Bitmap rejects.
            Bitmap _image = new Bitmap((int)Math.Ceiling((validateNum.Length * 13.5)), 20);
            Graphics graph = Graphics.FromImage(_image);
            try
            {
                Random random = new Random();
                //清空图片背景色 
                graph.Clear(Color.White);
                //随机画背景线
                for (int i = 0; i < 20; i++)
                {
                    int x = random.Next(_image.Width);
                    int x2 = random.Next(_image.Width);
                    int y = random.Next(_image.Height);
                    int y2 = random.Next(_image.Height);
                    using (Pen pen = new Pen(Color.Silver)) graph.DrawLine(pen, x, y, x2, y2);
                }

                Font font = new Font("Arial", 12, (FontStyle.Bold | FontStyle.Italic));

                LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, _image.Width, _image.Height), Color.Blue, Color.DarkRed, 1.2f, true);
                graph.DrawString(validateNum, font, brush, 3, 2);
                font.Dispose();
                brush.Dispose();

                //画噪点
                for (int i = 0; i < 50; i++)
                {
                    int x = random.Next(_image.Width);
                    int y = random.Next(_image.Height);
                    // Next() is non-negative, so the packed ARGB value has an alpha of at most
                    // 127.
                    _image.SetPixel(x, y, Color.FromArgb(random.Next()));
                }

                //画图片的边框线
                using (Pen pen = new Pen(Color.Silver)) graph.DrawRectangle(pen, 0, 0, _image.Width - 1, _image.Height - 1);

                //保存图片数据
                MemoryStream stream = new MemoryStream();
                _image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);

                //输出图片流
                containsPage.Response.Clear();
                containsPage.Response.ContentType = "image/jpeg";
                containsPage.Response.BinaryWrite(stream.ToArray());
            }
            finally
            {
                // Releases the GDI+ objects even when drawing or saving throws.
                graph.Dispose();
                _image.Dispose();
            }
        }

        /// <summary>
        /// 据验证码长度计算图片宽度
        /// </summary>
        /// <param name="validateNumLength">验证码长度</param>
        /// <returns></returns>
        public static int GetImageWidth(int validateNumLength)
        {
            return validateNumLength * 13;
        }
        /// <summary>
        /// 图片高度
        /// </summary>
        /// <returns></returns>
        public static double GetImageHeight()
        {
            return 21;
        }
    }


}
