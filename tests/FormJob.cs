using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TordaNia.Tests
{
    // Opens the real Form1 and runs its jobs as the buttons do once the account check is passed:
    // a private job method is called by reflection while the form's thread keeps pumping. A timer
    // on the form's thread closes every message box the job shows (under Mono each box is a Form
    // in Application.OpenForms) and keeps its text in Messages. Input files go to a temporary Dir.
    public sealed class FormJob : IDisposable
    {
        public readonly Form1 Form = new Form1();
        public readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        public readonly List<string> Messages = new List<string>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 20 };

        public FormJob()
        {
            Form.Show();
            closer.Tick += (s, e) => CloseBoxes();
            closer.Start();
        }

        public T Control<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true)[0];
        }

        public string Write(string name, string text)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        public object Call(string method, params object[] args)
        {
            return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        public void Run(string method, params object[] args)
        {
            Task task = (Task)Call(method, args);
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (!task.IsCompleted)
            {
                Assert.True(DateTime.Now < deadline, method + " did not end");
                Application.DoEvents();
                Thread.Sleep(5);
            }
            task.GetAwaiter().GetResult();
        }

        private void CloseBoxes()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
            {
                if (box != Form && box.IsHandleCreated && seen.Add(box))
                {
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.BeginInvoke(new Action(box.Close));
                }
            }
        }

        public void Dispose()
        {
            closer.Dispose();
            Form.Dispose();
            Directory.Delete(Dir, true);
        }
    }
}
