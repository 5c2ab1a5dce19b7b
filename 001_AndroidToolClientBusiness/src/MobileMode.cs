/*
 * Holds descriptive properties of one mobile device as plain strings, with no parsing or
 * validation of any value. Each property simply reads and writes its own private field. The
 * constructor starts every property as an empty string except Hardware, so code that reads a
 * freshly built instance sees empty text rather than null for all of them but that one. Values are
 * stored exactly as assigned, so null can still be set on any property later.
 */
using System;

namespace AndroidTool.ClientBusiness
{
    public class MobileMode
    {
        /// <summary>
        /// Each backing field is reached only through its property of the matching name. Callers
        /// never touch these fields directly.
        /// </summary>
        private string serialno;
        private string model;
        private string romversion;
        private string romname;
        private string lightnum;
        private string basehand;
        private string systemversion;
        private string language;
        private string splversion;
        private string cpu;
        private string memory;
        private string sdcard;
        private string density;
        private string carrier;
        private string device;
        private string board;
        private string product;
        private string hardware;

        /// <summary>
        /// Sets 17 of the 18 properties to string.Empty through their setters, so string operations
        /// on them work before anything is assigned. Hardware is left out and starts as null.
        /// </summary>
        public MobileMode()
        {
            SerialNo = string.Empty;
            Model = string.Empty;
            RomVersion = string.Empty;
            RomName = string.Empty;
            LightNum = string.Empty;
            BaseHand = string.Empty;
            SystemVersion = string.Empty;
            Language = string.Empty;
            SPLVersion = string.Empty;
            CPU = string.Empty;
            Memory = string.Empty;
            SDCard = string.Empty;
            Density = string.Empty;
            Carrier = string.Empty;
            Device = string.Empty;
            Board = string.Empty;
            Product = string.Empty;
        }

        public string SerialNo
        {
            get { return serialno; }
            set { serialno = value; }
        }

        public string Model
        {
            get { return model; }
            set { model = value; }
        }

        public string RomVersion
        {
            get { return romversion; }
            set { romversion = value; }
        }

        public string RomName
        {
            get { return romname; }
            set { romname = value; }
        }

        public string LightNum
        {
            get { return lightnum; }
            set { lightnum = value; }
        }

        public string BaseHand
        {
            get { return basehand; }
            set { basehand = value; }
        }

        public string SystemVersion
        {
            get { return systemversion; }
            set { systemversion = value; }
        }

        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        public string SPLVersion
        {
            get { return splversion; }
            set { splversion = value; }
        }

        public string CPU
        {
            get { return cpu; }
            set { cpu = value; }
        }

        public string Memory
        {
            get { return memory; }
            set { memory = value; }
        }

        public string SDCard
        {
            get { return sdcard; }
            set { sdcard = value; }
        }

        public string Density
        {
            get { return density; }
            set { density = value; }
        }

        public string Carrier
        {
            get { return carrier; }
            set { carrier = value; }
        }

        public string Device
        {
            get { return device; }
            set { device = value; }
        }

        public string Board
        {
            get { return board; }
            set { board = value; }
        }

        public string Product
        {
            get { return product; }
            set { product = value; }
        }

        /// <summary>
        /// The one property not set by the constructor, so it reads null until assigned, unlike
        /// every other property, which reads empty.
        /// </summary>
        public string Hardware
        {
            get { return hardware; }
            set { hardware = value; }
        }
    }
}
