/*
 * Integration tests that run the Python k-means and random-forest scripts through RF_Py, write
 * small CSVs to a per-instance temp folder and check the files the scripts produce. The
 * constructor puts the three scripts in Application.StartupPath, the folder FilePaths.PyPath
 * returns, before each test. The message each RF_Py call returns is used as the assertion text, so
 * a missing or short output shows what the script reported.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cluster.Clust;
using Xunit;

namespace Cluster.Tests
{
    public class RfPyTests
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public RfPyTests()
        {
            // 程序在可执行文件旁查找脚本；测试宿主的位置不同，先把脚本放过去
            foreach (string py in new[] { "k-means.py", "train_rf.py", "predict_rf.py" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, py), Path.Combine(Application.StartupPath, py), true);
        }

        private string Write(string name, params string[] lines)
        {
            string file = Path.Combine(dir, name);
            File.WriteAllLines(file, lines);
            return file;
        }

        [Fact]
        public void K_Means_PutsEachGroupInOneCluster()
        {
            // Two well-separated groups: a–c near (1, 1) and d–f near (20, 20).
            string inFile = Write("in.csv", "a,1,1", "b,1.2,0.9", "c,0.8,1.1", "d,20,20", "e,20.5,19.5", "f,19.6,20.3");
            string outFile = Path.Combine(dir, "out.csv");

            string msg = RF_Py.K_Means(inFile, 2, 10, 100, 0.0001f, outFile, 1, false);

            // Each output row should be name, cluster label, then the input features; labels are
            // only compared for equality, not for their values.
            var rows = File.ReadAllLines(outFile).Select(l => l.Split(',')).ToList();
            // The row count is checked first with msg, so a script failure shows its message
            // rather than an index error.
            Assert.True(rows.Count == 6, msg);
            Assert.Equal(new[] { "a", "b", "c", "d", "e", "f" }, rows.Select(r => r[0]));
            Assert.Equal(new[] { "1", "1" }, rows[0].Skip(2));
            Assert.Single(rows.Take(3).Select(r => r[1]).Distinct());
            Assert.Single(rows.Skip(3).Select(r => r[1]).Distinct());
            Assert.NotEqual(rows[0][1], rows[3][1]);
        }

        [Fact]
        public async Task K_Means_FinishesWhenScriptWritesMuchToStderr()
        {
            // python -v 在 stderr 上报告每个导入的模块，远超管道缓冲区
            string inFile = Write("in.csv", "a,1", "b,1.1", "c,20");
            string outFile = Path.Combine(dir, "out.csv");
            // The variable is process-wide, so finally clears it before other tests start Python.
            Environment.SetEnvironmentVariable("PYTHONVERBOSE", "1");
            try
            {
                // A worker task lets the test give up after 60 seconds instead of hanging if the
                // child process blocks on a full stderr pipe; WhenAny returns run only if it
                // finishes first.
                var run = Task.Run(() => RF_Py.K_Means(inFile, 2, 10, 100, 0.0001f, outFile, 1, false));
                Assert.Same(run, await Task.WhenAny(run, Task.Delay(TimeSpan.FromSeconds(60))));
                Assert.Equal(3, File.ReadAllLines(outFile).Length);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PYTHONVERBOSE", null);
            }
        }

        [Fact]
        public void RF_Train_ThenPredict_ClassifiesRows()
        {
            // Label first, then two features: class 0 lies near (1, 1) and class 1 near (10, 10),
            // so both test rows are easy to classify.
            string train = Write("train.csv", "0, 1, 1", "0, 1.5, 0.5", "0, 0.5, 1.2", "0, 1.1, 0.8", "1, 10, 10", "1, 11, 9.5", "1, 9.5, 10.5", "1, 10.2, 10.8");
            string test = Write("test.csv", "0, 0.9, 1.1", "1, 10.1, 9.9");
            string model = Path.Combine(dir, "model.pkl");

            string msg = RF_Py.RF_Train(train, test, model);
            Assert.True(File.Exists(model), msg);
            // The data separates perfectly, so the message should report a score printed as
            // 1.0000.
            Assert.Contains("1.0000", msg);

            // The source rows have no label; each result line should be the predicted class
            // followed by the input values exactly as written.
            string src = Write("src.csv", "10.3,9.7", "1.2,0.7");
            string result = Path.Combine(dir, "result.csv");
            msg = RF_Py.Predict(src, model, result);
            Assert.True(File.Exists(result), msg);
            Assert.Equal(new[] { "1,10.3,9.7", "0,1.2,0.7" }, File.ReadAllLines(result));
        }
    }
}
