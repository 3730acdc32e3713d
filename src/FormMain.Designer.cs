namespace mySerialPort
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serialPortDevice = new System.IO.Ports.SerialPort(this.components);
            this.buttonJieShou = new System.Windows.Forms.Button();
            this.buttonTingZhi = new System.Windows.Forms.Button();
            this.comboBoxComNum = new System.Windows.Forms.ComboBox();
            this.textBoxDataDisplay = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.timerDelay = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // serialPortDevice
            // 
            this.serialPortDevice.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPortDevice_DataReceived);
            // 
            // buttonJieShou
            // 
            this.buttonJieShou.Location = new System.Drawing.Point(620, 337);
            this.buttonJieShou.Name = "buttonJieShou";
            this.buttonJieShou.Size = new System.Drawing.Size(105, 44);
            this.buttonJieShou.TabIndex = 0;
            this.buttonJieShou.Text = "接收";
            this.buttonJieShou.UseVisualStyleBackColor = true;
            this.buttonJieShou.Click += new System.EventHandler(this.buttonJieShou_Click);
            // 
            // buttonTingZhi
            // 
            this.buttonTingZhi.Location = new System.Drawing.Point(731, 337);
            this.buttonTingZhi.Name = "buttonTingZhi";
            this.buttonTingZhi.Size = new System.Drawing.Size(105, 43);
            this.buttonTingZhi.TabIndex = 1;
            this.buttonTingZhi.Text = "停止";
            this.buttonTingZhi.UseVisualStyleBackColor = true;
            this.buttonTingZhi.Click += new System.EventHandler(this.buttonTingZhi_Click);
            // 
            // comboBoxComNum
            // 
            this.comboBoxComNum.FormattingEnabled = true;
            this.comboBoxComNum.Location = new System.Drawing.Point(12, 337);
            this.comboBoxComNum.Name = "comboBoxComNum";
            this.comboBoxComNum.Size = new System.Drawing.Size(197, 20);
            this.comboBoxComNum.TabIndex = 2;
            // 
            // textBoxDataDisplay
            // 
            this.textBoxDataDisplay.Font = new System.Drawing.Font("黑体", 185.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDataDisplay.Location = new System.Drawing.Point(12, 12);
            this.textBoxDataDisplay.Multiline = true;
            this.textBoxDataDisplay.Name = "textBoxDataDisplay";
            this.textBoxDataDisplay.Size = new System.Drawing.Size(637, 260);
            this.textBoxDataDisplay.TabIndex = 3;
            this.textBoxDataDisplay.Text = "888.8";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("宋体", 100F);
            this.textBox1.Location = new System.Drawing.Point(645, 132);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(82, 140);
            this.textBox1.TabIndex = 4;
            this.textBox1.Text = "°";
            // 
            // textBox2
            // 
            this.textBox2.Font = new System.Drawing.Font("宋体", 100F);
            this.textBox2.Location = new System.Drawing.Point(707, 132);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(119, 140);
            this.textBox2.TabIndex = 5;
            this.textBox2.Text = "C";
            // 
            // timerDelay
            // 
            this.timerDelay.Interval = 2000;
            this.timerDelay.Tick += new System.EventHandler(this.timerDelay_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(848, 392);
            this.Controls.Add(this.textBoxDataDisplay);
            this.Controls.Add(this.comboBoxComNum);
            this.Controls.Add(this.buttonTingZhi);
            this.Controls.Add(this.buttonJieShou);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Name = "FormMain";
            this.Text = "单片机串口通信上位机";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.IO.Ports.SerialPort serialPortDevice;
        private System.Windows.Forms.Button buttonJieShou;
        private System.Windows.Forms.Button buttonTingZhi;
        private System.Windows.Forms.ComboBox comboBoxComNum;
        private System.Windows.Forms.TextBox textBoxDataDisplay;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Timer timerDelay;
    }
}
