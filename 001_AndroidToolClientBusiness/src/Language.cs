namespace AndroidTool.ClientBusiness
{
    /// <summary>
    /// 界面文字. Its texts are hidden like Utils.GetMessage's: Text gives a placeholder from the id.
    /// </summary>
    public class Language
    {
        private static readonly Language instance = new Language();

        public static Language Instance
        {
            get { return instance; }
        }

        public string Text(int id)
        {
            return AndroidTool.Common.Utils.GetMessage(id);
        }
    }
}
