/*
 * Checks how RequestApi turns router answers into results. With the router service, a code-0
 * answer yields the version and the templates. A local HttpListener that always answers code 1001
 * shows that any other code gives null results even when data is present. A closed port shows the
 * no-response path: an empty string from HttpRequest, null results, and error lines in Log.txt.
 * Each test sets WebApiUtil.openUrl itself, because that setting is static and shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using BraveFen;
using Xunit;

public class RequestApiTests
{
    [Fact]
    public void A_code_0_answer_gives_the_version_and_the_templates_by_keyword_and_print_success_is_reported()
    {
        Router.Use();
        var api = new RequestApi();
        Assert.Equal("1.22.0101.01", api.GetVersion().version);
        // Without a keyword, both templates are returned. The keyword "210" must match exactly
        // one, and an unmatched keyword gives null rather than an empty list.
        Assert.Equal(2, api.GetTemplates().Count);
        Assert.Equal("210", api.GetTemplates("210").Single().templateType);
        Assert.Null(api.GetTemplates("无此模板"));

        // A fresh GUID makes the id unique, so the log search cannot match a line left in
        // router.log by an earlier run.
        var taskId = "TASK-" + Guid.NewGuid().ToString("N");
        api.UpdatePrintSuccessDate(taskId);
        // The log is polled for up to 30 seconds with messages pumped, rather than read once right
        // after the call.
        Ui.Run(() => Ui.WaitFor(() => File.Exists(Router.LogFile) && File.ReadAllText(Router.LogFile).Contains(taskId), "the router to log the task"));
    }

    [Fact]
    public void An_answer_with_another_code_gives_empty_results()
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:8092/");
        listener.Start();
        // Serves the same body to every request until listener.Stop makes GetContext throw, which
        // ends the background task.
        Task.Run(() =>
        {
            // The answer carries non-empty data but code 1001, so null results show that the code
            // alone decides.
            var body = Encoding.UTF8.GetBytes("{\"code\":\"1001\",\"message\":\"appkey error\",\"data\":[{\"templateName\":\"x\"}]}");
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        });
        try
        {
            WebApiUtil.openUrl = "http://127.0.0.1:8092/router/rest";
            var api = new RequestApi();
            Assert.Null(api.GetVersion().version);
            Assert.Null(api.GetTemplates());
            Assert.Null(api.GetApplicationInfoList());
        }
        finally
        {
            listener.Stop();
        }
    }

    [Fact]
    public void Without_a_response_the_answer_is_an_empty_object_and_the_failure_is_logged()
    {
        WebApiUtil.openUrl = Router.ClosedUrl;
        File.Delete(ClientFiles.Log);
        // Nothing listens on port 9, so the request gets no response and the result is an empty
        // string.
        Assert.Empty(WebApiUtil.HttpRequest("{}", "web.v2.printBasic.getVersion"));
        Assert.Null(new RequestApi().GetVersion().version);
        Assert.Null(new RequestApi().GetApplicationInfoList());
        Assert.Contains("[Error] GetHttpWebResponse", File.ReadAllText(ClientFiles.Log));

        // GetResultFromOpenApi 没有应答时再试两次，每次记两条（发请求体、取应答）
        File.Delete(ClientFiles.Log);
        Assert.Empty(WebApiUtil.GetResultFromOpenApi(new Dictionary<string, object>(), "web.v2.printBasic.getVersion"));
        // One call plus two retries makes three attempts, at two logged lines each, so 3 × 2 = 6.
        // Splitting on the marker gives one more part than there are occurrences, hence the minus
        // one.
        Assert.Equal(6, File.ReadAllText(ClientFiles.Log).Split(new[] { "[Error] GetHttpWebResponse" }, StringSplitOptions.None).Length - 1);
    }
}
