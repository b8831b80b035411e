namespace Cluster.Clust
{
    partial class FormRF_Predict
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.button_jieguo = new System.Windows.Forms.Button();
            this.textBox_jieguo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_moxing = new System.Windows.Forms.Button();
            this.textBox_moxing = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button_fenlei = new System.Windows.Forms.Button();
            this.textBox_fenlei = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.button_cal = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_jieguo
            // 
            this.button_jieguo.Location = new System.Drawing.Point(425, 94);
            this.button_jieguo.Name = "button_jieguo";
            this.button_jieguo.Size = new System.Drawing.Size(75, 23);
            this.button_jieguo.TabIndex = 47;
            this.button_jieguo.Text = "浏览";
            this.button_jieguo.UseVisualStyleBackColor = true;
            this.button_jieguo.Click += new System.EventHandler(this.button_jieguo_Click);
            // 
            // textBox_jieguo
            // 
            this.textBox_jieguo.Location = new System.Drawing.Point(72, 96);
            this.textBox_jieguo.Name = "textBox_jieguo";
            this.textBox_jieguo.Size = new System.Drawing.Size(324, 21);
            this.textBox_jieguo.TabIndex = 46;
            this.textBox_jieguo.Text = "D:\\AI_Python\\AI_Python2\\jieguo.csv";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 45;
            this.label1.Text = "分类数据";
            // 
            // button_moxing
            // 
            this.button_moxing.Location = new System.Drawing.Point(425, 63);
            this.button_moxing.Name = "button_moxing";
            this.button_moxing.Size = new System.Drawing.Size(75, 23);
            this.button_moxing.TabIndex = 44;
            this.button_moxing.Text = "浏览";
            this.button_moxing.UseVisualStyleBackColor = true;
            this.button_moxing.Click += new System.EventHandler(this.button_moxing_Click);
            // 
            // textBox_moxing
            // 
            this.textBox_moxing.Location = new System.Drawing.Point(72, 65);
            this.textBox_moxing.Name = "textBox_moxing";
            this.textBox_moxing.Size = new System.Drawing.Size(324, 21);
            this.textBox_moxing.TabIndex = 43;
            this.textBox_moxing.Text = "D:\\AI_Python\\AI_Python2\\moxing.pkl";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 42;
            this.label2.Text = "模型文件";
            // 
            // button_fenlei
            // 
            this.button_fenlei.Location = new System.Drawing.Point(425, 18);
            this.button_fenlei.Name = "button_fenlei";
            this.button_fenlei.Size = new System.Drawing.Size(75, 23);
            this.button_fenlei.TabIndex = 41;
            this.button_fenlei.Text = "浏览";
            this.button_fenlei.UseVisualStyleBackColor = true;
            this.button_fenlei.Click += new System.EventHandler(this.button_fenlei_Click);
            // 
            // textBox_fenlei
            // 
            this.textBox_fenlei.Location = new System.Drawing.Point(72, 20);
            this.textBox_fenlei.Name = "textBox_fenlei";
            this.textBox_fenlei.Size = new System.Drawing.Size(324, 21);
            this.textBox_fenlei.TabIndex = 40;
            this.textBox_fenlei.Text = "D:\\AI_Python\\AI_Python2\\fenlei.csv";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 39;
            this.label11.Text = "分类数据";
            // 
            // button_cal
            // 
            this.button_cal.Location = new System.Drawing.Point(14, 151);
            this.button_cal.Name = "button_cal";
            this.button_cal.Size = new System.Drawing.Size(486, 22);
            this.button_cal.TabIndex = 38;
            this.button_cal.Text = "计算";
            this.button_cal.UseVisualStyleBackColor = true;
            this.button_cal.Click += new System.EventHandler(this.button_cal_Click);
            // 
            // FormRF_Predict
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 197);
            this.Controls.Add(this.button_jieguo);
            this.Controls.Add(this.textBox_jieguo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_moxing);
            this.Controls.Add(this.textBox_moxing);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button_fenlei);
            this.Controls.Add(this.textBox_fenlei);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.button_cal);
            this.Name = "FormRF_Predict";
            this.Text = "随机森林预测";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_jieguo;
        private System.Windows.Forms.TextBox textBox_jieguo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_moxing;
        private System.Windows.Forms.TextBox textBox_moxing;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button_fenlei;
        private System.Windows.Forms.TextBox textBox_fenlei;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button button_cal;
    }
}
