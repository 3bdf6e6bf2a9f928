using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using KernelInterfaces;

namespace ATV31InformationTopologyPanel.Example
{
    /// <summary>
    /// Does the host's part: a kernel of domain ATV31 with the device values of a file, the panel joined to it in a window
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Usage: values file [Basic|Expert]
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: ATV31InformationTopologyPanel.Example.exe <values file> [Basic|Expert]");
                return 1;
            }

            UserLevel userLevel = args.Length > 1 ? (UserLevel)Enum.Parse(typeof(UserLevel), args[1], true) : UserLevel.Expert;
            Kernel kernel = new Kernel("ATV31", userLevel);
            foreach (string line in File.ReadAllLines(args[0]))
            {
                ApplyLine(kernel, line);
            }

            ATV31InformationTopologyPanel panel = new ATV31InformationTopologyPanel();
            panel.SetKernel(kernel);
            panel.BuildLayout("Information");
            panel.Dock = DockStyle.Fill;

            Form form = new Form();
            form.Text = "ATV31 Information / Topology";
            form.ClientSize = panel.Size;
            form.Controls.Add(panel);
            form.FormClosed += delegate { panel.Unload(); };

            // Changes typed on standard input are applied as the device would make them
            Thread reader = new Thread(delegate ()
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    string change = line;
                    form.Invoke((MethodInvoker)delegate { ApplyLine(kernel, change); });
                }
            });
            reader.IsBackground = true;
            form.Shown += delegate { reader.Start(); };

            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// Apply one line "element path|attribute path=value"; blank lines and lines starting with # are skipped
        /// </summary>
        private static void ApplyLine(Kernel kernel, string line)
        {
            int separator = line.IndexOf('=');
            if (line.Trim().Length == 0 || line.StartsWith("#") || separator < 0)
            {
                return;
            }

            kernel.SetAttributeValue(line.Substring(0, separator), line.Substring(separator + 1));
        }
    }
}
