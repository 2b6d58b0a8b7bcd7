/*
 * Extension helpers for loose conversion: As<T> turns any value into T and falls back to
 * default(T) instead of throwing, HasItem tests a sequence for null or emptiness, and
 * ImageToBase64 renders an image as a PNG data URI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace BraveFen
{
    public static class TypeUtil
    {
        /// <summary>
        /// 把obj转到T类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T As<T>(this object obj)
        {
            var t = typeof(T);

            // Strings are handled before the try: null becomes "", anything else uses ToString(),
            // so a JSON number 0 in a JValue yields "0".
            if (t == typeof(string))
            {
                return (T)Convert.ChangeType(obj?.ToString() ?? "", t);
            }

            try
            {
                // Matched by type name; obj.ToString() is parsed as a Guid, and a bad format falls
                // to the catch and gives Guid.Empty.
                if (t.Name.ToLower() == "guid")
                {
                    return (T)(object)new Guid(obj.ToString());
                }

                // Example: "12".As<int>() gives 12 through Convert.ChangeType, while
                // "abc".As<int>() throws inside and the catch returns 0.
                if (obj is IConvertible)
                {
                    return (T)Convert.ChangeType(obj, t);
                }

                if (obj == null)
                {
                    return default(T);
                }

                return (T)obj;
            }
            catch
            {
                return default(T);
            }
        }

        ///<summary>
        /// 集合是否有数据
        ///</summary>
        public static bool HasItem(this IEnumerable<dynamic> list)
        {
            if (list != null && list.Any())
            {
                return true;
            }
            return false;
        }

        #region 返回Base64字符串
        public static string ImageToBase64(Image img)
        {
            string base64 = "";
            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                byte[] bt = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(bt, 0, (int)ms.Length);
                ms.Close();

                //Base64字符串
                base64 = "data:image/png;base64," + Convert.ToBase64String(bt);
            }
            return base64;
        }
        #endregion
    }
}
