/*
 * Enlarges a sample file with synthetic rows. Lines are parsed into Attr records (name, class key,
 * float values) and grouped by key. Each record gets multiple - 1 copies whose values are shifted
 * by a random fraction of that column's standard deviation within its key group. The two public
 * methods differ in input layout, in how the multiple is chosen and in output format. Both pass
 * each group to the private Enlarge and write the originals, then the copies, to the output file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Cluster.PreProc
{
    /// <summary>
    /// 样本增删扩查集所在位置
    /// 查：程序中未用到
    /// </summary>
    public class SampleHelper
    {
        #region 扩展【静态类，外部可直接调用】
        /// <summary>
        /// 扩充，用于AI及ANN的相关计算，每行第一列为序号，仅仅作用在这里，计算前无用
        /// 此类型数据如果通过K-Means等方式进行分类，分类所得即为1#、1、2#、2、...
        /// 增加1倍=12倍，增加2倍=123倍，以此类推~
        /// 样本必需经过分配
        /// </summary>
        /// <param name="inFile">输入文件，由二个文本文件组成，以*#_sw1或*#_cgq1为后缀</param>
        /// <param name="outFile">输出文件</param>
        /// <param name="multiples">传感器1#组数 数组，如[2,3]即1#：2组、2#：3组~
        /// </param>
        /// <param name="skip">首行数据标题，需要跳过，则skip=1或更大的值</param>
        public static void EnlargeWithColName(string inFile,string outFile,List<int> multiples,int skip)
        {
            List<string[]> Lines = TextFileIO.IO.TextFileReader.ReadLines(inFile, skip);
            if (Lines == null || Lines.Count == 0)
                return;
            // Column 0 is the name and column 1 the class key, so values start at column 2 and
            // dataColNum = colNum - 2. A first row of 6 fields gives 4 values.
            int keyCol = 2;

            int lineNo = 0;
            int rowNum = Lines.Count;
            // The first row sets the column count; a longer row's extra fields are ignored.
            int colNum = Lines[0].Length;
            List<Attr> attrs = new List<Attr>();

            int dataColNum = colNum - keyCol;
            while(lineNo< rowNum)
            {
                string[] arr = Lines[lineNo];
                // Rows too short to hold any value, or shorter than the first row, are dropped
                // without notice.
                if (arr == null || arr.Length <= keyCol || arr.Length < colNum)
                {
                    lineNo++;
                    continue;
                }
                Attr attr = new Attr
                {
                    Name = arr[0],
                    Key = arr[1],
                    Vals = new float[dataColNum]
                };
                for (int i = keyCol; i < colNum; i++)
                {
                    // A field that is not a number makes Convert.ToSingle throw, which ends the
                    // method before the output file is opened.
                    attr.Vals[i - keyCol] = Convert.ToSingle(arr[i]);
                }
                attrs.Add(attr);
                lineNo++;
            }

            List<string> keyList = new List<string>();
            for (int i = 0; i < attrs.Count; i++)
            {
                keyList.Add(attrs[i].Key);
            }
            // Each distinct key is processed once. Keys are compared with string.Equals, which is
            // case-sensitive and does no trimming, so "1" and " 1" are separate classes.
            List<string> keys = keyList.Distinct().ToList();

            List<Attr> Rets = new List<Attr>();
            int attrNum = attrs.Count;
            foreach (string key in keys)
            {
                List<Attr> keyAttrs = new List<Attr>();
                for (int i = 0; i < attrNum; i++)
                {
                    Attr attr = attrs[i];
                    if (string.Equals(attr.Key, key))
                        keyAttrs.Add(attr);
                }
                if (keyAttrs.Count == 0)
                    continue;
                // As documented above, class "1" takes the first multiple and "2" the second; a key
                // "0" also takes the first; any other key keeps a multiple of 1 and gets no copies.
                int multiple = 1;
                // multiples needs at least one entry for keys 0 or 1 and two entries for key 2, or
                // the indexer throws.
                if (string.Equals(key, "0"))
                    multiple = multiples[0];
                if (string.Equals(key, "1"))
                    multiple = multiples[0];
                if (string.Equals(key, "2"))
                    multiple = multiples[1] ;
                List<Attr> rets = Enlarge(keyAttrs, dataColNum, multiple);
                // A key's originals are emitted before its copies, so each class stays contiguous
                // in the output.
                Rets.AddRange(keyAttrs);
                if (rets != null)
                    Rets.AddRange(rets);
            }

            // With no usable rows, nothing is written and any existing output file is left as it
            // was; otherwise StreamWriter replaces its content.
            if (Rets.Count == 0)
            {
                return;
            }
            using StreamWriter sw = new StreamWriter(outFile);
            foreach (var ret in Rets)
            {
                // Written through Attr.ToString, so each line is name, key and then values.
                sw.WriteLine(ret);
            }
            sw.Close();
        }

        /// <summary>
        /// 扩充，用于AI及ANN的相关计算，每行第一列为序号，仅仅作用在这里，计算前无用
        /// 此类型数据如果通过K-Means等方式进行分类，分类所得即为1#、1、2#、2、...
        /// 增加1倍=12倍，增加2倍=123倍，以此类推~
        /// 样本必需经过分配
        /// </summary>
        /// <param name="inFile">输入文件，由二个文本文件组成，以*#_sw1或*#_cgq1为后缀</param>
        /// <param name="outFile">输出文件</param>
        /// <param name="hasClusterCol">是否首列为序号，false的话，所有样本均为一类“0”,true的话，后续类号排列≥1</param>
        /// <param name="skip">首行数据标题，需要跳过，则skip=1或更大的值</param>
        public static void Enlarge(string inFile,string outFile,bool hasClusterCol,int multiple, int skip)
        {

            List<string[]> Lines = TextFileIO.IO.TextFileReader.ReadLines(inFile, skip);
            if (Lines == null || Lines.Count == 0)
                return;
            // Without a cluster column, every row gets key 0 and its values start at column 0.
            int keyCol = hasClusterCol ? 1 : 0;

            int lineNo = 0;
            int rowNum = Lines.Count;
            int colNum = Lines[0].Length;
            List<Attr> attrs = new List<Attr>();

            int dataColNum = colNum - keyCol;
            while(lineNo< rowNum)
            {
                string[] arr = Lines[lineNo];
                if (arr == null || arr.Length <= keyCol || arr.Length < colNum)
                {
                    lineNo++;
                    continue;
                }
                Attr attr = new Attr
                {
                    Name = (lineNo + 1).ToString(),
                    Key = hasClusterCol?arr[0]:"0",
                    Vals = new float[dataColNum]
                };
                for (int i = keyCol; i < colNum; i++)
                {
                    attr.Vals[i - keyCol] = Convert.ToSingle(arr[i]);
                }
                attrs.Add(attr);
                lineNo++;
            }

            List<string> keyList = new List<string>();
            for(int i=0;i<attrs.Count;i++)
            {
                keyList.Add(attrs[i].Key);
            }
            List<string> keys = keyList.Distinct().ToList();

            List<Attr> Rets = new List<Attr>();
            int attrNum = attrs.Count;
            foreach (string key in keys)
            {
                List<Attr> keyAttrs = new List<Attr>();
                for (int i = 0; i < attrNum; i++)
                {
                    Attr attr = attrs[i];
                    if (string.Equals(attr.Key, key))
                        keyAttrs.Add(attr);
                }
                if (keyAttrs.Count == 0)
                    continue;

                // Every key uses the same multiple here, unlike EnlargeWithColName.
                List<Attr> rets = Enlarge(keyAttrs, dataColNum, multiple);
                Rets.AddRange(keyAttrs);
                if (rets != null)
                    Rets.AddRange(rets);
            }

            if (Rets.Count == 0)
            {
                return;
            }
            using StreamWriter sw = new StreamWriter(outFile);
            foreach (var ret in Rets)
            {
                // ToShortString leaves out the name, so each line is key then values, e.g.
                // 1,1.5,2.
                sw.WriteLine(ret.ToShortString());
            }
            sw.Close();
        }

        /// <summary>
        /// 扩充，本方法私有
        /// </summary>
        /// <param name="aKeyAttrs"></param>
        /// <param name="cols"></param>
        /// <param name="multiple"></param>
        /// <returns></returns>
        private static List<Attr> Enlarge(List<Attr> aKeyAttrs, int cols,int multiple)
        {
            // multiple counts the original. A value of 1 or less adds nothing and returns null,
            // while 3 adds two copies per sample.
            if (multiple <= 1)
                return null;
            multiple--;
            float[] means = new float[cols];
            float[] stds = new float[cols];
            // Standard deviations are taken per column across this key's samples only, so each
            // class is spread by its own variation. A class with a single sample has std 0, and
            // its copies equal the original.
            for (int i = 0; i < cols; i++)
            {
                float[] arr = Attr.GetArray(aKeyAttrs, i);
                float[] MS = Common.GaussDistribution.GetMeanSTD(arr);
                means[i] = MS[0];
                stds[i] = MS[1];
            }
            List<Attr> Rets = new List<Attr>();
            Random rd = new Random();
            foreach (Attr aa in aKeyAttrs)
            {
                string name = aa.Name;
                for (int i = 0; i < multiple; i++)
                {
                    // Copy names append _1, _2 and so on to the source name, e.g. 5_1 and 5_2 for
                    // multiple 3.
                    string name1 = (i + 1).ToString();
                    Attr attr = new Attr
                    {
                        Name = name + "_" + name1,
                        Key = aa.Key,
                        Vals = new float[cols]
                    };
                    for (int j = 0; j < cols; j++)
                    {
                        // The parity of one draw chooses the sign and a second draw the size, so
                        // each value moves by up to one std either way. For example, value 10 with
                        // std 2, an odd draw and 0.25 gives 10.5.
                        int t = rd.Next();
                        t = t % 2 == 0 ? -1 : 1;
                        attr.Vals[j] = (float)(aa.Vals[j] + t * rd.NextDouble() * stds[j]);
                    }
                    Rets.Add(attr);
                }
            }
            return Rets;
        }
        #endregion

        #region 子类
        /// <summary>
        /// 样本类，每个样本包括1个属性名称、1个属性键（即几类）、多个属性值
        /// </summary>
        private class Attr:IComparable
        {
            internal string Name { get; set; }
            internal string Key { get; set; }
            internal float[] Vals { get; set; }
            /// <summary>
            /// Cols is 0 when Vals is null; GetArray takes the first record's Cols as the width for
            /// every record.
            /// </summary>
            private int Cols => Vals?.Length??0;

            /// <summary>
            /// 短输出
            /// </summary>
            public string ToShortString()
            {
                string ret = Key;
                foreach(var d in Vals)
                {
                    ret = ret + "," + d;
                }
                return ret;
            }

            /// <summary>
            /// 完全输出
            /// </summary>
            public override string ToString()
            {
                string ret = Name + "," + Key;
                foreach (var d in Vals)
                {
                    ret = ret + "," + d;
                }
                return ret;
            }

            #region 接口
            public int CompareTo(object obj)
            {
                // Orders by Key with the culture-aware string.CompareTo. A null or non-Attr
                // argument compares as null, so this record ranks after it.
                return Key.CompareTo((obj as Attr)?.Key);
            }
            #endregion
            /// <summary>
            /// 依据序号获取所有样本的属性集
            /// </summary>
            /// <param name="attrs"></param>
            /// <param name="index"></param>
            /// <returns></returns>
            public static float[] GetArray(List<Attr> attrs,int index)
            {
                // Returns null for an empty list or for an index at or past the first record's
                // width. Every record is read as having that width.
                if (attrs == null || attrs.Count == 0)
                    return null;
                int n = attrs.Count;
                int cols = attrs[0].Cols;
                if (index >= cols)
                    return null;
                float[] ret = new float[n];
                for(int i=0;i<n;i++)
                {
                    // Reading the same index from each record turns the row-wise samples into one
                    // column, which GetMeanSTD then summarises.
                    ret[i] = attrs[i].Vals[index];
                }
                return ret;
            }

        }
        #endregion
    }
}
