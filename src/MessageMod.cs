/*
 * Holds a message of type, sender, receiver, text and byte payload, and converts it to and from a
 * five-field '|'-separated UTF-8 text. ToString escapes each text field so that '|' can't appear
 * inside a field. The string constructor splits on '|' and unescapes each piece. Any input that
 * fails to parse sets every field to its default instead.
 */
using System;
using System.Text;

namespace Common
{
    public class MessageMod
    {
        private int _msgType;
        private string _fromUser;
        private string _toUser;
        private string _content;
        /// <summary>
        /// Starts as one zero byte, which ToString writes as "\0". The parser trims that back to an
        /// empty string, so it comes back as a zero-length array.
        /// </summary>
        private byte[] _ContentBytes = new byte[1];


        public MessageMod()
        { }
        public MessageMod(string str)
        {

            try
            {
                string[] strList = str.Split('|');
                // Fewer than five pieces throw at strList[4] and land in the catch, and six or
                // more take the else branch, so only exactly five fields are parsed.
                if (strList.Length < 6)
                {
                    MsgType = Convert.ToInt32(strList[0]);
                    FromUser = Unescape(strList[1]);
                    ToUser = Unescape(strList[2]);
                    // Trim removes NUL characters from both ends only, not from the middle.
                    Content = Unescape(strList[3].Trim("\0".ToCharArray()));
                    ContentBytes = Encoding.UTF8.GetBytes(Unescape(strList[4].Trim("\0".ToCharArray())));
                }
                else
                {
                    MsgType = 0;
                    FromUser = "";
                    ToUser = "";
                    Content = "";
                    ContentBytes = new byte[1];
                }
            }
            catch
            {
                MsgType = 0;
                FromUser = "";
                ToUser = "";
                Content = "";
                ContentBytes = new byte[1];
            }

        }

        public int MsgType
        {
            get { return _msgType; }
            set { _msgType = value; }
        }

        public string FromUser
        {
            get { return _fromUser; }
            set { _fromUser = value; }
        }

        public string ToUser
        {
            get { return _toUser; }
            set { _toUser = value; }
        }

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public byte[] ContentBytes
        {
            get { return _ContentBytes; }
            set { _ContentBytes = value; }
        }

        public override string ToString()
        {
            // Example: type 5, "a", "b", "hi", bytes {0} gives "5|a|b|hi|\0". Bytes survive only
            // as valid UTF-8; a '|' inside a field travels escaped.
            return string.Format("{0}|{1}|{2}|{3}|{4}", MsgType, Escape(FromUser), Escape(ToUser), Escape(Content), Escape(Encoding.UTF8.GetString(ContentBytes)));
        }

        /// <summary>
        /// Writes '|' in a field as ESC "1" and ESC itself as ESC "0", so the text keeps five fields.
        /// </summary>
        private static string Escape(string field)
        {
            // ESC is doubled first, so the ESC written for '|' isn't escaped again; for example,
            // "a|b" becomes "a", ESC, "1b". A null field is written as empty.
            return (field ?? "").Replace("\u001B", "\u001B0").Replace("|", "\u001B1");
        }

        /// <summary>
        /// Reverses Escape.
        /// </summary>
        private static string Unescape(string field)
        {
            return field.Replace("\u001B1", "|").Replace("\u001B0", "\u001B");
        }

        public byte[] ToBytes()
        {
            return Encoding.UTF8.GetBytes(this.ToString());
        }

        [Obsolete]
        public byte[] ToBytes(byte[] newBytes)
        {
            // The extra '|' puts the raw bytes after the five text fields, as a sixth piece.
            byte[] textBytes = Encoding.UTF8.GetBytes(this.ToString() + "|");
            byte[] allBytes = new byte[textBytes.Length + newBytes.Length];
            System.Buffer.BlockCopy(textBytes, 0, allBytes, 0, textBytes.Length);
            System.Buffer.BlockCopy(newBytes, 0, allBytes, textBytes.Length, newBytes.Length);
            return allBytes;
        }
    }
}
