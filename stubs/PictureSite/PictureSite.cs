// Stand-in for the picture site that frmMain reads; not the real site. It holds the pictures
// listed in pictures/list.txt ("ID title" a line) and answers only what frmMain asks for: the
// picture page /picture/show/{id}, the search /search/picture and the image files. It also takes
// proxy-form requests, so a run reaches it through http_proxy with frmMain's own addresses.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace PictureSiteStub
{
    public class PictureSite
    {
        static readonly string strFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pictures");
        readonly string[][] arrPictures = File.ReadAllLines(Path.Combine(strFolder, "list.txt"))
            .Where(line => line.Trim() != "" && !line.StartsWith("#")).Select(line => line.Split(new[] { ' ' }, 2)).ToArray();
        readonly HttpListener listener = new HttpListener();

        public PictureSite(int intPort)
        {
            listener.Prefixes.Add("http://+:" + intPort + "/");
        }

        static void Main(string[] args)
        {
            new PictureSite(Convert.ToInt32(args[0])).Start();
            Console.WriteLine("Stand-in picture site listening on port " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Answer(context));
                }
            }) { IsBackground = true }.Start();
        }

        void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string strPath = request.Url.AbsolutePath;
            string strHost = "http://" + request.UserHostName;
            byte[] arrBody = null;
            if (strPath.StartsWith("/picture/show/"))
            {
                string[] picture = arrPictures.FirstOrDefault(p => "/picture/show/" + p[0] == strPath);
                if (picture != null)
                    arrBody = Encoding.UTF8.GetBytes(PicturePage(strHost, picture[0], picture[1]));
            }
            else if (strPath == "/search/picture")
            {
                arrBody = Encoding.UTF8.GetBytes(SearchPage(request.QueryString["_keyword"] ?? "",
                    Convert.ToInt32(request.QueryString["_per_page"]), Convert.ToInt32(request.QueryString["_page_no"] ?? "1")));
            }
            else if (arrPictures.Any(p => strPath == "/pictures/" + p[0] + ".png" || strPath == "/pictures/" + p[0] + "_b_.png"))
            {
                arrBody = File.ReadAllBytes(Path.Combine(strFolder, strPath.Substring("/pictures/".Length)));
            }
            HttpListenerResponse response = context.Response;
            if (arrBody == null)
                response.StatusCode = 404;
            else if (request.HttpMethod != "HEAD")
                response.OutputStream.Write(arrBody, 0, arrBody.Length);
            response.Close();
        }

        // The page frmMain reads by line: index 158 holds the display address ("_d_", whose "_b_"
        // form is the preview) and index 159 the full-size address.
        static string PicturePage(string strHost, string strID, string strTitle)
        {
            StringBuilder page = new StringBuilder("<html>\n<head><title>" + strTitle + "</title></head>\n<body>\n");
            for (int i = 3; i < 158; i++)
                page.Append("\n");
            page.Append("<img src=\"" + strHost + "/pictures/" + strID + "_d_.png\" alt=\"" + strTitle + "\" />\n");
            page.Append("<a href=\"" + strHost + "/pictures/" + strID + ".png\">" + strTitle + "</a>\n");
            return page.Append("</body>\n</html>\n").ToString();
        }

        string SearchPage(string strKeyWord, int intPerPage, int intPageNo)
        {
            string[][] found = arrPictures.Where(p => p[1].IndexOf(strKeyWord, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
            int intPageCount = (found.Length + intPerPage - 1) / intPerPage;
            StringBuilder page = new StringBuilder("<html>\n<body>\n<script>var pager = { page_count  : " + intPageCount
                + ", picture_count : " + found.Length + " };</script>\n<ul>\n");
            foreach (string[] picture in found.Skip((intPageNo - 1) * intPerPage).Take(intPerPage))
                page.Append("<li data_id='" + picture[0] + "'>" + picture[1] + "</li>\n");
            return page.Append("</ul>\n</body>\n</html>\n").ToString();
        }
    }
}
