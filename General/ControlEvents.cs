/*
 * Offers one public method that accepts a data control object, a name string and a byte.
 */
namespace General
{
    public class ControlEvents
    {
        //控件函数
        public void DataControlCB(object objDataControl, string cbName, byte bteType)
        {
        }
    }
}
