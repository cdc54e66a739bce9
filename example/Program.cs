/*
 * Shows a window; once it is visible, a background thread turns each input line into a message,
 * appends a summary to the box and echoes it to output.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Common;

namespace Example
{
    /// <summary>
    /// A host's part: decodes lines of wire text from standard input and shows each message in a window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var box = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            var form = new Form { Text = "Common example", Width = 480, Height = 200 };
            form.Controls.Add(box);
            // Reading starts only after the window is shown, and the thread is background so
            // closing the window ends the process even while ReadLine blocks.
            form.Shown += (sender, e) => new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    var msg = new MessageMod(line);
                    // The cast makes the type print as its enum name, not a number.
                    box.AppendTxt(string.Format("{0} {1} -> {2}: {3}", (PubClass.MsgType)msg.MsgType, msg.FromUser, msg.ToUser, msg.Content));
                    Console.WriteLine(msg.ToString());
                }
            }) { IsBackground = true }.Start();
            Application.Run(form);
        }
    }
}
