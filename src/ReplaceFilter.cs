/*
 * Rewrites each line by dictionary substitution and puts the results back into the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonUtil
{
    /// <summary>
    /// 替换处理
    /// </summary>
    public class ReplaceFilter : IFilter
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();

        public void Add(string key, string value)
        {
            // Dictionary.Add throws on a key already present.
            dict.Add(key, value);
        }

        /// <summary>
        /// 按字典替换文本
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        string Replace(string line)
        {
            string text = line;
            // Each pair acts on the previous pair's output, so with a→b enumerated before b→c, the
            // line a ends as c.
            foreach (var d in dict)
            {
                if (text.Contains(d.Key))
                {
                    text = text.Replace(d.Key, d.Value);
                }
            }
            return text;
        }

        public void DoFilter(List<string> lines)
        {            
            List<string> list = new List<string>();
            foreach (string line in lines)
            {
                string text = Replace(line);
                list.Add(text);
            }

            // Refilling the same instance keeps the caller's reference valid, which
            // FilterController needs to chain filters.
            lines.Clear();
            lines.AddRange(list);
        }
    }
}
