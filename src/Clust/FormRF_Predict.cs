/*
 * Lets the user pick an input CSV, a .pkl model file and an output CSV, then runs predict_rf.py
 * from FilePaths.PyPath through python with those three paths and shows whatever the script
 * printed. The three browse handlers only write the chosen path into their text box. The calculate
 * handler reads all three boxes when clicked, so the designer's default path is used for any box
 * left untouched.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Cluster.Clust
{
    /// <summary>
    /// 随机森林预测
    /// </summary>
    public partial class FormRF_Predict : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormRF_Predict()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置分类文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_fenlei_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = Properties.Resources.Filter_CSV_All;
            // Cancelling the dialog leaves the text box as it was.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                textBox_fenlei.Text = fileDialog.FileName;
            }
        }

        /// <summary>
        /// 设置模型文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_moxing_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "数据文件|*.pkl";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                textBox_moxing.Text = fileDialog.FileName;
            }
        }

        /// <summary>
        /// 设置分类结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_jieguo_Click(object sender, EventArgs e)
        {
            // A save dialog, so the result path may name a file that does not exist yet.
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "数据文件|*.csv";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                textBox_jieguo.Text = fileDialog.FileName;
            }
        }

        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_cal_Click(object sender, EventArgs e)
        {
            using Process p = new Process();
            p.StartInfo.FileName = "python";
            // Each path is wrapped in double quotes so that a path with spaces stays one argument.
            // This command line is the same one RF_Py.Predict builds, so the two change together.
            string args = $@"""{FilePaths.PyPath}/predict_rf.py"" ";
            args += $@"""{textBox_fenlei.Text}"" ";
            args += $@"""{textBox_moxing.Text}"" ";
            args += $@"""{textBox_jieguo.Text}""";
            p.StartInfo.Arguments = args;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.Start();
            // Stderr is drained in the background while stdout is read to its end. The combined
            // text, stdout first, becomes the message, and the handler holds the UI thread until
            // both streams close.
            var err = p.StandardError.ReadToEndAsync();
            string result = p.StandardOutput.ReadToEnd();
            result += err.Result;
            MessageBox.Show(result, "提示");
        }
    }
}
