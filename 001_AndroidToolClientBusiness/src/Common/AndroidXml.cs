using System.IO;
using System.Xml.Serialization;
using AndroidTool.ClientBusiness;
using AndroidTool.ClientBusiness.Package;

namespace AndroidTool.Common
{
    /// <summary>
    /// 本地机型数据: the ROM XML keeps each machine's id under its short name (the phone's model), and
    /// each machine's last GetMachineInfo answer has its own XML, so DoAutoMode2 can fall back to them
    /// when the service can't be reached.
    /// </summary>
    public class AndroidXml
    {
        private static string RomXmlFile
        {
            get { return AndroidInfomation.Instance().CurrentDir + "ROM.xml"; }
        }

        private static string MachineXmlFile(long machineID)
        {
            return AndroidInfomation.Instance().CurrentDir + "Machine" + machineID + ".xml";
        }

        private static ROMXMLRoot ReadRomXML()
        {
            if (!File.Exists(RomXmlFile))
                return new ROMXMLRoot();
            using (StreamReader reader = new StreamReader(RomXmlFile))
                return (ROMXMLRoot)new XmlSerializer(typeof(ROMXMLRoot)).Deserialize(reader);
        }

        //保存机型对应的MachineID
        public static void UpdateRomXML(ROMXML rom)
        {
            ROMXMLRoot root = ReadRomXML();
            root.ROMList.RemoveAll(r => r.MachineName == rom.MachineName);
            root.ROMList.Add(rom);
            using (StreamWriter writer = new StreamWriter(RomXmlFile))
                new XmlSerializer(typeof(ROMXMLRoot)).Serialize(writer, root);
        }

        //本地机型的MachineID, 0 when the model was never seen
        public static long GetRomXMLMachineID(MobileMode mode)
        {
            ROMXML rom = ReadRomXML().ROMList.Find(r => r.MachineName == mode.Model);
            return rom == null ? 0 : rom.MachineID;
        }

        //保存机型信息
        public static void UpdateMachineXML(GetMachineInfoResponse machine)
        {
            using (StreamWriter writer = new StreamWriter(MachineXmlFile(machine.MachineID)))
                new XmlSerializer(typeof(GetMachineInfoResponse)).Serialize(writer, machine);
        }

        //本地机型信息, null when none was kept
        public static GetMachineInfoResponse getMachineXML(long machineID)
        {
            string file = MachineXmlFile(machineID);
            if (!File.Exists(file))
                return null;
            using (StreamReader reader = new StreamReader(file))
                return (GetMachineInfoResponse)new XmlSerializer(typeof(GetMachineInfoResponse)).Deserialize(reader);
        }
    }
}
