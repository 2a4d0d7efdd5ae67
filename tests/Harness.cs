using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Xunit;

using WinApp;

// Windows Forms under Mono is not made for several threads building controls at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinApp.Tests
{
    /// <summary>
    /// Reaches Form2's controls and handlers as the program's own events do.
    /// </summary>
    internal static class Harness
    {
        /// <summary>
        /// Form2 as Program creates it, loaded with the working directory at the program's output
        /// folder, src/bin/Debug.
        /// </summary>
        public static Form2 NewForm()
        {
            Environment.CurrentDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../src/bin/Debug"));
            Form2 form = new Form2();
            typeof(Form).GetMethod("OnLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
            return form;
        }

        public static T Field<T>(Form2 form, string name)
        {
            return (T)typeof(Form2).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Call(Form2 form, string method, params object[] args)
        {
            try
            {
                typeof(Form2).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// One of the form's workers with its completion handler, which shows a message box, taken
        /// off.
        /// </summary>
        public static BackgroundWorker QuietWorker(Form2 form, string name)
        {
            BackgroundWorker worker = Field<BackgroundWorker>(form, name);
            worker.RunWorkerCompleted -= (RunWorkerCompletedEventHandler)Delegate.CreateDelegate(
                typeof(RunWorkerCompletedEventHandler), form, name + "_RunWorkerCompleted");
            return worker;
        }

        /// <summary>
        /// Handles the window's messages, which the worker's calls wait on, until it is done.
        /// </summary>
        public static void WaitFor(BackgroundWorker worker)
        {
            while (worker.IsBusy)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// A new empty folder under the temporary folder.
        /// </summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "gsp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
