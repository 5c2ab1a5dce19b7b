/*
 * Pulls a framebuffer from the local adb server over TCP and writes the raw reply into a stream
 * supplied by the caller. Save opens a fresh socket, selects the device by serial and requests the
 * framebuffer service. It then copies bytes until the server closes the connection. Stop, called
 * from another thread, cuts that read short by closing the socket once streaming has run for more
 * than 5 seconds. It relies on the ready and startTime values that Save sets.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
namespace AndroidTool.ClientBusiness
{
    public class ADBPort
    {
        #region 定义属性
        private string port;
        private string ip = "127.0.0.1";
        private Socket conn;
        private DateTime startTime;
        private bool ready = false;
        #endregion
        #region 构造函数
        public ADBPort(string port = "5037")
        {
            this.port = port;
        }
        public void Stop()
        {
            // Closes the socket only while a transfer is active (ready) and more than 5 seconds
            // old; otherwise it does nothing.
            int elapsedSeconds = (int)DateTime.Now.Subtract(this.startTime).TotalSeconds;
            if (elapsedSeconds > 5 && this.ready)
            {
                conn.Close();
            }
        }
        public bool Save(Stream framebuffer, string serialno)
        {
            this.ready = false;
            bool result = false;
            byte[] bytes = new byte[1024 * 16];
            int count = 0;
            try
            {
                IPEndPoint ep = new IPEndPoint(IPAddress.Parse(ip), int.Parse(port));
                if (conn != null) { conn.Close(); }
                conn = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                conn.Connect(ep);
                try
                {
                    string transport = "host:transport:" + serialno;
                    // adb requests are prefixed with their length as four hex digits. The serial
                    // "emulator-5554" gives a 28-character transport string and the prefix "001C".
                    string request = String.Format("{0:X4}{1}", transport.Length, transport);
                    conn.Send(Encoding.Default.GetBytes(request), request.Length, SocketFlags.None);
                    // The reply to the transport request is read once, and its content is not
                    // checked.
                    int received = conn.Receive(bytes, bytes.Length, SocketFlags.None);
                    if (received > 0)
                    {
                        String value = Encoding.Default.GetString(bytes);
                    }

                    // "framebuffer:" is 12 characters long, hence the prefix 000c.
                    request = "000cframebuffer:";
                    conn.Send(Encoding.Default.GetBytes(request), request.Length, SocketFlags.None);
                    framebuffer.Position = 0;
                    this.startTime = DateTime.Now;
                    this.ready = true;
                    // Receive returns 0 when the server closes the connection, which ends the
                    // copy. If Stop closes the socket first, Receive throws instead and Save
                    // returns false.
                    while ((count = conn.Receive(bytes, 0, bytes.Length, SocketFlags.None)) > 0)
                    {
                        framebuffer.Write(bytes, 0, count);
                    }
                    long l = framebuffer.Length;
                    result = true;
                }
                finally
                {
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return result;
        }
        #endregion
    }
}
