/*
 * Tests FormMain by reading and clicking its private fields through reflection. Each test gets a
 * fresh temporary port folder, which SERIAL_PORT_DIR points to. Receive starts the device script,
 * waits for it to create ttyMCU0, shows the form and clicks the receive button. Pump then runs the
 * message loop so that timer ticks and port events reach the display.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace mySerialPort.Tests
{
    // The form as Program starts it, fed by stubs/device.sh through a port in a folder of its own.
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance keeps the folders apart, since xUnit builds one instance
        /// per test.
        /// </summary>
        private readonly String portDir = Path.Combine(Path.GetTempPath(), "serial-" + Guid.NewGuid().ToString("N"));
        private readonly FormMain form = new FormMain();
        private Process device;

        public FormMainTests()
        {
            Directory.CreateDirectory(portDir);
            // The variable is process-wide, so it stays set until the next test's constructor
            // points it at that test's own folder.
            Environment.SetEnvironmentVariable("SERIAL_PORT_DIR", portDir);
        }

        public void Dispose()
        {
            form.Dispose();
            if (device != null)
            {
                // The device is stopped with the kill command, and the call waits for it before
                // its port file is deleted.
                Process.Start("kill", device.Id.ToString()).WaitForExit();
            }
            Directory.Delete(portDir, true);
        }

        private T Get<T>(String name)
        {
            // GetField returns null for a wrong name, so a renamed field fails here with a
            // NullReferenceException.
            return (T)typeof(FormMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private String Shown
        {
            get { return Get<TextBox>("textBoxDataDisplay").Text; }
        }

        private Boolean PortIsOpen
        {
            get
            {
                // IsOpen is read by reflection, so this works whatever SerialPort type the field
                // holds.
                Object port = Get<Object>("serialPortDevice");
                return (Boolean)port.GetType().GetProperty("IsOpen").GetValue(port);
            }
        }

        // Runs the message loop, so that the form's timer ticks, until done holds or the time is up.
        private Boolean Pump(double seconds, Func<Boolean> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                Application.DoEvents();
                if (done())
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            return false;
        }

        // Starts the device sending the readings and 接收 on its port, as a user does.
        private void Receive(String readings)
        {
            String script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/device.sh");
            ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + script + "\" " + readings);
            start.UseShellExecute = false;
            device = Process.Start(start);
            // Waits up to ten seconds so that the script's port exists before the form is shown.
            Assert.True(Pump(10, () => File.Exists(Path.Combine(portDir, "ttyMCU0"))));
            form.Show();
            Get<Button>("buttonJieShou").PerformClick();
        }

        [Fact]
        public void StartListsThePortsWithTheFirstSelected()
        {
            File.WriteAllText(Path.Combine(portDir, "ttyA"), "");
            File.WriteAllText(Path.Combine(portDir, "ttyB"), "");
            form.Show();
            ComboBox ports = Get<ComboBox>("comboBoxComNum");
            Object[] listed = new Object[ports.Items.Count];
            ports.Items.CopyTo(listed, 0);
            Type portType = Get<Object>("serialPortDevice").GetType();
            // The listed ports must match GetPortNames in both content and order.
            Assert.Equal((String[])portType.GetMethod("GetPortNames").Invoke(null, null), listed);
            Assert.Equal(0, ports.SelectedIndex);
        }

        [Fact]
        public void ReceiveShowsTheReadingsTheDeviceSends()
        {
            Receive("253 261 274");
            // A reading of 253 must appear as 25.3, and then 261 as 26.1.
            Assert.True(Pump(10, () => Shown == "25.3"));
            Assert.True(Pump(10, () => Shown == "26.1"));
        }

        [Fact]
        public void StopFreezesTheDisplayAndTheNextDataClosesThePort()
        {
            Receive("253 261 274");
            Assert.True(Pump(10, () => Shown != "888.8"));
            String ticked = Shown;
            Assert.True(Pump(10, () => Shown != ticked));
            // The condition never holds, so this always waits the full 1.2 seconds before the
            // value is taken as frozen.
            Pump(1.2, () => false);
            String frozen = Shown;
            Get<Button>("buttonTingZhi").PerformClick();
            // Four seconds of pumping without a change shows that the display stays frozen after
            // stop.
            Assert.False(Pump(4, () => Shown != frozen));
            Assert.False(PortIsOpen);
            Get<Button>("buttonJieShou").PerformClick();
            Assert.True(PortIsOpen);
            Get<Button>("buttonTingZhi").PerformClick();
            // Stop followed at once by receive must still resume updates with the port open.
            Get<Button>("buttonJieShou").PerformClick();
            String resumed = Shown;
            Assert.True(Pump(10, () => Shown != resumed));
            Assert.True(PortIsOpen);
        }

        [Fact]
        public void ReceiveOnAPortThatCannotOpenReportsItAndStaysStopped()
        {
            form.Show();
            int reported = 0;
            EventHandler dismiss = (sender, e) =>
            {
                // Idle also fires inside the message box's modal loop, so each window other than
                // the form is counted and closed there, which lets PerformClick return.
                foreach (Form message in Application.OpenForms.Cast<Form>().Where(open => open != form).ToList())
                {
                    reported++;
                    message.Close();
                }
            };
            Application.Idle += dismiss;
            Get<Button>("buttonJieShou").PerformClick();
            Application.Idle -= dismiss;
            Assert.Equal(1, reported);
            Assert.False(PortIsOpen);
            Assert.False(Pump(3, () => Shown != "888.8"));
        }

        [Fact]
        public void FramesLosePaddingAndEmptyOnesKeepTheLastValue()
        {
            // The padded frame a253 must still show 25.3, and the two empty frames must leave it
            // unchanged.
            Receive("a253 \"\" \"\"");
            // A second click while receiving must leave the port open.
            Get<Button>("buttonJieShou").PerformClick();
            Assert.True(PortIsOpen);
            Assert.True(Pump(12, () => Shown == "25.3"));
            Assert.False(Pump(5, () => Shown != "25.3"));
        }
    }
}
