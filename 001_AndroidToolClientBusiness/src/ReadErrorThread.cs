/*
 * Collects a process's standard error text on a background thread that the constructor starts.
 * ReadError appends lines while the process runs and the stream is open, reads whatever remains,
 * stores it in Error and then sets HasExited under a lock. Error stays empty until HasExited
 * becomes true.
 */
using System.Threading;
using System.Diagnostics;
using System.Text;
	namespace AndroidTool.ClientBusiness
{
	public class ReadErrorThread
	{
		private Thread readThread;

		private Process process;

		private string error;

		private bool hasExited = false;

		private object syncRoot = new object();

		public string Error
		{
			get
			{
				return error;
			}
		}

		public bool HasExited
		{
			get
			{
				bool result;
				lock (syncRoot)
				{
					result = hasExited;
				}
				return result;
			}
			set
			{
				lock (syncRoot)
				{
					hasExited = value;
				}
			}
		}

		/// <summary>
		/// The process must have redirected standard error, or reading StandardError throws on the
		/// worker thread.
		/// </summary>
		public ReadErrorThread(Process p)
		{
			HasExited = false;
			error = string.Empty;
			process = p;
			readThread = new Thread(ReadError);
			readThread.Start();
		}

		private void ReadError()
		{
			StringBuilder stringBuilder = new StringBuilder();
			while (!process.HasExited && !process.StandardError.EndOfStream)
			{
				stringBuilder.AppendLine(process.StandardError.ReadLine());
			}
			// Picks up any output still buffered after the process exits or the loop stops.
			stringBuilder.Append(process.StandardError.ReadToEnd());
			error = stringBuilder.ToString();
			HasExited = true;
		}
	}
}
