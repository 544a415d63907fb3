/*
 * Defines a line-list filter contract and a composite that runs its registered filters in turn
 * over one list.
 */
using System.Collections.Generic;

namespace CommonUtil
{
    public interface IFilter
    {
        void DoFilter(List<string> lines);
    }

    /// <summary>
    /// 过滤管理
    /// </summary>
    public class FilterController :IFilter
    {
        /// <summary>
        /// 当前处理的文件
        /// </summary>
        /// <returns></returns>
        public static string CurrProcessFile { get; set; }
      
       /// <summary>
       /// 过滤方法集
       /// </summary>
        private List<IFilter> filters = new List<IFilter>();

        /// <summary>
        /// Filters run in the order added; one instance added twice runs twice.
        /// </summary>
        public void addFilter(IFilter filter)
        {
            filters.Add(filter);
        }

        /// <summary>
        /// 文本内容过滤
        /// </summary>
        /// <param name="lines"></param>
        public void DoFilter(List<string> lines)
        {
            // Each filter changes the shared list in place, so the next sees the previous output;
            // with no filters the list is unchanged.
            foreach (IFilter filter in filters)
                filter.DoFilter(lines);
        }
    }
}
