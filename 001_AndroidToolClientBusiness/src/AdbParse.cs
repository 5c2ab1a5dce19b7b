/*
 * Extracts device properties from text printed by adb into MobileMode objects. Every parser splits
 * the text on '\n' and matches each line against fixed property names. RecoveryModeParse handles
 * "name:value" lines. MobileModeParseBuildProp handles build.prop "name=value" lines through
 * getBuildProp, and MobileModeParse handles getprop "[name]: [value]" lines through getNormalProp.
 * Fields with no matching line keep whatever MobileMode holds by default.
 */
using System;

namespace AndroidTool.ClientBusiness
{
    public class AdbParse
    {
        #region 构造函数
        public AdbParse()
        { }
        #endregion

        #region 解析Recovery模式信息
        /// <summary>
        /// 解析Recovery模式信息
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static MobileMode RecoveryModeParse(string result)
        {
            MobileMode modeInfo = new MobileMode();
            // Splitting on '\n' leaves any '\r' at the end of each line, and this parser does not
            // trim it.
            string[] infoList = result.Split('\n');
            // Each of the four loops scans for the first line that starts with its key and stops
            // there, whether or not a value is taken.
            for (int i = 0; i < infoList.Length; i++)
            {
                if (infoList[i].IndexOf("ro.product.board") == 0)
                {
                    // Exactly one colon is required. "ro.product.board: msm" gives " msm", keeping
                    // the leading space and any trailing '\r', while a value that contains a
                    // second colon leaves the field unset.
                    string[] keyValue = infoList[i].Split(':');
                    if (keyValue.Length != 2)
                    {
                        break;
                    }
                    modeInfo.Board = keyValue[1];

                    break;
                }
            }
            for (int i = 0; i < infoList.Length; i++)
            {
                if (infoList[i].IndexOf("ro.product.device") == 0)
                {
                    string[] keyValue = infoList[i].Split(':');
                    if (keyValue.Length != 2)
                    {
                        break;
                    }
                    modeInfo.Device = keyValue[1];
                    break;
                }
            }
            for (int i = 0; i < infoList.Length; i++)
            {
                if (infoList[i].IndexOf("ro.product.name") == 0)
                {
                    string[] keyValue = infoList[i].Split(':');
                    if (keyValue.Length != 2)
                    {
                        break;
                    }
                    modeInfo.Product = keyValue[1];
                    break;
                }
            }
            for (int i = 0; i < infoList.Length; i++)
            {
                if (infoList[i].IndexOf("ro.build.version.release") == 0)
                {
                    string[] keyValue = infoList[i].Split(':');
                    if (keyValue.Length != 2)
                    {
                        break;
                    }
                    modeInfo.SystemVersion = keyValue[1];
                    break;
                }
            }
            // An object is returned even when no key matched, so callers get an empty MobileMode
            // rather than null.
            return modeInfo;
        }

        /// <summary>
        /// Returns the trimmed text between the first and second '='. "ro.product.model=Pixel 3\r"
        /// gives "Pixel 3", a value containing '=' is cut at that sign, and a line without '='
        /// throws internally and gives an empty string.
        /// </summary>
        public static string getBuildProp(string result)
        {
            string value = string.Empty;
            try
            {
                value = result.Split('=')[1].Trim();
            }
            catch
            {
                value = String.Empty;
            }
            return value;
        }

        /// <summary>
        /// Takes the text after the first ": [" and strips tabs and every ']'. "[ro.product.model]:
        /// [Pixel 3]" gives "Pixel 3", and a line without ": [" gives an empty string.
        /// </summary>
        public static string getNormalProp(string result)
        {
            string value = string.Empty;
            try
            {
               value = result.Split(new string[] { ": [" }, StringSplitOptions.None)[1].Replace("\t", String.Empty).Replace(@"]", String.Empty).Trim();
            }
            catch
            {
                value = string.Empty;
            }
            return value;
        }

        /// <summary>
        /// 解析手机模式(Build.prop)
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static MobileMode MobileModeParseBuildProp(string result)
        {
            MobileMode modeInfo = new MobileMode();
            string[] infoList = result.Split('\n');
            for (int i = 0; i < infoList.Length; i++)
            {
                // Any line containing '#' anywhere is skipped, not only lines that start with it.
                if (infoList[i].IndexOf("#") >= 0)
                {
                    continue;
                }
                // Keys match by substring, and the else-if chain takes the first key found, so
                // branch order decides lines that contain more than one key. A later matching line
                // overwrites an earlier value; for example, "ro.product.model=Pixel 3" sets Model
                // to "Pixel 3".
                if (infoList[i].IndexOf("ro.serialno") >= 0)
                {
                    modeInfo.SerialNo = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.product.model") >= 0)
                {
                    modeInfo.Model = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.build.version.incremental") >= 0)
                {
                    modeInfo.RomVersion = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.build.fingerprint") >= 0)
                {
                    modeInfo.RomName = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("gsm.version.baseband") >= 0)
                {
                    modeInfo.BaseHand = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.build.version.release") >= 0)
                {
                    modeInfo.SystemVersion = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.product.locale.language") >= 0)
                {
                    modeInfo.Language = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.build.version.all_codenames") >= 0)
                {
                    modeInfo.SPLVersion = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.sf.lcd_density") >= 0)
                {
                    modeInfo.Density = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.build.version.release") >= 0)
                {
                    modeInfo.Carrier = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.product.device") >= 0)
                {
                    modeInfo.Device = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.product.board") >= 0)
                {
                    modeInfo.Board = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.product.name") >= 0)
                {
                    modeInfo.Product = getBuildProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.hardware") >= 0)
                {
                    modeInfo.Hardware = getBuildProp(infoList[i]);
                }
            }
            return modeInfo;
        }

        /// <summary>
        /// 解析手机模式(getprop)
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public static MobileMode MobileModeParse(string result)
        {
            MobileMode modeInfo = new MobileMode();
            string[] infoList = result.Split('\n');
            for (int i = 0; i < infoList.Length; i++)
            {
                // Here the key must appear after position 0. That fits getprop lines, which open
                // with '[', and a line that starts with the bare key is ignored.
                if (infoList[i].IndexOf("ro.serialno") > 0)
                {
                    modeInfo.SerialNo = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.product.model") > 0)
                {
                    modeInfo.Model = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.build.version.incremental") > 0)
                {
                    modeInfo.RomVersion = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.build.fingerprint") > 0)
                {
                    modeInfo.RomName = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("gsm.version.baseband") > 0)
                {
                    modeInfo.BaseHand = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.build.version.release") > 0)
                {
                    modeInfo.SystemVersion = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.product.locale.language") > 0)
                {
                    modeInfo.Language = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.build.version.all_codenames") > 0)
                {
                    modeInfo.SPLVersion = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.sf.lcd_density") > 0)
                {
                    modeInfo.Density = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.build.version.release") > 0)
                {
                    modeInfo.Carrier = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.product.device") > 0)
                {
                    modeInfo.Device = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.product.board") > 0)
                {
                    modeInfo.Board = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.product.name") > 0)
                {
                    modeInfo.Product = getNormalProp(infoList[i]);
                }
                else if (infoList[i].IndexOf("ro.hardware") > 0)
                {
                    modeInfo.Hardware = getNormalProp(infoList[i]);
                }
            }
            return modeInfo;
        }
        #endregion
    }
}
