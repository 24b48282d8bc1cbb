/*
 * Collects picture addresses from one picture site, either by walking a numeric ID range or by
 * keyword search, then previews and downloads them. Network work runs on BackgroundWorkers, and
 * each worker touches controls only through OnUI, which uses Invoke and waits for the UI thread to
 * finish. The workers share lstImagePath (full-size addresses), the hidden lstPreview (preview
 * addresses at the same indexes), the hidden txtTemp (splits page HTML into lines), prgLog and
 * txtLog. Click handlers therefore check IsBusy on the other workers and disable inputs before
 * starting one. The usual order is: fill the list, choose a folder, then download; selecting a
 * list entry loads its preview.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;

namespace _178ImageBatchDL
{
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first log line replaces the text. Every later entry is appended after a CRLF, either
        /// directly on the UI thread or through AddLog.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            string strLongTime = System.DateTime.Now.ToLongTimeString().ToString();
            txtLog.Text = strLongTime + " 程序始化完成...";
        }

        /// <summary>
        /// The dialog result is not checked. On cancel, SelectedPath keeps its earlier value. If
        /// nothing was ever chosen, it is empty and the placeholder text comes back, which
        /// btnDLImage_Click treats as "no folder chosen".
        /// </summary>
        private void btnBrowser_Click(object sender, EventArgs e)
        {
            //打开保存文件夹路径
            fbdBrowser.ShowDialog();
            txtImageSavePath.Text = fbdBrowser.SelectedPath.ToString();
            if (txtImageSavePath.Text == "")
            {
                txtImageSavePath.Text = "图片保存路径";
            }
        }

        /// <summary>
        /// Backspace is let through so digits can be deleted. Every other non-digit, including the
        /// control characters produced by Ctrl+A/C/V/X, is swallowed.
        /// </summary>
        private void txtID_KeyPress(object sender, KeyPressEventArgs e)
        {
            //输入ID的验证
            if (e.KeyChar != '\b' && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The KeyPress filter swallows the control characters of the clipboard shortcuts, so this
        /// KeyDown handler performs those actions itself.
        /// </summary>
        private void txtID_Action(object sender, KeyEventArgs e)
        {
            //为ID输入框添加快捷键
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)//全选
            {
                ((TextBox)sender).SelectAll();
            }
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C)//复制
            {
                ((TextBox)sender).Copy();
            }
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.V)//粘贴
            {
                ((TextBox)sender).Paste();
            }
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.X)//剪切
            {
                ((TextBox)sender).Cut();
            }
        }

        /// <summary>
        /// Both lists are cleared together so that each preview address stays at the same index as
        /// its full-size address.
        /// </summary>
        private void tsmiClearPath_Click(object sender, EventArgs e)
        {
            //清除地址列表
            lstImagePath.Items.Clear();
            lstPreview.Items.Clear();
            string strLongTime = System.DateTime.Now.ToLongTimeString().ToString();
            txtLog.Text = txtLog.Text + "\r\n" + strLongTime + " 地址列表已清除...";
        }

        /// <summary>
        /// Putting the caret at the end and scrolling to it keeps the newest log line in view.
        /// Refresh repaints at once, even while a worker is sending many lines.
        /// </summary>
        private void txtLog_TextChanged(object sender, EventArgs e)
        {
            //使TextBox自动滚动到最底端
            txtLog.SelectionStart = txtLog.Text.Length;
            txtLog.ScrollToCaret();
            txtLog.Refresh();
        }

        /// <summary>
        /// Called from worker threads. The caller waits until the line has been appended.
        /// </summary>
        private void AddLog(string strLog)
        {
            //后台线程的日志交给界面线程写入: 日志框滚动时若在后台线程, Mono下窗口会卡死
            OnUI(() => txtLog.Text = txtLog.Text + "\r\n" + strLog);
        }

        /// <summary>
        /// Invoke runs the delegate on the UI thread, blocks the worker until it returns, and hands
        /// back its result as object, so it is cast to T. A control value can be read this way, as
        /// in OnUI(() =&gt; txtStartID.Text).
        /// </summary>
        private T OnUI<T>(Func<T> func)
        {
            //后台线程对控件的读写交给界面线程执行
            return (T)Invoke(func);
        }

        /// <summary>
        /// Same as the generic overload for writes that return nothing. The worker still waits for
        /// the UI thread.
        /// </summary>
        private void OnUI(Action action)
        {
            Invoke(action);
        }

        /// <summary>
        /// Wired to the ID, search and download workers, but not to bgwPreview. It runs on the UI
        /// thread, so it writes controls directly. On success it does nothing, because each DoWork
        /// re-enables its own controls at the end. An exception thrown in DoWork arrives here as
        /// e.Error.
        /// </summary>
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //后台线程出错时记入日志并恢复控件
            if (e.Error != null)
            {
                string strLongTime = System.DateTime.Now.ToLongTimeString().ToString();
                txtLog.Text = txtLog.Text + "\r\n" + strLongTime + " 出错: " + e.Error.Message;
                btnGetImagePath.Enabled = true;
                btnDLImage.Enabled = true;
                txtStartID.Enabled = true;
                txtEndID.Enabled = true;
                txtKeyWord.Enabled = true;
            }
        }

        /// <summary>
        /// Process.Start opens the address with the system's default handler. The empty catch keeps
        /// any failure from reaching the user.
        /// </summary>
        private void llbCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://coder.example/");
            }
            catch
            { }
        }

        private void llbIcon_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://artist.example/");
            }
            catch
            { }
        }

        /// <summary>
        /// Sends a HEAD request. It returns false only when the server answers 404. A timeout or
        /// connection failure leaves ex.Response null, and other error statuses are not 404, so
        /// both of these still count as found.
        /// </summary>
        static bool isUrlFound(string sURL)
        {
            //判断页面是否存在
            bool blnFound = true;
            try
            {
                System.Net.HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sURL);
                // HEAD asks for headers only, so no page body is downloaded just to test if the
                // page exists.
                request.Method = "HEAD";
                // Redirects are not followed. A redirect reply comes back as a normal response and
                // counts as found.
                request.AllowAutoRedirect = false;
                System.Net.HttpWebResponse myResp = (HttpWebResponse)request.GetResponse();
                myResp.Close();
                request.Abort();
            }
            catch (WebException ex)
            {
                // Only a WebException is caught here. Any other exception leaves this method and
                // ends the calling worker.
                HttpWebResponse hr = (HttpWebResponse)ex.Response;
                if (hr != null && hr.StatusCode == HttpStatusCode.NotFound)
                    blnFound = false;
                if (hr != null)
                    hr.Close();
            }
            return blnFound;
        }

        private void btnGetImagePath_Click(object sender, EventArgs e)
        {
            // The selected tab chooses the mode: ID range or keyword search.
            if (tabOR.SelectedTab == tpID)//ID获取
            {
                // Both ID fields must be non-empty and neither may be zero, "00" included. The KeyPress
                // filter keeps them to digits, but pasted text is not filtered, and a value that
                // is too large for uint throws in Convert.ToUInt32.
                if (txtStartID.Text != "" && txtEndID.Text != "" && txtStartID.Text.TrimStart('0') != "" && txtEndID.Text.TrimStart('0') != "")
                {
                    string strStartID = txtStartID.Text;
                    string strEndID = txtEndID.Text;
                    uint uintStartID = Convert.ToUInt32(strStartID);
                    uint uintEndID = Convert.ToUInt32(strEndID);

                    // The four workers share the lists, txtTemp and the progress bar, so only one
                    // may run at a time.
                    if (bgwGetImageH.IsBusy || bgwGetImageL.IsBusy || bgwSearch.IsBusy || bgwDLImage.IsBusy)
                    {
                        DateTime currentTime = new DateTime();
                        currentTime = DateTime.Now;
                        string strLongTime = currentTime.ToLongTimeString().ToString();
                        txtLog.Text = txtLog.Text + "\r\n" + strLongTime + " 其他操作进行中...";
                    }
                    else
                    {
                        // Equal IDs take this branch and fetch a single page. For example, 5 to 5
                        // gives a count of 1.
                        if (uintStartID <= uintEndID)//ID自小到大执行
                        {
                            bgwGetImageH.RunWorkerAsync();
                            btnGetImagePath.Enabled = false;
                            txtStartID.Enabled = false;
                            txtEndID.Enabled = false;
                            txtKeyWord.Enabled = false;
                        }
                        else
                            if (uintStartID > uintEndID)//ID自大到小执行
                            {
                                // The else-if condition always holds here, so a reversed range
                                // such as 104 to 100 runs the descending worker.
                                bgwGetImageL.RunWorkerAsync();
                                btnGetImagePath.Enabled = false;
                                txtStartID.Enabled = false;
                                txtEndID.Enabled = false;
                                txtKeyWord.Enabled = false;
                            }
                    }
                }
                else
                {
                    DateTime currentTime = new DateTime();
                    currentTime = DateTime.Now;
                    string strLongTime = currentTime.ToLongTimeString().ToString();
                    txtLog.Text = txtLog.Text + "\r\n" + strLongTime + " 请输入正确的图片ID区间";
                }
            }
            else if (tabOR.SelectedTab == tpSearch)//搜索获取
            {
                if (txtKeyWord.Text != "")
                {
                    if (bgwGetImageH.IsBusy || bgwGetImageL.IsBusy || bgwSearch.IsBusy || bgwDLImage.IsBusy)
                    {
                        DateTime currentTime = new DateTime();
                        currentTime = DateTime.Now;
                        string strLongTime = currentTime.ToLongTimeString().ToString();
                        txtLog.Text = txtLog.Text + "\r\n" + strLongTime + " 其他操作进行中...";
                    }
                    else
                    {
                        bgwSearch.RunWorkerAsync();
                        btnGetImagePath.Enabled = false;
                        txtStartID.Enabled = false;
                        txtEndID.Enabled = false;
                        txtKeyWord.Enabled = false;
                    }
                }
                else
                {
                    string strLongTime = System.DateTime.Now.ToLongTimeString().ToString();
                    txtLog.Text = txtLog.Text + "\r\n" + strLongTime + " 请输入关键词";
                }
            }
        }
        #region ImageID
        /// <summary>
        /// Walks the IDs upward. For each existing page it adds one full-size address to
        /// lstImagePath and one preview address to lstPreview at the same index.
        /// </summary>
        private void bgwGetImageH_DoWork(object sender, DoWorkEventArgs e)
        {
            // The ID boxes are disabled while this worker runs, so these values match the ones
            // checked in the click handler.
            string strStartID = OnUI(() => txtStartID.Text);
            string strEndID = OnUI(() => txtEndID.Text);
            uint uintID;
            uint uintEndID = Convert.ToUInt32(strEndID);
            uint uintStartID = Convert.ToUInt32(strStartID);
            // Worked example: start 100 and end 104 give 104 - 100 + 1 = 5 pages, and so 5
            // progress steps.
            uint uintIDCount = uintEndID - uintStartID + 1;
            uint uintPic = 0;
            uint uintInv = 0;
            // ProgressBar.Maximum is an int, so Convert.ToInt32 throws OverflowException if the
            // count is above int.MaxValue.
            OnUI(() => prgLog.Maximum = Convert.ToInt32(uintIDCount));
            OnUI(() => prgLog.Value = 0);
            OnUI(() => lstImagePath.Items.Clear());
            OnUI(() => lstPreview.Items.Clear());

            DateTime currentTime = new DateTime();
            currentTime = DateTime.Now;
            string strLongTime = currentTime.ToLongTimeString().ToString();
            AddLog(strLongTime + " 图片获取线程初始化...");
            for (uintID = uintStartID; uintID <= uintEndID; uintID++)
            {
                //图片获取
                string strPageURL = "http://tu.178.com/picture/show/" + uintID;
                // An existing ID costs two requests: the HEAD check, then the GET that reads the
                // page.
                bool blnResult = isUrlFound(strPageURL);
                if (blnResult)
                {
                    HttpWebRequest httprequest = (HttpWebRequest)WebRequest.Create(strPageURL);
                    HttpWebResponse httpresponse = (HttpWebResponse)httprequest.GetResponse();
                    StreamReader reader = new StreamReader(httpresponse.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    string strHTML = reader.ReadToEnd();
                    httpresponse.Close();
                    // The HTML goes through the hidden txtTemp so that its Lines property splits
                    // it on the UI thread.
                    OnUI(() => txtTemp.Text = strHTML);
                    // This runs only before the first picture is found, so the line is logged
                    // once.
                    if (uintPic == 0)
                    {
                        currentTime = new DateTime();
                        currentTime = DateTime.Now;
                        strLongTime = currentTime.ToLongTimeString().ToString();
                        AddLog(strLongTime + " 开始抓取图片地址...");
                    }
                    // Indexes 159 and 158 are the 160th and 159th lines of the page. Lines[159]
                    // throws IndexOutOfRangeException if the page is shorter, and
                    // bgw_RunWorkerCompleted then logs it.
                    string strLineHigh = OnUI(() => txtTemp.Lines[159].ToString());
                    string strLineLow = OnUI(() => txtTemp.Lines[158].ToString());
                    string strRegex = "http://([^\\\"]+)";
                    Regex regex = new Regex(strRegex, RegexOptions.IgnoreCase);
                    Match matchH = regex.Match(strLineHigh);
                    Match matchL = regex.Match(strLineLow);
                    // Every "_d_" in the address from the earlier line becomes "_b_", and the
                    // result is stored as the preview address.
                    string strMatchL = Regex.Replace(matchL.Groups[0].Value, "_d_", "_b_");
                    OnUI(() => lstImagePath.Items.Add(matchH.Groups[0].Value));
                    OnUI(() => lstPreview.Items.Add(strMatchL));
                    uintPic++;
                    // The designer sets prgLog.Step to 1, so each ID moves the bar by one.
                    OnUI(() => prgLog.PerformStep());
                }
                else
                {
                    // A 404 page is counted as invalid. It still takes a progress step, so the bar
                    // reaches Maximum.
                    uintInv++;
                    OnUI(() => prgLog.PerformStep());
                }
            }
            currentTime = new DateTime();
            currentTime = DateTime.Now;
            string strLongTimeEx = currentTime.ToLongTimeString().ToString();
            // uintPic + uintInv equals the number of IDs walked.
            AddLog(strLongTimeEx + " 共获取" + uintPic + "张图片," + uintInv + "张无效");
            AddLog(strLongTimeEx + " 图片地址获取完成...");
            // Normal completion re-enables the inputs here. bgw_RunWorkerCompleted does it only
            // after an error.
            OnUI(() => btnGetImagePath.Enabled = true);
            OnUI(() => txtStartID.Enabled = true);
            OnUI(() => txtEndID.Enabled = true);
            OnUI(() => txtKeyWord.Enabled = true);
        }
        /// <summary>
        /// Mirror of bgwGetImageH_DoWork that walks from the larger ID down to the smaller.
        /// </summary>
        private void bgwGetImageL_DoWork(object sender, DoWorkEventArgs e)
        {
            string strStartID = OnUI(() => txtStartID.Text);
            string strEndID = OnUI(() => txtEndID.Text);
            uint uintID;
            uint uintEndID = Convert.ToUInt32(strEndID);
            uint uintStartID = Convert.ToUInt32(strStartID);
            // Worked example: start 104 and end 100 give 104 - 100 + 1 = 5 pages.
            uint uintIDCount = uintStartID - uintEndID + 1;
            uint uintPic = 0;
            uint uintInv = 0;
            OnUI(() => prgLog.Maximum = Convert.ToInt32(uintIDCount));
            OnUI(() => prgLog.Value = 0);
            OnUI(() => lstImagePath.Items.Clear());
            OnUI(() => lstPreview.Items.Clear());

            DateTime currentTime = new DateTime();
            currentTime = DateTime.Now;
            string strLongTime = currentTime.ToLongTimeString().ToString();
            AddLog(strLongTime + " 图片获取线程初始化...");
            // Zero IDs are refused before this worker starts, so the end is at least 1. The uint
            // counter therefore drops below it without wrapping past zero, and the loop ends.
            for (uintID = uintStartID; uintID >= uintEndID; uintID--)
            {
                //图片获取
                string strPageURL = "http://tu.178.com/picture/show/" + uintID;
                bool blnResult = isUrlFound(strPageURL);
                if (blnResult)
                {
                    HttpWebRequest httprequest = (HttpWebRequest)WebRequest.Create(strPageURL);
                    HttpWebResponse httpresponse = (HttpWebResponse)httprequest.GetResponse();
                    StreamReader reader = new StreamReader(httpresponse.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    string strHTML = reader.ReadToEnd();
                    httpresponse.Close();
                    OnUI(() => txtTemp.Text = strHTML);
                    if (uintPic == 0)
                    {
                        currentTime = new DateTime();
                        currentTime = DateTime.Now;
                        strLongTime = currentTime.ToLongTimeString().ToString();
                        AddLog(strLongTime + " 开始抓取图片地址...");
                    }
                    string strLineHigh = OnUI(() => txtTemp.Lines[159].ToString());
                    string strLineLow = OnUI(() => txtTemp.Lines[158].ToString());
                    string strRegex = "http://([^\\\"]+)";
                    Regex regex = new Regex(strRegex, RegexOptions.IgnoreCase);
                    Match matchH = regex.Match(strLineHigh);
                    Match matchL = regex.Match(strLineLow);
                    string strMatchL = Regex.Replace(matchL.Groups[0].Value, "_d_", "_b_");
                    OnUI(() => lstImagePath.Items.Add(matchH.Groups[0].Value));
                    OnUI(() => lstPreview.Items.Add(strMatchL));
                    uintPic++;
                    OnUI(() => prgLog.PerformStep());
                }
                else
                {
                    uintInv++;
                    OnUI(() => prgLog.PerformStep());
                }
            }
            currentTime = new DateTime();
            currentTime = DateTime.Now;
            string strLongTimeEx = currentTime.ToLongTimeString().ToString();
            AddLog(strLongTimeEx + " 共获取" + uintPic + "张图片," + uintInv + "张无效");
            AddLog(strLongTimeEx + " 图片地址获取完成...");
            OnUI(() => btnGetImagePath.Enabled = true);
            OnUI(() => txtStartID.Enabled = true);
            OnUI(() => txtEndID.Enabled = true);
            OnUI(() => txtKeyWord.Enabled = true);
        }
        #endregion

        /// <summary>
        /// Starts the download only when no worker is busy, the list is not empty and a folder has
        /// been chosen.
        /// </summary>
        private void btnDLImage_Click(object sender, EventArgs e)
        {
            //图片下载
            if (bgwGetImageH.IsBusy || bgwGetImageL.IsBusy || bgwSearch.IsBusy || bgwDLImage.IsBusy)
            {
                DateTime currentTime = new DateTime();
                currentTime = DateTime.Now;
                string strLongTime = currentTime.ToLongTimeString().ToString();
                txtLog.Text = txtLog.Text + "\r\n" + strLongTime + " 其他操作进行中...";
            }
            else
            {
                if (lstImagePath.Items.Count == 0)
                {
                    DateTime currentTime = new DateTime();
                    currentTime = DateTime.Now;
                    string strLongTime = currentTime.ToLongTimeString().ToString();
                    txtLog.Text = txtLog.Text + "\r\n" + strLongTime + " 请先获取图片地址";
                }
                else
                    if (txtImageSavePath.Text == "图片保存路径")
                    {
                        string strLongTime = System.DateTime.Now.ToLongTimeString().ToString();
                        txtLog.Text = txtLog.Text + "\r\n" + strLongTime + " 请先选择图片保存路径";
                    }
                    else
                    {
                        // Only the download button is disabled. btnGetImagePath stays enabled, but
                        // its handler refuses to start while bgwDLImage is busy.
                        bgwDLImage.RunWorkerAsync();
                        btnDLImage.Enabled = false;
                        txtStartID.Enabled = false;
                        txtEndID.Enabled = false;
                        txtKeyWord.Enabled = false;
                    }
            }
        }

        /// <summary>
        /// The download worker is not checked: it only reads lstImagePath, and copying does not
        /// change the list.
        /// </summary>
        private void btnCopyPath_Click(object sender, EventArgs e)
        {
            //复制图片地址
            if (bgwGetImageH.IsBusy || bgwGetImageL.IsBusy || bgwSearch.IsBusy)
            {
                DateTime currentTime = new DateTime();
                currentTime = DateTime.Now;
                string strLongTime = currentTime.ToLongTimeString().ToString();
                txtLog.Text = txtLog.Text + "\r\n" + strLongTime + " 请等待图片获取完成";
            }
            else
            {
                // txtTemp is reused as a text buffer here. No fetch worker is running at this
                // point, so none of them is using it.
                txtTemp.Text = "";
                foreach (Object ImagePath in lstImagePath.Items)
                {
                    // Each address is followed by CRLF, so two entries give "a\r\nb\r\n", trailing
                    // break included.
                    txtTemp.Text += ImagePath.ToString() + "\r\n";
                }
                Clipboard.SetDataObject(txtTemp.Text.ToString());
                {
                    DateTime currentTime = new DateTime();
                    currentTime = DateTime.Now;
                    string strLongTime = currentTime.ToLongTimeString().ToString();
                    txtLog.Text = txtLog.Text + "\r\n" + strLongTime + " 图片地址已复制";
                }
            }
        }
        #region ImageDL
        /// <summary>
        /// Downloads every address in lstImagePath one after another, into the chosen folder, on
        /// this worker thread.
        /// </summary>
        private void bgwDLImage_DoWork(object sender, DoWorkEventArgs e)
        {
            //下载图片
            int intMaxImage = OnUI(() => lstImagePath.Items.Count);
            string strMaxImage = intMaxImage.ToString();
            uint uintImageIndex;
            // The item count is converted to a string and back to uint. For example, 3 items give
            // "3" and then 3.
            uint uintMaxImage = Convert.ToUInt32(strMaxImage);
            OnUI(() => prgLog.Maximum = Convert.ToInt32(uintMaxImage));
            OnUI(() => prgLog.Value = 0);

            DateTime currentTime = new DateTime();
            currentTime = DateTime.Now;
            string strLongTime = currentTime.ToLongTimeString().ToString();
            AddLog(strLongTime + " 下载线程初始化...");
            // The counter is 1-based so that the start message is logged on the first pass. It
            // becomes a 0-based list index just below.
            for (uintImageIndex = 1; uintImageIndex <= uintMaxImage; uintImageIndex++)
            {
                int intImageIndex = Convert.ToInt32(uintImageIndex - 1);
                if (uintImageIndex == 1)
                {
                    currentTime = new DateTime();
                    currentTime = DateTime.Now;
                    strLongTime = currentTime.ToLongTimeString().ToString();
                    AddLog(strLongTime + " 开始下载图片...");
                }
                string strImagePath = OnUI(() => lstImagePath.Items[intImageIndex].ToString());
                // Takes the first word-character name followed by an image extension. For example,
                // an address ending in "abc_12.jpg" gives "abc_12.jpg".
                string strRegex = "\\w+\\.(png|jpg|jpeg|gif|bmp)";
                Regex regex = new Regex(strRegex, RegexOptions.IgnoreCase);
                Match match = regex.Match(strImagePath);
                // The Match object is joined to the string through its ToString, which gives the
                // matched text, so the file name is the folder plus that name.
                string strImageName = OnUI(() => txtImageSavePath.Text) + "\\" + match;
                WebClient MyWebClient = new WebClient();
                // The download is synchronous, so the next one does not start until this file has
                // been written.
                MyWebClient.DownloadFile(strImagePath, strImageName);
                OnUI(() => prgLog.PerformStep());
            }
            currentTime = new DateTime();
            currentTime = DateTime.Now;
            string strLongTimeEx = currentTime.ToLongTimeString().ToString();
            // The reported count is the list size taken at the start of the worker.
            AddLog(strLongTimeEx + " " + strMaxImage + "张图片下载完成");
            OnUI(() => btnDLImage.Enabled = true);
            OnUI(() => txtStartID.Enabled = true);
            OnUI(() => txtEndID.Enabled = true);
            OnUI(() => txtKeyWord.Enabled = true);
        }
        #endregion

        /// <summary>
        /// After RunWorkerAsync, IsBusy is true, so the loop body runs at most once. If a preview
        /// is still loading, this selection starts no new one.
        /// </summary>
        private void lstImagePath_SelectedIndexChanged(object sender, EventArgs e)
        {
            //执行预览事件
            while (!bgwPreview.IsBusy)
            {
                bgwPreview.RunWorkerAsync();
            }
        }

        private void bgwPreview_DoWork(object sender, DoWorkEventArgs e)
        {
            // The selection is read when the worker runs, not when the event fired.
            int intPicIndex = OnUI(() => lstImagePath.SelectedIndex);
            // The preview address sits in lstPreview at the same index as the selected full-size
            // address.
            string strPicPreview = OnUI(() => lstPreview.Items[intPicIndex].ToString());
            WebClient webClient = new WebClient();
            byte[] arrMem = webClient.DownloadData(strPicPreview);
            webClient.Dispose();
            // Image.FromStream needs its stream to stay open for as long as the image is used, so
            // memStream is not closed here.
            MemoryStream memStream = new MemoryStream(arrMem);
            // The old image is disposed only after the PictureBox holds the new one, so the box
            // never paints a disposed image.
            Image imgOld = OnUI(() => picPreview.Image);
            OnUI(() => picPreview.Image = Image.FromStream(memStream));
            if (imgOld != null)
                imgOld.Dispose();
        }

        /// <summary>
        /// Works in two phases: it collects the IDs of every search result into the hidden
        /// lstSearchID, then fetches each ID's page and reads addresses the same way the ID-range
        /// workers do.
        /// </summary>
        private void bgwSearch_DoWork(object sender, DoWorkEventArgs e)
        {
            string strKeyWord = OnUI(() => txtKeyWord.Text);
            // The keyword is URL-encoded. With one result per page, page_count
            // equals the number of pictures, and every page is fetched later on.
            string strURL = "http://tu.178.com/search/picture?_per_page=1&_keyword=" + Uri.EscapeDataString(strKeyWord);
            DateTime currentTime = new DateTime();
            currentTime = DateTime.Now;
            string strTime = currentTime.ToLongTimeString().ToString();
            AddLog(strTime + " 搜索线程初始化...");
            // This first request is used only to read the page and picture counts.
            HttpWebRequest httprequest = (HttpWebRequest)WebRequest.Create(strURL);
            HttpWebResponse httpresponse = (HttpWebResponse)httprequest.GetResponse();
            currentTime = new DateTime();
            currentTime = DateTime.Now;
            strTime = currentTime.ToLongTimeString().ToString();
            AddLog(strTime + " 正在搜索...");
            StreamReader reader = new StreamReader(httpresponse.GetResponseStream(), Encoding.GetEncoding("utf-8"));
            string strHTML = reader.ReadToEnd();
            httpresponse.Close();
            // The patterns must match the page text exactly, spacing included. If one does not
            // match, Groups[1].Value is empty and Convert.ToInt32 throws FormatException, which
            // ends the worker and is logged by bgw_RunWorkerCompleted.
            string strRegexPageCount = "page_count  : ([0-9]{1,})";
            string strRegexPicCount = "picture_count : ([0-9]{1,})";
            Regex regexPageCount = new Regex(strRegexPageCount, RegexOptions.IgnoreCase);
            Regex regexPicCount = new Regex(strRegexPicCount, RegexOptions.IgnoreCase);
            Match matchPageCount = regexPageCount.Match(strHTML);
            Match matchPicCount = regexPicCount.Match(strHTML);
            int intPageCount = Convert.ToInt32(matchPageCount.Groups[1].Value);
            int intPicCount = Convert.ToInt32(matchPicCount.Groups[1].Value);
            // A picture count of zero skips both phases and goes to the "not found" branch.
            if (intPicCount > 0)
            {
                currentTime = new DateTime();
                currentTime = DateTime.Now;
                strTime = currentTime.ToLongTimeString().ToString();
                AddLog(strTime + " 搜索出" + matchPicCount.Groups[1].Value + "张关于\"" + strKeyWord + "\"的图片");
                // More than 500 results only adds a warning. All of them are still fetched.
                if (intPicCount > 500)
                {
                    currentTime = new DateTime();
                    currentTime = DateTime.Now;
                    strTime = currentTime.ToLongTimeString().ToString();
                    AddLog(strTime + " 图片数量较多,请耐心等待!");
                }
                // All three lists are cleared so that addresses from an earlier run are not mixed
                // with these results.
                OnUI(() => lstImagePath.Items.Clear());
                OnUI(() => lstPreview.Items.Clear());
                OnUI(() => lstSearchID.Items.Clear());
                currentTime = new DateTime();
                currentTime = DateTime.Now;
                strTime = currentTime.ToLongTimeString().ToString();
                AddLog(strTime + " 正在拉取ID...");
                OnUI(() => prgLog.Maximum = intPicCount);
                OnUI(() => prgLog.Value = 0);
                int intPageIndex;
                // Pages are numbered from 1. With one result per page, this loop makes one request
                // for each picture.
                for (intPageIndex = 1; intPageIndex <= intPageCount; intPageIndex++)
                {
                    string strSearchURL = "http://tu.178.com/search/picture?_per_page=1&_page_no=" + intPageIndex + "&_keyword=" + Uri.EscapeDataString(strKeyWord);
                    httprequest = (HttpWebRequest)WebRequest.Create(strSearchURL);
                    httpresponse = (HttpWebResponse)httprequest.GetResponse();
                    reader = new StreamReader(httpresponse.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                    string strSearchResult = reader.ReadToEnd();
                    httpresponse.Close();
                    string strHTMLRegex = "data_id='([0-9]{1,})";
                    Regex regexSearch = new Regex(strHTMLRegex, RegexOptions.IgnoreCase);
                    // Every data_id on the page is collected, so a page holding more than one ID
                    // adds them all.
                    MatchCollection matchSearch = regexSearch.Matches(strSearchResult);
                    foreach (Match mat in matchSearch)
                    {
                        GroupCollection gc = mat.Groups;
                        // The pattern has one capture group, so gc.Count is 2 and only group 1,
                        // the ID, is read.
                        for (int i = 1; i < gc.Count; i = i +2)
                        {
                            OnUI(() => lstSearchID.Items.Add(gc[i].Value));
                             // PerformStep stops at Maximum, so collecting more IDs than
                             // picture_count cannot push the bar past its end.
                             OnUI(() => prgLog.PerformStep());
                        }
                    }
                }      
                {
                    #region GetImagePath
                        //图片获取
                        currentTime = new DateTime();
                        currentTime = DateTime.Now;
                        strTime = currentTime.ToLongTimeString().ToString();
                        AddLog(strTime + " 正在抓取图片地址...");
                        // The bar restarts at zero for the address phase, which has one step for
                        // each collected ID.
                        OnUI(() => prgLog.Maximum = intPicCount);
                        OnUI(() => prgLog.Value = 0);
                        // The items are copied into an array on the UI thread, so this loop walks
                        // a snapshot rather than a live control collection.
                        foreach (Object SearchID in OnUI(() => lstSearchID.Items.Cast<Object>().ToArray()))
                        {
                            // Unlike the ID-range mode, there is no HEAD check here. A failed GET
                            // throws and ends the worker, and the error is then logged.
                            string strPageURL = "http://tu.178.com/picture/show/" + SearchID.ToString();
                            httprequest = (HttpWebRequest)WebRequest.Create(strPageURL);
                            httpresponse = (HttpWebResponse)httprequest.GetResponse();
                            reader = new StreamReader(httpresponse.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                            string strPageHTML = reader.ReadToEnd();
                            httpresponse.Close();
                            OnUI(() => txtTemp.Text = strPageHTML);
                            // The same fixed-line reading as in ID mode. A page with fewer than
                            // 160 lines throws here.
                            string strLineHigh = OnUI(() => txtTemp.Lines[159].ToString());
                            string strLineLow = OnUI(() => txtTemp.Lines[158].ToString());
                            string strRegex = "http://([^\\\"]+)";
                            Regex regex = new Regex(strRegex, RegexOptions.IgnoreCase);
                            Match matchH = regex.Match(strLineHigh);
                            Match matchL = regex.Match(strLineLow);
                            string strMatchL = Regex.Replace(matchL.Groups[0].Value, "_d_", "_b_");
                            OnUI(() => lstImagePath.Items.Add(matchH.Groups[0].Value));
                            OnUI(() => lstPreview.Items.Add(strMatchL));
                            OnUI(() => prgLog.PerformStep());
                        }
                        currentTime = new DateTime();
                        currentTime = DateTime.Now;
                        strTime = currentTime.ToLongTimeString().ToString();
                        AddLog(strTime + " 图片地址获取完成...");
                        // Controls are re-enabled here on normal completion. After an exception in
                        // any DoWork, bgw_RunWorkerCompleted logs it and re-enables them.
                        OnUI(() => btnGetImagePath.Enabled = true);
                        OnUI(() => txtStartID.Enabled = true);
                        OnUI(() => txtEndID.Enabled = true);
                        OnUI(() => txtKeyWord.Enabled = true);
                    #endregion
                }
            }
            else
            {
                // The inputs are re-enabled here too, because this branch skips the re-enable step
                // at the end of the address phase.
                currentTime = new DateTime();
                currentTime = DateTime.Now;
                strTime = currentTime.ToLongTimeString().ToString();
                AddLog(strTime + " 未找到\"" + strKeyWord + "\",请尽量使用作品名称搜索");
                OnUI(() => btnGetImagePath.Enabled = true);
                OnUI(() => txtStartID.Enabled = true);
                OnUI(() => txtEndID.Enabled = true);
                OnUI(() => txtKeyWord.Enabled = true);
            }
        }
    }
}
