namespace AndroidTool.ClientBusiness.Package
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EPackageStatus
    {
        Disable,
        Downloaded,
        END,
        Custom
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EDeviceType
    {
        INF,
        EXE,
        INI
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum EMachineType
    {
        X86,
        AMD64
    }
}
