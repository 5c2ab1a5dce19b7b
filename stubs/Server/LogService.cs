/*
 * Stand-in for the ASMX PackageService's log operations that LogManager calls: SaveLogReport and
 * SaveButtonLog keep what they get (received/LogReport-*.xml, received/ButtonLog-*.xml).
 */
using AndroidTool.ClientBusiness.Package;

namespace StubServer
{
    public static class LogService
    {
        public static void Register()
        {
            Program.SoapOperations["SaveLogReport"] = wrapper => { Program.Keep("LogReport", Program.Parameter<LogReport>(wrapper, "request")); return null; };
            Program.SoapOperations["SaveButtonLog"] = wrapper => { Program.Keep("ButtonLog", Program.Parameter<ButtonLog>(wrapper, "request")); return null; };
        }
    }
}
