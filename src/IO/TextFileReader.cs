/*
 * Parses a comma-separated file into trimmed field arrays, one per non-blank line after the first
 * skip lines; returns null, not an empty list, when the file is missing.
 */
using System.Collections.Generic;
using System.IO;

namespace TextFileIO.IO
{
    /// <summary>
    /// 文本文件读取
    /// </summary>
    public static class TextFileReader
    {
        /// <summary>
        /// 读取逗号分隔的文本文件，跳过前 skip 行，空行不计
        /// </summary>
        /// <param name="file">文件</param>
        /// <param name="skip">需要跳过的首行数</param>
        /// <returns>每行的字段，文件不存在时为null</returns>
        public static List<string[]> ReadLines(string file, int skip)
        {
            if (!File.Exists(file))
                return null;
            List<string[]> ret = new List<string[]>();
            string[] lines = File.ReadAllLines(file);
            // skip counts raw lines, blank ones included.
            for (int i = skip; i < lines.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(lines[i]))
                    continue;
                // Splits on every comma with no quoting, so "a, b ,c" becomes a, b and c after
                // trimming.
                string[] arr = lines[i].Split(',');
                for (int j = 0; j < arr.Length; j++)
                    arr[j] = arr[j].Trim();
                ret.Add(arr);
            }
            return ret;
        }
    }
}
