using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using PictureSiteStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace _178ImageBatchDL.Tests
{
    // Each test drives the real frmMain, created and shown as Program does it, with HTTP going
    // through a proxy setting to the stand-in picture site (stubs/PictureSite).
    public class frmMainTests
    {
        static readonly string strPictures = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pictures");
        /// <summary>
        /// Static, so every test instance feeds the one UI thread started by the static
        /// constructor.
        /// </summary>
        static readonly BlockingCollection<Action> uiQueue = new BlockingCollection<Action>();
        /// <summary>
        /// Per test instance; xUnit builds a new instance for each test, so the cache never holds
        /// controls of an earlier form.
        /// </summary>
        readonly Dictionary<string, Control> controls = new Dictionary<string, Control>();
        frmMain form;

        static frmMainTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int intFree = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new PictureSite(intFree).Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + intFree);
            Thread uiThread = new Thread(() =>
            {
                // Blocks until an action is queued and runs actions one after another, so only one
                // test's form lives at a time.
                foreach (Action test in uiQueue.GetConsumingEnumerable())
                    test();
            });
            uiThread.IsBackground = true;
            // Must be set before Start; the clipboard and WinForms controls need an STA thread.
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
        }

        // Runs a test on the one UI thread that all tests share, as Program runs the form: STA, the
        // form created and shown there, its messages pumped there while the test waits on the log
        // box. One thread, because WinForms posts every worker's completion to the first UI thread.
        void Run(Action test)
        {
            // Written on the UI thread and read here only after done is set.
            Exception failure = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                uiQueue.Add(() =>
                {
                    form = new frmMain();
                    try
                    {
                        form.Show();
                        // WaitFor pumps messages, so the form's start-up work can finish and log
                        // its ready line.
                        WaitFor(() => Log.Contains("程序始化完成"));
                        // A worker that touches a control other than through the UI thread now throws.
                        Control.CheckForIllegalCrossThreadCalls = true;
                        test();
                        // Waiting here keeps the form open until every worker the body started has
                        // completed.
                        WaitFor(() => !Busy);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    // Closed even after a failure, so the next test starts with a fresh form and
                    // no running workers.
                    form.Close();
                    done.Set();
                });
                done.Wait();
            }
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        // Each control is looked up once, before a worker can be changing the form under the search.
        T Find<T>(string strName) where T : Control
        {
            // Searches child controls too; Single throws if the name matches no control or several
            // controls.
            if (!controls.ContainsKey(strName))
                controls[strName] = form.Controls.Find(strName, true).Single();
            return (T)controls[strName];
        }

        string Log
        {
            get { return Find<TextBox>("txtLog").Text; }
        }

        string[] Items(string strList)
        {
            return Find<ListBox>(strList).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        // True while any of the form's workers runs; a worker counts as done once its completion
        // has reached this thread, as it does for a user between two clicks.
        bool Busy
        {
            get
            {
                // Reads the form's private BackgroundWorker fields by reflection; a renamed field
                // makes GetField return null and this getter throw.
                return new[] { "bgwGetImageH", "bgwGetImageL", "bgwSearch", "bgwDLImage", "bgwPreview" }.Any(strName =>
                    ((BackgroundWorker)typeof(frmMain).GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).IsBusy);
            }
        }

        static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 20 ms and calls DoEvents each time, so posted worker completions run on
            // this thread while it waits. It fails the test after 30 seconds.
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Returns right after the click, so callers can check the log before any worker finishes.
        /// </summary>
        void Fetch(string strStartID, string strEndID)
        {
            Find<TextBox>("txtStartID").Text = strStartID;
            Find<TextBox>("txtEndID").Text = strEndID;
            Find<Button>("btnGetImagePath").PerformClick();
        }

        void FetchAll(string strStartID, string strEndID)
        {
            Fetch(strStartID, strEndID);
            WaitFor(() => !Busy);
        }

        static string[] Addresses(params string[] arrIDs)
        {
            return arrIDs.Select(id => "http://tu.178.com/pictures/" + id + ".png").ToArray();
        }

        /// <summary>
        /// The "_b_" preview form of each address, expected in lstPreview in the same order as
        /// lstImagePath.
        /// </summary>
        static string[] Previews(params string[] arrIDs)
        {
            return arrIDs.Select(id => "http://tu.178.com/pictures/" + id + "_b_.png").ToArray();
        }

        [Fact]
        public void StartShowsTheStartLine()
        {
            Run(() =>
            {
                Assert.EndsWith(" 程序始化完成...", Log);
            });
        }

        [Fact]
        public void FetchUpwardsListsEachPictureAndCountsTheMissingID()
        {
            Run(() =>
            {
                // The expected lists leave out 13, the one ID the log counts as invalid, while the
                // count of 4 covers the rest.
                FetchAll("11", "15");
                Assert.Equal(Addresses("11", "12", "14", "15"), Items("lstImagePath"));
                Assert.Equal(Previews("11", "12", "14", "15"), Items("lstPreview"));
                Assert.Contains("共获取4张图片,1张无效", Log);
            });
        }

        [Fact]
        public void FetchDownwardsListsInReverseOrder()
        {
            Run(() =>
            {
                // A start ID above the end ID walks the range downwards, and both lists follow
                // that order.
                FetchAll("15", "11");
                Assert.Equal(Addresses("15", "14", "12", "11"), Items("lstImagePath"));
                Assert.Equal(Previews("15", "14", "12", "11"), Items("lstPreview"));
                Assert.Contains("共获取4张图片,1张无效", Log);
            });
        }

        [Fact]
        public void FetchWithAnEmptyOrZeroIDStartsNothing()
        {
            Run(() =>
            {
                // An empty start ID and an end ID of "00" are both rejected before any worker
                // starts, so the button stays enabled.
                Fetch("", "15");
                Assert.EndsWith(" 请输入正确的图片ID区间", Log);
                Fetch("15", "00");
                Assert.EndsWith(" 请输入正确的图片ID区间", Log);
                Assert.True(Find<Button>("btnGetImagePath").Enabled);
            });
        }

        [Fact]
        public void SearchListsThePicturesOfTheKeyword()
        {
            Run(() =>
            {
                // Tab index 1 switches btnGetImagePath from the ID range to the keyword search.
                Find<TabControl>("tabOR").SelectedIndex = 1;
                Find<TextBox>("txtKeyWord").Text = "sakura";
                Find<Button>("btnGetImagePath").PerformClick();
                WaitFor(() => !Busy);
                Assert.Contains("图片地址获取完成...", Log);
                Assert.Contains("搜索出3张关于\"sakura\"的图片", Log);
                Assert.Equal(Addresses("11", "12", "15"), Items("lstImagePath"));
                Assert.Equal(Previews("11", "12", "15"), Items("lstPreview"));
            });
        }

        [Fact]
        public void SearchWithoutMatchOrKeywordSaysSo()
        {
            Run(() =>
            {
                Find<TabControl>("tabOR").SelectedIndex = 1;
                // No keyword is entered yet, so the click logs a prompt and starts nothing.
                Find<Button>("btnGetImagePath").PerformClick();
                Assert.EndsWith(" 请输入关键词", Log);
                Find<TextBox>("txtKeyWord").Text = "snow";
                Find<Button>("btnGetImagePath").PerformClick();
                WaitFor(() => !Busy);
                Assert.EndsWith(" 未找到\"snow\",请尽量使用作品名称搜索", Log);
                Assert.True(Find<TextBox>("txtKeyWord").Enabled && Find<Button>("btnGetImagePath").Enabled);
                Assert.Empty(Items("lstImagePath"));
            });
        }

        [Fact]
        public void DownloadSavesEachPictureUnderItsName()
        {
            Run(() =>
            {
                Button btnDLImage = Find<Button>("btnDLImage");
                // Clicked before any address is fetched and then before a save path is set; each
                // click logs its own prompt.
                btnDLImage.PerformClick();
                Assert.EndsWith(" 请先获取图片地址", Log);
                FetchAll("14", "15");
                btnDLImage.PerformClick();
                Assert.EndsWith(" 请先选择图片保存路径", Log);
                // A random folder that does not exist yet, so the first real download logs an
                // error and must re-enable the button.
                string strFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Find<TextBox>("txtImageSavePath").Text = strFolder;
                btnDLImage.PerformClick();
                WaitFor(() => !Busy);
                Assert.Contains(" 出错: ", Log);
                Assert.True(btnDLImage.Enabled);
                Directory.CreateDirectory(strFolder);
                btnDLImage.PerformClick();
                // Waits on the log line rather than Busy, so the check does not pass before the
                // download run has reported.
                WaitFor(() => Log.Contains("2张图片下载完成"));
                // Sorted because Directory.GetFiles gives no fixed order.
                Assert.Equal(new[] { "14.png", "15.png" }, Directory.GetFiles(strFolder).Select(Path.GetFileName).OrderBy(n => n));
                foreach (string strName in new[] { "14.png", "15.png" })
                    Assert.Equal(File.ReadAllBytes(Path.Combine(strPictures, strName)), File.ReadAllBytes(Path.Combine(strFolder, strName)));
                Directory.Delete(strFolder, true);
            });
        }

        [Fact]
        public void CopyPutsTheAddressesOnTheClipboard()
        {
            Run(() =>
            {
                FetchAll("11", "12");
                Find<Button>("btnCopyPath").PerformClick();
                Assert.EndsWith(" 图片地址已复制", Log);
                // Each address is followed by CRLF, the last one included.
                Assert.Equal(string.Join("\r\n", Addresses("11", "12")) + "\r\n", Clipboard.GetText());
            });
        }

        [Fact]
        public void SelectingAnAddressShowsItsPreview()
        {
            Run(() =>
            {
                FetchAll("12", "11");
                // The list was fetched from 12 down to 11, so index 1 holds picture 11.
                Find<ListBox>("lstImagePath").SelectedIndex = 1;
                PictureBox picPreview = Find<PictureBox>("picPreview");
                WaitFor(() => picPreview.Image != null);
                Assert.Equal(new System.Drawing.Bitmap(Path.Combine(strPictures, "11_b_.png")).Size, picPreview.Image.Size);
            });
        }

        [Fact]
        public void ClearEmptiesBothLists()
        {
            Run(() =>
            {
                FetchAll("11", "11");
                // The clear command is found by its menu text on the list's context menu.
                Find<ListBox>("lstImagePath").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "清除").PerformClick();
                Assert.Empty(Items("lstImagePath"));
                Assert.Empty(Items("lstPreview"));
                Assert.EndsWith(" 地址列表已清除...", Log);
            });
        }

        [Fact]
        public void OnlyOneOperationRunsAtATime()
        {
            Run(() =>
            {
                // No wait after the fetch, so its worker is still busy when the download is
                // clicked; Run then waits for the fetch to end.
                Fetch("11", "15");
                Find<Button>("btnDLImage").PerformClick();
                Assert.Contains(" 其他操作进行中...", Log);
            });
        }
    }
}
