/*
 * Registration packet settings for a channel: enable flag, content type, custom content, send mode
 * and hex flag, all strings.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    
    [Serializable]
    class RegisterPackEntity
    {
        // -是否启用
        // 0-不启用
        // 1-启用
        public string enable = "";

        // - 注册包类型
        // “AUTO”
        //{TCP-SN|TCP-KEY|TCP-IMEI|TCP-ICCID|TCP-CUSTOM|TCP-NONE}——
        public string contentType = "";

        // - 注册包信息
        // 注册类型为自定义（custom）时候有效-限制20字节
        public string custInfo = "";
        // - 数据发送机制
        public string sendType = "";

        // - 进制格式
        public string isHex = "";

        /// <summary>
        /// Repeats the empty-string defaults the field initializers already set.
        /// </summary>
        public RegisterPackEntity()
        {
            enable ="";
            contentType = "";
            custInfo = "";
            sendType = "";
            isHex = "";
        }
    } 
}
