namespace Common
{
    public class PubClass
    {
        /// <summary>
        /// Sent as the integer in MessageMod's first field, so server and client must use the same
        /// numbers. 0 matches no member; MessageMod falls back to it when text does not parse.
        /// </summary>
        public enum MsgType
        {
            /// <summary>
            /// 服务端给客户端消息类型：Server2ClientMsg|MessageMod.ToString();
            /// </summary>
            Server2ClientMsg = 1,
            /// <summary>
            /// 服务端给客户端文件类型：Server2ClientFile|MessageMod.ToString()
            /// </summary>
            Server2ClientFile = 2,
            /// <summary>
            /// 服务端收到客户端消息
            /// </summary>
            RadioClients = 3,
            /// <summary>
            /// 客户端登录服务端
            /// </summary>
            Client2Server = 4,
            /// <summary>
            /// 客户端发消息给客户端类型：Client2Client|MessageMod.ToString()
            /// </summary>
            Client2Client = 5,
            /// <summary>
            /// 服务端关闭
            /// </summary>
            ServerClosed = 6,
            /// <summary>
            /// TR电报
            /// </summary>
            TR = 7,
            /// <summary>
            /// JY交易
            /// </summary>
            JY = 8,
            /// <summary>
            /// 取消交易
            /// </summary>
            CancelJY = 9,
            /// <summary>
            /// 客户端给客户端发送-文件和消息
            /// </summary>
            Client2ClientFile = 10,
            /// <summary>
            /// 闪屏
            /// </summary>
            ShineScreen = 11,
            Other = 12
        }
    }
}
