/*
 * Holds one set of identifying values for the connected device in static fields shared by the
 * whole program; SaveDeviceInformation replaces all six together, and each stays an empty string
 * until it is called.
 */
using System;

namespace Diagnostic_downloader
{
    public static class Device
    {
        public static string dId = "";
        public static string dName = "";
        public static string dSwVersion = "";
        public static string dCfg = "";
        public static string dCfgVersion = "";
        public static string dUnitId = "";

        public static void SaveDeviceInformation(String id, String name, String swVer, String cfg, String cfgVer, String unitId)
        {
            dId = id;
            dName = name;
            dSwVersion = swVer;
            dCfg = cfg;
            dCfgVersion = cfgVer;
            dUnitId = unitId;
        }
    }
}
