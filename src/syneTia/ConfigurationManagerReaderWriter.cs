using System;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;

namespace syneTia
{
    /// <summary>
    /// 配置文件读写
    /// </summary>
    [ComVisible(false)]
    public class ConfigurationManagerReaderWriter
    {
        /// <summary>
        /// 插入key-value到 首次的 appSetting节点
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool InsertAppSetting(string key, string value)
        {
            if (ConfigurationManager.AppSettings[key] != null)
            {
                return false;
            }

            var cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            cfa.AppSettings.Settings.Add(key, value);
            cfa.Save(ConfigurationSaveMode.Modified);

            ConfigurationManager.RefreshSection("appSettings");
            return true;
        }

       /// <summary>
       /// 更新 appSetting 节点的 某个key的 value
       /// </summary>
       /// <param name="key"></param>
       /// <param name="value"></param>
       /// <returns></returns>
        public static bool UpdateAppSetting(string key, string value)
        {
            try
            {
                var cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                if (cfa.AppSettings.Settings.AllKeys.Contains(key))
                    cfa.AppSettings.Settings.Remove(key);

                cfa.AppSettings.Settings.Add(key, value);    
                cfa.Save(ConfigurationSaveMode.Modified);

                ConfigurationManager.RefreshSection("appSettings");
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message}", ex);
            }
        }

        /// <summary>
        /// 批量更新 appSetting 节点的 （key,value）
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public static bool UpdateAppSettings(string[] keys, string[] values)
        {
            if (keys.Length != values.Length)
            {
                return false;
            }

            try
            {
                var cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                for (int i = 0; i < keys.Length; i++)
                {
                    if (cfa.AppSettings.Settings.AllKeys.Contains(keys[i]))
                        cfa.AppSettings.Settings.Remove(keys[i]);

                    cfa.AppSettings.Settings.Add(keys[i], values[i]);
                }

                cfa.Save(ConfigurationSaveMode.Modified);

                ConfigurationManager.RefreshSection("appSettings");
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception($"{ex.Message}", ex);
            }
        }


    }
}
