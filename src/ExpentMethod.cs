using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// 扩展类
    /// </summary>
    public static class ExpentMethod
    {
        /// <summary>
        ///  向 TextBox 控件追加字符串并换行(这也不行，必须先设置Control.CheckForIllegalCrossThreadCalls = false;才行)
        /// </summary>
        /// <param name="txtbox"></param>
        /// <param name="text"></param>
        public static void AppendTxt(this TextBoxBase txtbox, string text)
        {
            // Turns the cross-thread check off for every control in the process, so non-UI threads
            // can append without an exception.
            Control.CheckForIllegalCrossThreadCalls = false;
            txtbox.AppendText(text + "\r\n");
        }
    }

}
