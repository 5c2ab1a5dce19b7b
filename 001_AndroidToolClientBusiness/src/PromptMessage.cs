/*
 * Holds a prompt's type, start and end positions, a value and content text as plain read-write
 * properties.
 */
namespace AndroidTool.ClientBusiness
{

	public class PromptMessage
	{
		private int promptType;
		private int start;
		private int end;
		private string value;
		private string content;

		public int PromptType
		{
			get
			{
				return promptType;
			}
			set
			{
				promptType = value;
			}
		}

		public int Start
		{
			get
			{
				return start;
			}
			set
			{
				start = value;
			}
		}

		public int End
		{
			get
			{
				return end;
			}
			set
			{
				end = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public string Content
		{
			get
			{
				return content;
			}
			set
			{
				content = value;
			}
		}

		/// <summary>
		/// Returns a new instance whose fields keep their defaults: zero for the ints and null for
		/// the strings.
		/// </summary>
		public static PromptMessage Parse(string message)
		{
			return new PromptMessage();
		}
	}
}
