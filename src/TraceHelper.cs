/*
 * Writes a value to the trace listeners with the category wrapped in 【】, so category DB appears as
 * 【DB】.
 */
using System.Diagnostics;

namespace FennoNex.Framework.Common
{
    /// <summary>
    ///Trace辅助类
    /// </summary>
    public static class TraceHelper
    {
        #region <<方法 >>
        /// <param name="value"></param>
        /// <param name="category"></param>
        public static void WriteLine(object value, string category)
        {
            System.Diagnostics.Trace.WriteLine(value, string.Format("【{0}】", category));
        }
        #endregion
    }
}
