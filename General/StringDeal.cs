/*
 * Shortens text to a set length, adding a suffix chosen by a type byte.
 */
namespace General
{
    public class StringDeal
    {
        //截取字符串
        public string CutString(string str, int intLength, byte bType)
        {
            // Text not longer than intLength is returned unchanged; otherwise type 1 adds three
            // dots, 2 adds six and any other value adds none, e.g. abcdef, 3 and type 1 give
            // abc...
            if (str.Length > intLength)
            {
                switch (bType)
                {
                    case 1:
                        str = str.Substring(0, intLength) + "...";
                        break;
                    case 2:
                        str = str.Substring(0, intLength) + "......";
                        break;
                    default:
                        str = str.Substring(0, intLength);
                        break;
                }
            }
            return str;
        }
        

    }
}
