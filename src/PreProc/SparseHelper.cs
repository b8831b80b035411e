/*
 * Samples rows of a text file without replacement. Row indices come from RandomHelper and are
 * sorted so the output keeps input order. The chosen rows are then rewritten with their fields
 * joined by a comma and a space. One overload writes only the sample; the other also writes every
 * unchosen row to a validation file.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Cluster.PreProc
{
    /// <summary>
    /// 样本随机抽样
    /// </summary>
    public class SparseHelper
    {
        /// <summary>
        /// 不放回随机抽样
        /// </summary>
        /// <param name="inFile">输入文件</param>
        /// <param name="outFile">输出文件</param>
        /// <param name="skip">需要跳过的首行数</param>
        /// <param name="percent">抽样比例，≥1时直接复制</param>
        internal static void Sparse(string inFile, string outFile, int skip, double percent)
        {
            if (string.IsNullOrEmpty(inFile) || string.IsNullOrEmpty(outFile))
                return;
            if (percent <= 0)
                return;
            // File.Copy takes the file unchanged and overwrites outFile, whereas the sampling path
            // writes only the rows the reader returned.
            if (percent >= 1)
            {
                File.Copy(inFile, outFile, true);
                return;
            }
            List<string[]> Lines = TextFileIO.IO.TextFileReader.ReadLines(inFile, skip);
            if (Lines == null || Lines.Count == 0)
                return;
            int rowNum = Lines.Count;
            // The sample size is truncated: 10 rows at 0.25 give 2, and 3 rows at 0.2 give 0, in
            // which case no file is written.
            int count = (int)(rowNum * percent);
            if (count <= 0)
                return;
            List<int> rowNos = Common.RandomHelper.GetRandomNums(count, 0, rowNum - 1);
            if (rowNos == null || rowNos.Count == 0)
                return;
            sparse(Lines, outFile, rowNos);
        }

        /// <summary>
        /// 按行号输出数据
        /// </summary>
        /// <param name="Lines">所有数据行</param>
        /// <param name="outFile">输出文件</param>
        /// <param name="rowNos">要输出的行号</param>
        private static void sparse(List<string[]> Lines, string outFile, List<int> rowNos)
        {
            // Sort reorders the caller's list in place, so trainNos is already sorted when it is
            // later passed to GetOtherNums.
            rowNos.Sort();
            using StreamWriter sw = new StreamWriter(outFile);
            foreach (int rowNo in rowNos)
            {
                string[] arr = Lines[rowNo];
                if (arr == null || arr.Length == 0)
                    continue;
                string line = arr[0];
                for (int i = 1; i < arr.Length; i++)
                {
                    // Fields are joined with ", " whatever separator the input used; an empty row
                    // is skipped.
                    line = line + ", " + arr[i];
                }
                sw.WriteLine(line);
            }
            sw.Close();
        }

        /// <summary>
        /// 不放回随机抽样，抽中的作为训练集，其余作为验证集
        /// </summary>
        /// <param name="inFile">输入文件</param>
        /// <param name="trainFile">训练集文件</param>
        /// <param name="validateFile">验证集文件</param>
        /// <param name="skip">需要跳过的首行数</param>
        /// <param name="percent">训练集比例</param>
        public static void Sparse(string inFile, string trainFile, string validateFile, int skip, double percent)
        {
            if (string.IsNullOrEmpty(inFile) || string.IsNullOrEmpty(trainFile) || string.IsNullOrEmpty(validateFile))
                return;
            // percent must lie strictly between 0 and 1, otherwise nothing is written. For
            // example, 10 rows at 0.7 give 7 training rows, and the other 3 become validation
            // rows.
            if (percent <= 0 || percent >= 1)
                return;
            List<string[]> Lines = TextFileIO.IO.TextFileReader.ReadLines(inFile, skip);
            if (Lines == null || Lines.Count == 0)
                return;
            int rowNum = Lines.Count;
            int count = (int)(rowNum * percent);
            if (count <= 0)
                return;
            List<int> trainNos = Common.RandomHelper.GetRandomNums(count, 0, rowNum - 1);
            if (trainNos == null || trainNos.Count == 0)
                return;
            sparse(Lines, trainFile, trainNos);
            List<int> validateNos = Common.RandomHelper.GetOtherNums(0, rowNum - 1, trainNos.ToArray());
            if (validateNos == null || validateNos.Count == 0)
                return;
            sparse(Lines, validateFile, validateNos);
        }
    }
}
