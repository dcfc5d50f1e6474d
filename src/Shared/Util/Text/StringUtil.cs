/*
 * String helpers based on byte counts: measuring a string's length in GB2312 or UTF-8 bytes,
 * joining strings with a separator, and cutting a string to a GB2312 byte limit without keeping
 * half of a two-byte character. GetString_GB2312 compares the GB2312 byte count with the limit and
 * encodes the string into a buffer. When the cut lands on a possible lead byte, it counts back
 * through the run of high bytes to decide whether to drop one more byte. Exceptions are logged and
 * give an empty string or a length of zero.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace GarveRel.Shared.Util.Text
{
    /// <summary>
    /// 帮助类：StringUtil
    /// </summary>
    public class StringUtil
    {
        private StringUtil()
        {
        }
        /// <summary>
        /// GB2312，汉字安照两个字节，ASCII字符安照一个字节计算长度。
        /// </summary>
        /// <param name="str">要截取的字符串</param>
        /// <param name="maxByteLength">字符串的最大长度</param>
        /// <returns>string</returns>
        public static string GetString_GB2312(string str, int maxByteLength)
        {
            // Null or empty input, or a negative limit, returns an empty string; a string whose
            // whole GB2312 length fits the limit is returned unchanged.
            if (string.IsNullOrEmpty(str) || 0 > maxByteLength)
            {
                return string.Empty;
            }
            int strLength = GetStringLength_GB2312(str);
            if (maxByteLength >= strLength)
            {
                return str;
            }

            byte[] tempBytes = new byte[str.Length * 2 + 2];
            try
            {
                var gb2312Encoding = Encoding.GetEncoding("GB2312");
                if (gb2312Encoding != null)
                {
                    Encoding.GetEncoding("GB2312").GetBytes(str, 0, str.Length, tempBytes, 0);
                    byte chByte = tempBytes[maxByteLength - 1];
                    // With "a" then a two-byte character and a limit of 2, the last kept byte is
                    // the lead byte and the run back from it has length one, which is odd, so one
                    // byte is dropped and only "a" is returned. With a limit of 3, the run covers
                    // the trail and lead bytes, which is even, so all three bytes are kept.
                    strLength = maxByteLength;
                    // Bytes 161 to 247 are treated as lead bytes of a two-byte character, so the
                    // cut may split one.
                    if ((161 <= tempBytes[maxByteLength - 1]) && (247 >= tempBytes[maxByteLength - 1]))
                    {
                        //说明这是一个半边汉字
                        //重新计算一下长度
                        int changeLength = 1;
                        // Counts the run of double-byte bytes (161 to 254) ending at the cut.
                        for (; changeLength <= maxByteLength
                                && (161 <= tempBytes[maxByteLength - changeLength] 
                                && 254 >= tempBytes[maxByteLength - changeLength]); changeLength++) ;
                        //奇数长度找到千位奇数，偶尔长度找到千位偶数
                        strLength = maxByteLength - ((changeLength - 1) % 2);

                    }
                    // Decodes only the first strLength bytes of the buffer, so the result is at
                    // most maxByteLength bytes in GB2312.
                    return Encoding.GetEncoding("GB2312").GetString(tempBytes, 0, strLength);
                }
            }
            catch (Exception ex)
            {
                LogUtil.Fatal("[]" + ex.ToString());
            }
            // Reached after a logged exception, or when GetEncoding returns null.
            return string.Empty;
        }

        /// <summary>
        /// 计算UTF-8假定字符集的字符串的长度
        /// </summary>
        /// <param name="str">计算长度的字符串</param>
        /// <returns>字符串长度</returns>
        public static int GetStringLength_UTF8(string str)
        {
            return GetStringLength(str, Encoding.UTF8);
        }

        /// <summary>
        /// 计算GB2312字符集的字符串的长度
        /// </summary>
        /// <param name="str">计算长度的字符串</param>
        /// <returns>字符串长度</returns>
        public static int GetStringLength_GB2312(string str)
        {
            return GetStringLength(str, Encoding.GetEncoding("GB2312"));
        }

        /// <summary>
        /// 按照字符连接字符串  
        /// </summary>
        /// <param name="stringArray">待连接的字符串数组。</param>
        /// <param name="split">连接的字符</param>
        /// <returns></returns>
        public static string JoinString(IEnumerable<string> stringArray, char split)
        {
            if (stringArray == null)
            {
                return string.Empty;
            }
            StringBuilder retStr = new StringBuilder();
            int count = 0;
            foreach (string s in stringArray)
            {
                count++;
                retStr.Append(s);
                // The separator follows every item except the last, found by comparing the running
                // count with the total; ["a","b","c"] with ',' gives "a,b,c", and an empty
                // sequence gives an empty string.
                if (count != stringArray.Count())
                {
                    retStr.Append(split);
                }
            }
            return retStr.ToString();
        }
        /// <summary>
        /// 计算字符串按指定编码的字节数。
        /// </summary>
        /// <param name="str">需要计算长度的字符串</param>
        /// <param name="encoding">进行计算的编码集</param>
        /// <returns>按指定编码的字节数</returns>
        private static int GetStringLength(string str, Encoding encoding)
        {
            // A null or empty string, or a missing encoding, counts as zero bytes, and so does any
            // exception from GetByteCount after it is logged.
            if (string.IsNullOrEmpty(str) || null == encoding)
            {
                return 0;
            }
            int byteNum = 0;
            try
            {
                //将字符串转换到指定的编码，然后返回其长度。
                byteNum = encoding.GetByteCount(str);
            }
            catch (Exception ex)
            {
                LogUtil.Fatal("[GetStringLength(String str, Encoding encoding)]" + ex.ToString());
            }
            return byteNum;
        }

    }
}
