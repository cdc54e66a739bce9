using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// 扩展类
    /// </summary>
    public static class ExpentMethod
    {
        /// <summary>
        ///  向 TextBox 控件追加字符串并换行(在控件的 UI 线程上追加，任何线程都可调用)
        /// </summary>
        /// <param name="txtbox"></param>
        /// <param name="text"></param>
        public static void AppendTxt(this TextBoxBase txtbox, string text)
        {
            // A non-UI thread hands the append to the control's own thread and waits for it.
            if (txtbox.InvokeRequired)
            {
                txtbox.Invoke(new MethodInvoker(() => AppendTxt(txtbox, text)));
                return;
            }
            txtbox.AppendText(text + "\r\n");
        }
    }

}
