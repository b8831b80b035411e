/*
 * Computes the arithmetic mean and the population standard deviation, dividing by n rather than n
 * - 1, of a float array. GetMeanSTD returns null for null or empty input; otherwise it makes one
 * pass for the mean and a second for the squared deviations.
 */
using System;

namespace Cluster.Common
{
    /// <summary>
    /// 高斯数据值
    /// </summary>
    class GaussDistribution
    {
        /// <summary>
        /// 获取均值及标准偏差
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static float[] GetMeanSTD(float[] array)
        {
            if (array == null || array.Length == 0)
                return null;
            int n = array.Length;
            float[] ret = new float[2] ;
            float mean = 0;
            for (int i = 0; i < n; i++)
            {
                mean += array[i];
            }
            mean /= n;
            float x = 0;
            for (int i = 0; i < n; i++)
            {
                float b = array[i] - mean;
                x += b * b;
            }
            ret[0] = mean;
            // Example: [1, 3] gives mean 2 and squared deviations 1 + 1 = 2, so the result is
            // sqrt(2 / 2) = 1.
            ret[1] = (float)Math.Sqrt(x / n);
            return ret;
        }

        /// <summary>
        /// 获取均值
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static float GetMean(float[] array)
        {
            // Returns 0 for null or empty input, which cannot be told apart from a true mean of 0.
            if (array == null || array.Length == 0)
                return 0;
            int n = array.Length;
            float mean = 0;
            for (int i = 0; i < n; i++)
            {
                mean += array[i];
            }
            mean /= n;
            return mean;
        }
    }
}
