/*
 * Splits text into a queue of pieces that, joined in order, rebuild the input: letters or digits
 * go two at a time, and every other character stands alone.
 */
using System.Collections.Generic;

namespace GarveRel.Search.AdManagement
{
    internal static class RollInTextSpliter
    {
        /// <summary>
        /// 将 rawText 拆分为一个队列，队列顺序和rawText顺序一致。
        /// 相邻的两个英文或数字字符合并为一个元素，其他字符各为一个元素。
        /// 队列中各元素拼接起来正好等于rawText这个字符串
        /// </summary>
        /// <param name="rawText"></param>
        /// <returns></returns>
        public static Queue<string> Split(string rawText)
        {
            Queue<string> rollInText = new Queue<string>();
            // Holds the pending letter or digit; it is read only while lastIsLetterOrDigit is
            // true.
            char lastEnglish = ' ';
            bool lastIsLetterOrDigit = false;

            foreach (char c in rawText)
            {
                if (char.IsLetterOrDigit(c))
                {
                    if (lastIsLetterOrDigit)
                    {
                        // Emits the pending pair and then clears the flag below, so "abc" yields
                        // "ab" and then a lone "c", never "bc".
                        rollInText.Enqueue(string.Empty + lastEnglish + c);
                    }
                    else
                    {
                        lastEnglish = c;
                        lastIsLetterOrDigit = true;
                        // Skips the flag reset below so that the next character can pair with this
                        // one.
                        continue;
                    }
                }
                else
                {
                    if (lastIsLetterOrDigit)
                    {
                        rollInText.Enqueue(lastEnglish.ToString());
                    }
                    rollInText.Enqueue(c.ToString());
                }
                lastIsLetterOrDigit = false;
            }

            // Flushes an unpaired trailing letter or digit; an empty input returns an empty queue.
            if (lastIsLetterOrDigit)
            {
                rollInText.Enqueue(lastEnglish.ToString());
            }

            return rollInText;
        }
    }
}
