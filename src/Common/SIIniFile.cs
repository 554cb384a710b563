/*
 * Reads and writes single values in a plain text INI file of [section] headers and key=value
 * lines, loading the whole file as UTF-8 on every call. Both public methods walk the lines in
 * order with the same two helpers: SectionName switches the current section on header lines, and
 * IsKeyLine matches a key. Section and key names compare case-insensitively. The setter rewrites
 * the whole file each time, so nothing is held between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Server.Common
{
    /// <summary>
    /// 本地 INI 配置文件读写（[节] 与 键=值），不依赖 kernel32 的配置文件函数
    /// </summary>
    public class SIIniFile
    {
        /// <summary>
        /// 读取参数：文件、节或键不存在时返回默认值
        /// </summary>
        public static string GetLocalSysParam(string section, string key, string defaultValue, string fileName)
        {
            if (!File.Exists(fileName))
            {
                return defaultValue;
            }
            // Lines before the first header belong to no section and never match. A section that
            // appears twice is searched in both places, and the first matching key wins.
            bool inSection = false;
            foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                string text = line.Trim();
                string name = SectionName(text);
                if (name != null)
                {
                    inSection = section.Equals(name, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && IsKeyLine(text, key))
                {
                    // The value is everything after the first '=', trimmed, so 'k = a=b' yields
                    // 'a=b'.
                    return text.Substring(text.IndexOf('=') + 1).Trim();
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// 写入参数：文件、节或键不存在时新建，键已存在时替换其值
        /// </summary>
        public static void SetLocalSysParam(string section, string key, string value, string fileName)
        {
            List<string> lines = File.Exists(fileName) ? new List<string>(File.ReadAllLines(fileName, Encoding.UTF8)) : new List<string>();
            // A replaced or added line is written as key=value with no spaces, whatever spacing
            // the old line had.
            string newLine = key + "=" + value;
            bool inSection = false;
            int sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string text = lines[i].Trim();
                string name = SectionName(text);
                if (name != null)
                {
                    inSection = section.Equals(name, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && IsKeyLine(text, key))
                {
                    lines[i] = newLine;
                    File.WriteAllLines(fileName, lines.ToArray(), Encoding.UTF8);
                    return;
                }
                // 记住本节最后一个非空行，新键插在其后
                if (inSection && text.Length > 0)
                {
                    sectionEnd = i;
                }
            }
            // sectionEnd stays -1 only when no header matched, and then a new header and the key
            // are appended at the end. The header line itself counts as non-empty, so an empty
            // section gets the key just below it. A repeated section gets the key in its last
            // occurrence.
            if (sectionEnd < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(newLine);
            }
            else
            {
                // Example: with [S], a=1, [T], k=2 and S/k=3, sectionEnd is 1, so k=3 is inserted
                // before [T].
                lines.Insert(sectionEnd + 1, newLine);
            }
            File.WriteAllLines(fileName, lines.ToArray(), Encoding.UTF8);
        }

        /// <summary>
        /// 节名：不是 [节] 行时返回 null
        /// </summary>
        private static string SectionName(string text)
        {
            return text.StartsWith("[") && text.EndsWith("]") ? text.Substring(1, text.Length - 2).Trim() : null;
        }

        /// <summary>
        /// 该行是否为指定键（忽略大小写与空白）
        /// </summary>
        private static bool IsKeyLine(string text, string key)
        {
            int pos = text.IndexOf('=');
            // pos > 0 skips lines without '=' and lines that start with it, so an empty key never
            // matches.
            return pos > 0 && text.Substring(0, pos).Trim().Equals(key, StringComparison.OrdinalIgnoreCase);
        }
    }
}
