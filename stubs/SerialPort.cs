// Stand-in for System.IO.Ports.SerialPort, built only where the OS is not Windows: Mono's port
// raises no DataReceived and cannot open a pseudo-terminal. It opens the tty at PortName, reads it
// on a background thread and raises DataReceived there as bytes arrive. Only the members that
// FormMain uses are here; the baud rate is kept but not set on the line.
using System.ComponentModel;
using System.Text;
using System.Threading;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public class SerialPort : Component
    {
        private readonly StringBuilder received = new StringBuilder();
        private FileStream stream;

        public SerialPort(IContainer container)
        {
            container.Add(this);
        }

        public event SerialDataReceivedEventHandler DataReceived;

        public String PortName { get; set; }

        public int BaudRate { get; set; }

        public Boolean IsOpen
        {
            get { return stream != null; }
        }

        // The ports are the files in SERIAL_PORT_DIR, where stubs/device.sh makes them.
        public static String[] GetPortNames()
        {
            String dir = Environment.GetEnvironmentVariable("SERIAL_PORT_DIR") ?? "/tmp/serial";
            return Directory.Exists(dir) ? Directory.GetFiles(dir) : new String[0];
        }

        public void Open()
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("The port is already open.");
            }
            FileStream opened = new FileStream(PortName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            stream = opened;
            Thread reader = new Thread(() =>
            {
                while (Fill(opened))
                {
                    SerialDataReceivedEventHandler handler = DataReceived;
                    if (handler != null)
                    {
                        handler(this, new SerialDataReceivedEventArgs());
                    }
                }
            });
            reader.IsBackground = true;
            reader.Start();
        }

        public void Close()
        {
            FileStream closing = stream;
            stream = null;
            lock (received)
            {
                received.Length = 0;
            }
            if (closing != null)
            {
                closing.Dispose();
            }
        }

        // Returns the text before value and consumes it through value, reading on until it comes.
        public String ReadTo(String value)
        {
            while (true)
            {
                lock (received)
                {
                    String text = received.ToString();
                    int end = text.IndexOf(value, StringComparison.Ordinal);
                    if (end >= 0)
                    {
                        received.Remove(0, end + value.Length);
                        return text.Substring(0, end);
                    }
                }
                FileStream current = stream;
                if (current == null || !Fill(current))
                {
                    throw new IOException("The port closed before '" + value + "' came.");
                }
            }
        }

        // Reads what has arrived into the buffer; false when the line has ended or the port closed.
        private Boolean Fill(FileStream from)
        {
            byte[] buffer = new byte[256];
            int count;
            try
            {
                count = from.Read(buffer, 0, buffer.Length);
            }
            catch (Exception)
            {
                return false;
            }
            if (count <= 0 || stream != from)
            {
                return false;
            }
            lock (received)
            {
                received.Append(Encoding.ASCII.GetString(buffer, 0, count));
            }
            return true;
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }
    }
}
