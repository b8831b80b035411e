/*
 * Returns standard normal values by the Marsaglia polar method. Each accepted point yields two
 * values: one is returned at once and one is cached in gset, and iset records that a cached value
 * waits for the next call.
 */
using System;

namespace Cluster.Common
{
    /// <summary>
    /// 高斯噪声发生器
    /// </summary>
    public class GaussianRNG
    {
        int iset;
        double gset;
        Random r1, r2;

        /// <summary>
        /// 构造函数
        /// </summary>
        public GaussianRNG() 
        {
            r1 = new Random((int)DateTime.Now.Ticks);
            r2 = new Random(~(int)DateTime.Now.Ticks);
            iset = 0;
        }

        /// <summary>
        /// 获取下一个高斯噪声数值
        /// </summary>
        /// <returns></returns>
        public double Next()
        {
            if (iset == 0)
            {
                //abs(rsq)不能等于 0，否则下面的fac值会达到无穷大，所以需要给定一个大于0小于1的极小的小数设定下限。
                double v1, v2, rsq, fac;
                do
                {
                    v1 = 2.0 * r1.NextDouble() - 1.0;
                    v2 = 2.0 * r2.NextDouble() - 1.0;
                    rsq = v1 * v1 + v2 * v2;
                } while (rsq >= 1.0 || Math.Abs(rsq) < Double.Epsilon);
                // Example: v1 = 0.3 and v2 = 0.4 give rsq = 0.25 and fac = sqrt(2.773 / 0.25) ≈
                // 3.33, so 1.33 is returned now and 1.0 is cached.
                fac = Math.Sqrt(-2.0 * Math.Log(rsq) / rsq);
                gset = v1 * fac;
                iset = 1;
                return v2 * fac;
            }
            else
            {
                iset = 0;
                return gset;
            }
        }

    }
}
