using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    /// <summary>
    /// Carrier access point settings; every field starts as an empty string, so an unread or unset
    /// value is "" rather than null.
    /// </summary>
    [Serializable]
    class APN
    {
        //- PDP状态：1-激活 0-不激活
        // 默认值：0
        // AT+APN: PDP,APN,USER,PWD,AUTH,COUNTRY,SERVICE
        public string enable;

        // - 运营商接入点
        // 默认值：cmiotgd01
        // AT+APN：PDP, APN
        public string accessPoint;

        // - 运营商账号
        // 默认值：ctnet@mycdma.cn
        // AT+APN:PDP,,USER
        public string username;

        // - 运营商密码
        // 默认值：vnet.mobi
        // AT+APN:PDP,,,PWD
        public string pwd;

        // - 颗粒分配策略，0:自动分配，1：手动分配
        public string type;

        // - 是否使用私有网络，0:是，1：否，默认值0
        public string IsPrivateNetwork;

        /// <summary>
        /// Empty strings here let callers compare or concatenate fields without null checks.
        /// </summary>
        public APN()
        {
            enable = "";
            accessPoint = "";
            username = "";
            pwd = "";
            type = "";
            IsPrivateNetwork = "";
        }

    } 
}
