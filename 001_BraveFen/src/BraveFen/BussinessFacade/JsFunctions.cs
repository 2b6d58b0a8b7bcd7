using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;

namespace BraveFen.BussinessFacade
{
    /// <summary>
    /// 网页调用的C#能力（浏览器的GlobalObject）。
    /// 参数和结果都是字符串，列表和表格以JSON传递；操作窗口的能力在界面线程上执行。
    /// </summary>
    public class JsFunctions
    {
        #region 系统
        public string GetAppId()
        {
            return CSharePrimaryAbility.GetAppId();
        }

        public string GetVersionNo()
        {
            return CSharePrimaryAbility.GetVersionNo();
        }

        public void CheckSystemUpdate()
        {
            CSharePrimaryAbility.CheckSystemUpdate();
        }

        /// <summary>
        /// 是否有新版本（非强制更新时由CheckSystemUpdate设置）
        /// </summary>
        public bool IsNewVersion
        {
            get { return AppContext.IsNewVersion; }
        }

        public void SaveCacheInfo(string key, string value)
        {
            CSharePrimaryAbility.SaveCacheInfo(key, value);
        }

        public string GetCacheInfo(string key)
        {
            return CSharePrimaryAbility.GetCacheInfo(key);
        }

        public string GetBase64(string url)
        {
            return WebApiUtil.GetBase64(url);
        }
        #endregion

        #region 打印
        public string GetPrintList()
        {
            return CSharePrimaryAbility.GetPrintList();
        }

        public bool SetDefaultPrinter(string printerName)
        {
            return CSharePrimaryAbility.SetDefaultPrinter(printerName);
        }

        public string GetDefaultPrinter()
        {
            return CSharePrimaryAbility.GetDefaultPrinter();
        }

        /// <summary>
        /// 打印预览，返回图片的data URI
        /// </summary>
        public string PrintPreview(string directives, string dataJson, string templateType = "210")
        {
            return TypeUtil.ImageToBase64(PrintUtil.PrintUtil.PrintPreview(directives, dataJson, templateType));
        }

        public string Print(string printerName, string directives, string dataJson, string templateType = "210")
        {
            return PrintUtil.PrintUtil.Print(printerName, directives, dataJson, templateType);
        }

        /// <summary>
        /// 批量打印，printDataList为PrintInfoModel列表的JSON
        /// </summary>
        public string Print_New(string printDataList, string printerName, string templateType = "210")
        {
            return PrintUtil.PrintUtil.Print_New(JsonConvert.DeserializeObject<List<PrintUtil.PrintInfoModel>>(printDataList), printerName, templateType);
        }

        public void PrintYdAndTag(string data, string resourceID)
        {
            PrintUtil.PrintUtil.PrintYdAndTag(data, resourceID);
        }
        #endregion

        #region 模板
        /// <summary>
        /// 获取模板列表（JSON），同时保存在AppContext.TemplateInfoList
        /// </summary>
        public string GetTemplates(string keyword = "")
        {
            AppContext.TemplateInfoList = new RequestApi().GetTemplates(keyword);
            return JsonConvert.SerializeObject(AppContext.TemplateInfoList);
        }

        public void UpdatePrintSuccessDate(string taskId)
        {
            new RequestApi().UpdatePrintSuccessDate(taskId);
        }
        #endregion

        #region Excel
        /// <summary>
        /// 导入Excel，返回表格的JSON
        /// </summary>
        public string ImportExcel(string excelPath = "", int headerIndex = 0)
        {
            return JsonConvert.SerializeObject(ExcelUtil.ImportExcel(excelPath, headerIndex));
        }

        /// <summary>
        /// 导出Excel，sourceTable为表格的JSON，返回ResultModel的JSON
        /// </summary>
        public string DataTableToExcel(string sourceTable, string fileName)
        {
            return JsonConvert.SerializeObject(ExcelUtil.DataTableToExcel(JsonConvert.DeserializeObject<DataTable>(sourceTable), fileName));
        }

        public void DownloadTemplate(string templateName, string saveFileName)
        {
            ExcelUtil.DownloadTemplate(templateName, saveFileName);
        }

        public void DownloadTemplateForService(string templateName, string saveFileName)
        {
            ExcelUtil.DownloadTemplateForService(templateName, saveFileName);
        }
        #endregion

        #region 窗口
        public string OpenDevTool()
        {
            return (string)FrmMainWeb.Instance.Invoke(new Func<string>(FrmMainWeb.Instance.OpenDevTool));
        }

        public void Reload(string url = "")
        {
            FrmMainWeb.Instance.Invoke(new Action(() => FrmMainWeb.Instance.Reload(url)));
        }

        public void SetWindowSize()
        {
            FrmMainWeb.Instance.Invoke(new Action(FrmMainWeb.Instance.SetWindowSize));
        }

        public void HideForm()
        {
            FrmMainWeb.Instance.Invoke(new Action(FrmMainWeb.Instance.HideForm));
        }

        public bool isOffline()
        {
            return (bool)FrmMainWeb.Instance.Invoke(new Func<bool>(FrmMainWeb.Instance.isOffline));
        }

        /// <summary>
        /// 网页离开登录窗体时设为false
        /// </summary>
        public bool IsLoginForm
        {
            set { FrmMainWeb.Instance.Invoke(new Action(() => FrmMainWeb.Instance.IsLoginForm = value)); }
        }
        #endregion
    }
}
