using System.Web;

namespace Identifying.tools
{
    /// <summary>
    /// 常量集合
    /// </summary>
    public class Constants
    {
        /* Login(登陆)的常量 */
        public const int LOGIN_HEAD = 0;//大厅管理人员
        /// <summary>
        /// These values are the uPower values returned by login(). Login failure returns 2.
        /// </summary>
        public const int LOGIN_LOCAL = 1; //监督人员

        /* Page -> Repeater中的dataTable*/
        public const int REPEATER_FORMLIST = 0; //表模型
        public const int REPEATER_USERLIST = 1; //用户模型

        /* 查询条件*/
        public const int LIST = 0; //全部
        public const int LIST_DATE = 1; //过期
        public const int LIST_DATE_USE = 2;//使用后过期
        public const int LIST_USE = 3; //使用
    }
}
