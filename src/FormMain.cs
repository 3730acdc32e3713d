/*
 * Shows readings from a serial device: the data-received handler parses each reading into a shared
 * string, and a two-second timer copies that string to the display. Receive opens the chosen port
 * at 9600 baud and starts the timer. Stop halts the timer and sets a flag, and the handler closes
 * the port when data next arrives.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;

namespace mySerialPort
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Latest parsed reading, written by the data handler and read by the timer tick.
        /// </summary>
        private String tempTempString = "";
        private String prevTempString = "";
        /// <summary>
        /// Set by stop; the data handler closes the port when it sees this flag.
        /// </summary>
        private Boolean isTingZhi;

        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            comboBoxComNum.Items.AddRange(SerialPort.GetPortNames());
            if (comboBoxComNum.Items.Count > 0)
            {
                comboBoxComNum.SelectedIndex = 0;
            }
        }

        private void buttonJieShou_Click(object sender, EventArgs e)
        {
            // A port still open (receiving, or stopped before data closed it) goes on receiving and
            // is not reopened; a port that cannot be opened is reported and leaves all stopped.
            isTingZhi = false;
            if (serialPortDevice.IsOpen==false)        //如果串口异常关闭就打不开了 要检测串口是否敞开 然后再作处理
            {
                // Cleared so that no reading from an earlier session is shown.
                tempTempString = "";
                prevTempString = "";
                try
                {
                    serialPortDevice.PortName = comboBoxComNum.Text;
                    serialPortDevice.BaudRate = 9600;
                    serialPortDevice.Open();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            timerDelay.Enabled = true;
            
        }

        private void buttonTingZhi_Click(object sender, EventArgs e)
        {
            timerDelay.Enabled = false;
            isTingZhi = true;
        }

        private void serialPortDevice_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {

            if (serialPortDevice.IsOpen)
            {
                if (isTingZhi)
                {
                    serialPortDevice.Close();
                    return;
                }
                else
                {
                    try
                    {
                        // Example: when "a253b" arrives, ReadTo returns "a253" without the "b",
                        // trimming gives "253", and the point goes before the last digit: "25.3".
                        String reading = serialPortDevice.ReadTo("b").TrimStart('a');
                        tempTempString = reading.Insert(reading.Length - 1, ".");
                        //显示数据得先插入小数点再显示 得先转字符串再显示 不然有问题
                    }
                    catch
                    {
                        // On any failure, such as an empty reading where Insert gets index -1, the
                        // last shown value is kept.
                        tempTempString = prevTempString;
                    }
                }

            }
        }

        private void timerDelay_Tick(object sender, EventArgs e)
        {
            textBoxDataDisplay.Text = tempTempString;
            // Kept as the fallback if the next parse fails.
            prevTempString = tempTempString;
        }
    }
}
