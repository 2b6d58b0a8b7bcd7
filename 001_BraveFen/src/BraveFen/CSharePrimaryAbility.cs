/*
 * Supplies the client's stored identity, its printer choices and its self-update flow, plus a few
 * ID generators. GetAppId builds a 19-character ID through GenerateUniqueText and GuidTo16String
 * and keeps it in CacheUtil. The default printer and arbitrary key/value pairs go through the same
 * cache. The update check gets the server version from RequestApi, compares it with
 * AppContext.APP_VERSION in IsNewerVersion and records the result in AppContext. For a forced
 * update it asks the user, and StartAutoUpdater then fetches the updater through
 * DownLoadRemoteFile and launches it. CheckSystemUpdate runs this on a worker thread and marshals
 * its dialogs to FrmMainWeb, while SystemUpdateNeed runs it synchronously and reports the outcome.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Management;
using System.Drawing.Printing;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Net;

namespace BraveFen
{
    public static class CSharePrimaryAbility
    {
        /// <summary>
        /// 获取软件唯一编码保存键
        /// </summary>
        private const string _appId_key16 = "_appId_key16";

        /// <summary>
        /// 默认打印机标识
        /// </summary>
        private const string _defaultPrinterKey = "defaultPrinterKey";

        private const string _loginInfoKey = "_loginInfoKey";

        /// <summary>
        /// 获取16位标识
        /// </summary>
        /// <returns></returns>
        public static string GetAppId()
        {
            // The ID is created once and then read back from the cache. An empty stored value
            // counts as missing, so a new ID is generated and stored in its place.
            string appId = CacheUtil.GetCacheScalar(_appId_key16, "");
            if (string.IsNullOrEmpty(appId))
            {
                appId = CSharePrimaryAbility.GuidTo16String();
                // Like SaveCacheInfo, the write is followed by SaveDataSetToLocal, which
                // SetDefaultPrinter does not call.
                CacheUtil.SaveCacheScalar(_appId_key16, appId);
                CacheUtil.SaveDataSetToLocal();
            }
            return appId;
        }

        /// <summary>
        /// 将guid 转成19位字符
        /// </summary>
        /// <returns></returns>
        public static string GuidTo16String()
        {
            // The result is 16 characters in four dash-separated groups, 19 in total. For example,
            // ABCDEFGHIJKLMNOP becomes ABCD-EFGH-IJKL-MNOP.
            string val = GenerateUniqueText(16);
            List<char> charList = new List<char>();
            for (int i = 1; i <= val.Length; i++)
            {
                charList.Add(val[i - 1]);
                // The i < val.Length test stops a dash being added after the last group, when i =
                // 16.
                if (i % 4 == 0 && i < val.Length)
                {
                    charList.Add('-');
                }
            }
            return String.Join("", charList.ToArray());
        }

        /// <summary>
        /// Character i is chosen by adding byte i to its mirror byte num-i-1 and taking the sum
        /// modulo 35 as an index into codeSeed. num must be at most 16, the GUID's byte count; a
        /// larger value throws IndexOutOfRangeException, and 0 gives an empty string.
        /// </summary>
        public static string GenerateUniqueText(int num)
        {
            string valueString = string.Empty;
            string codeSeed = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            char[] chars = new char[num];
            Guid g = Guid.NewGuid();
            byte[] myBuffer = g.ToByteArray();
            for (int i = 0; i < num; i++)
            {
                // Example: bytes 0x10 and 0x20 give (16 + 32) % 35 = 13, which selects 'D'.
                chars[i] = codeSeed[(myBuffer[i] + myBuffer[num - i - 1]) % 35];
            }

            foreach (var c in chars)
            {
                valueString += c.ToString();
            }

            return valueString;
        }

        /// <summary>
        /// 检查算法是否有重复出现
        /// </summary>
        public static void CheckOnce()
        {
            // Generates 400000 IDs on the calling thread and shows a blocking message box for each
            // one whose length isn't 19 and for each repeat. Nothing is returned or logged.
            List<string> _list = new List<string>();
            for (var i = 0; i < 400000; i++)
            {
                var tid = GuidTo16String();
                if (tid.Length != 19)
                {
                    MessageBox.Show("存在错误位数值" + tid);
                }

                if (_list.Contains(tid))
                {
                    MessageBox.Show("存在重复");
                }

                _list.Add(tid);
            }
        }

        /// <summary>
        /// 生成一个Long型，唯一的guid ID
        /// </summary>
        /// <returns></returns>
        public static long GuidToLongID()
        {
            // Reads the first 8 of the GUID's 16 bytes as an Int64 in the machine's byte order, so
            // the result can be negative.
            byte[] _byte = Guid.NewGuid().ToByteArray();
            return BitConverter.ToInt64(_byte, 0);
        }

        /// <summary>
        /// 返回打印列表
        /// </summary>
        /// <returns></returns>
        public static string GetPrintList()
        {
            List<string> installedPrinters;
            try
            {
                // Each installed printer becomes an object such as
                // {"printerName":"P1","local":"1"}; local is the constant "1" for every entry.
                installedPrinters = PrinterSettings.InstalledPrinters.Cast<string>().ToList();
                JArray jaArr = new JArray();
                foreach (var pName in installedPrinters)
                {
                    JObject jo = new JObject
                    {
                         {"printerName" , pName}
                        ,{"local" , "1"}
                    };
                    jaArr.Add(jo);
                }
                return JsonConvert.SerializeObject(jaArr);
            }
            catch
            {
                // Any failure while enumerating printers gives the JSON text [] instead of an
                // exception.
                return JsonConvert.SerializeObject(new JArray());
            }
        }

        /// <summary>
        /// Named values for the integer PrinterStatus property that GetPrinterStat reads from WMI's
        /// Win32_Printer class.
        /// </summary>
        enum PrinterStatus
        {
            其他状态 = 1,
            未知 = 2,
            空闲 = 3,
            正在打印 = 4,
            预热 = 5,
            停止打印 = 6,
            打印中 = 7,
            离线 = 8,
        }

        /// <summary>
        /// 获取打印机状态
        /// </summary>
        /// <param name="PrinterDevice">打印机名称空间</param>
        /// <returns></returns>
        private static PrinterStatus GetPrinterStat(string PrinterDevice)
        {
            // 0 is not one of the named members. Callers get it when the WMI lookup or the
            // conversion fails, because the catch below swallows the exception.
            PrinterStatus stat = 0;
            try
            {
                //用WMI类取得打印机当前状态
                string patt = "win32_printer.DeviceId='" + PrinterDevice + "'";//这里是关键
                // The path selects the Win32_Printer instance whose DeviceID equals the given
                // name. Get() loads its properties and throws when no such instance exists.
                ManagementObject m = new ManagementObject(patt);
                m.Get();

                //属性枚举
                stat = (PrinterStatus)(Convert.ToInt32(m.Properties["PrinterStatus"].Value));
            }
            catch (Exception)
            {
            }
            return stat;
        }

        /// <summary>
        /// 设置当前默认打印机
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public static bool SetDefaultPrinter(string printerName)
        {
            try
            {
                // Only the cache entry is written here. False comes back only if SaveCacheScalar
                // throws.
                CacheUtil.SaveCacheScalar(_defaultPrinterKey, printerName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取默认打印机
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultPrinter()
        {
            // A stored choice wins. With none stored, the settings of a new PrintDocument give the
            // system default printer.
            string defaultPrinter = CacheUtil.GetCacheScalar(_defaultPrinterKey, "");
            if (string.IsNullOrEmpty(defaultPrinter))
            {
                PrintDocument pd = new PrintDocument();
                defaultPrinter = pd.PrinterSettings.PrinterName;
            }
            return defaultPrinter;
        }

        /// <summary>
        /// 系统升级
        /// </summary>
        public static void CheckSystemUpdate()
        {
            // The version check runs on a thread-pool task so the caller is not blocked.
            // Exceptions are caught and logged inside the task, not rethrown.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    var versionModel = new RequestApi().GetVersion();
                    if (IsNewerVersion(versionModel.version))
                    {
                        if (!String.IsNullOrEmpty(versionModel.downloadUrl))
                        {
                            // StartAutoUpdater passes updateXml to the updater as its list
                            // argument, so it must be set before that call.
                            AppContext.updateXml = versionModel.downloadUrl;
                        }

                        // Dialogs and closing the form must run on the UI thread, so the
                        // forced-update branch is marshalled through Invoke on the main form.
                        if (versionModel.forceUpdate == "1")
                        {
                            // 强制更新
                            FrmMainWeb.Instance.Invoke(new Action(() =>
                            {
                                if (MessageBox.Show(String.Format("发现新版本：V{0}， 是否立即更新？", versionModel.version),
                              "打印组件升级提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    StartAutoUpdater(versionModel.downloadUpdater);
                                }
                                else
                                {
                                    // Declining a forced update shuts the app down by closing the
                                    // main form, with AllowExitApp set to true first.
                                    FrmMainWeb.Instance.AllowExitApp = true;
                                    FrmMainWeb.Instance.Close();
                                }
                            }));
                        }
                        else
                        {
                            // An optional update only raises AppContext.IsNewVersion; no dialog is
                            // shown.
                            AppContext.IsNewVersion = true;
                        }
                    }
                    else
                    {
                        AppContext.IsNewVersion = false;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogInstance.Write(ex, LogMessageType.Error, "SystemUpdateNeed");
                }
            });
        }

        /// <summary>
        /// Runs the same check on the calling thread and shows its dialog directly. It returns true
        /// only when a forced update was accepted and StartAutoUpdater was called. A declined
        /// forced update, an optional update, no update and any exception all return false. A
        /// declined forced update also leaves IsNewVersion unchanged.
        /// </summary>
        public static bool SystemUpdateNeed()
        {
            try
            {
                var versionModel = new RequestApi().GetVersion();
                if (IsNewerVersion(versionModel.version))
                {
                    if (!String.IsNullOrEmpty(versionModel.downloadUrl))
                    {
                        AppContext.updateXml = versionModel.downloadUrl;
                    }

                    if (versionModel.forceUpdate == "1")
                    {
                        // 强制更新
                        if (MessageBox.Show(String.Format("发现新版本：V{0}， 是否立即更新？", versionModel.version),
                            "打印组件升级提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            StartAutoUpdater(versionModel.downloadUpdater);
                            return true;
                        }

                    }
                    else
                    {
                        AppContext.IsNewVersion = true;
                    }
                }
                else
                {
                    AppContext.IsNewVersion = false;
                }

                return false;
            }
            catch (Exception ex)
            {
                LogHelper.LogInstance.Write(ex, LogMessageType.Error, "SystemUpdateNeed");
                return false;
            }
        }

        /// <summary>
        /// 服务器的版本是否比当前版本新：按数字比较，读不出的版本不算新
        /// </summary>
        private static bool IsNewerVersion(string version)
        {
            // Version compares component by component, so local 1.2.3 against remote 1.10.0 gives
            // -1 and counts as newer, where a string comparison would not. An unparseable remote
            // version is compared with null, which every Version exceeds, so the result is false.
            // An unparseable APP_VERSION throws, and both callers catch that.
            return new Version(AppContext.APP_VERSION).CompareTo(Version.TryParse(version, out var remoteVersion) ? remoteVersion : null) < 0;
        }

        /// <summary>
        /// 启动升级组件
        /// </summary>
        public static void StartAutoUpdater(string downloadUpdater = "0")
        {
            // 下载默认文件
            var localPath = Application.StartupPath + "\\SysAutoUpdater.exe";
            // The updater is fetched when it is missing or when the server asks for a fresh copy
            // with downloadUpdater "1". If that download fails, nothing is launched.
            if (!System.IO.File.Exists(localPath) || downloadUpdater == "1")
            {
                if (!DownLoadRemoteFile("SysAutoUpdater.exe", localPath))
                {
                    return;
                }
            }

            // Both values are wrapped in quotes so that paths containing spaces stay single
            // arguments.
            string args = String.Format("app=\"{0}\" list=\"{1}\"", Application.ExecutablePath, AppContext.updateXml);
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo = new System.Diagnostics.ProcessStartInfo(localPath)
            {
                Arguments = args,
                CreateNoWindow = true
            };
            process.Start();
        }

        public static bool DownLoadRemoteFile(string fileName, string localPath)
        {
            try
            {
                // The random rid query value makes every request URL different, so a cache along
                // the way cannot answer with an older copy of the file.
                var cdn_url = $"https://update-server.example/data/Upgrade/{fileName}?rid={Guid.NewGuid().ToString("N")}";
                if (System.IO.File.Exists(localPath))
                {
                    // An existing file may be read-only, which would make the overwrite fail.
                    // Resetting its attributes to Normal lets DownloadFile replace it.
                    System.IO.File.SetAttributes(localPath, System.IO.FileAttributes.Normal);
                }
                using (var client = new WebClient())
                {
                    client.Headers.Add("Pragma", "no-cache");
                    client.Headers.Add("Host", "update-server.example");
                    client.DownloadFile(cdn_url, localPath);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as false, which StartAutoUpdater uses to skip
                // the launch.
                LogHelper.LogInstance.Write(ex, LogMessageType.Error, "DownLoadRemoteFile");
                return false;
            }

        }

        /// <summary>
        /// 删除过期数据
        /// </summary>
        public static void DeleteExpireData()
        {
        }

        /// <summary>
        /// 获取当前打印组件的版本号
        /// </summary>
        /// <returns></returns>
        public static string GetVersionNo()
        {
            // For example, APP_VERSION 1.2.3 gives V1.2.3.
            return "V" + AppContext.APP_VERSION;
        }

        /// <summary>
        /// 保存缓存数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SaveCacheInfo(string key, string value)
        {
            // Writes the value and then saves the cache, the same pair of calls GetAppId makes.
            CacheUtil.SaveCacheScalar(key, value);
            CacheUtil.SaveDataSetToLocal();
        }

        /// <summary>
        /// 获取缓存数据
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetCacheInfo(string key)
        {
            // A missing key reads as an empty string, the default passed here.
            return CacheUtil.GetCacheScalar(key, "");
        }
    }
}
