/*
 * Event arguments that carry one LJ value, fixed when the object is built. The parameterless
 * constructor sets it to LJ.IGNORE, and P returns the same value as Result.
 */
using System;
namespace A
{
    /// <summary>
    /// 定义数据库操作事件参数
    /// </summary>
    public sealed class DJ : System.EventArgs
    {
        private LJ _result;
        /// <summary>
        /// 定义数据库操作值
        /// </summary>
        public DJ(LJ result)
        {
            this._result = result;
        }
        public DJ()
        {
            this._result = LJ.IGNORE;
        }
        /// <summary>
        /// 返回数据库操作值
        /// </summary>
        public LJ Result
        {
            get
            {
                return this._result;
            }
        }

        public LJ P
        {
            get { return Result; }
        }
    }
}
