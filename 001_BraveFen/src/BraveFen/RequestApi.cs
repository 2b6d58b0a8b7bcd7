/*
 * Calls a remote service and turns its replies into models: each private ...Api method builds a
 * small dictionary, serializes it to JSON and sends it through WebApiUtil.HttpRequest with an
 * operation name, and the public methods read the returned JObject. A reply counts as successful
 * only when its "code" reads "0" after As<string>(), so both a string "0" and a number 0 pass,
 * while a missing code becomes "" and fails. Two methods send on Task.Factory.StartNew and return
 * at once, without waiting for or reporting the result.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BraveFen
{
    public class RequestApi
    {
        /// <summary>
        /// 获取版本信息
        /// </summary>
        private JObject GetVersionApi()
        {
            return WebApiUtil.HttpRequest("{}", "web.v2.printBasic.getVersion");
        }

        /// <summary>
        /// 获取模板列表
        /// </summary>
        private JObject GetTemplatesApi(string keyword)
        {
            // Only the first page of at most 100 entries is requested; nothing here asks for later
            // pages.
            var requestData = new Dictionary<string, object>()
            {
                { "page",1},
                {"pageSize",100 },
                { "keyword",keyword},
            };
            return WebApiUtil.HttpRequest(JsonConvert.SerializeObject(requestData), "web.v2.printBasic.templateList");
        }
        /// <summary>
        /// 更新物流规定时效内是否打印
        /// </summary>
        /// <param name="taskId">业务编号 </param>
        /// <returns></returns>
        private void UpdatePrintSuccessDateApi(string taskId)
        {

            var requestData = new Dictionary<string, object>()
            {
                { "taskId",taskId},
            };
            WebApiUtil.HttpRequest(JsonConvert.SerializeObject(requestData), "web.v2.printTools.updatePrintSuccessDate");
        }

        /// <summary>
        /// 获取轻应用资料
        /// </summary>
        private JObject GetApplicationInfoListApi()
        {
            // The shell version and the fixed channel "pc" are the only inputs of this request.
            var requestData = new Dictionary<string, object>()
            {
                { "channelCode", "pc"},
                { "shellVersion",AppContext.APP_VERSION }
            };
            return WebApiUtil.HttpRequest(JsonConvert.SerializeObject(requestData), "web.lightApplication.getApplicationInfoList");
        }

        /// <summary>
        /// 添加日志
        /// </summary>
        private JObject AddLogApi(string md5, string url, string errorContext, string status)
        {
            var requestData = new Dictionary<string, object>()
            {
                { "shellVersion", AppContext.APP_VERSION },
                { "errorSource", "3" },
                { "deviceModelNo","pc"},
                { "lightAppVersion",""},
                { "md5",md5},
                { "url",url},
                { "errorContext",errorContext},
                { "status",status}
            };
            return WebApiUtil.HttpRequest(JsonConvert.SerializeObject(requestData), "web.user.lightApplication.error.reportLog");
        }

        /// <summary>
        /// 获取版本号
        /// </summary>
        /// <returns></returns>
        public VersionModel GetVersion()
        {
            VersionModel result = new VersionModel();
            // HttpRequest gives an empty JObject when no response arrives, so obj["code"] is null,
            // As<string>() turns it into "" and the default VersionModel created above is
            // returned. A body that is not JSON makes JObject.Parse throw, and nothing here
            // catches it.
            var obj = GetVersionApi();
            if (obj["code"].As<string>() == "0")
            {
                result = obj["data"].ToObject<VersionModel>();
            }
            return result;
        }

        /// <summary>
        /// 获取模板列表
        /// </summary>
        public List<TemplateInfo> GetTemplates(string keyword = "")
        {
            JObject result = GetTemplatesApi(keyword);
            // null comes back both for a code other than "0" and for a data token with no
            // children, e.g. "data": [], so callers must check for null rather than for an empty
            // list.
            if ((result["code"].As<string>() == "0") && (result["data"] != null) && (result["data"].Any()))
            {
                return result["data"].ToObject<List<TemplateInfo>>();
            }
            return null;

        }

        /// <summary>
        /// 更新物流规定时效内是否打印
        /// </summary>
        /// <param name="taskId">业务编号 </param>
        /// <returns></returns>
        public void UpdatePrintSuccessDate(string taskId)
        {
            // Runs on the thread pool and returns before the request is sent; any exception,
            // including a parse failure, is swallowed inside the task, so the caller never learns
            // whether the update arrived.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    UpdatePrintSuccessDateApi(taskId);
                }
                catch (Exception ex)
                {

                }
            });
        }
        /// <summary>
        /// 获取轻应用资料
        /// </summary>
        public Models.OfflinePackage GetApplicationInfoList()
        {
            // Unlike GetTemplates, this catches every exception, so a network or JSON failure
            // gives null just as a non-"0" code or empty data does.
            try
            {
                JObject result = GetApplicationInfoListApi();
                if ((result["code"].As<string>() == "0") && (result["data"] != null) && (result["data"].Any()))
                {
                    return result["data"].ToObject<Models.OfflinePackage>();
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 添加日志
        /// </summary>
        public void AddLog(string md5, string url, string errorContext, string status)
        {
            try
            {
                // The try covers only starting the task; exceptions thrown by AddLogApi happen
                // later on the pool thread and never reach this catch.
                Task.Factory.StartNew(() =>
                {
                    AddLogApi(md5, url, errorContext, status);
                });
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
