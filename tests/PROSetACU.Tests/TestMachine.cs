using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Intel.Network;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PROSetACU.Tests
{
    /// <summary>
    /// The machine the tests run on: a scratch copy of the registry in stubs/ (Mono reads its path once,
    /// before the first registry access) and helpers that drive the window and answer its dialogs.
    /// </summary>
    static class TestMachine
    {
        public static readonly string RegistryFolder = Path.Combine(Path.GetTempPath(), "acu-test-registry-" + Guid.NewGuid().ToString("N"));

        static TestMachine()
        {
            string strSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registry");
            foreach (string strFile in Directory.GetFiles(strSource, "*", SearchOption.AllDirectories))
            {
                string strTarget = Path.Combine(RegistryFolder, strFile.Substring(strSource.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(strTarget));
                File.Copy(strFile, strTarget);
            }
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryFolder);
        }

        public static void Ready() { }

        /// <summary>
        /// The main window, loaded and shown, with the first adapter selected.
        /// </summary>
        public static PROSet OpenWindow()
        {
            Ready();
            PROSet Window = new PROSet();
            Window.Show();
            return Window;
        }

        public static T Find<T>(Control Parent, string strName) where T : Control
        {
            return (T)Parent.Controls.Find(strName, true)[0];
        }

        public static void Raise(object Target, string strMethod, EventArgs e)
        {
            Target.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null)
                .Invoke(Target, new object[] { e });
        }

        public static void Select(PROSet Window, string strSetting)
        {
            Find<ListBox>(Window, "ASList").SelectedItem = strSetting;
        }

        /// <summary>
        /// Runs Action and answers every dialog that opens meanwhile: message boxes with the next of
        /// Answers (OK when none is left), the choice dialog by clicking the button named by the next
        /// answer, and a main window opened meanwhile by closing it. Returns the text of each, in order.
        /// </summary>
        public static List<string> Answer(Action Action, params object[] Answers)
        {
            var Shown = new List<string>();
            var Queue = new Queue<object>(Answers);
            var Handled = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var Timer = new Timer { Interval = 100 };
            Timer.Tick += delegate
            {
                foreach (Form Dialog in new ArrayList(Application.OpenForms))
                {
                    if (!Dialog.Visible || Handled.Contains(Dialog)) continue;
                    object Answer = Queue.Count == 0 ? DialogResult.OK : Queue.Peek();
                    if (Dialog.GetType().Name == "MessageBoxForm")
                    {
                        Shown.Add((string)Dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Dialog));
                        if (Queue.Count != 0) Queue.Dequeue();
                        Handled.Add(Dialog);
                        Dialog.DialogResult = (DialogResult)Answer;
                    }
                    else if (Dialog is DefaultPerformanceValue)
                    {
                        Shown.Add(Find<Button>(Dialog, "DPVDeviceDefault").Text + "|" + Find<Button>(Dialog, "DPVProfileValue").Text);
                        Queue.Dequeue();
                        Handled.Add(Dialog);
                        if (Answer is string) Find<Button>(Dialog, (string)Answer).PerformClick(); else Dialog.Close();
                    }
                    else if (Dialog is PROSet && Handled.Add(Dialog))
                    {
                        Shown.Add(Dialog.Text);
                        Dialog.Close();
                    }
                }
            };
            Timer.Start();
            try
            {
                Action();
            }
            finally
            {
                Timer.Dispose();
            }
            return Shown;
        }
    }
}
