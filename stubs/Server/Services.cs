namespace StubServer
{
    /// <summary>
    /// Registers each service of the stand-in; each issue's service adds its line here.
    /// </summary>
    public static class Services
    {
        public static void Register()
        {
            DeviceService.Register();
        }
    }
}
