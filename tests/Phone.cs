using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Status;
using Xunit;

// The tests share the current folder, the scans' static lists and the phone's status.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace myTunes.Tests
{
    /// <summary>
    /// A phone's root in a temporary folder, made the current folder as the program expects, with
    /// the program's pictures and an empty storage card. start() builds MyPlayer and shows it as
    /// the program does.
    /// </summary>
    internal sealed class Phone : IDisposable
    {
        public const string music = "Storage card/Music/";
        public const string playlistFile = music + "MyTunes.tmpls";
        public readonly string root = Path.Combine(Path.GetTempPath(), "myTunes-" + Guid.NewGuid().ToString("N"));
        public MyPlayer player;
        private readonly string oldDir = Environment.CurrentDirectory;

        /// <summary>
        /// Runs a test on a thread of its own, so the timers of its forms die with it.
        /// </summary>
        public static void run(Action<Phone> test)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    using (Phone phone = new Phone())
                    {
                        test(phone);
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new Exception(failure.Message, failure);
            }
        }

        private Phone()
        {
            string pictures = "program files/mytunes/fonepics/";
            Directory.CreateDirectory(Path.Combine(root, pictures));
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pictures)))
            {
                File.Copy(file, Path.Combine(root, pictures + Path.GetFileName(file)));
            }
            Directory.CreateDirectory(Path.Combine(root, music));
            Environment.CurrentDirectory = root;
            clsFolderAccess.songDirectories.Clear();
            clsFolderAccess.allSongsList.Clear();
        }

        /// <summary>
        /// Lays a song at Storage card/Music/path: an empty file, or with real set a 5 s MP3.
        /// Returns its path as the program names it.
        /// </summary>
        public string song(string path, bool real = false)
        {
            string file = music + path;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            if (real)
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tone.mp3"), file);
            }
            else
            {
                File.WriteAllBytes(file, new byte[0]);
            }
            return file;
        }

        public static void picture(string file, Color color, int size)
        {
            using (Bitmap bitmap = new Bitmap(size, size))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(file, ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Builds and shows MyPlayer, then waits for the library scan and the album list.
        /// </summary>
        public MyPlayer start()
        {
            player = new MyPlayer();
            player.Show();
            pumpUntil(() => player.albumImages != null && !player.allSongsThread.IsAlive);
            idle(get<ucAlbumList>(player, "ucAlbumList1"));
            return player;
        }

        /// <summary>
        /// Waits until the album list has loaded what updateAlbum asked for.
        /// </summary>
        public static void idle(ucAlbumList list)
        {
            pumpUntil(() => list.t == null || !list.t.IsAlive);
        }

        public static void pumpUntil(Func<bool> done, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), "timed out");
        }

        public static T get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Calls the handler that the designer wires, as the event would.
        /// </summary>
        public static void call(object owner, string handler)
        {
            MethodInfo method = owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            object args = method.GetParameters()[1].ParameterType == typeof(MouseEventArgs)
                ? new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) : EventArgs.Empty;
            method.Invoke(owner, new object[] { owner, args });
        }

        /// <summary>
        /// A press and release at a point of the control, through its two mouse handlers.
        /// </summary>
        public static void tap(Control control, int x, int y, string down, string up)
        {
            Cursor.Position = control.PointToScreen(new Point(x, y));
            call(control, down);
            call(control, up);
        }

        /// <summary>
        /// A press at (x, fromY) of the control, one tick of its drag timer at (x, toY), and the
        /// release there.
        /// </summary>
        public static void drag(Control control, int x, int fromY, int toY, string down, string tick, string up)
        {
            Cursor.Position = control.PointToScreen(new Point(x, fromY));
            call(control, down);
            Cursor.Position = control.PointToScreen(new Point(x, toY));
            call(control, tick);
            call(control, up);
        }

        /// <summary>
        /// Waits until the fling and the snap that follow a release have run.
        /// </summary>
        public static void settle(Control control)
        {
            pumpUntil(() => !get<System.Windows.Forms.Timer>(control, "tmrAnimate").Enabled
                && !get<System.Windows.Forms.Timer>(control, "tmrSnap").Enabled);
        }

        public void Dispose()
        {
            if (player != null)
            {
                player.Dispose();
            }
            SystemState.HeadsetPresent = false;
            SystemState.PhoneIncomingCall = false;
            SystemState.PhoneCallTalking = false;
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(root, true);
        }
    }
}
