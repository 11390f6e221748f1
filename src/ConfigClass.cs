/*
 * Reads and writes settings kept as add elements with key and value attributes in an XML file
 * beside the executable. The constructor fixes the full path once. ReadConfig and SaveConfig each
 * reload the file on every call, scan add elements anywhere in the document, and act on the first
 * one whose key matches.
 */
using System;
using System.Xml;


namespace MyBuildingStat
{
    /// <summary>
    /// configuration  class，configClass.ReadConfig("配置项"); 反回配置项的字符串
    /// </summary>
    public class ConfigClass
    {
        /// <summary>
        /// 构建对象,参数为配置文件名，存放在Debug或EXE同级目录下
        /// </summary>
        /// <param name="strConfigFileName">配置文件名</param>
        public ConfigClass(string strConfigFileName)
        {
            SetConfigName(strConfigFileName);
        }

        /// <summary>
        /// Built by plain string concatenation, so the given name is appended directly to the
        /// application base directory with no separator added.
        /// </summary>
        private string _strConfigFullFileName;

        private void SetConfigName(string strConfigFileName)
        {
            //应该放在Debug或EXE同级目录下
            _strConfigFullFileName = AppDomain.CurrentDomain.BaseDirectory.ToString() + strConfigFileName;
        }

        /// <summary>
        /// 读配置文件
        /// </summary>
        /// <param name="configKey">配置文件的键名</param>
        /// <returns>键名对应的值</returns>
        public string ReadConfig(string configKey)
        {
            string value = "";

            XmlDocument doc = new XmlDocument();
            // With no resolver set, external resources that the file refers to are not fetched
            // while it loads.
            doc.XmlResolver = null;
            doc.Load(_strConfigFullFileName);

            XmlNodeList nodeList = doc.GetElementsByTagName("add");
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlAttribute att = nodeList[i].Attributes["key"];
                // A null key is compared as an empty string. Each add element is expected to carry
                // a key attribute, and the first match ends the search.
                if (att.Value == (configKey ?? ""))
                {
                    att = nodeList[i].Attributes["value"];
                    value = att.Value;
                    break;
                }
            }

            // An empty string comes back when no element matches, so a missing key cannot be told
            // apart from an empty value.
            return value;
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <param name="configKey">配置文件的键名</param>
        /// <param name="configValue">要保存的键值</param>
        public void SaveConfig(string configKey, string configValue)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(_strConfigFullFileName);

            XmlNodeList nodeList = doc.GetElementsByTagName("add");
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlAttribute att = nodeList[i].Attributes["key"];
                if (att.Value == (configKey ?? ""))
                {
                    att = nodeList[i].Attributes["value"];
                    att.Value = configValue;
                    break;
                }
            }

            // The file is written back even when no key matched, which leaves its settings
            // unchanged, because an unknown key is never added.
            doc.Save(_strConfigFullFileName);
        }


    }
}
