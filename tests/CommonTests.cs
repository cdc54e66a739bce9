/*
 * Tests the Common library's pipe-separated message type: its five-field text and UTF-8 byte
 * encoding, decoding back into fields, the fallback to an empty message on bad text, and raw bytes
 * appended after the text. A last test checks that the text-box append extension, called from a
 * worker thread, changes the box on the thread that created it.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Common;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        [Fact]
        public void EncodesWireTextAndItsUtf8Bytes()
        {
            var msg = new MessageMod { MsgType = 1, FromUser = "张三", ToUser = "b", Content = "你好", ContentBytes = Encoding.UTF8.GetBytes("é") };
            Assert.Equal("1|张三|b|你好|é", msg.ToString());
            Assert.Equal(Encoding.UTF8.GetBytes("1|张三|b|你好|é"), msg.ToBytes());
            // With ContentBytes left unset, the fifth field is a single NUL, which matches the one
            // zero byte an unreadable message keeps.
            Assert.Equal("2|a|b|c|\0", new MessageMod { MsgType = 2, FromUser = "a", ToUser = "b", Content = "c" }.ToString());
        }

        [Fact]
        public void DecodesTheFiveFieldsTrimmingNuls()
        {
            // Trailing NULs are stripped from the fourth and fifth fields, so "hi\0" reads as "hi"
            // and "x\0" as one byte.
            var msg = new MessageMod("3|a|b|hi\0|x\0");
            Assert.Equal(3, msg.MsgType);
            Assert.Equal("a", msg.FromUser);
            Assert.Equal("b", msg.ToUser);
            Assert.Equal("hi", msg.Content);
            Assert.Equal(new[] { (byte)'x' }, msg.ContentBytes);

            // Pipes inside fields and text starting with the escape character both survive the
            // round trip, so ToString must encode them rather than join fields raw.
            var piped = new MessageMod(new MessageMod { MsgType = 5, FromUser = "a|b", ToUser = "\u001B1", Content = "x|y", ContentBytes = Encoding.UTF8.GetBytes("|") }.ToString());
            Assert.Equal(5, piped.MsgType);
            Assert.Equal("a|b", piped.FromUser);
            Assert.Equal("\u001B1", piped.ToUser);
            Assert.Equal("x|y", piped.Content);
            Assert.Equal(new[] { (byte)'|' }, piped.ContentBytes);
        }

        [Theory]
        [InlineData("5|a|b|hi")]
        [InlineData("x|a|b|hi|")]
        [InlineData("5|a|b|hi|x|y")]
        public void UnreadableTextGivesAnEmptyMessage(string text)
        {
            // Fewer than five fields, a non-numeric type, or more than five fields all leave every
            // field at its default.
            var msg = new MessageMod(text);
            Assert.Equal(0, msg.MsgType);
            Assert.Equal("", msg.FromUser);
            Assert.Equal("", msg.ToUser);
            Assert.Equal("", msg.Content);
            Assert.Equal(new byte[1], msg.ContentBytes);
        }

        [Fact]
        public void AttachesRawBytesAfterTheText()
        {
            var msg = new MessageMod { MsgType = 10, FromUser = "a", ToUser = "b", Content = "file" };
            var raw = new byte[] { 0xff, 0x00, (byte)'|' };
#pragma warning disable 612
            // Warning 612 flags a call to a member marked obsolete without a message.
            var bytes = msg.ToBytes(raw);
#pragma warning restore 612
            // The encoded text, an extra "|", and then the raw bytes unchanged, even when they
            // hold 0xff, 0x00 or a pipe.
            Assert.Equal(Encoding.UTF8.GetBytes(msg + "|").Concat(raw), bytes);
        }

        [Fact]
        public void TypeNumberTravelsInTheFirstField()
        {
            var text = new MessageMod { MsgType = (int)PubClass.MsgType.Client2Client, FromUser = "a", ToUser = "b", Content = "c" }.ToString();
            Assert.StartsWith("5|", text);
            Assert.Equal(PubClass.MsgType.Client2Client, (PubClass.MsgType)new MessageMod(text).MsgType);
        }

        [Theory]
        [InlineData(typeof(TextBox))]
        [InlineData(typeof(RichTextBox))]
        public void AppendsLinesFromAnotherThread(Type boxType)
        {
            var box = (TextBoxBase)Activator.CreateInstance(boxType);
            box.Multiline = true;
            // The control needs a handle before a worker thread can marshal calls onto it.
            box.CreateControl();
            var changedOn = 0;
            box.TextChanged += (sender, e) => changedOn = Thread.CurrentThread.ManagedThreadId;
            var worker = new Thread(() =>
            {
                box.AppendTxt("one");
                box.AppendTxt("two");
            });
            worker.Start();
            // Messages are pumped while waiting, because a plain Join would block the thread that
            // must run the appends.
            while (!worker.Join(10))
            {
                Application.DoEvents();
            }
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, changedOn);
            Assert.Equal("one\r\ntwo\r\n", box.Text);
        }
    }
}
