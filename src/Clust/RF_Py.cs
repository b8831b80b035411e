/*
 * Runs Python scripts from FilePaths.PyPath as child processes: k-means.py for clustering,
 * train_rf.py to train a random forest and predict_rf.py to classify. Each method builds a
 * space-separated positional command line and starts python with no window and redirected output.
 * It then reads both streams to their end and returns stdout followed by stderr as one string.
 * RfTrainArgs, KMeanArgs and TrainArgs hold default parameter sets, and RF_Train reads
 * RfTrainArgs.Default directly.
 */
using System.Diagnostics;

namespace Cluster.Clust
{
    /// <summary>
    /// 随机森林相关
    /// </summary>
    public class RF_Py
    {
        /// <summary>
        /// k-means算法
        /// </summary>
        /// <param name="infile"></param>
        /// <param name="n_clusters"></param>
        /// <param name="n_init"></param>
        /// <param name="max_iter"></param>
        /// <param name="tol"></param>
        /// <param name="outfile"></param>
        /// <param name="colNum"></param>
        /// <param name="hasTitle"></param>
        /// <returns></returns>
        public static string K_Means(string infile, int n_clusters, int n_init, int max_iter,float tol, string outfile, int colNum,bool hasTitle)
        {
            // The script receives the text 0 when the input has a title row and None otherwise.
            string strTitle = hasTitle ? "0" : "None";
            using Process p = new Process();
            p.StartInfo.FileName = @"python";
            // Argument order is positional: script, input file, n_clusters, n_init, max_iter, a
            // literal None, tol, output file, title flag, colNum. Only the script and file paths
            // are quoted.
            string args = $@"""{FilePaths.PyPath}/k-means.py"" ";
            args += $@"""{infile}"" ";
            args += $@"{n_clusters} ";
            args += $@"{n_init} ";
            args += $@"{max_iter} ";
            // This fixed None sits between max_iter and tol, the slot random_state holds in
            // KMeanArgs, so no caller value reaches that position.
            args += $@"None ";
            args += $@"{tol} ";
            args += $@"""{outfile}"" ";
            args += $@"{strTitle} ";
            args += $@"{colNum}";
            p.StartInfo.Arguments = args;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.Start();
            // stderr is read in the background while stdout is read, so a script that fills the
            // stderr pipe first cannot block both processes.
            var err = p.StandardError.ReadToEndAsync();
            string result = p.StandardOutput.ReadToEnd();
            // The caller sees success or failure only through this text, since the exit code is
            // not read.
            result += err.Result;
            return (result);
        }

        /// <summary>
        /// 随机森林算法，训练模型
        /// </summary>
        /// <param name="trainFile"></param>
        /// <param name="testFile"></param>
        /// <param name="resultFile"></param>
        /// <returns></returns>
        public static string RF_Train(string trainFile, string testFile, string resultFile)
        {
            // Training parameters always come from RfTrainArgs.Default; this method has no
            // parameter for other values.
            RfTrainArgs rt = RfTrainArgs.Default;
            using Process p = new Process();
            p.StartInfo.FileName = "python";
            string args = $@"""{FilePaths.PyPath}/train_rf.py"" ";
            args += $@"""{trainFile}"" ";
            args += $@"""{testFile}"" ";
            // Values are written in property order. MaxFeatures, MaxDepth and MaxNodes pass their
            // text unchanged, so None arrives as None. Floats use default formatting: MinImpurity
            // 0.0000001f is written as 1E-07 and TreeNum 100 as 100.
            args += $@"{rt.MaxFeatures} ";
            args += $@"{rt.MaxDepth} ";
            args += $@"{rt.MinSmpsSplit} ";
            args += $@"{rt.MinLeafSmps} ";
            args += $@"{rt.MinLeafWeight} ";
            args += $@"{rt.MaxNodes} ";
            args += $@"{rt.MinImpurity} ";
            args += $@"{rt.TreeNum} ";
            args += $@"""{resultFile}""";
            p.StartInfo.Arguments = args;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.Start();
            var err = p.StandardError.ReadToEndAsync();
            string result = p.StandardOutput.ReadToEnd();
            result += err.Result;
            return (result);
        }

        /// <summary>
        /// 随机森林算法，进行分类
        /// </summary>
        /// <param name="srcFile"></param>
        /// <param name="modelFile"></param>
        /// <param name="resultFile"></param>
        /// <returns></returns>
        public static string Predict(string srcFile, string modelFile, string resultFile)
        {
            using Process p = new Process();
            p.StartInfo.FileName = "python";
            // The layout is script, source file, model file and result file, each quoted, the same
            // as the form's calculate button.
            string args = $@"""{FilePaths.PyPath}/predict_rf.py"" ";
            args += $@"""{srcFile}"" ";
            args += $@"""{modelFile}"" ";
            args += $@"""{resultFile}""";
            p.StartInfo.Arguments = args;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.Start();
            var err = p.StandardError.ReadToEndAsync();
            string result = p.StandardOutput.ReadToEnd();
            result += err.Result;
            return (result);
        }
    }

    /// <summary>
    /// 训练参数
    /// </summary>
    public class TrainArgs
    {
        /// <summary>
        /// PCA贡献率
        /// </summary>
        public float PcaThres { get; set; }
        /// <summary>
        /// 放大倍数
        /// </summary>
        public float Amplify { get; set; }
        /// <summary>
        /// 随机森林训练参数
        /// </summary>
        public RfTrainArgs RfTrainArgs { get; set; }
        /// <summary>
        /// 默认训练参数
        /// </summary>
        public static TrainArgs Default => new TrainArgs
        { PcaThres = 0.85f, Amplify = 10f, RfTrainArgs = RfTrainArgs.Default};
    }

    /// <summary>
    /// 随机森林训练参数
    /// </summary>
    public class RfTrainArgs
    {
        /// <summary>
        /// MaxFeatures, MaxDepth and MaxNodes are strings so they can hold the word None as well as
        /// a number. RF_Train writes these eight properties onto the command line in the order
        /// declared here.
        /// </summary>
        public string MaxFeatures { get; set; }
        public string MaxDepth { get; set; }
        public float MinSmpsSplit { get; set; }
        public float MinLeafSmps { get; set; }
        public float MinLeafWeight { get; set; }
        public string MaxNodes { get; set; }
        public float MinImpurity { get; set; }
        public float TreeNum { get; set; }

        /// <summary>
        /// 默认参数
        /// </summary>
        public static RfTrainArgs Default => new RfTrainArgs() 
        { 
            MaxFeatures= "None",
            MaxDepth= "None",
            MinSmpsSplit=2,
            MinLeafSmps=1,
            MinLeafWeight=0,
            MaxNodes= "None",
            MinImpurity=0.0000001f,
            TreeNum=100
        };
    }

    /// <summary>
    /// K均值算法参数
    /// </summary>
    public class KMeanArgs
    {
        public int n_clusters { get; set; }
        public int n_init { get; set; }
        /// <summary>
        /// max_iter is a float here while K_Means takes an int, so a value copied from this class
        /// needs a cast. random_state has no parameter in K_Means, which always passes None in its
        /// place.
        /// </summary>
        public float max_iter { get; set; }
        public string random_state { get; set; }
        public float tol { get; set; }

        /// <summary>
        /// 默认参数
        /// </summary>
        public static KMeanArgs Default => new KMeanArgs() 
        {
            n_clusters=3,
            n_init=10,
            max_iter=100,
            random_state="None",
            tol=0.0001f,
        };
    }
}
