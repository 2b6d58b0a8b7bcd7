using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrintUtil
{
    /// <summary>
    /// 运单打印数据
    /// </summary>
    [Serializable]
    public class LogisticsYDPrintNewModel
    {
        /// <summary>
        /// 发件网点和编号(如：上海市浦东机场发展路-57；out为 '上海市虹桥发展路-27out' )
        /// </summary>
        public string sendAreaNo { get; set; }
        /// <summary>
        /// 派送留言提示
        /// </summary>
        public string tips { get; set; }
        /// <summary>
        /// Vip Shop ID
        /// </summary>
        public string vipshopCode { get; set; }
        /// <summary>
        /// 运单id
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 运单单号
        /// </summary>
        public string no { get; set; }
        /// <summary>
        /// 云打印单号
        /// </summary>
        public string ydNo { get; set; }
        /// <summary>
        /// 公司编号
        /// </summary>
        public string companyNo { get; set; }

        /// <summary>
        /// jjMobile
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// 寄件联系人（第一个联系）
        /// </summary>
        public string jjContactPerson { get; set; }
        /// <summary>
        /// 寄件人
        /// </summary> 
        public string jjPeople_second { get; set; }
        /// <summary>
        /// 寄件人
        /// </summary>
        public string jjPeople_third { get; set; }
        /// <summary>
        /// 寄件公司
        /// </summary>
        public string jjCompany { get; set; }
        /// <summary>
        /// 寄件公司 客户名称
        /// </summary>
        public string jjCompanyNa_second { get; set; }
        /// <summary>
        /// 第三页寄件公司 交易单号
        /// </summary>
        public string jjCompanyNa_third { get; set; }
        /// <summary>
        /// 寄件地址
        /// </summary>
        public string jjAddress { get; set; }
        /// <summary>
        /// 寄件地址(安终端)
        /// </summary>
        public string jjAddress_second { get; set; }
        /// <summary>
        /// 寄件地址(安终端)
        /// </summary>
        public string jjAddress_third { get; set; }
        /// <summary>
        /// 寄件区域编号
        /// </summary>
        public string jjAreaNo { get; set; }
        /// <summary>
        /// 寄件地座机（第一个联系）
        /// </summary>
        public string jjTelephone { get; set; }
        /// <summary>
        /// 寄件地座机(安终端)
        /// </summary>
        public string jjTelPhone_second { get; set; }
        /// <summary>
        /// 寄件地座机(安终端)
        /// </summary>
        public string jjTelPhone_third { get; set; }
        /// <summary>
        /// 虚拟密号
        /// </summary>
        public string sms { get; set; }
        /// <summary>
        /// 寄件人手机号码
        /// </summary>
        public string jjMobile_second { get; set; }
        /// <summary>
        /// 寄件人手机号码
        /// </summary>
        public string jjMobile_third { get; set; }
        /// <summary>
        /// 寄件地电话区号
        /// </summary>
        public string jjTelephoneAreaNo { get; set; }
        /// <summary>
        /// 寄件人电话分机
        /// </summary>
        public string jjTelephoneExtension { get; set; }
        /// <summary>
        /// 收件联系
        /// </summary>
        public string sjContactPerson { get; set; }
        /// <summary>
        /// 收件人(安终端）
        /// </summary>
        public string sjPeople_second { get; set; }
        /// <summary>
        /// 收件人(安终端）
        /// </summary>
        public string sjPeople_third { get; set; }
        /// <summary>
        /// 收件公司
        /// </summary>
        public string sjCompany { get; set; }
        /// <summary>
        /// 收件公司 客户名称
        /// </summary>
        public string sjCompanyNa_second { get; set; }
        /// <summary>
        /// 第三页收件公司 交易单号
        /// </summary>
        public string sjCompanyNa_third { get; set; }
        /// <summary>
        /// 收件地址
        /// </summary>
        public string sjAddress { get; set; }
        public string pickupAddressEn { get; set; }
        /// <summary>
        /// 收件区域编号
        /// </summary>
        public string sjAreaNo { get; set; }
        /// <summary>
        /// 收件地电话（第一个联系）
        /// </summary>
        public string sjTelephone { get; set; }
        /// <summary>
        /// 收件地电话(安终端)
        /// </summary>
        public string sjTelPhone_second { get; set; }
        /// <summary>
        /// 收件地电话(安终端)
        /// </summary>
        public string sjTelPhone_third { get; set; }
        /// <summary>
        /// 收件电话手机
        /// </summary>
        public string sjMobile { get; set; }
        /// <summary>
        /// 收件电话区号
        /// </summary>
        public string sjTelephoneAreaNo { get; set; }
        /// <summary>
        /// 收件电话分机
        /// </summary>
        public string sjTelephoneExtension { get; set; }
        /// <summary>
        /// 服务方式
        /// </summary>
        public string serviceWay { get; set; }

        public string payWay { get; set; }
        /// <summary>
        /// 交易单号 payAccount       
        /// </summary>
        public string payAccount { get; set; }
        /// <summary>
        /// 物品
        /// </summary>
        public string goods { get; set; }
        /// <summary>
        /// 回单
        /// </summary>
        public string isHD { get; set; }
        private string _isHDText;
        /// <summary>
        /// receiptFlag "10" gives the original-receipt text and "30" gives the picture text. With
        /// any other flag, a true isHD still gives the original text. The setter's value is never
        /// read by the getter.
        /// </summary>
        public string isHDText
        {
            get
            {
                var isHdText = "";
                switch (receiptFlag)
                {
                    case "10":
                        isHdText = "回单原件";
                        break;
                    case "30":
                        isHdText = "回单图片";
                        break;
                }

                // CommonUtil.As converts the string, for example "true", to bool.
                if (CommonUtil.As<bool>(isHD) && string.IsNullOrEmpty(isHdText))
                {
                    isHdText = "回单原件";
                }

                return isHdText;
            }
            set { _isHDText = value; }
        }
        /// <summary>
        /// 回单份数
        /// </summary>
        public string hdCount { get; set; }
        /// <summary>
        /// 代收款
        /// </summary>
        public string money { get; set; }
        /// <summary>
        /// 声明价值
        /// </summary>
        public string premium { get; set; }
        /// <summary>
        /// dsMoney
        /// </summary>
        public string dsMoney { get; set; }
        /// <summary>
        /// 代收手续费
        /// </summary>
        public string dsCommission { get; set; }

        /// <summary>
        /// 结算方式，默认为空使用第三方账号
        /// </summary>
        public string mjWay { get; set; }
        /// <summary>
        /// 备注重要说明
        /// </summary>
        public string jjRemark { get; set; }
        public string count { get; set; }
        /// <summary>
        /// Numeric view of count through CommonUtil.As.
        /// </summary>
        public int intCount
        {
            get
            {
                return CommonUtil.As<int>(count);
            }
        }
        public string weight { get; set; }
        /// <summary>
        /// Numeric view of weight through CommonUtil.As.
        /// </summary>
        public double doubleWeight
        {
            get
            {
                return CommonUtil.As<double>(weight);
            }
        }

        /// <summary>
        /// 寄件日期
        /// </summary>
        public string jjDateTime { get; set; }
        /// <summary>
        /// 代收款返款账号电话号码
        /// </summary>
        public string backJJMobile { get; set; }
        /// <summary>
        /// 取货联系人
        /// </summary>
        public string qhContactPerson { get; set; }
        /// <summary>
        /// 取货联系人电话
        /// </summary>
        public string qhContactWay { get; set; }
        /// <summary>
        /// 取货地址
        /// </summary>
        public string qhAddress { get; set; }
        public List<SizeInfo> sizeList { get; set; }
        private string _sizeText;
        [JsonIgnore]
        public string SizeText
        {
            get
            {
                if (!GraphicsUtil.HasItem(sizeList))
                {
                    return null;
                }

                return string.Join(",", sizeList.Select(s => string.Format("{0}*{1}*{2}*{3}", s.Len, s.Width, s.Height, s.Number)));
            }
            set { _sizeText = value; }
        }

        /// <summary>
        /// 寄件摸
        /// 自助下单 AB应用自定义备注首信息
        /// </summary>
        public string customRemark { get; set; }

        /// <summary>
        /// 取件时间
        /// AIP用
        /// </summary>
        public string hhDateTime { get; set; }
        /// <summary>
        /// 打印日期
        /// AIP用
        /// </summary>
        public string printDateTime { get; set; }

        public string recommendedPhone { get; set; }

        /// <summary>
        /// 预约状态代码
        /// 600001405  未上传
        /// 600001406  已上传
        /// </summary>
        public string yyStatus { get; set; }
        /// <summary>
        /// Reads ydStatus, not yyStatus. Only "1" gives the uploaded text, and anything else,
        /// including null, gives the not-uploaded text.
        /// </summary>
        public string yyStatusText
        {
            get
            {
                var result = "未上传";
                if (ydStatus == "1")
                {
                    result = "已上传";
                }
                return result;
            }
        }
        /// <summary>
        /// 电子回单状态
        /// 0：无电子回单
        /// 1：电子回单提交失败
        /// 2：电子回单提交成功
        /// 3：扫描回单成功
        /// </summary>
        public string ddStatus { get; set; }

        private string _size1;
        /// <summary>
        /// size1 to size8 return the stored value when it is non-blank. Otherwise they build it
        /// from the matching sizeList entry.
        /// </summary>
        public string size1
        {
            get
            {
                return GetSize(0);
            }
            set { _size1 = value; }
        }
        private string _size2;
        public string size2
        {
            get
            {
                return GetSize(1);
            }
            set { _size2 = value; }
        }
        private string _size3;
        public string size3
        {
            get
            {
                return GetSize(2);
            }
            set { _size3 = value; }
        }
        private string _size4;
        public string size4
        {
            get
            {
                return GetSize(3);
            }
            set { _size4 = value; }
        }
        private string _size5;
        public string size5
        {
            get
            {
                return GetSize(4);
            }
            set { _size5 = value; }
        }
        private string _size6;
        public string size6
        {
            get
            {
                return GetSize(5);
            }
            set { _size6 = value; }
        }
        private string _size7;
        public string size7
        {
            get
            {
                return GetSize(6);
            }
            set { _size7 = value; }
        }
        private string _size8;
        public string size8
        {
            get
            {
                return GetSize(7);
            }
            set { _size8 = value; }
        }

        /// <summary>
        /// 0未上传 1已上传
        /// </summary>
        public string ydStatus { get; set; }

        /// <summary>
        /// 是否打印
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 收件人区号
        /// </summary>
        public string sjQH { get; set; }

        /// <summary>
        /// 是否保存地址簿信息
        /// 是：保存  其他或为空：不保存
        /// </summary>
        public string isSaveInfo { get; set; }

        /// <summary>
        /// 自定义列值
        /// </summary>
        public string customColumnValue_01 { get; set; }
        /// <summary>
        /// 自定义列值
        /// </summary>
        public string customColumnValue_02 { get; set; }
        /// <summary>
        /// 自定义列值
        /// </summary>
        public string customColumnValue_03 { get; set; }

        /// <summary>
        /// 寄件方返款手机号码
        /// </summary>
        public string backMobile { get; set; }
        /// <summary>
        /// 空运编码
        /// </summary>
        public string airplaneCode { get; set; }
        /// <summary>
        /// 目的地机场
        /// </summary>
        public string desAirport { get; set; }

        /// <summary>
        /// 是否加急单
        /// 是：加急   其他 非加急
        /// </summary>
        public string isUrgent { get; set; }
        /// <summary>
        /// 运单收件部编号(目的网点编号)
        /// </summary>
        public string sjDepot { get; set; }

        /// <summary>
        /// 上传代理运单状态(0未上传 1已上传)
        /// </summary>
        public string uploadProxyStatus { get; set; }
        /// <summary>
        /// 上传预约状态
        /// 0:未上传
        /// 1:已上传
        /// </summary>
        public string uploadAppointmentStatus { get; set; }
        /// <summary>
        /// 费用信息总计
        /// </summary>
        public string totalCost { get; set; }
        /// <summary>
        /// Numeric view of totalCost through CommonUtil.As.
        /// </summary>
        public double doubletotalCost
        {
            get
            {
                return CommonUtil.As<double>(totalCost);
            }
        }

        /// <summary>
        /// 是否打印
        /// 是：已打印 否或其他：未打印
        /// </summary>
        public string isPrinted { get; set; }
        /// <summary>
        /// 集货点编码
        /// </summary>
        public string collectPointId { get; set; }
        /// <summary>
        /// 发件分拨部名称
        /// </summary>
        public string destOperDepart { get; set; }
        /// <summary>
        /// 收件点
        /// </summary>
        public string receiptDepotAllName { get; set; }
        /// <summary>
        /// 第一分配部
        /// </summary>
        public string firstAllocationAName { get; set; }
        /// <summary>
        /// 收件机场
        /// </summary>
        public string destAirport { get; set; }
        /// <summary>
        /// 本地保存打印时间
        /// </summary>
        public string printTime { get; set; }
        /// <summary>
        /// 打印状态信息
        /// </summary>
        [JsonIgnore]
        public string PrintStatus
        {
            // Only the exact value "是" counts as printed.
            get
            {
                if (type == "是")
                {
                    return "已打印";
                }
                else
                {
                    return "未打印";
                }
            }
        }
        /// <summary>
        /// 客户简称
        /// </summary>
        public string shortCompany { get; set; }
        /// <summary>
        /// 签收人
        /// </summary>
        public string receiver { get; set; }
        /// <summary>
        /// 签收日期
        /// </summary>
        public string receiveDate { get; set; }
        /// <summary>
        /// 派送信息
        /// </summary>
        public string deliveryDetail { get; set; }
        /// <summary>
        /// 物品
        /// </summary>
        public string GoodsInfo { get; set; }
        /// <summary>
        /// 加急
        /// </summary>
        public string isXD { get; set; }
        /// <summary>
        /// 本地保存已经打印的次数
        /// </summary>
        public string printTimes { get; set; }
        /// <summary>
        /// 京东二级库房
        /// </summary>
        public string JDSecondaryWareHouseName { get; set; }
        /// <summary>
        /// 京东电子面单业务类型
        /// </summary>
        public string BillProcessType { get; set; }
        /// <summary>
        /// 取对应索引的size值,如果后台没有返回，就用sizeList解析一次
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private string GetSize(int index)
        {
            var result = "";
            switch (index)
            {
                case 0: result = _size1; break;
                case 1: result = _size2; break;
                case 2: result = _size3; break;
                case 3: result = _size4; break;
                case 4: result = _size5; break;
                case 5: result = _size6; break;
                case 6: result = _size7; break;
                case 7: result = _size8; break;
            }

            if (string.IsNullOrWhiteSpace(result) && GraphicsUtil.HasItem(sizeList) && sizeList.Count > index)
            {
                // Same Len*Width*Height*Number format as SizeText.
                return string.Format("{0}*{1}*{2}*{3}", sizeList[index].Len, sizeList[index].Width, sizeList[index].Height, sizeList[index].Number);
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// 是否需要拆箱
        /// </summary>
        public string NeedUnbox { get; set; }
        /// <summary>
        /// 派送方式
        /// </summary>
        public string deliveryMode { get; set; }
        /// <summary>
        /// 是否需要签回本人 
        /// </summary>
        public string isSignSelf { get; set; }
        public string houseType { get; set; }
        public string sendHouseName { get; set; }
        public string receiptHouseName { get; set; }
        /// <summary>
        /// 源回单标识 10:纸质回单原件 30:纸质回单复印件
        /// </summary>
        public string receiptFlag { get; set; }

        /// <summary>
        /// 京东场地码
        /// </summary>
        public string jdCode { get; set; }

        /// <summary>
        /// 目标分拣中心ID
        /// </summary>
        public string targetSortCenterId { get; set; }

        /// <summary>
        /// 包裹笼车码
        /// </summary>
        public string destinationTabletrolleyCode { get; set; }

        /// <summary>
        /// 包裹道口码
        /// </summary>
        public string destinationCrossCode { get; set; }

        /// <summary>
        /// 目标站点机构名称
        /// </summary>
        public string siteName { get; set; }

        /// <summary>
        /// 目标分拣中心名称
        /// </summary>
        public string targetSortCenterName { get; set; }

        /// <summary>
        /// 目标站点机构ID
        /// </summary>
        public string siteId { get; set; }

        /// <summary>
        /// 目的路区
        /// </summary>
        public string road { get; set; }

        /// <summary>
        /// 京东打印标识（openFlag为true，且isJDPrint为true才是京东单号，使用京东打印）
        /// </summary>
        [JsonProperty("isJDPrint")]
        public bool isJDPrint { get; set; }

        /// <summary>
        /// 收件省份ID
        /// </summary>
        public string provinceId { get; set; }
        /// <summary>
        /// 收件市（区）ID
        /// </summary>
        public string cityId { get; set; }
        /// <summary>
        /// 收件地特征
        /// </summary>
        public string feature { get; set; }
        /// <summary>
        /// 收件省d
        /// </summary>
        public string province { get; set; }
        /// <summary>
        /// 收件市(区)
        /// </summary>
        public string city { get; set; }
        /// <summary>
        /// 收件区(县)
        /// </summary>
        public string zone { get; set; }
        /// <summary>
        /// 收件省份唯一ID
        /// </summary>
        public string zoneDistrictId { get; set; }
        /// <summary>
        /// 寄件人省份
        /// </summary>
        public string sendProvince { get; set; }
        /// <summary>
        /// 寄件人市
        /// </summary>
        public string sendCity { get; set; }
        /// <summary>
        /// 寄件人区
        /// </summary>
        public string sendZone { get; set; }
        /// <summary>
        /// 寄件人省份ID
        /// </summary>
        public string sendProvinceDistrictId { get; set; }
        /// <summary>
        /// 寄件人城市ID
        /// </summary>
        public string sendCityDistrictId { get; set; }
        /// <summary>
        /// 寄件人区域ID
        /// </summary>
        public string sendZoneDistrictId { get; set; }

        /// <summary>
        /// 取件点编码
        /// </summary>
        public string sendPointId { get; set; }

        /// <summary>
        /// 代理人编号
        /// </summary>
        public string agentCode { get; set; }
        //派件条码
        public string deliveryBarCode { get; set; }
        //始发部的简称
        public string cpShortCode { get; set; }
        //目标城市的简称
        public string cityShortCode { get; set; }
        //预计运费
        public string antcipatedFreight { get; set; }
        //实发部的名称
        public string actualNodeName { get; set; }
        //安装类型
        public string installType { get; set; }
        //安装服务
        public string installService { get; set; }
        //屏蔽信息
        public string shieldInfo { get; set; }
        //转运类型
        public string transferType { get; set; }
        //产品类型
        public string productType { get; set; }
        //运输类型
        public string transportType { get; set; }
        //温度类型
        public string temperatureType { get; set; }
        //始发部的名称
        public string originNodeName { get; set; }
        //始发部的编码
        public string originNodeCode { get; set; }
        //始发道口码
        public string originCrossCode { get; set; }
        //始发笼车码
        public string originTabletrolleyCode { get; set; }
        //始发水区码
        public string originNodeWaterCode { get; set; }
        //目的地水区
        public string destinationNodeWaterCode { get; set; }
        //文件名称
        public string fileName { get; set; }
        //超区
        public string superzone { get; set; }
        //视图条码
        public string viewBarCode { get; set; }
        //主打产品
        public string mainProduct { get; set; }
        //项目编码
        public string projectCode { get; set; }
        //项目状态
        public string projectStatus { get; set; }
        //目的地区
        public string zoneName { get; set; }
        //区域码
        public string regionCode { get; set; }
        //承运商编号
        public string outboundAllocation { get; set; }
    }

    /// <summary>
    /// OptOut serialises every public member, inherited ones included, unless it is marked
    /// JsonIgnore.
    /// </summary>
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class LocalPrintModel : LogisticsYDPrintNewModel
    {
        /// <summary>
        /// 云单号显示编码
        /// </summary>
        public string YdCodeText { get; set; }
        /// <summary>
        /// 母单号显示编码
        /// </summary>
        public string ParentCodeText { get; set; }
        /// <summary>
        /// 标签号
        /// </summary>
        public string TagCode { get; set; }
        /// <summary>
        /// 标签号显示编码
        /// </summary>
        public string TagCodeText { get; set; }
        /// <summary>
        /// 营业部信息
        /// </summary>
        public string OperatingDepotInfo { get; set; }

        /// <summary>
        /// 唯客ID显示编码
        /// </summary>
        public string VipShopCodeText { get; set; }
    }
}
