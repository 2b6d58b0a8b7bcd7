// 替代品（replacement）：GenCode128 条形码库没有包源提供，这里只写出项目调用的一个成员，
// Code 128 的编码与绘制交给 ZXing.Net 的 System.Drawing BarcodeWriter。
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace GenCode128
{
    public static class Code128Rendering
    {
        /// <summary>
        /// 条形码图片的高度（像素），调用方按目标区域缩放
        /// </summary>
        private const int BarcodeHeight = 50;

        /// <summary>
        /// Code 128 两侧的静区宽度（模块数）
        /// </summary>
        private const int QuietZoneModules = 10;

        /// <summary>
        /// 生成 Code 128 条形码图片
        /// </summary>
        /// <param name="data">条码内容</param>
        /// <param name="barWeight">每个模块的像素宽度</param>
        /// <param name="addQuietZone">是否在两侧加静区</param>
        public static Image MakeBarcodeImage(string data, int barWeight, bool addQuietZone)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions
                {
                    Height = BarcodeHeight,
                    Margin = addQuietZone ? QuietZoneModules : 0,
                    PureBarcode = true
                }
            };
            // 先按一个像素一个模块编码得到模块数，再按 barWeight 放大
            writer.Options.Width = writer.Encode(data).Width * barWeight;
            return writer.Write(data);
        }
    }
}
