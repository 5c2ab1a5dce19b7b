/*
 * Checks an archive by MD5-hashing every entry whose name contains ".dex", wrapping the hashes in
 * a JSON body and POSTing it to a remote scan endpoint. The verdict comes from plain substring
 * matches on the response text. CheckQQ does this synchronously and returns an ECheckerResult.
 * Start runs the same steps through CheckFile on a worker thread and reports through OnCheckStatus
 * instead. Both paths store the path in the shared filename field first. getAllSha1 and
 * String2Json are separate static helpers that pull a publicKeyToken value out of an XML file
 * inside a nested archive.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

using Newtonsoft.Json;

namespace AndroidTool.ClientBusiness
{
    public class AndroidChecker
    {
        private CheckerMessageEvent checkMessage;
        /// <summary>
        /// Backing delegate for OnCheckStatus, invoked directly by CheckFile and CheckThreadProc,
        /// so a handler must be attached before Start.
        /// </summary>
        private CheckerStatusEvent checkStatus;
        /// <summary>
        /// Worker created by Start and aborted by Cancel; only the most recent thread is kept.
        /// </summary>
        private Thread checkThread;

        /// <summary>
        /// Path used by the check; CheckQQ and Start each assign it before reading the file, so
        /// calls on the same instance share it.
        /// </summary>
        private string filename;

        public event CheckerMessageEvent OnCheckMessage
        {
            add
            {
                checkMessage += value;
            }
            remove
            {
                checkMessage -= value;
            }
        }

        public event CheckerStatusEvent OnCheckStatus
        {
            add
            {
                checkStatus += value;
            }
            remove
            {
                checkStatus -= value;
            }
        }

        public AndroidChecker()
        {

        }

        /// <summary>
        /// Returns ERROR for a missing file, an unreadable archive, a failed request, a
        /// server-error reply or an unrecognised reply; any exception outside the request is caught
        /// by the outer catch and also becomes ERROR.
        /// </summary>
        public ECheckerResult CheckQQ(string filename)
        {
            this.filename = filename;

            try
            {
                if (!File.Exists(this.filename))
                {
                    return ECheckerResult.ERROR;
                }

                // Opening and closing the archive acts as a validity test: a file that is not a
                // zip throws here and ends in ERROR before any network call.
                ZipFile zipFile = new ZipFile(this.filename);
                zipFile.Close();
                List<String> dexMd5s = getAllMd5(this.filename);
                string data = GetJsonData(dexMd5s);

                // ServicePointManager is static, so this callback applies to every later HTTPS
                // request in the process, not just this one.
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
                WebRequestResponse wrResponse = new WebRequestResponse();
                Uri uri = new Uri("https://sp0.baidu.com/5_YcsjOpB1gCo2Kml5_Y_D3/virus");
                StringBuilder sb = new StringBuilder(uri.ToString());
                HttpWebRequest request = null;
                HttpWebResponse httpResponse = null;
                try
                {
                    string htmlData = string.Empty;
                    request = (HttpWebRequest)WebRequest.Create(sb.ToString());
                    request.ProtocolVersion = HttpVersion.Version10;
                    request.KeepAlive = true;
                    // 20000 ms, so the response must arrive within 20 s or the request throws and
                    // falls into the catch below.
                    request.Timeout = 20000;
                    request.Headers.Add("Authorization: YOUR_API_KEY");
                    request.Method = "POST";
                    request.ContentType = "application/json";

                    // ContentLength must be the UTF-8 byte count; the body is ASCII JSON, so it
                    // equals the character count here.
                    byte[] bodyBytes = Encoding.UTF8.GetBytes(data);
                    request.ContentLength = bodyBytes.Length;
                    Stream newStream = request.GetRequestStream();
                    newStream.Write(bodyBytes, 0, bodyBytes.Length);
                    newStream.Close();

                    httpResponse = (HttpWebResponse)request.GetResponse();
                    Stream stream = httpResponse.GetResponseStream();
                    StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("UTF-8"));
                    htmlData = sr.ReadToEnd();
                    httpResponse.Close();
                    stream.Dispose();
                    sr.Close();

                    // ResponseCode is assigned 0 only on this path, after the whole body has been
                    // read; the catch below records only the message.
                    wrResponse.ResponseCode = 0;
                    wrResponse.Html = htmlData;
                }
                catch (Exception ex)
                {
                    wrResponse.Message = ex.Message;
                }
                // The first matching substring wins, so a body containing both "安全" and "mid_risk"
                // yields SAFE, and a body containing the server-error text yields ERROR whatever
                // else it contains.
                if (wrResponse.ResponseCode == 0)
                {
                    if (wrResponse.Html.IndexOf("服务器错误") >= 0)
                    {
                        return ECheckerResult.ERROR;
                    }
                    else if (wrResponse.Html.IndexOf("安全") >= 0)
                    {
                        return ECheckerResult.SAFE;
                    }
                    else if (wrResponse.Html.IndexOf("lower_risk") >= 0)
                    {
                        return ECheckerResult.LOWRISK;
                    }
                    else if (wrResponse.Html.IndexOf("mid_risk") >= 0)
                    {
                        return ECheckerResult.MIDRISK;
                    }
                    else if (wrResponse.Html.IndexOf("有毒") >= 0)
                    {
                        return ECheckerResult.VIRUS;
                    }
                    return ECheckerResult.ERROR;
                }
                else
                {
                    return ECheckerResult.ERROR;
                }
            }
            catch
            {
                return ECheckerResult.ERROR;
            }
        }

        /// <summary>
        /// Aborts the worker; any exception is swallowed, including the NullReferenceException
        /// raised when Start has never been called.
        /// </summary>
        public void Cancel()
        {
            try
            {
                this.checkThread.Abort();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asynchronous form of CheckQQ: the outcome arrives through OnCheckStatus instead of a
        /// return value.
        /// </summary>
        public void Start(string filename)
        {
            this.filename = filename;
            checkThread = new Thread(new ThreadStart(CheckThreadProc));
            checkThread.Start();
        }

        private void CheckThreadProc()
        {
            // Any exception from CheckFile, such as a non-zip archive, is turned into a FAIL
            // report carrying a system-error message.
            try { CheckFile(); }
            catch
            {
                checkStatus(this, ECheckerStatus.FAIL, "系统错误！");
            }
        }

        /// <summary>
        /// Same steps as CheckQQ, but mapped to status reports: a missing file gives FAIL, a failed
        /// request gives FAIL with a network message, and a recognised verdict gives SUCCESS with
        /// the matched keyword as its message. Server-error text or an unrecognised reply gives
        /// ERROR with an empty message.
        /// </summary>
        private void CheckFile()
        {
            if (!File.Exists(this.filename))
            {
                checkStatus(this, ECheckerStatus.FAIL, "系统错误！");
                return;
            }
            ZipFile zipFile = new ZipFile(this.filename);
            zipFile.Close();
            List<String> dexMd5s = getAllMd5(this.filename);
            string data = GetJsonData(dexMd5s);

            ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertificateValidate);
            WebRequestResponse wrResponse = new WebRequestResponse();
            Uri uri = new Uri("https://sp0.baidu.com/5_YcsjOpB1gCo2Kml5_Y_D3/virus");
            StringBuilder sb = new StringBuilder(uri.ToString());
            HttpWebRequest request = null;
            HttpWebResponse httpResponse = null;
            try
            {
                string htmlData = string.Empty;
                request = (HttpWebRequest)WebRequest.Create(sb.ToString());
                request.ProtocolVersion = HttpVersion.Version10;
                request.KeepAlive = true;
                request.Timeout = 20000;
                request.Headers.Add("Authorization: YOUR_API_KEY");
                request.Method = "POST";
                request.ContentType = "application/json";

                byte[] bodyBytes = Encoding.UTF8.GetBytes(data);
                request.ContentLength = bodyBytes.Length;
                Stream newStream = request.GetRequestStream();
                newStream.Write(bodyBytes, 0, bodyBytes.Length);
                newStream.Close();

                httpResponse = (HttpWebResponse)request.GetResponse();
                Stream stream = httpResponse.GetResponseStream();
                StreamReader sr = new StreamReader(stream, Encoding.GetEncoding("UTF-8"));
                htmlData = sr.ReadToEnd();
                httpResponse.Close();
                stream.Dispose();
                sr.Close();

                wrResponse.ResponseCode = 0;
                wrResponse.Html = htmlData;
            }
            catch (Exception ex)
            {
                wrResponse.Message = ex.Message;
            }
            if (wrResponse.ResponseCode == 0)
            {
                if (wrResponse.Html.IndexOf("服务器错误") >= 0)
                {
                    checkStatus(this, ECheckerStatus.ERROR, "");
                }
                else if (wrResponse.Html.IndexOf("安全") >= 0)
                {
                    checkStatus(this, ECheckerStatus.SUCCESS, "安全");
                }
                else if (wrResponse.Html.IndexOf("lower_risk") >= 0)
                {
                    checkStatus(this, ECheckerStatus.SUCCESS, "lower_risk");
                }
                else if (wrResponse.Html.IndexOf("mid_risk") >= 0)
                {
                    checkStatus(this, ECheckerStatus.SUCCESS, "mid_risk");
                }
                else if (wrResponse.Html.IndexOf("有毒") >= 0)
                {
                    checkStatus(this, ECheckerStatus.SUCCESS, "有毒");
                }
                else
                {
                    checkStatus(this, ECheckerStatus.ERROR, "");

                }
            }
            else
            {
                checkStatus(this, ECheckerStatus.FAIL, "网络异常");
            }
        }

        /// <summary>
        /// Accepts the server certificate only when the platform's policy check reports no errors.
        /// </summary>
        private bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Builds {"version":"3.0.1","data":[...]} with the hashes in list order; an empty list
        /// yields "data":[].
        /// </summary>
        public string GetJsonData(List<string> md5list)
        {
            StringWriter sw = new StringWriter();
            JsonWriter jw = new JsonTextWriter(sw);
            jw.WriteStartObject();
            jw.WritePropertyName("version");
            jw.WriteValue("3.0.1");
            jw.WritePropertyName("data");
            jw.WriteStartArray();

            for (int i = 0; i < md5list.Count; i++)
            {
                jw.WriteValue(md5list[i]);
            }
            jw.WriteEndArray();
            jw.WriteEndObject();
            jw.Flush();
            return sw.GetStringBuilder().ToString();
        }

        /// <summary>
        /// Matches any file entry whose name contains ".dex" anywhere, so "classes.dex" and
        /// "classes2.dex" both count. Hashes are returned in the archive's entry order.
        /// </summary>
        public static List<String> getAllMd5(string filename)
        {
            ZipFile zipFile = new ZipFile(filename);
            List<string> result = new List<string>();
            foreach (ZipEntry entry in zipFile)
            {
                if (entry.IsFile && entry.Name.IndexOf(".dex") >= 0)
                {
                    InflaterInputStream dexStream = (InflaterInputStream)zipFile.GetInputStream(entry);
                    HashAlgorithm hasher = MD5.Create();
                    // Hashes the decompressed entry content. BitConverter yields pairs such as
                    // "AB-CD-..."; removing the dashes leaves 32 uppercase hex characters per
                    // entry.
                    string hash = BitConverter.ToString(hasher.ComputeHash(dexStream)).Replace("-", string.Empty);
                    result.Add(hash);
                }
            }
            zipFile.Close();
            return result;
        }

        /// <summary>
        /// For each ".dex"-named entry, reads its decompressed content as a nested zip and searches
        /// the first ".xml" entry for "publicKeyToken=". It adds at most one value per entry, so
        /// the list may be shorter than the number of dex entries.
        /// </summary>
        public static List<String> getAllSha1(string filename)
        {
            ZipFile zipFile = new ZipFile(filename);
            List<string> result = new List<string>();
            foreach (ZipEntry entry in zipFile)
            {
                if (entry.IsFile && entry.Name.IndexOf(".dex") >= 0)
                {
                    InflaterInputStream dexStream = (InflaterInputStream)zipFile.GetInputStream(entry);
                    ZipInputStream zs = new ZipInputStream(dexStream);
                    ZipEntry theEntry;
                    while ((theEntry = zs.GetNextEntry()) != null)
                    {
                        if (!theEntry.IsDirectory && theEntry.Name.ToLower().EndsWith(".xml"))
                        {
                            // Each 1024-byte chunk is decoded with the system default encoding and
                            // searched on its own; the first chunk containing the token ends the
                            // search.
                            byte[] buf = new byte[1024];
                            while (zs.Read(buf, 0, buf.Length) > 0)
                            {
                                char[] chars = Encoding.Default.GetChars(buf);
                                string s = new string(chars);
                                if (s.Contains("publicKeyToken"))
                                {
                                    string sloc = "publicKeyToken=";
                                    int start = s.IndexOf(sloc, 0);
                                    start += sloc.Length;
                                    // If no quote follows the token, IndexOf returns -1 and
                                    // Substring throws ArgumentOutOfRangeException, which
                                    // propagates to the caller.
                                    int end = s.IndexOf("\"", start);
                                    string subStr = s.Substring(start, end - start).Trim();
                                    subStr = String2Json(subStr);
                                    result.Add(subStr);
                                    break;
                                }
                            }
                            // Stops after the first XML entry of the nested archive, whether or
                            // not that entry held the token.
                            break;
                        }
                    }
                }
            }
            zipFile.Close();
            return result;
        }

        /// <summary>
        /// Drops every double quote, backslash, slash and the control characters \b \f \n \r \t \v
        /// \0, and copies all other characters unchanged, so a"b/c\n becomes abc.
        /// </summary>
        public static string String2Json(String s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s.ToCharArray()[i];
                switch (c)
                {
                    case '\"':
                        sb.Append("");
                        break;
                    case '\\':
                        sb.Append("");
                        break;
                    case '/':
                        sb.Append("");
                        break;
                    case '\b':
                        sb.Append("");
                        break;
                    case '\f':
                        sb.Append("");
                        break;
                    case '\n':
                        sb.Append("");
                        break;
                    case '\r':
                        sb.Append("");
                        break;
                    case '\t':
                        sb.Append("");
                        break;
                    case '\v':
                        sb.Append("");
                        break;
                    case '\0':
                        sb.Append("");
                        break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();

        }
    }
}
