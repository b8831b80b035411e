using System.Windows.Forms;

namespace Cluster
{
    /// <summary>
    /// 文件路径
    /// </summary>
    public static class FilePaths
    {
        /// <summary>
        /// Python脚本所在目录（程序所在目录）
        /// </summary>
        public static string PyPath => Application.StartupPath;
    }
}
