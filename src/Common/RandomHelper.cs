/*
 * Picks distinct random integers from an inclusive range, and lists the integers of a range that
 * are absent from a given set. SparseHelper uses the first for sampled row numbers and the second
 * for the rows left over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Cluster.Common
{
    /// <summary>
    /// 随机数辅助类
    /// </summary>
    class RandomHelper
    {
        /// <summary>
        /// 生成随机数
        /// </summary>
        /// <param name="count">要取的随机数个数</param>
        /// <param name="minValue">随机数范围下限</param>
        /// <param name="maxValue">随机数范围上限</param>
        /// <returns></returns>
        public static List<int> GetRandomNums(int count, int minValue, int maxValue)
        {
            // When the range holds fewer than count values, maxValue is raised so the range holds
            // exactly count. For example, count 5 over 0..2 becomes 0..4.
            if (maxValue + 1 - minValue - count < 0)
                maxValue = maxValue + count - (maxValue + 1 - minValue);
            Random rd = new Random(unchecked((int)DateTime.Now.Ticks));
            int[] randoms = new int[count];
            StringBuilder stringBuilder = new StringBuilder((count * maxValue.ToString().Trim().Length));
            for (int i = 0; i <= count - 1; i++)
            {
                int num = rd.Next(minValue, maxValue + 1);
                // Chosen numbers are kept as #n# tokens, and a draw is repeated until it gives a
                // number not yet taken. The # marks stop 1 from matching inside 12.
                while (stringBuilder.ToString().Contains("#" + num.ToString()
                    .Trim() + "#"))
                {
                    num = rd.Next(minValue, (maxValue + 1));
                }
                randoms[i] = num;
                stringBuilder.Append("#" + num.ToString().Trim() + "#");
            }
            return randoms.ToList();
        }

        /// <summary>
        /// 获取其他随机数
        /// </summary>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <param name="existNos"></param>
        /// <returns></returns>
        public static List<int> GetOtherNums(int minValue, int maxValue, int[] existNos)
        {
            int s = maxValue - minValue + 1 - existNos.Length;   // 可截取长度

            // Returns null when existNos alone fills the range by count. Otherwise, for example,
            // range 0..4 with [1, 3] yields [0, 2, 4] in ascending order.
            if (s == 0)
                return null;
            
                List<int> ret = new List<int>();
                for (int i = minValue; i <= maxValue; i++)
                {
                    if (!existNos.Contains(i))
                    {
                        ret.Add(i);
                    }
                }
                return ret;
            
        }
    }
}
