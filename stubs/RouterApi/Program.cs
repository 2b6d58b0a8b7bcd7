// 替代品（replacement）：路由API服务器的本机替代，不是原服务。
// 监听 127.0.0.1（默认端口 8090），POST /router/rest 按请求头 method 分派，GET 返回 data 目录下的文件。
// 启动时把 data/site/ 打成离线包 data/site.zip。
// 用法：mono RouterApi.exe [端口] [--forceOnlineH5]
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RouterApi
{
    class Program
    {
        private static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        private static int _port = 8090;
        private static bool _forceOnlineH5;
        private static string _zipMd5;

        static void Main(string[] args)
        {
            foreach (var arg in args)
            {
                if (arg == "--forceOnlineH5")
                {
                    _forceOnlineH5 = true;
                }
                else
                {
                    _port = int.Parse(arg);
                }
            }

            var zip = Path.Combine(DataDir, "site.zip");
            File.Delete(zip);
            ZipFile.CreateFromDirectory(Path.Combine(DataDir, "site"), zip);
            using (var md5 = MD5.Create())
            {
                _zipMd5 = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(zip))).Replace("-", "");
            }

            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", _port));
            listener.Start();
            Console.WriteLine("RouterApi listening on http://127.0.0.1:{0}/ (offline package md5 {1})", _port, _zipMd5);
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            byte[] body;
            if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/router/rest")
            {
                string requestBody;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    requestBody = reader.ReadToEnd();
                }
                body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Route(request.Headers["method"], requestBody)));
            }
            else
            {
                var path = Path.Combine(DataDir, Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/'));
                if (Directory.Exists(path))
                {
                    path = Path.Combine(path, "index.html");
                }
                if (!File.Exists(path))
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                body = File.ReadAllBytes(path);
            }
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        private static object Route(string method, string requestBody)
        {
            switch (method)
            {
                case "web.lightApplication.getApplicationInfoList":
                    var site = string.Format("http://127.0.0.1:{0}/", _port);
                    var app = new { downloadUrl = site + "site.zip", md5 = _zipMd5, loadAddress = site + "site/" };
                    return Ok(new { forceOnlineH5 = _forceOnlineH5, vos = new[] { new { lightApplicationInfos = new[] { app } } } });
                case "web.v2.printBasic.getVersion":
                    return Ok(JObject.Parse(File.ReadAllText(Path.Combine(DataDir, "version.json"))));
                case "web.v2.printBasic.templateList":
                    var query = JObject.Parse(requestBody);
                    var keyword = (string)query["keyword"] ?? "";
                    var pageSize = (int?)query["pageSize"] ?? 100;
                    var skip = ((int?)query["page"] ?? 1) * pageSize - pageSize;
                    var templates = JArray.Parse(File.ReadAllText(Path.Combine(DataDir, "templates.json")));
                    return Ok(templates.Where(t => ((string)t["templateName"]).Contains(keyword)).Skip(skip).Take(pageSize));
                case "web.v2.printTools.updatePrintSuccessDate":
                case "web.user.lightApplication.error.reportLog":
                    var line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}", DateTime.Now, method, requestBody);
                    File.AppendAllText(Path.Combine(DataDir, "router.log"), line + Environment.NewLine);
                    Console.WriteLine(line);
                    return Ok(null);
                default:
                    return new { code = "-1", message = "不支持的方法：" + method };
            }
        }

        private static object Ok(object data)
        {
            return new { code = "0", data };
        }
    }
}
