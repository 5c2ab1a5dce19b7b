/*
 * Holds three strings, VID, PID and Name, behind plain get/set properties with no validation; a
 * new instance has all three null.
 */
namespace AndroidTool.ClientBusiness
{
    public class InvalidateDevice
    {
        public InvalidateDevice()
        {
        }

        /// <summary>
        /// Backing field; the property reads and writes it unchanged.
        /// </summary>
        private string _vid;
        /// <summary>
        /// VID
        /// </summary>
        public string VID
        {
            get { return _vid; }
            set { _vid = value; }
        }

        private string _pid;
        /// <summary>
        /// PID
        /// </summary>
        public string PID
        {
            get { return _pid; }
            set { _pid = value; }
        }

        private string _name;
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

     }
}
