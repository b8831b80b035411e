using System.Windows.Forms;

namespace Cluster.PreProc
{
    /// <summary>
    /// 预处理业务
    /// </summary>
    internal class PreProcBiz
    {
        /// <summary>
        /// 不放回随机抽样
        /// </summary>
        /// <param name="inFile"></param>
        /// <param name="outFile"></param>
        /// <param name="skip"></param>
        /// <param name="percent"></param>
        internal static void Sparse(string inFile, string outFile, int skip, double percent)
        {
            SparseHelper.Sparse(inFile, outFile, skip, percent);
        }
    }
}
