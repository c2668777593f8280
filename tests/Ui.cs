using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Grim3d;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GrimrockModelToolkit.Tests
{
    /// <summary>
    /// Runs the toolkit's window on one UI thread, as the program does, and answers the modal
    /// boxes and dialogs that a step opens so none is left waiting.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        private static Main mWindow;
        private static Thread mThread;

        static Ui()
        {
            Thread thread = mThread = new Thread(delegate ()
            {
                foreach (Action action in Queue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// The one main window, made as Program.Main makes it. Under the test host its
        /// constructor tries to load the host's "--port" argument and shows an error box, which is
        /// closed here.
        /// </summary>
        public static Main Window
        {
            get
            {
                if (mWindow == null)
                {
                    Do(() => Answer(delegate { mWindow = new Main(); mWindow.Show(); }));
                }
                return mWindow;
            }
        }

        /// <summary>
        /// Runs the step on the UI thread and waits for it; its exception is rethrown here.
        /// </summary>
        public static void Do(Action step)
        {
            if (Thread.CurrentThread == mThread)
            {
                step();
                return;
            }
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Queue.Add(delegate
                {
                    try
                    {
                        step();
                        Application.DoEvents();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }

        /// <summary>
        /// Runs the step; each modal form it opens is handed to answer (default: a file dialog
        /// gets the next of files, anything else OK or Yes). Returns the texts of the message
        /// boxes shown.
        /// </summary>
        public static List<string> Answer(Action step, Action<Form> answer = null, params string[] files)
        {
            List<string> messages = new List<string>();
            Queue<string> fileQueue = new Queue<string>(files);
            HashSet<Form> handled = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || !handled.Add(form))
                    {
                        continue;
                    }
                    FieldInfo text = Field(form.GetType(), "msgbox_text");
                    object owner = form.GetType().Name == "DialogForm" ? Get<object>(form, "owner") : null;
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        MessageBoxButtons buttons = Get<MessageBoxButtons>(form, "msgbox_buttons");
                        form.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                    }
                    else if (owner is FileDialog && fileQueue.Count > 0)
                    {
                        Get<ComboBox>(owner, "fileNameComboBox").Text = fileQueue.Dequeue();
                        Get<Button>(owner, "openSaveButton").PerformClick();
                    }
                    else if (owner is FolderBrowserDialog && fileQueue.Count > 0)
                    {
                        ((FolderBrowserDialog)owner).SelectedPath = fileQueue.Dequeue();
                        Get<Button>(owner, "okButton").PerformClick();
                    }
                    else if (answer != null)
                    {
                        answer(form);
                    }
                    else
                    {
                        form.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
            try
            {
                step();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        private static FieldInfo Field(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (field != null)
                {
                    return field;
                }
            }
            return null;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)Field(owner.GetType(), field).GetValue(owner);
        }

        /// <summary>
        /// Clicks a button or menu item through its OnClick, so the designer's wiring runs.
        /// </summary>
        public static void Click(object owner, string field)
        {
            object control = Get<object>(owner, field);
            control.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gmt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A model of a root node and a mesh node (a unit quad of two triangles with normals and
        /// UVs, one segment) one unit along X, written to the path.
        /// </summary>
        public static GrimModel QuadModel(string path, string material = "stone")
        {
            GrimModelMeshData data = new GrimModelMeshData();
            data.NumVertices = 4;
            data.VertexArrays[0].putVertexDataAsFloatArray(new[] { new float[] { 0, 0, 0 }, new float[] { 1, 0, 0 }, new float[] { 1, 1, 0 }, new float[] { 0, 1, 0 } });
            data.VertexArrays[1].putVertexDataAsFloatArray(new[] { new float[] { 0, 0, -1 }, new float[] { 0, 0, -1 }, new float[] { 0, 0, -1 }, new float[] { 0, 0, -1 } });
            data.VertexArrays[5].putVertexDataAsFloatArray(new[] { new float[] { 0, 0 }, new float[] { 1, 0 }, new float[] { 1, 1 }, new float[] { 0, 1 } });
            data.Indices = new uint[] { 0, 2, 1, 0, 3, 2 };
            data.Segments = new[] { new GrimModelMeshSegment { Material = material, FirstIndex = 0, TriCount = 2 } };
            data.CalculateBoundingData();
            GrimModel model = new GrimModel();
            model.AddNode(new GrimModelNode("root", new GrimMat4x3(), -1, null));
            model.AddNode(new GrimModelNode("quad", new GrimMat4x3(new GrimVec3(1, 0, 0), new GrimVec3(0, 1, 0), new GrimVec3(0, 0, 1), new GrimVec3(1, 0, 0)), 0,
                new GrimModelMeshEntity(data, null, new GrimVec3(), true)));
            if (path != null)
            {
                model.WriteToPath(path);
            }
            return model;
        }

        /// <summary>
        /// Opens the quad model through File > Open, as a user does.
        /// </summary>
        public static string OpenQuad(string material = "stone")
        {
            string path = Path.Combine(TempDir(), "quad.model");
            QuadModel(path, material);
            Do(() => Answer(() => Click(Window, "openToolStripMenuItem"), null, path));
            return path;
        }
    }
}
